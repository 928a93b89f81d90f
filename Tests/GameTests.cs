/*
 * Walks each job of the example game end to end through a GameScene: the splash and first-launch
 * preferences, saved data loaded on a later launch, menu, options and countdown, scoring and lost
 * lives, the digit boards, game over with statistics, achievements and the leaderboard prompt,
 * pause, the ad banner, toasts, and camera and background placement. Each test gets a scene from
 * Scenes and drives it with Tap, Run command lines and WaitFor. It then checks statics, quad
 * textures and texture offsets, the sounds since the last SoundsSinceLastCall, and what Tappable
 * reports. The checks depend on the lengths of the waits, so a change to a fade or delay in the
 * game means changing the waits here.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// One test a job, through the scene as the example builds it.
public class GameTests
{
	[Fact]
	public void SplashShowsItsScreensInTurnAndEndsByItsOwnFade_FirstLaunchStoresSoundAndVolume()
	{
		GameScene scene = Scenes.Launch();
		scene.Run("wait 1");
		Assert.Equal("Splash1", Scenes.Texture(scene.splashScreen.splashScreen));
		// SoundsSinceLastCall returns only sounds played since its previous call, so each check
		// sees exactly one ScreenChange per screen.
		Assert.Equal(new[] { "ScreenChange" }, scene.SoundsSinceLastCall());
		// At 4.5 s the second screen is showing and the scene still reports the splash.
		scene.Run("wait 3.5");
		Assert.Equal("splash", scene.ScreenName);
		Assert.Equal("Splash2", Scenes.Texture(scene.splashScreen.splashScreen));
		Assert.Equal(new[] { "ScreenChange" }, scene.SoundsSinceLastCall());
		// The two screens and their fades take about 8 s; the cut-off comes later.
		scene.Run("wait 3");
		Assert.True(SplashScreen.endSplash);
		// At 7.5 s endSplash is set and the mask is mid-fade, so its alpha lies strictly between
		// 0.1 and 0.9.
		Assert.InRange(scene.splashScreen.mask.renderer.material.color.a, 0.1f, 0.9f);
		scene.Run("wait 1");
		// One second later the fade is done: the mask alpha is 0, the image renderer is off and
		// the menu is on screen.
		Assert.Equal("menu", scene.ScreenName);
		Assert.Equal(0, scene.splashScreen.mask.renderer.material.color.a);
		Assert.False(scene.splashScreen.splashScreen.renderer.enabled);
		// A first launch with no saved prefs is expected to write sound on and full volume, and to
		// apply them to the listener.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ALaterLaunchLoadsWhatTheGameSaved()
	{
		// Both launches share this prefs file, so what the first game saves is what the second
		// loads.
		string prefs = Scenes.PrefsFile();
		GameScene scene = Scenes.ToGameOverWithScore(prefs);
		int score = PlayerController.score;
		float timePlayed = Statistics.timePlayed;
		// Sound is turned off in the saved prefs before the relaunch, to check that a stored false
		// is loaded.
		PowerEngine.PlayerPreferences.SetBool("Sound", false);

		scene = Scenes.Launch(prefs);
		scene.Run("wait 0.1");
		// The file can go once the relaunch has run a frame, since the checks below read statics,
		// not the file.
		File.Delete(prefs);
		Assert.True(Statistics.playedAlready);
		Assert.Equal(score, Statistics.highScore);
		Assert.Equal(1, Statistics.circlesTapped);
		Assert.Equal(1, Statistics.gameOvers);
		// The time played must come back exactly as saved, not be counted again.
		Assert.Equal(timePlayed, Statistics.timePlayed);
		Assert.False(Settings.sound);
		Assert.Equal(1, Settings.volume);
		// Sound off wins over the stored volume of 1, so the listener is at 0.
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void PlayStartsARound_OptionsOpensAndBackReturns()
	{
		GameScene scene = Scenes.ToMenu();
		scene.Tap("Btn_Options");
		Assert.Equal("options", scene.ScreenName);
		scene.Run("wait 0.1");
		// While options is open, Btn_Play cannot be hit.
		Assert.DoesNotContain("Btn_Play", scene.Tappable().Keys);
		scene.Tap("Btn_Back");
		scene.Run("wait 0.1");
		Assert.Equal("menu", scene.ScreenName);
		scene.Tap("Btn_Play");
		// Play sets isPlaying at once, and the scene reads countdown until start is set.
		Assert.True(PlayerController.isPlaying);
		Assert.Equal("countdown", scene.ScreenName);
	}

	[Fact]
	public void ScoreAndLivesFadeIn_Countdown321Go_ThenPlay()
	{
		GameScene scene = Scenes.ToMenu();
		scene.Tap("Btn_Play");
		// Clears the sound record so that only countdown sounds are counted below.
		scene.SoundsSinceLastCall();
		scene.Run("wait 0.5");
		float alpha = scene.score.go_Digits[0].renderer.material.color.a;
		// Half a second in, the score board is mid-fade, about half opaque.
		Assert.InRange(alpha, 0.3f, 0.7f);
		Assert.All(scene.player.lifeX, life => Assert.True(life.renderer.enabled));
		// The countdown digit is picked from the Numbers texture by offset, read as
		// GameScene.Board reads digits: 0.375 over cells of 0.125 is 3, then 0.25 is 2 and 0.125
		// is 1.
		Assert.Equal(new Vector2(0.375f, 0.5f), scene.player.ui_Countdown.renderer.material.mainTextureOffset);
		scene.Run("wait 1");
		Assert.Equal(new Vector2(0.25f, 0.5f), scene.player.ui_Countdown.renderer.material.mainTextureOffset);
		scene.Run("wait 1");
		Assert.Equal(new Vector2(0.125f, 0.5f), scene.player.ui_Countdown.renderer.material.mainTextureOffset);
		// A tap at pixel (100, 200) on the 1920×1080 screen maps, with the camera centred, to
		// world (100 - 960, 200 - 540) = (-860, -340), and the particle plays there.
		scene.Run("tap 100 200");
		Assert.True(scene.player.particle.isPlaying);
		Assert.Equal(new Vector3(-860, -340, 0), scene.player.particle.transform.position);
		scene.Run("wait 1");
		// Assert.Same checks reference identity, so the material object itself was assigned to the
		// countdown quad, not a copy.
		Assert.Same(scene.player.go, scene.player.ui_Countdown.renderer.material);
		// Three countdown sounds have played since the clear.
		Assert.Equal(new[] { "Click3", "Click3", "Click1" }, scene.SoundsSinceLastCall());
		// The circle stays hidden during Go and appears only when play starts a second later.
		Assert.False(scene.circle.renderer.enabled);
		scene.Run("wait 1");
		Assert.Equal("play", scene.ScreenName);
		Assert.True(scene.circle.renderer.enabled);
		Assert.Contains("Circle", scene.Tappable().Keys);
	}

	[Fact]
	public void TappingScoresRespawnsAndRaisesDifficulty_RunningOutCostsALifeShakesAndExplodes()
	{
		GameScene scene = Scenes.ToPlay();
		Vector3 before = scene.circle.transform.position;
		float size = Circle.size;
		scene.SoundsSinceLastCall();
		scene.Tap("Circle");
		// The bounds allow up to two press frames of shrinking at 1.5 each: with size 180 the
		// score lies from 98 to 100.
		Assert.InRange(PlayerController.score, (int)((size - 3) / 180 * 100), (int)(size / 180 * 100));
		Assert.NotEqual(before, scene.circle.transform.position);
		// One tap raises difficulty by 0.01 from 1.
		Assert.Equal(1.01f, Spawner.timeDifficulty);
		Assert.Contains(scene.SoundsSinceLastCall().Single(), new[] { "Hit1", "Hit2" });

		// Waits, without tapping, until the circle runs out and a life is lost.
		scene.WaitFor(() => PlayerController.lifes == 2, 2.1f);
		scene.Run("wait 0.0167");
		// One frame later the shake has moved the camera off its rest position of (0, 0, -100).
		Assert.NotEqual(new Vector3(0, 0, -100), scene.camera.transform.position);
		Assert.Equal(new[] { "Explosion" }, scene.SoundsSinceLastCall());
		// Half a second later the shake is over and the camera is back at rest.
		scene.Run("wait 0.5");
		Assert.False(Camera2D.shake);
		Assert.Equal(new Vector3(0, 0, -100), scene.camera.transform.position);
	}

	[Fact]
	public void ScoreBoardsDrawDigitCellsWithLeadingBlanks_FadingInAndOut()
	{
		GameScene scene = Scenes.ToPlay();
		// A score of 0 shows a single 0 cell, fully opaque during play.
		Assert.Equal("0", GameScene.Board(scene.score.go_Digits));
		Assert.True(scene.score.go_Digits[0].renderer.material.color.a >= 1);
		scene.Tap("Circle");
		string shown = PlayerController.score.ToString();
		Assert.Equal(shown, GameScene.Board(scene.score.go_Digits));
		// Each of the ten cells not needed for the digits shows the blank offset (0.75, 0).
		Assert.Equal(10 - shown.Length, scene.score.go_Digits.Count(d => d.renderer.material.mainTextureOffset.Equals(new Vector2(0.75f, 0))));

		// Game over, then No on the prompt, then Exit; each 1.2 s wait lets a slide finish before
		// the next tap.
		scene.WaitFor(() => PlayerController.gameOver);
		scene.Run("wait 1.2");
		scene.Tap("Leaderboard_No");
		scene.Run("wait 1.2");
		scene.Tap("Btn_Exit");
		scene.Run("wait 0.5");
		// Half a second after Exit the score board is mid-fade, and a second later it is fully
		// transparent.
		Assert.InRange(scene.score.go_Digits[0].renderer.material.color.a, 0.1f, 0.9f);
		scene.Run("wait 1");
		Assert.Equal(0, scene.score.go_Digits[0].renderer.material.color.a);
		// The best board now shows this round's score as the new high score.
		Assert.Equal(shown, GameScene.Board(scene.score.hs_Digits));
	}

	[Fact]
	public void LifeMarkersFollowTheLivesLeft()
	{
		GameScene scene = Scenes.ToPlay();
		// Markers are lost from the left: lifeX[0] shows LifeLost first, then lifeX[1].
		Assert.Equal(new[] { "Life", "Life", "Life" }, scene.player.lifeX.Select(Scenes.Texture));
		scene.WaitFor(() => PlayerController.lifes == 2);
		// Gives the markers one frame to follow the new lives count.
		scene.Run("wait 0.0167");
		Assert.Equal(new[] { "LifeLost", "Life", "Life" }, scene.player.lifeX.Select(Scenes.Texture));
		scene.WaitFor(() => PlayerController.lifes == 1);
		scene.Run("wait 0.0167");
		Assert.Equal(new[] { "LifeLost", "LifeLost", "Life" }, scene.player.lifeX.Select(Scenes.Texture));
	}

	[Fact]
	public void GameOverSavesStatisticsAndReportsAchievements_RetryAndExit()
	{
		GameScene scene = Scenes.ToPlay();
		// Signing in first lets the game-over achievement reports reach the records checked below.
		PlayGamesPlatform.Instance.localUser.Authenticate(signedIn => { });
		scene.Tap("Circle");
		int score = PlayerController.score;
		scene.WaitFor(() => PlayerController.gameOver);
		// Game over is expected to write the statistics to PlayerPrefs at once, before the prompt
		// is answered.
		Assert.Equal(1, PlayerPrefs.GetInt("GameOvers"));
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
		Assert.True(PowerEngine.PlayerPreferences.GetBool("FirstTime"));
		Assert.Equal(1, PlayerPrefs.GetInt("CirclesTapped"));
		Assert.True(PlayerPrefs.GetFloat("TimePlayed") > 6);
		Assert.Equal(1, PlayGamesPlatform.Instance.steps["ACHIEVEMENT_ID_1"]);
		Assert.Equal(1, PlayGamesPlatform.Instance.steps["ACHIEVEMENT_ID_INCREMENTAL_1"]);
		// Retry cannot be reached while the leaderboard prompt is up.
		Assert.DoesNotContain("Btn_Retry", scene.Tappable().Keys);

		scene.Run("wait 1.2");
		scene.Tap("Leaderboard_No");
		scene.Run("wait 1.2");
		// Retry restarts at the countdown with three lives and a score of 0.
		scene.Tap("Btn_Retry");
		scene.WaitFor(() => !PlayerController.gameOver);
		Assert.Equal("countdown", scene.ScreenName);
		Assert.Equal(3, PlayerController.lifes);
		Assert.Equal(0, PlayerController.score);

		// A game over at score 0 shows no leaderboard prompt.
		scene.WaitFor(() => PlayerController.gameOver);
		// With no prompt shown, 1.2 s after game over the prompt is still at y 1080, off screen.
		scene.Run("wait 1.2");
		Assert.Equal(1080, scene.player.leaderboard.transform.position.y);
		Assert.Contains("ACHIEVEMENT_ID_4", PlayGamesPlatform.Instance.unlocked);
		// Exit from game over returns to the menu, where Play can be tapped again.
		scene.Tap("Btn_Exit");
		scene.Run("wait 1.2");
		Assert.Equal("menu", scene.ScreenName);
		Assert.Contains("Btn_Play", scene.Tappable().Keys);
	}

	[Fact]
	public void LeaderboardYesSignsInPostsTheScoreAndToasts()
	{
		GameScene scene = Scenes.ToGameOverWithScore();
		int score = PlayerController.score;
		scene.Run("wait 1.2");
		// After 1.2 s the prompt has slid down to y 0.
		Assert.Equal(0, scene.player.leaderboard.transform.position.y);
		// The prompt's full-screen background blocks every other tap, so only it and the two
		// buttons can be reached.
		Assert.Equal(new[] { "Leaderboard_BG", "Leaderboard_Yes", "Leaderboard_No" }, scene.Tappable().Keys);

		// One Yes tap signs in, posts the score under LEADERBOARD_ID_HIGHSCORE, unlocks the
		// posting achievement and shows the success toast.
		scene.Tap("Leaderboard_Yes");
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal(score, PlayGamesPlatform.Instance.bestScores["LEADERBOARD_ID_HIGHSCORE"]);
		Assert.Contains("ACHIEVEMENT_ID_SCORE_POSTED", PlayGamesPlatform.Instance.unlocked);
		Assert.Equal("[UI]/Toast_ScorePosted", Scenes.Texture(scene.toast));
		Assert.True(Toast.show);
		scene.Run("wait 1.2");
		// After posting, the prompt slides back up to y 1080 on its own.
		Assert.Equal(1080, scene.player.leaderboard.transform.position.y);
	}

	[Fact]
	public void PauseStopsTimeShowsMaskBannerAndMenu_ResumeGoesOn_ExitReturnsToTheMenu()
	{
		GameScene scene = Scenes.ToPlay();
		// The size is read after the pause tap, so it is the value frozen by the pause.
		scene.Run("wait 1.1");
		scene.Tap("Btn_Pause");
		float size = Circle.size;
		scene.Run("wait 1");
		Assert.Equal("pause", scene.ScreenName);
		// A second later the size has not changed, because timeScale is 0.
		Assert.Equal(size, Circle.size);
		Assert.Equal(0, Time.timeScale);
		Assert.True(scene.pause.mask.renderer.enabled);
		Assert.True(AdMob.isShowingAd);
		// The pause menu has slid in to x 0, and the banner shows.
		Assert.Equal(0, scene.pause.pauseMenu.transform.position.x);

		scene.Tap("BtnPause_Resume");
		// After Resume the circle shrinks again, and the mask and banner go away.
		scene.Run("wait 0.5");
		Assert.Equal("play", scene.ScreenName);
		Assert.NotEqual(size, Circle.size);
		Assert.False(scene.pause.mask.renderer.enabled);
		Assert.False(AdMob.isShowingAd);

		scene.Tap("Btn_Pause");
		scene.Run("wait 1");
		// Exit from the pause menu goes straight to the menu.
		scene.Tap("BtnPause_Exit");
		scene.Run("wait 0.2");
		Assert.Equal("menu", scene.ScreenName);
		Assert.Contains("Btn_Play", scene.Tappable().Keys);
	}

	[Fact]
	public void ArrowsStepTheVolume_ToggleMutesAndRestores_ButtonsSitAboveTheBanner()
	{
		GameScene scene = Scenes.ToMenu();
		scene.Tap("Btn_Options");
		scene.Run("wait 0.1");
		// Two left taps from 10 give 8, and the saved and listener volumes are that level over 10,
		// which is 0.8.
		scene.Tap("Arrow_Left");
		scene.Tap("Arrow_Left");
		Assert.Equal(8, Options.volume);
		Assert.Equal(8, scene.optionsScript.volumeBar.Count(b => Scenes.Texture(b) == "BarOn"));
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(0.8f, AudioListener.volume);

		// Sound off silences the listener but keeps the stored volume, which the arrows still
		// change: 0.9 is saved while the listener stays at 0.
		scene.Tap("ToggleSound");
		Assert.Equal("SoundOff", Scenes.Texture(scene.optionsScript.toggleSound));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, AudioListener.volume);
		scene.Tap("Arrow_Right");
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(0, AudioListener.volume);
		// Sound on restores the listener to the saved 0.9.
		scene.Tap("ToggleSound");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0.9f, AudioListener.volume);

		Assert.True(AdMob.isShowingAd);
		GameObject back = scene.optionsScript.btnBack, credits = scene.optionsScript.credits;
		// With the camera centred on a 1080-high screen, the bottom edge is at y -540; each
		// button's lower edge, its centre minus half its height, must clear the banner's height
		// above that edge.
		Assert.True(back.transform.position.y - back.transform.localScale.y / 2 >= -540 + AdMob.adHeight);
		Assert.True(credits.transform.position.y - credits.transform.localScale.y / 2 >= -540 + AdMob.adHeight);
	}

	[Fact]
	public void BannerAfterTheSplash_HiddenInPlay_ShownInPauseAndAtGameOver_NoneWhenRemoved()
	{
		string prefs = Scenes.PrefsFile();
		GameScene scene = Scenes.Launch(prefs);
		// At 5 s the splash is still showing and there is no banner; by 9 s it has ended and the
		// banner shows.
		scene.Run("wait 5");
		Assert.False(AdMob.isShowingAd);
		scene.Run("wait 4");
		Assert.True(AdMob.isShowingAd);
		scene.Tap("Btn_Play");
		// 5.1 s covers the countdown, and the banner is hidden during play.
		scene.Run("wait 5.1");
		Assert.False(AdMob.isShowingAd);
		scene.Tap("Btn_Pause");
		// Pausing shows the banner at once, and Resume hides it again.
		Assert.True(AdMob.isShowingAd);
		scene.Run("wait 1");
		scene.Tap("BtnPause_Resume");
		Assert.False(AdMob.isShowingAd);
		scene.WaitFor(() => PlayerController.gameOver);
		// One frame after game over the banner is back.
		scene.Run("wait 0.0167");
		Assert.True(AdMob.isShowingAd);

		// With RemoveAds saved, a relaunch that reaches the menu shows no banner at all.
		PowerEngine.PlayerPreferences.SetBool("RemoveAds", true);
		Scenes.ToMenu(prefs);
		File.Delete(prefs);
		Assert.False(AdMob.isShowingAd);
	}

	[Fact]
	public void ToastFadesInStaysFourSecondsAndFadesOut()
	{
		GameScene scene = Scenes.ToMenu();
		// Releasing key A raises a toast in this scene, and one frame in, the toast is just
		// starting to fade in.
		scene.Run("key A");
		Assert.True(scene.toast.renderer.enabled);
		Assert.InRange(scene.toast.renderer.material.color.a, 0.01f, 0.2f);
		// After 0.4 s the toast is fully opaque and still is 3.8 s later; 0.6 s after that, about
		// 4.8 s in, it has faded out and been disabled.
		scene.Run("wait 0.4");
		Assert.True(scene.toast.renderer.material.color.a >= 1);
		scene.Run("wait 3.8");
		Assert.True(scene.toast.renderer.material.color.a >= 1);
		scene.Run("wait 0.6");
		Assert.False(scene.toast.renderer.enabled);
	}

	[Fact]
	public void CameraIsOrthographicOneUnitAPixelPlacedByItsOrigin_BackgroundSizedAndAnchored()
	{
		GameScene scene = Scenes.Launch();
		UnityEngine.Camera camera = scene.camera.GetComponent<UnityEngine.Camera>();
		Assert.True(camera.orthographic);
		// Half of the 1080 screen height, so one world unit is one pixel.
		Assert.Equal(540, camera.orthographicSize);
		Assert.Equal(new Vector3(0, 0, -100), scene.camera.transform.position);
		// The 2048×1024 background keeps its 2:1 shape at the screen height: 1080 high and 2160
		// wide.
		Assert.Equal(new Vector3(2160, 1080, 1), scene.background.transform.localScale);
		// Anchored left, the screen's left edge at x -960 plus half the width, 1080, gives x 120;
		// centred vertically gives y 0, and z is the depth of 50.
		Assert.Equal(new Vector3(120, 0, 50), scene.background.transform.position);
		// With a top-left origin, world (0, 0) is the screen's top-left corner, so the camera sits
		// half a screen right and down, at (960, -540).
		Camera2D.staticOrigin = Camera2D.Origin.TopLeft;
		Assert.Equal(new Vector3(960, -540, -100), Camera2D.GetCameraPosition());
		// A 0.6 s shake ends with the camera back at that top-left position.
		Camera2D.shake = true;
		scene.Run("wait 0.6");
		Assert.Equal(new Vector3(960, -540, -100), scene.camera.transform.position);

		// Anchored left and top (the defaults) under that camera: the screen's top-left corner.
		GameObject anchored = new GameObject("Anchored");
		anchored.AddComponent<Renderer>().material = new Material { mainTexture = new Texture2D(2048, 1024) };
		anchored.AddComponent<DrawBackground>();
		// Half of the 2160×1080 size measured from the top-left corner gives (1080, -540), at z 0.
		Assert.Equal(new Vector3(1080, -540, 0), anchored.transform.position);
	}
}
