using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// One test a job (G1 to G13 of DESIGN.md), through the scene as the example builds it.
public class GameTests
{
	[Fact]
	public void G1_SplashShowsItsScreensInTurnAndEndsByItsOwnFade_FirstLaunchStoresSoundAndVolume()
	{
		GameScene scene = Scenes.Launch();
		scene.Run("wait 1");
		Assert.Equal("Splash1", Scenes.Texture(scene.splashScreen.splashScreen));
		Assert.Equal(new[] { "ScreenChange" }, scene.SoundsSinceLastCall());
		scene.Run("wait 3.5");
		Assert.Equal("splash", scene.ScreenName);
		Assert.Equal("Splash2", Scenes.Texture(scene.splashScreen.splashScreen));
		Assert.Equal(new[] { "ScreenChange" }, scene.SoundsSinceLastCall());
		// The two screens and their fades take about 8 s; the cut-off comes later.
		scene.Run("wait 3");
		Assert.True(SplashScreen.endSplash);
		Assert.InRange(scene.splashScreen.mask.renderer.material.color.a, 0.1f, 0.9f);
		scene.Run("wait 1");
		Assert.Equal("menu", scene.ScreenName);
		Assert.Equal(0, scene.splashScreen.mask.renderer.material.color.a);
		Assert.False(scene.splashScreen.splashScreen.renderer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void G1_ALaterLaunchLoadsWhatTheGameSaved()
	{
		string prefs = Scenes.PrefsFile();
		GameScene scene = Scenes.ToPlay(prefs);
		scene.Tap("Circle");
		int score = PlayerController.score;
		scene.WaitFor(() => PlayerController.gameOver);
		float timePlayed = Statistics.timePlayed;
		PowerEngine.PlayerPreferences.SetBool("Sound", false);

		scene = Scenes.Launch(prefs);
		scene.Run("wait 0.1");
		File.Delete(prefs);
		Assert.True(Statistics.playedAlready);
		Assert.Equal(score, Statistics.highScore);
		Assert.Equal(1, Statistics.circlesTapped);
		Assert.Equal(1, Statistics.gameOvers);
		Assert.Equal(timePlayed, Statistics.timePlayed);
		Assert.False(Settings.sound);
		Assert.Equal(1, Settings.volume);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void G2_PlayStartsARound_OptionsOpensAndBackReturns()
	{
		GameScene scene = Scenes.ToMenu();
		scene.Tap("Btn_Options");
		Assert.Equal("options", scene.ScreenName);
		scene.Run("wait 0.1");
		Assert.DoesNotContain("Btn_Play", scene.Tappable().Keys);
		scene.Tap("Btn_Back");
		scene.Run("wait 0.1");
		Assert.Equal("menu", scene.ScreenName);
		scene.Tap("Btn_Play");
		Assert.True(PlayerController.isPlaying);
		Assert.Equal("countdown", scene.ScreenName);
	}

	[Fact]
	public void G3_ScoreAndLivesFadeIn_Countdown321Go_ThenPlay()
	{
		GameScene scene = Scenes.ToMenu();
		scene.Tap("Btn_Play");
		scene.SoundsSinceLastCall();
		scene.Run("wait 0.5");
		float alpha = scene.score.go_Digits[0].renderer.material.color.a;
		Assert.InRange(alpha, 0.3f, 0.7f);
		Assert.All(scene.player.lifeX, life => Assert.True(life.renderer.enabled));
		Assert.Equal(new Vector2(0.375f, 0.5f), scene.player.ui_Countdown.renderer.material.mainTextureOffset);
		scene.Run("wait 1");
		Assert.Equal(new Vector2(0.25f, 0.5f), scene.player.ui_Countdown.renderer.material.mainTextureOffset);
		scene.Run("wait 1");
		Assert.Equal(new Vector2(0.125f, 0.5f), scene.player.ui_Countdown.renderer.material.mainTextureOffset);
		scene.Run("tap 100 200");
		Assert.True(scene.player.particle.isPlaying);
		Assert.Equal(new Vector3(-860, -340, 0), scene.player.particle.transform.position);
		scene.Run("wait 1");
		Assert.Same(scene.player.go, scene.player.ui_Countdown.renderer.material);
		Assert.Equal(new[] { "Click3", "Click3", "Click1" }, scene.SoundsSinceLastCall());
		Assert.False(scene.circle.renderer.enabled);
		scene.Run("wait 1");
		Assert.Equal("play", scene.ScreenName);
		Assert.True(scene.circle.renderer.enabled);
		Assert.Contains("Circle", scene.Tappable().Keys);
	}
}
