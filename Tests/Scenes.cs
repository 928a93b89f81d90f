using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The game and the stand-ins keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scenes
{
	// A new launch of the scene as the example builds it; statics start afresh, as in a new process.
	public static GameScene Launch(string prefs = null)
	{
		foreach (Type type in typeof(PlayerController).Assembly.GetTypes().Concat(new[] { typeof(AdMob), typeof(PlayGamesPlatform) }))
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		return GameScene.Launch(1920, 1080, prefs);
	}

	public static string PrefsFile()
	{
		return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	}

	public static GameScene ToMenu(string prefs = null)
	{
		GameScene scene = Launch(prefs);
		scene.Run("wait 9");
		Assert.Equal("menu", scene.ScreenName);
		return scene;
	}

	// Past the countdown, with the circle in play.
	public static GameScene ToPlay(string prefs = null)
	{
		GameScene scene = ToMenu(prefs);
		scene.Tap("Btn_Play");
		scene.Run("wait 4");
		Assert.Equal("play", scene.ScreenName);
		return scene;
	}

	// One circle tapped, then left alone until the game is over.
	public static GameScene ToGameOverWithScore(string prefs = null)
	{
		GameScene scene = ToPlay(prefs);
		scene.Tap("Circle");
		scene.WaitFor(() => PlayerController.gameOver);
		return scene;
	}

	// Taps an object at its screen centre; it must be one that a tap can hit now.
	public static void Tap(this GameScene scene, string name)
	{
		Vector3 pixel = scene.Tappable()[name];
		Assert.True(scene.Run(FormattableString.Invariant($"tap {pixel.x} {pixel.y}")));
	}

	// Steps a frame at a time until the condition holds, at most the given seconds.
	public static void WaitFor(this GameScene scene, Func<bool> condition, float seconds = 20)
	{
		for (int frame = 0; !condition(); frame++)
		{
			Assert.True(frame < seconds * 60, "timed out");
			scene.Run("wait 0.0167");
		}
	}

	public static string Texture(GameObject quad)
	{
		return quad.renderer.material.mainTexture.name;
	}
}
