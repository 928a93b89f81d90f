/*
 * Builds the example game's scene in code and drives it for the tests. Launch resets the Host with
 * the screen size, orientation and prefs file, Build creates the camera, background, circle, UI
 * quads and script objects and fills their public fields, and only then does Host.Start wake them.
 * Run turns command lines into Host presses, releases, key releases and fixed 1/60 s frames, and
 * the read-back members report the resulting state from the static fields and the quads. Sizes
 * come from a unit of one tenth of the screen height. The camera sits at z -100, so a more
 * negative z is nearer to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Does the host's part for the game: builds in code the objects a scene would hold, wires the
/// scripts' public fields, steps frames at 60 a second on typed commands and reports what the screen
/// and the services show.
/// </summary>
public class GameScene
{
	/// <summary>
	/// One frame of simulated time; every command advances the Host in frames of this length.
	/// </summary>
	const float Step = 1f / 60;
	/// <summary>
	/// How many clips each AudioSource had played at the last SoundsSinceLastCall, so that the next
	/// call returns only newer ones.
	/// </summary>
	readonly Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

	public GameObject camera, background, circle, toast, btnPlay, btnOptions, options, splash;
	public PlayerController player;
	public Score score;
	public Pause pause;
	public Options optionsScript;
	public SplashScreen splashScreen;

	// A new launch: the scene is built and woken; PlayerPrefs come from prefsFile when one is named.
	public static GameScene Launch(int width, int height, string prefsFile)
	{
		// A square or wider screen is landscape, and a taller one is portrait.
		Host.Reset(width, height, width >= height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait, prefsFile);
		GameScene scene = new GameScene();
		scene.Build();
		// Start runs after Build so that every public field is wired before the scripts start.
		Host.Start();
		return scene;
	}

	static Texture Blank(string name, int width = 1, int height = 1)
	{
		// A named blank texture; the name is what Texture reports back.
		return new Texture2D(width, height) { name = name };
	}

	// A quad with its own material; a collider and a tag where it takes taps.
	static GameObject Quad(string name, GameObject parent, float x, float y, float z, float width, float height, string tag = null)
	{
		GameObject quad = new GameObject(name);
		// Each quad gets its own material, so offset and alpha changes apply to that quad alone.
		quad.AddComponent<Renderer>().material = new Material { mainTexture = Blank(name) };
		// Any non-null tag, even Untagged, adds a collider; that is how the splash image and the
		// prompt background take taps without being buttons.
		if (tag != null)
		{
			quad.tag = tag;
			quad.AddComponent<Collider>();
		}
		if (parent != null)
			quad.transform.parent = parent.transform;
		// Position and scale are local when a parent is given, and a quad's scale is its size in
		// world units, one per pixel.
		quad.transform.localPosition = new Vector3(x, y, z);
		quad.transform.localScale = new Vector3(width, height, 1);
		return quad;
	}

	static GameObject Container(string name, GameObject parent, float z)
	{
		GameObject container = new GameObject(name);
		if (parent != null)
			container.transform.parent = parent.transform;
		container.transform.localPosition = new Vector3(0, 0, z);
		return container;
	}

	void Build()
	{
		int w = Screen.width, h = Screen.height;
		// One unit is a tenth of the screen height, 108 on a 1080-high screen, which makes the
		// menu buttons 720 × 180.
		float unit = h / 10;

		// Camera2D before DrawBackground, so the background's Awake refreshes the camera position.
		camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		Camera2D camera2D = camera.AddComponent<Camera2D>();
		camera2D.origin = Camera2D.Origin.Center;
		// The tests find the camera at z -100 with this depth.
		camera2D.depth = 100;

		background = Quad("Background", null, 0, 0, 0, 1, 1);
		// DrawBackground sizes the background from this 2048×1024 texture, replacing the quad's
		// scale of 1.
		background.renderer.material.mainTexture = Blank("Background", 2048, 1024);
		DrawBackground drawBackground = background.AddComponent<DrawBackground>();
		drawBackground.horizontal = DrawBackground.HorizontalAnchor.Left;
		drawBackground.vertical = DrawBackground.VerticalAnchor.Center;
		drawBackground.imageDimension = DrawBackground.ImageDimension.Original;
		// Depth 50 becomes the background's z.
		drawBackground.depth = 50;

		// The Circle tag gives the circle a collider, so taps can hit it.
		circle = Quad("Circle", null, 0, 0, 0, 1, 1, "Circle");
		circle.AddComponent<AudioSource>();
		circle.AddComponent<Circle>();

		new GameObject("GameTime").AddComponent<GameTime>();
		new GameObject("Spawner").AddComponent<Spawner>();
		new GameObject("Assets").AddComponent<Assets>();
		new GameObject("LocalUI").AddComponent<LocalUI>();
		toast = Quad("Toast", null, 0, 0, 0, 1, 1);
		toast.AddComponent<Toast>();
		new GameObject("Ad").AddComponent<Ad>();

		btnPlay = Quad("Btn_Play", null, 0, 0, -40, unit * 20 / 3, unit * 5 / 3, "Button");
		// Options sits 2.5 units below Play, which is 270 pixels at 1080.
		btnOptions = Quad("Btn_Options", null, 0, -unit * 2.5f, -40, unit * 20 / 3, unit * 5 / 3, "Button");
		options = Container("Options", null, -40);
		// Options starts inactive, and ScreenName reports options only while it is active.
		options.SetActive(false);
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.btnPlay = btnPlay;
		menu.btnOptions = btnOptions;
		menu.options = options;

		BuildPlayer(w, h, unit);
		BuildPause(w, h, unit);
		BuildOptions(unit);

		splash = new GameObject("Splash");
		splash.AddComponent<AudioSource>();
		splashScreen = splash.AddComponent<SplashScreen>();
		// The splash image fills the screen at z -90, nearer the camera than the buttons at -40,
		// and its collider makes taps hit it instead of the menu.
		splashScreen.splashScreen = Quad("SplashImage", null, 0, 0, -90, w, h, "Untagged");
		// The mask has no tag and so no collider; only its alpha changes.
		splashScreen.mask = Quad("SplashMask", null, 0, 0, 0, w, h);
		splashScreen.screen = new[] { Blank("Splash1"), Blank("Splash2") };
		AudioClip screenChange = Resources.Load("[Audio]/ScreenChange") as AudioClip;
		splashScreen.sound = new[] { screenChange, screenChange };
		// One time entry and one sound for each of the two screens.
		splashScreen.splashTime = new float[] { 2, 2 };
	}

	void BuildPlayer(int w, int h, float unit)
	{
		GameObject playerObject = new GameObject("Player");
		playerObject.AddComponent<AudioSource>();
		player = playerObject.AddComponent<PlayerController>();

		// The score board stays at the origin until PlayerController's Awake places its labels.
		player.scoreBoard = Container("ScoreBoard", null, -30);
		player.ui_Score = Quad("UI_Score", player.scoreBoard, 0, 0, 0, 1, 1);
		player.ui_HighScore = Quad("UI_HighScore", player.scoreBoard, 0, 0, 0, 1, 1);
		score = new GameObject("Score").AddComponent<Score>();
		// Ten cells each for the current score and the best score.
		score.go_Digits = new GameObject[10];
		score.hs_Digits = new GameObject[10];
		// Slot 9 is the leftmost cell of each board, beside its label.
		for (int i = 0; i < 10; i++)
		{
			// With unit 108 the cells are 54 wide, slot 0 at x 945 and each higher slot 54 further
			// left, down to 459; the score row is at y -54 and the best row 72 lower, at -126.
			score.go_Digits[i] = Quad("Score_Digit" + i, player.scoreBoard, unit * 4.25f + (9 - i) * unit / 2, -unit / 2, 0, unit / 2, unit);
			score.hs_Digits[i] = Quad("Best_Digit" + i, player.scoreBoard, unit * 4.25f + (9 - i) * unit / 2, -unit / 2 - unit / 1.5f, 0, unit / 2, unit);
		}

		player.ui_Countdown = Quad("UI_Countdown", null, 0, 0, -30, 1, 1);
		player.countdownSound = player.ui_Countdown.AddComponent<AudioSource>();
		player.numbers = new Material { mainTexture = Blank("Numbers") };
		// The countdown digits are picked from Numbers by texture offset.
		player.go = new Material { mainTexture = Blank("Go") };

		player.bg_GameOver = Quad("BG_GameOver", null, 0, 0, -34, 1, 1);
		player.ui_GameOver = Quad("UI_GameOver", null, 0, 0, -35, 1, 1);
		player.go_Buttons = Container("GameOverButtons", null, -40);
		player.btnRetry = Quad("Btn_Retry", player.go_Buttons, 0, 0, 0, 1, 1, "Button");
		player.btnExit = Quad("Btn_Exit", player.go_Buttons, 0, 0, 0, 1, 1, "Button");

		// The prompt's full-screen background has a collider, so it takes the taps while it shows.
		player.leaderboard = Container("Leaderboard", null, -60);
		player.leaderboardBG = Quad("Leaderboard_BG", player.leaderboard, 0, 0, 0, 1, 1, "Untagged");
		player.leaderboardUI = Quad("Leaderboard_UI", player.leaderboard, 0, 0, -1, 1, 1);
		// The buttons sit at local z -2, nearer the camera than the prompt background at 0, so
		// raycasts reach them before it.
		player.leaderboardYes = Quad("Leaderboard_Yes", player.leaderboard, 0, 0, -2, 1, 1, "Button");
		player.leaderboardNo = Quad("Leaderboard_No", player.leaderboard, 0, 0, -2, 1, 1, "Button");

		player.lifeBar = Container("LifeBar", null, -30);
		player.lifeX = new GameObject[3];
		for (int i = 0; i < 3; i++)
			player.lifeX[i] = Quad("Life" + i, player.lifeBar, -unit / 2 - (2 - i) * unit, -unit / 2, 0, unit * 0.9f, unit * 0.9f);
		player.lifeTexture = new[] { Blank("Life"), Blank("LifeLost") };

		player.particle = new GameObject("ParticlePrefab").AddComponent<ParticleSystem>();
	}

	void BuildPause(int w, int h, float unit)
	{
		pause = new GameObject("Pause").AddComponent<Pause>();
		pause.button = Quad("Btn_Pause", null, 0, 0, -40, 1, 1, "Button");
		// The full-screen pause mask has no tag and so takes no taps.
		pause.mask = Quad("PauseMask", null, 0, 0, -97, w, h);
		pause.pauseMenu = Container("PauseMenu", null, -45);
		pause.btnResume = Quad("BtnPause_Resume", pause.pauseMenu, 0, 0, 0, 1, 1, "Button");
		pause.btnExit = Quad("BtnPause_Exit", pause.pauseMenu, 0, 0, 0, 1, 1, "Button");
	}

	void BuildOptions(float unit)
	{
		optionsScript = options.AddComponent<Options>();
		optionsScript.ui_Options = Quad("UI_Options", options, 0, 0, 0, 1, 1);
		optionsScript.ui_Sound = Quad("UI_Sound", options, 0, 0, 0, 1, 1);
		optionsScript.ui_Volume = Quad("UI_Volume", options, 0, 0, 0, 1, 1);
		optionsScript.arrow_Left = Quad("Arrow_Left", options, 0, 0, 0, 1, 1, "Button");
		optionsScript.arrow_Right = Quad("Arrow_Right", options, 0, 0, 0, 1, 1, "Button");
		optionsScript.btnBack = Quad("Btn_Back", options, 0, 0, 0, 1, 1, "Button");
		optionsScript.toggleSound = Quad("ToggleSound", options, 0, 0, 0, 1, 1, "Button");
		optionsScript.credits = Quad("Btn_Credits", options, 0, 0, 0, 1, 1, "Button");
		// Ten bar quads; the lit count is the number showing barTexture[1].
		optionsScript.volumeBar = Enumerable.Range(0, 10).Select(i => Quad("VolumeBar" + i, options, 0, 0, 0, 1, 1)).ToArray();
		optionsScript.barTexture = new[] { Blank("BarOff"), Blank("BarOn") };
		optionsScript.enable_disable = new[] { Blank("SoundOff"), Blank("SoundOn") };
	}

	// tap X Y, press X Y, release X Y, key A, wait S; false for a line that is none of these.
	public bool Run(string command)
	{
		// Extra spaces are ignored, and an empty line returns false.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return false;
		float x = 0, y = 0;
		// point holds only for exactly two coordinates that both parse with the invariant culture,
		// so a decimal comma is not read.
		bool point = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
		switch (words[0])
		{
			// A tap is a press frame followed by a release frame, two frames in all.
			case "tap" when point:
				Host.Press(x, y);
				Host.Frame(Step);
				Host.Release(x, y);
				Host.Frame(Step);
				return true;
			case "press" when point:
				Host.Press(x, y);
				Host.Frame(Step);
				return true;
			case "release" when point:
				Host.Release(x, y);
				Host.Frame(Step);
				return true;
			// key sends only a key release and then one frame; the word must parse as a KeyCode.
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Host.ReleaseKey(key);
				Host.Frame(Step);
				return true;
			// The wait is rounded to whole frames: 1.2 s is 72 frames and 0.0167 s is one, while
			// anything under half a frame waits none.
			case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
					Host.Frame(Step);
				return true;
		}
		return false;
	}

	public string ScreenName
	{
		// The checks run in priority order: the splash and the options screen first, then the menu
		// whenever no round is on, and within a round pause before game over, with start then
		// splitting countdown from play.
		get
		{
			if (SplashScreen.isShowingSplash) return "splash";
			if (options.activeSelf) return "options";
			if (!PlayerController.isPlaying) return "menu";
			if (Pause.isPaused) return "pause";
			if (PlayerController.gameOver) return "game over";
			return PlayerController.start ? "play" : "countdown";
		}
	}

	// What a board of digit cells reads, left to right; leading blank cells are left out.
	public static string Board(GameObject[] cells)
	{
		// Cells with offset (0.75, 0) are blank and skipped, and the rest are read left to right
		// by world x. A digit is offset x over 0.125, plus 8 on the y 0 row, so (0.375, 0.5) reads
		// 3 and (0.125, 0) reads 9.
		return string.Concat(cells.Where(c => !(c.renderer.material.mainTextureOffset.x == 0.75f && c.renderer.material.mainTextureOffset.y == 0))
			.OrderBy(c => c.transform.position.x)
			.Select(c => (int)(c.renderer.material.mainTextureOffset.x / 0.125f) + (c.renderer.material.mainTextureOffset.y == 0 ? 8 : 0)));
	}

	static string Shown(GameObject quad)
	{
		return quad.renderer.enabled ? "shown" : "hidden";
	}

	static string Texture(GameObject quad)
	{
		Texture texture = quad.renderer.material.mainTexture;
		return texture == null ? "none" : texture.name;
	}

	public List<string> SoundsSinceLastCall()
	{
		List<string> sounds = new List<string>();
		// Only the first AudioSource on each object is read, and objects without one are skipped.
		foreach (AudioSource source in Host.Objects.SelectMany(o => new[] { o.GetComponent<AudioSource>() }).Where(s => s != null))
		{
			// A source not seen before starts from 0, so its whole history is counted once.
			int seen = heard.TryGetValue(source, out int count) ? count : 0;
			// Null clips show as (none), and the [Audio]/ prefix is dropped from clip names.
			sounds.AddRange(source.played.Skip(seen).Select(c => c == null ? "(none)" : c.name.Replace("[Audio]/", "")));
			heard[source] = source.played.Count;
		}
		return sounds;
	}

	// Every object a tap can hit now, by the screen pixel at its centre.
	public Dictionary<string, Vector3> Tappable()
	{
		Dictionary<string, Vector3> tappable = new Dictionary<string, Vector3>();
		// Only active objects with an enabled collider are candidates.
		foreach (GameObject target in Host.Objects.Where(o => o.activeInHierarchy && o.collider != null && o.collider.enabled))
		{
			Vector3 pixel = Camera.main.WorldToScreenPoint(target.transform.position);
			// The centre pixel is rounded, giving the point a tap command would use to hit the
			// object.
			pixel = new Vector3((float)Math.Round(pixel.x), (float)Math.Round(pixel.y), 0);
			// An object counts only if its centre is on screen and a ray from that pixel hits it
			// first, so anything covering it hides it; objects with the same name keep the last
			// one found.
			if (pixel.x >= 0 && pixel.x < Screen.width && pixel.y >= 0 && pixel.y < Screen.height
				&& Physics.Raycast(Camera.main.ScreenPointToRay(pixel), out RaycastHit hit) && hit.collider.gameObject == target)
				tappable[target.name] = pixel;
		}
		return tappable;
	}

	public string Status()
	{
		StringBuilder status = new StringBuilder();
		// Numbers show at most two decimals, with a dot whatever the culture.
		Func<float, string> f = v => v.ToString("0.##", CultureInfo.InvariantCulture);
		status.AppendLine("screen: " + ScreenName + " | time " + f(Time.realtimeSinceStartup) + " s");
		status.AppendLine("score " + PlayerController.score + " (board \"" + Board(score.go_Digits) + "\", alpha " + f(score.go_Digits[0].renderer.material.color.a)
			+ ") | best " + Statistics.highScore + " (board \"" + Board(score.hs_Digits) + "\", alpha " + f(score.hs_Digits[0].renderer.material.color.a)
			+ ") | lives " + PlayerController.lifes + " (markers " + string.Join(" ", player.lifeX.Select(l => l.renderer.enabled ? Texture(l) : "hidden")) + ")");
		status.AppendLine("circle: " + Shown(circle) + " at " + circle.transform.position + " size " + f(Circle.size) + " | difficulty " + f(Spawner.timeDifficulty)
			+ " | camera " + camera.transform.position);
		// Lit bars are counted by comparing each bar's texture with barTexture[1].
		status.AppendLine("volume " + f(Settings.volume) + " (options: level " + Options.volume + ", " + optionsScript.volumeBar.Count(b => b.renderer.material.mainTexture == optionsScript.barTexture[1]) + " bars lit) | sound "
			+ (Settings.sound ? "on" : "off") + " (toggle " + Texture(optionsScript.toggleSound) + ") | listener " + f(AudioListener.volume));
		// The prompt's y reads as shown at 0 or below, hidden at the screen height or above, and
		// sliding in between.
		float prompt = player.leaderboard.transform.position.y;
		status.AppendLine("banner " + (AdMob.isShowingAd ? "shown" : "hidden") + " | toast " + Shown(toast) + " (" + Texture(toast) + ", alpha " + f(toast.renderer.material.color.a)
			+ ") | leaderboard prompt " + (prompt <= 0 ? "shown" : prompt >= Screen.height ? "hidden" : "sliding"));
		PlayGamesPlatform games = PlayGamesPlatform.Instance;
		status.AppendLine("play games: " + (games.IsAuthenticated() ? "signed in" : "signed out") + " | scores " + string.Join(", ", games.bestScores.Select(s => s.Key + "=" + s.Value))
			+ " | unlocked " + string.Join(", ", games.unlocked) + " | steps " + string.Join(", ", games.steps.Select(s => s.Key + "=" + s.Value)));
		// Calling SoundsSinceLastCall here consumes the sounds, so a later call starts after them.
		status.AppendLine("sounds: " + string.Join(", ", SoundsSinceLastCall()));
		status.Append("tappable: " + string.Join(", ", Tappable().Select(t => t.Key + " (" + t.Value.x + ", " + t.Value.y + ")")));
		return status.ToString();
	}
}
