/*
 * Checks the game's limits and failure branches through a GameScene: score truncation and
 * overflow, the ranges of lives, difficulty and volume, where the circle may spawn, how the digit
 * board blanks its cells, Play Games failures, and when the menu accepts taps. Each test starts
 * from a scene returned by Scenes. It then writes static fields directly or sends taps and waits,
 * and reads back the statics, the scene's quads and the PlayGamesPlatform records.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the game's jobs rest on.
public class GameRuleTests
{
	[Fact]
	public void Score_IsTheRemainingSizeOverTheSpawnSizeTruncated_AndAnOverflowingAddIsDropped()
	{
		GameScene scene = Scenes.ToPlay();
		// The circle shrinks by 1.5 in the press frame before the tap is scored: 90.5 / 180 adds 50.
		Circle.size = 92;
		scene.Tap("Circle");
		Assert.Equal(50, PlayerController.score);
		// From 99950, a tap worth about 50 would reach 100000; the test expects the whole add to
		// be dropped rather than clamped, so the score stays at 99950.
		PlayerController.score = 99950;
		scene.Tap("Circle");
		Assert.Equal(99950, PlayerController.score);
	}

	[Fact]
	public void Lives_NeverGoBelowZeroNorAboveThree()
	{
		Scenes.Launch();
		// Decrementing at 0 is expected to hold the floor rather than go to -1.
		PlayerController.lifes = 0;
		PlayerController.lifes--;
		Assert.Equal(0, PlayerController.lifes);
		// An out-of-range 4 is expected to be refused outright: the value stays at the previous 0
		// instead of being cut down to 3.
		PlayerController.lifes = 4;
		Assert.Equal(0, PlayerController.lifes);
	}

	[Fact]
	public void Difficulty_StaysFromOneToTwo_AndGrowsWithTapsThisRound()
	{
		GameScene scene = Scenes.ToPlay();
		// Both out-of-range writes are expected to leave the value at 1, the level a fresh round
		// starts from, rather than clamping 2.5 to 2.
		Spawner.timeDifficulty = 2.5f;
		Assert.Equal(1, Spawner.timeDifficulty);
		Spawner.timeDifficulty = 0.5f;
		Assert.Equal(1, Spawner.timeDifficulty);
		// Each tap adds 0.01, so two taps from 1 give 1.02; the refused writes above must not have
		// moved that base.
		scene.Tap("Circle");
		scene.Tap("Circle");
		Assert.Equal(1.02f, Spawner.timeDifficulty);
	}

	[Fact]
	public void Respawns_StayOutOfThePauseAndScoreCorners()
	{
		Scenes.ToPlay();
		// With a 1080-high screen the circle is 180: the pause corner lies left of -690 and below
		// -270, the score corner left of 702 and above 486.
		Vector3[] spawns = Enumerable.Range(0, 2000).Select(i => Spawner.RandomSpawn(new Vector3(0, 0, 7))).ToArray();
		Assert.DoesNotContain(spawns, p => p.x < -690 && p.y < -270);
		Assert.DoesNotContain(spawns, p => p.x < 702 && p.y > 486);
		// The z passed in is kept on every spawn.
		Assert.All(spawns, p => Assert.Equal(7, p.z));
		// At least one spawn left of -690 shows that the left strip above the pause corner is
		// still used, so the exclusion covers a corner and not a whole side.
		Assert.Contains(spawns, p => p.x < -690);
	}

	[Fact]
	public void ScoreBoard_LeadingZerosAreBlank_ALoneZeroShows_ShorterScoresAfterLongerOnesReadRight()
	{
		GameScene scene = Scenes.ToPlay();
		// Largest first, so each shorter score is drawn over cells a longer one lit: 99999 leaves
		// five blank cells, 100 leaves seven, and 0 leaves nine, because a lone zero still shows.
		foreach (int score in new[] { 99999, 100, 5, 0 })
		{
			PlayerController.score = score;
			// 0.0167 s rounds to exactly one frame, which is enough for the board to redraw.
			scene.Run("wait 0.0167");
			Assert.Equal(score.ToString(), GameScene.Board(scene.score.go_Digits));
			Assert.Equal(10 - score.ToString().Length, scene.score.go_Digits.Count(d => d.renderer.material.mainTextureOffset.Equals(new Vector2(0.75f, 0))));
		}
	}

	[Fact]
	public void Volume_StaysFromZeroToTen()
	{
		GameScene scene = Scenes.ToMenu();
		scene.Tap("Btn_Options");
		scene.Run("wait 0.1");
		// Volume starts at its maximum of 10, so the right arrow is expected to change nothing.
		scene.Tap("Arrow_Right");
		Assert.Equal(10, Options.volume);
		// Eleven taps are one more than the ten steps down to 0, which checks the lower bound.
		for (int i = 0; i < 11; i++)
			scene.Tap("Arrow_Left");
		Assert.Equal(0, Options.volume);
		// At volume 0 none of the ten bars shows the BarOn texture, and the listener is silenced.
		Assert.Equal(0, scene.optionsScript.volumeBar.Count(b => Scenes.Texture(b) == "BarOn"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void Leaderboard_AFailedSignInOrPostShowsItsOwnToastAndKeepsThePrompt()
	{
		GameScene scene = Scenes.ToGameOverWithScore();
		scene.Run("wait 1.2");
		// Play Games calls fail while failing is set, so the Yes tap's sign-in fails and the
		// player stays signed out.
		PlayGamesPlatform.failing = true;
		scene.Tap("Leaderboard_Yes");
		Assert.Equal("[UI]/Toast_SignInFailed", Scenes.Texture(scene.toast));
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());

		PlayGamesPlatform.failing = false;
		// Signing in with failing cleared lets the next Yes tap skip sign-in, so only the score
		// post fails, and it gets its own toast.
		PlayGamesPlatform.Instance.localUser.Authenticate(signedIn => { });
		PlayGamesPlatform.failing = true;
		scene.Tap("Leaderboard_Yes");
		Assert.Equal("[UI]/Toast_FailedToConnect", Scenes.Texture(scene.toast));
		// The failed post recorded no best score.
		Assert.Empty(PlayGamesPlatform.Instance.bestScores);
		// After a failure the prompt is expected to stay at y 0, on screen, so the player can
		// still answer it.
		scene.Run("wait 1.2");
		Assert.Equal(0, scene.player.leaderboard.transform.position.y);
		// Only No slides it away, up to y 1080, the screen height these scenes use.
		scene.Tap("Leaderboard_No");
		scene.Run("wait 1.2");
		Assert.Equal(1080, scene.player.leaderboard.transform.position.y);
	}

	[Fact]
	public void Achievements_AreDroppedWhileSignedOut()
	{
		Scenes.Launch();
		// Both calls come before any sign-in and are expected to leave no record rather than queue
		// one.
		Achievements.Increment("ACHIEVEMENT_ID_1", 1);
		Achievements.Unlock("ACHIEVEMENT_ID_4");
		Assert.Empty(PlayGamesPlatform.Instance.steps);
		Assert.Empty(PlayGamesPlatform.Instance.unlocked);
		// After sign-in, the same increment is recorded as one step.
		PlayGamesPlatform.Instance.localUser.Authenticate(signedIn => { });
		Achievements.Increment("ACHIEVEMENT_ID_1", 1);
		Assert.Equal(1, PlayGamesPlatform.Instance.steps["ACHIEVEMENT_ID_1"]);
	}

	[Fact]
	public void Menu_TakesTapsOnlyAfterTheSplashAndOutsideARound()
	{
		GameScene scene = Scenes.Launch();
		// At 1 s the splash is still up, and Btn_Play cannot be hit.
		scene.Run("wait 1");
		Assert.DoesNotContain("Btn_Play", scene.Tappable().Keys);
		// A tap at the screen centre, where Btn_Play sits, must not start a round during the
		// splash.
		scene.Run("tap 960 540");
		Assert.False(PlayerController.isPlaying);
		// By 9 s the splash has ended and the menu accepts taps.
		scene.Run("wait 8");
		scene.Tap("Btn_Play");
		scene.Run("wait 0.1");
		// During the countdown after Play, neither menu button can be reached by a tap.
		Assert.DoesNotContain("Btn_Play", scene.Tappable().Keys);
		Assert.DoesNotContain("Btn_Options", scene.Tappable().Keys);
	}
}
