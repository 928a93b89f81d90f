/*
 * Runs the HUD, countdown, input and game-over screens of a tap-the-circle round, as a
 * frame-driven state machine in Update keyed on the static flags isPlaying, start, gameOver, retry
 * and fadeGUI. Awake sizes and places every UI object from the screen size and hides them, and
 * Update fades them in. A countdown runs before play starts. During play, taps that hit a "Circle"
 * collider add score and statistics and respawn the circle through Spawner. When lives reach zero,
 * game-over buttons fade in and can post the score through Google Play Games. Retry or Reset then
 * restore the starting state after a fade-out.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayerController : MonoBehaviour
{
 
	// Use this for initialization
	void Awake ()
	{
		// Static fields keep their values beyond one instance, so every round flag and counter is
		// set again here before any Update runs.
		gameOver = false;
		start = false;
		lifes = 3;
		score = 0;
		counter = 3;
		// Texture offsets into the digit material, indexed by digit: 0 to 7 step by 0.125 along
		// the upper half, and 8 and 9 start the lower half. The countdown picks an entry with
		// (int)countdown.
		number[0] = new Vector2(0f,0.5f);
		number[1] = new Vector2(0.125f,0.5f);
		number[2] = new Vector2(0.25f,0.5f);
		number[3] = new Vector2(0.375f,0.5f);
		number[4] = new Vector2(0.5f,0.5f);
		number[5] = new Vector2(0.625f,0.5f);
		number[6] = new Vector2(0.75f,0.5f);
		number[7] = new Vector2(0.875f,0.5f);
		number[8] = new Vector2(0f,0f);
		number[9] = new Vector2(0.125f,0f);
		// Pool of burst colours; each burst picks one with Random.Range(0, color.Length), which
		// excludes the upper bound, so indices 0 to 6 are used.
		color[0] = new Color(1.0f,0.0f,0.0f);
		color[1] = new Color(0.0f,1.0f,0.0f);
		color[2] = new Color(0.0f,0.0f,1.0f);
		color[3] = new Color(1.0f,1.0f,0.0f);
		color[4] = new Color(0.0f,1.0f,1.0f);
		color[5] = new Color(0.3f,1.0f,1.0f);
		color[6] = new Color(1.0f,1.0f,1.0f);
		audioSource = gameObject.GetComponent("AudioSource") as AudioSource;
		// The prefab reference is replaced by a clone parented to this object, so later code moves
		// and plays the clone, not the asset.
		particle = Instantiate(particle) as ParticleSystem;
		particle.transform.parent = transform;
		particle.name = "Particle";
		// Particle speed and size scale with screen height; for a height of 720, speed is 1440 and
		// size is 7.2.
		particle.startSpeed = Screen.height*2;
		particle.startSize = (Screen.height)*0.01f;

		lifeIndex = 1.0f;
		alphaIndex = 0.0f;
		cd_alpha = 1.0f;
		// Screen.height / 10 is integer division before the float conversion, so a height of 1085
		// gives 108, not 108.5.
		float scaler = Screen.height/10;
		ui_Score.transform.localScale = new Vector3(scaler*4.0f,scaler,1.0f);
		ui_HighScore.transform.localScale = new Vector3(scaler*4.0f,scaler,1.0f);
		// With a width of 4 scaler, centring at x = 2 scaler puts the left edge at x 0, and y =
		// -scaler/2 puts the top edge at y 0. For a height of 720: a size of 288 by 72 at (144,
		// -36).
		ui_Score.transform.position = new Vector3(scaler*2.0f,scaler/-2.0f,ui_Score.transform.position.z);
		// The high score sits scaler/1.5 below the score; for a height of 720 that is y = -36 - 48
		// = -84.
		ui_HighScore.transform.position = new Vector3(scaler*2.0f,ui_Score.transform.position.y-(scaler/1.5f),ui_HighScore.transform.position.z);
		alpha = new Color(1.0f,1.0f,1.0f,alphaIndex);
		ui_Score.renderer.material.color = alpha;
		ui_Score.renderer.enabled = false;
		ui_HighScore.renderer.material.color = alpha;
		ui_HighScore.renderer.enabled = false;

		// Uses the integer halves of the screen size, so x is -width/2 and y is +height/2.
		scoreBoard.transform.position = new Vector3((Screen.width/-2),Screen.height/2,scoreBoard.transform.position.z);

		scaler = Screen.width/1.2f;
		// Width is 1/1.2 of the screen width and height one eighth of that width; for a width of
		// 1280 that is about 1066.7 by 133.3.
		leaderboardUI.transform.localScale = new Vector3(scaler,scaler/8.0f,1.0f);
		leaderboardUI.transform.localPosition = new Vector3(0.0f,Screen.height/4,leaderboardUI.transform.localPosition.z);

		scaler = Screen.height/10;		
		// y = Screen.height is the hidden, parked position. Update slides the panel between here
		// and y 0 depending on showLeaderboard.
		leaderboard.transform.position = new Vector3(0.0f,Screen.height,leaderboard.transform.position.z);

		leaderboardBG.transform.localScale = new Vector3(Screen.width,Screen.height,1.0f);
		leaderboardBG.transform.localPosition = new Vector3(0.0f,0.0f,leaderboardBG.transform.localPosition.z);

		// Yes and No are each 2 scaler wide, centred at +2 and -2 scaler, so their inner edges
		// meet at x 0.
		leaderboardYes.transform.localScale = new Vector3(scaler*2,scaler,1.0f);
		leaderboardYes.transform.localPosition = new Vector3(scaler*2,0.0f,leaderboardYes.transform.localPosition.z);
		leaderboardNo.transform.localScale = new Vector3(scaler*2,scaler,1.0f);
		leaderboardNo.transform.localPosition = new Vector3(scaler*-2,0.0f,leaderboardNo.transform.localPosition.z);

		lifeBar.transform.position = new Vector3((Screen.width/2),(Screen.height/2),lifeBar.transform.position.z);
		lifeBar.transform.localScale = new Vector3(scaler,scaler,1.0f);
		// Life icons start hidden, fully transparent and showing lifeTexture[0]; Update fades them
		// in during the countdown.
		for(int i=0;i<lifeX.Length;i++)
		{
			lifeX[i].renderer.enabled = false;
			lifeX[i].renderer.material.color = alpha;
			lifeX[i].renderer.material.SetTexture("_MainTex", lifeTexture[0]);
		}

		scaler = Screen.height/6;
		// scaler is now height/6 (integer division), so the game-over text is 4 scaler wide, and
		// the band behind it spans the full screen width at the same y.
		ui_GameOver.transform.localScale = new Vector3(scaler*4.0f,scaler,1.0f);
		bg_GameOver.transform.localScale = new Vector3(Screen.width,scaler,1.0f);
		ui_GameOver.transform.position = new Vector3(0.0f,Screen.height/4,ui_GameOver.transform.position.z);
		bg_GameOver.transform.position = new Vector3(0.0f,ui_GameOver.transform.position.y,bg_GameOver.transform.position.z);
		alpha_GameOver = 0.0f;
		go_Alpha = new Color(1.0f,1.0f,1.0f,alpha_GameOver);
		ui_GameOver.renderer.material.color = go_Alpha;
		bg_GameOver.renderer.material.color = go_Alpha;
		ui_GameOver.renderer.enabled = false;
		bg_GameOver.renderer.enabled = false;
		
		btnRetry.transform.localScale = new Vector3(scaler*4.0f,scaler,1.0f);
		btnExit.transform.localScale = new Vector3(scaler*2.0f,scaler,1.0f);
		// Each button is offset by half its own width, so Retry lies right of x 0 and Exit left of
		// it. Both sit at the negated y of the game-over text, mirroring it below the centre.
		btnRetry.transform.position = new Vector3((btnRetry.transform.localScale.x/2.0f),ui_GameOver.transform.position.y*-1.0f,btnRetry.transform.position.z);
		btnExit.transform.position = new Vector3((btnExit.transform.localScale.x/-2.0f),ui_GameOver.transform.position.y*-1.0f,btnExit.transform.position.z);
		btnRetry.renderer.enabled = false;
		// Colliders stay off until the game-over fade completes, so raycasts cannot hit the
		// buttons while they are invisible or half faded.
		btnRetry.collider.enabled = false;
		btnExit.renderer.enabled = false;
		btnExit.collider.enabled = false;
		btnRetry.renderer.material.color = go_Alpha;
		btnExit.renderer.material.color = go_Alpha;

		scaler = Screen.height*0.9f;
		ui_Countdown.transform.localScale = new Vector3(scaler,scaler,1.0f);
		ui_Countdown.renderer.material = numbers;
		ui_Countdown.renderer.enabled = false;
		// Starting at 3.9 makes (int)countdown read 3 at once. Digit 3 shows for about 0.9 s, and
		// 2 and 1 for about 1 s each, until the value drops to 1 or below.
		countdown = 3.9f;
		circlesTapped = 0;
		goFade = 1.0f;
		fadeGUI = false;
		faded = false;
		retry = false;
		showLeaderboard = false;
		// The high score stays hidden until Statistics.playedAlready is set; the fade-in in Update
		// checks the same flag.
		if(!Statistics.playedAlready)
			ui_HighScore.renderer.enabled = false;
	}
	
	public GameObject scoreBoard;
	public GameObject ui_Score;
	public GameObject ui_HighScore;
	public GameObject ui_Countdown;
	public GameObject bg_GameOver;
	public GameObject ui_GameOver;
	public GameObject go_Buttons;
	public GameObject btnRetry;
	public GameObject btnExit;
	public GameObject leaderboard;
	public GameObject leaderboardUI;
	public GameObject leaderboardBG;
	public GameObject leaderboardYes;
	public GameObject leaderboardNo;
	public GameObject lifeBar;
	/// <summary>
	/// Needs at least three elements: UpdateLife indexes 0, 1 and 2 directly, while the other loops
	/// use lifeX.Length.
	/// </summary>
	public GameObject[] lifeX;
	/// <summary>
	/// Index 0 is the texture for a life still held and index 1 the texture for a lost one;
	/// UpdateLife swaps between them per slot.
	/// </summary>
	public Texture[] lifeTexture;
	public Material numbers;
	public Material go;
	int randomColor;
	Color[] color = new Color[7];
	Vector2[] number = new Vector2[10];
	public AudioSource countdownSound;
	/// <summary>
	/// Static, so the AudioSource found in Awake is shared across instances; the last Awake to run
	/// decides which source plays the hit sounds.
	/// </summary>
	public static AudioSource audioSource;
	public ParticleSystem particle;
	Color alpha;
	Color go_Alpha;
	/// <summary>
	/// Seconds left in the number countdown, decreased by Time.deltaTime; the number phase ends
	/// once it is 1 or less.
	/// </summary>
	float countdown;
	/// <summary>
	/// Alpha of the final countdown sprite, faded from 1 to 0; reaching 0 sets start.
	/// </summary>
	float cd_alpha;
	/// <summary>
	/// Shared fade-in alpha for the score, high score and life icons during the countdown.
	/// </summary>
	float alphaIndex;
	/// <summary>
	/// Fade-in alpha of the game-over text, band and buttons; at 1 or above, the button colliders
	/// are switched on.
	/// </summary>
	float alpha_GameOver;
	float lifeIndex;
	/// <summary>
	/// Fade-out alpha used by both the retry path and the exit path; at 0 it sets faded, which
	/// triggers Retry or Reset on the next frame.
	/// </summary>
	float goFade;
	/// <summary>
	/// Set to the digit shown, then decreased on each frame of the final sprite fade; the voice
	/// clip may only start while it is still 0 or more.
	/// </summary>
	int counter;

	static int _lifes;	
	public static int lifes
	{
		get { return _lifes; }
		// Values outside 0 to 3 are dropped silently, so the old value stays; a fourth life or a
		// negative count is never stored.
		set { if (value >= 0 && value <= 3) { _lifes = value; } }
	}
	static int _score;
	public static int score
	{
		get { return _score; }
		// An add that would pass 99999 is rejected as a whole, so the score stays put: 99950 + 80
		// = 100030 leaves 99950.
		set { if (value >= 0 && value <= 99999) { _score = value; } }
	}
	public static int circlesTapped;

	/// <summary>
	/// Set by an Exit press; drives the fade-out that ends in Reset, as opposed to retry, which
	/// ends in Retry.
	/// </summary>
	static bool fadeGUI;
	/// <summary>
	/// Gates all round logic in Update; within this class it is set true only by Retry and false
	/// only by Reset.
	/// </summary>
	public static bool isPlaying;
	public static bool gameOver;
	public static bool start;
	public static bool retry;
	public static bool faded;
	public static bool showLeaderboard;
	
	void Update ()
	{
		// Three phases: before start, the countdown runs; after start without gameOver, play or
		// pause runs; with gameOver, the results screen runs. Without isPlaying, only the particle
		// effect follows the pointer.
		if(isPlaying)
		{
			// Anzeige verstecken falls Ad angezeigt wird
			if(AdMob.isShowingAd && !gameOver && !Pause.isPaused)
				AdMob.HideBannerView();

			if(!start)
			{
				// Fades alpha from 0 by Time.deltaTime, so the score, high score and life icons
				// become fully visible about one second after the round begins.
				if(alphaIndex < 1.0f)
				{
					if(!ui_Score.renderer.enabled)
						ui_Score.renderer.enabled = true;

					if(!ui_HighScore.renderer.enabled && Statistics.playedAlready)
						ui_HighScore.renderer.enabled = true;

					alphaIndex += Time.deltaTime;
					alpha = new Color(1.0f,1.0f,1.0f,alphaIndex);
					ui_Score.renderer.material.color = alpha;
					ui_HighScore.renderer.material.color = alpha;

					for(int i=0;i<lifeX.Length;i++)
					{
						if(!lifeX[i].renderer.enabled)
							lifeX[i].renderer.enabled = true;
						lifeX[i].renderer.material.color = alpha;
					}
				}

				if(countdown > 1.0f)
				{
					if(!ui_Countdown.renderer.enabled)
						ui_Countdown.renderer.enabled = true;
						
					countdown -= Time.deltaTime;
					// Casting truncates, so 3.4 selects case 3 and 0.95 matches no case. In each
					// case the digit's entry from the number table is shown. Case 3 loads the clip
					// that cases 2 and 1 then replay whenever the previous play has finished.
					switch((int)countdown)
					{
						case 3:
							countdownSound.clip = Assets.click[2];
							if(!countdownSound.isPlaying)
								countdownSound.Play();
							ui_Countdown.renderer.material.SetTextureOffset("_MainTex",number[(int)countdown]);
							counter = 3;
							break;
						case 2:
							if(!countdownSound.isPlaying)
								countdownSound.Play();
							ui_Countdown.renderer.material.SetTextureOffset("_MainTex",number[(int)countdown]);
							counter = 2;
							break;
						case 1:
							if(!countdownSound.isPlaying)
								countdownSound.Play();
							ui_Countdown.renderer.material.SetTextureOffset("_MainTex",number[(int)countdown]);					
							counter = 1;
							break;
					}
				}
				else
				{
					// After the digits, the countdown object becomes twice as wide and switches to
					// the go material, then fades out before play begins.
					float scaler = Screen.height*0.9f;
					ui_Countdown.transform.localScale = new Vector3(scaler*2,scaler,1.0f);
					ui_Countdown.renderer.material = go;
					if(cd_alpha > 0.0f)
					{
						// Ansage des Starts durch Stimme
						countdownSound.clip = Assets.click[0];
						// counter arrives here as 1 from the last digit and drops by one each
						// frame. The voice clip can therefore only start on the first two frames
						// of this fade and is not restarted while the sprite fades.
						if(!countdownSound.isPlaying && counter >= 0)
							countdownSound.Play();
						counter--;
						cd_alpha -= Time.deltaTime;
						ui_Countdown.renderer.material.color = new Color(1.0f,1.0f,1.0f,cd_alpha);
					}
					else
					{
						start = true;
						ui_Countdown.renderer.material.color = new Color(1.0f,1.0f,1.0f,cd_alpha);
					}
				}

				if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
				{
					particle.Stop();
					particle.Clear();
					particle.startColor = color[Random.Range(0,color.Length)];
					// Converts pixel coordinates, with their origin at the bottom left, into
					// coordinates centred on the screen. On a 1280 by 720 screen, a tap at (640,
					// 360) gives (0, 0), and (0, 0) gives (-640, -360).
					particle.transform.position = new Vector3((Input.mousePosition.x-(Screen.width/2)),(Input.mousePosition.y-(Screen.height/2)),particle.transform.position.z);
					particle.Play();
				}
			}
			else
			{
				if(!gameOver)
				{
					if(!Pause.isPaused)
					{
						UpdateLife();
						
						// Spielzeit aktualisieren
						Statistics.timePlayed += Time.deltaTime;
						// Play time is written to PlayerPrefs on every unpaused frame, so the
						// stored value follows the in-memory total continuously.
						PlayerPrefs.SetFloat("TimePlayed",Statistics.timePlayed);

						if(Statistics.timePlayed >= 86400f)
							Achievements.Unlock("ACHIEVEMENT_ID_TIME_PLAYED");

						// Beim Kreisen-Tippen
						if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
						{
							// The hit is stored in the shared static Camera2D.hit, and the tag and
							// name checks below read it from there.
							if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
							{
								// Wenn der Kreis getippt wird = Punkt
								if(Camera2D.hit.collider.gameObject.CompareTag("Circle") && !Pause.isPaused)
								{
									circlesTapped++;
									Spawner.timeDifficulty++;
									// Points are the ratio of the circle's current size to the
									// spawn size times 100, truncated. A circle at half its spawn
									// size gives 50. The size is then reset for the respawned
									// circle.
									score += (int)((Circle.size/Spawner.size)*100);
									Circle.size = Spawner.size;
									Statistics.circlesTapped++;
									audioSource.PlayOneShot(Assets.hit[Random.Range(0,Assets.hit.Length)]);
									// Difficulty is set from the round's tap count: 250 taps give
									// 1.0 + 2.5 = 3.5. Retry and Reset put it back to 1.
									Spawner.timeDifficulty = 1.0f+(circlesTapped/100.0f);
									Spawner.Respawn(Camera2D.hit.collider.gameObject);
									PlayerPrefs.SetInt("CirclesTapped",Statistics.circlesTapped);
									Achievements.Increment("ACHIEVEMENT_ID_INCREMENTAL_1",1);
									Achievements.Increment("ACHIEVEMENT_ID_INCREMENTAL_2",1);
									
									// Achievements
									if(Statistics.circlesTapped == 100000)
										Achievements.Unlock("ACHIEVEMENT_ID_CIRCLES_100K");
									if(Statistics.circlesTapped == 1000000)
										Achievements.Unlock("ACHIEVEMENT_ID_CIRCLES_1M");
								}

								// Particle
								particle.Stop();
								particle.Clear();
								particle.transform.position = new Vector3((Input.mousePosition.x-(Screen.width/2)),(Input.mousePosition.y-(Screen.height/2)),particle.transform.position.z);
								particle.Play();
							}
						}

						// Particle zurücksetzen
						if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
						{
							// On release over any collider, the burst stops and a new random
							// colour is chosen for the next one.
							if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
							{
								particle.Stop();
								particle.startColor = color[Random.Range(0,color.Length)];
							}
						}
					}
					// Bei Pause
					else
					{
						// While paused, only colliders tagged "Button" give a burst on press. The
						// actions below run on release, so a press that slides off the button does
						// nothing.
						if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
						{
							if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
							{			
								if(Camera2D.hit.collider.gameObject.CompareTag("Button"))
								{
									particle.Stop();
									particle.Clear();
									particle.startColor = color[Random.Range(0,color.Length)];
									particle.transform.position = new Vector3((Input.mousePosition.x-(Screen.width/2)),(Input.mousePosition.y-(Screen.height/2)),particle.transform.position.z);
									particle.Play();
								}
							}
						}

						if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
						{
							if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
							{
								if(Camera2D.hit.collider.gameObject.CompareTag("Button"))
								{
									switch(Camera2D.hit.collider.gameObject.name)
									{
										// Retry only raises flags here; the actual reset happens
										// later, after the fade-out in the game-over branch.
										case "Btn_Retry":
											retry = true;
											btnRetry.collider.enabled = false;
											Score.reset = true;
											AdMob.HideBannerView();
											break;
										case "BtnPause_Exit":
										case "Btn_Exit":
											fadeGUI = true;
											btnExit.collider.enabled = false;
											Score.exit = true;
											break;
									}
								}
								particle.Stop();
								particle.startColor = color[Random.Range(0,color.Length)];
							}
						}
					}

					// The setter cannot store a value below 0, so this check fires once lifes
					// reaches exactly 0.
					if(lifes <= 0)
					{
						gameOver = true;
					}
				}
				// Bei Game Over
				else
				{
					// Ad anzeigen
					AdMob.ShowBannerView();

					// Leaderboard anzeigen / verstecken
					if(showLeaderboard)
					{
						// Slides by Screen.height per second, so a full slide takes about one
						// second; the snap keeps the panel from overshooting its resting position.
						if(leaderboard.transform.position.y > 0)
							leaderboard.transform.position -= new Vector3(0.0f,Screen.height*Time.deltaTime,0.0f);
						else
							leaderboard.transform.position = new Vector3(0.0f,0.0f,leaderboard.transform.position.z);
					}
					else
					{
						if(leaderboard.transform.position.y < Screen.height)
							leaderboard.transform.position += new Vector3(0.0f,Screen.height*Time.deltaTime,0.0f);
						else
							leaderboard.transform.position = new Vector3(0.0f,Screen.height,leaderboard.transform.position.z);
					}
					
					// Renderers are switched on at the first fade frame, then the text, band and
					// buttons fade in together over about one second.
					if(alpha_GameOver < 1.0f)
					{
						if(!ui_GameOver.renderer.enabled)
							ui_GameOver.renderer.enabled = true;
						if(!bg_GameOver.renderer.enabled)
							bg_GameOver.renderer.enabled = true;
						if(!btnRetry.renderer.enabled)
							btnRetry.renderer.enabled = true;
						if(!btnExit.renderer.enabled)
							btnExit.renderer.enabled = true;
						alpha_GameOver += Time.deltaTime;
						go_Alpha = new Color(1.0f,1.0f,1.0f,alpha_GameOver);
						ui_GameOver.renderer.material.color = go_Alpha;
						bg_GameOver.renderer.material.color = go_Alpha;
						btnRetry.renderer.material.color = go_Alpha;
						btnExit.renderer.material.color = go_Alpha;
					}
					else
					{
						if(!btnRetry.collider.enabled)
							btnRetry.collider.enabled = true;
						if(!btnExit.collider.enabled)
							btnExit.collider.enabled = true;
					}
					// A press only tints the pressed button red. The action waits for the release,
					// and any release resets all four tints to white.
					if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
					{
						if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
						{			
							if(Camera2D.hit.collider.gameObject.CompareTag("Button"))
							{
								switch(Camera2D.hit.collider.gameObject.name)
								{
									case "Btn_Retry":
										btnRetry.renderer.material.color = Color.red;
										break;
									case "Btn_Exit":
										btnExit.renderer.material.color = Color.red;
										break;
									case "Leaderboard_Yes":
										leaderboardYes.renderer.material.color = Color.red;
										break;
									case "Leaderboard_No":
										leaderboardNo.renderer.material.color = Color.red;
										break;
								}
								particle.Stop();
								particle.Clear();
								particle.startColor = color[Random.Range(0,color.Length)];
								particle.transform.position = new Vector3((Input.mousePosition.x-(Screen.width/2)),(Input.mousePosition.y-(Screen.height/2)),particle.transform.position.z);
								particle.Play();
							}
						}
					}

					if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
						{
							if(Camera2D.hit.collider.gameObject.CompareTag("Button"))
							{
								switch(Camera2D.hit.collider.gameObject.name)
								{
									case "Btn_Retry":
										retry = true;
										btnRetry.collider.enabled = false;
										Score.reset = true;
										AdMob.HideBannerView();
										break;
									// Unlike Btn_Exit, this case leaves btnExit's collider on and
									// only starts the exit fade.
									case "BtnPause_Exit":
										fadeGUI = true;
										Score.exit = true;
										break;
									case "Btn_Exit":
										fadeGUI = true;
										btnExit.collider.enabled = false;
										Score.exit = true;
										break;
									case "Leaderboard_Yes":
										// When already signed in, the score is reported directly.
										// Otherwise sign-in is attempted first and the report runs
										// only if sign-in succeeds. On success the panel closes;
										// on failure it stays open so the player can try again.
										if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
										{
											GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, "LEADERBOARD_ID_HIGHSCORE", 
												(bool success) =>
											   	{
													if(success)
													{
														Achievements.Unlock("ACHIEVEMENT_ID_SCORE_POSTED");

														// The toast texture is swapped before Toast.show is
														// raised, so the toast appears with the matching
														// message.
														Toast.toast.renderer.material.SetTexture("_MainTex",LocalUI.toast_ScorePosted);
														Toast.show = true;
														showLeaderboard = false;
													}
													else
													{
														Toast.toast.renderer.material.SetTexture("_MainTex",LocalUI.toast_FailedToConnect);
														Toast.show = true;
													}
												});
										}
										else
										{
											GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
											{
												if(success)
												{
													GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, "LEADERBOARD_ID_HIGHSCORE",
													(bool posted) =>
													{
														if(posted)
														{
															Achievements.Unlock("ACHIEVEMENT_ID_SCORE_POSTED");
															Toast.toast.renderer.material.SetTexture("_MainTex",LocalUI.toast_ScorePosted);
															Toast.show = true;
															showLeaderboard = false;
														}
														else
														{
															Toast.toast.renderer.material.SetTexture("_MainTex",LocalUI.toast_FailedToConnect);
															Toast.show = true;
														}
													});
												}
												else
												{
													Toast.toast.renderer.material.SetTexture("_MainTex",LocalUI.toast_SignInFailed);
													Toast.show = true;
												}
											});
										}
										break;
									case "Leaderboard_No":
										showLeaderboard = false;
										break;
								}
							}
							particle.Stop();
							particle.startColor = color[Random.Range(0,color.Length)];
							btnRetry.renderer.material.color = Color.white;
							btnExit.renderer.material.color = Color.white;
							leaderboardYes.renderer.material.color = Color.white;
							leaderboardNo.renderer.material.color = Color.white;
						}
					}

					// While the pointer is held or a touch has not ended, the burst follows it;
					// this runs only when the raycast hits a collider.
					if(Input.GetMouseButton(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase != TouchPhase.Ended))
					{
						if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out Camera2D.hit))
						{
							particle.transform.position = new Vector3((Input.mousePosition.x-(Screen.width/2)),(Input.mousePosition.y-(Screen.height/2)),particle.transform.position.z);
							particle.Play();
						}
					}

					// Beaginn einer neuen Runde
					if(retry)
					{
						if(faded)
							Retry();
						if(goFade >0.0f)
						{
							goFade -= Time.deltaTime;
							go_Alpha = new Color(1.0f,1.0f,1.0f,goFade);
							bg_GameOver.renderer.material.color = go_Alpha;
							ui_GameOver.renderer.material.color = go_Alpha;
							btnExit.renderer.material.color = go_Alpha;
							btnRetry.renderer.material.color = go_Alpha;
						}
						else
						{
							go_Alpha = new Color(1.0f,1.0f,1.0f,0.0f);
							bg_GameOver.renderer.material.color = go_Alpha;
							ui_GameOver.renderer.material.color = go_Alpha;
							btnExit.renderer.material.color = go_Alpha;
							btnRetry.renderer.material.color = go_Alpha;
							faded = true;
						}
					}
					
					// Verlassen & Menü anzeigen
					if(fadeGUI)
					{
						// Same fade as retry, but it also fades the score, high score and life
						// icons, and it ends in Reset, which sets isPlaying to false.
						if(faded)
							Reset();			
						if(goFade >0.0f)
						{
							goFade -= Time.deltaTime;
							go_Alpha = new Color(1.0f,1.0f,1.0f,goFade);
							bg_GameOver.renderer.material.color = go_Alpha;
							ui_GameOver.renderer.material.color = go_Alpha;
							btnExit.renderer.material.color = go_Alpha;
							btnRetry.renderer.material.color = go_Alpha;
							ui_Score.renderer.material.color = go_Alpha;
							ui_HighScore.renderer.material.color = go_Alpha;
							for(int i=0;i<lifeX.Length;i++)
								lifeX[i].renderer.material.color = go_Alpha;
						}
						else
						{
							go_Alpha = new Color(1.0f,1.0f,1.0f,0.0f);
							bg_GameOver.renderer.material.color = go_Alpha;
							ui_GameOver.renderer.material.color = go_Alpha;
							btnExit.renderer.material.color = go_Alpha;
							btnRetry.renderer.material.color = go_Alpha;
							ui_Score.renderer.material.color = go_Alpha;
							ui_HighScore.renderer.material.color = go_Alpha;
							for(int i=0;i<lifeX.Length;i++)
								lifeX[i].renderer.material.color = go_Alpha;
							faded = true;
						}
					}
				}

				// Beim abgebrochenen Spiel
				if(Pause.exit)
				{
					Reset();
				}
			}
		}
		else
		{
			// Outside a round, a held mouse button or a new touch moves and plays the burst, but
			// only a mouse release stops it.
			if(Input.GetMouseButton(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
			{
				particle.transform.position = new Vector3((Input.mousePosition.x-(Screen.width/2)),(Input.mousePosition.y-(Screen.height/2)),particle.transform.position.z);
				particle.Play();
			}
			if(Input.GetMouseButtonUp(0))
			{
				particle.Stop();
				particle.startColor = color[Random.Range(0,color.Length)];
			}
		}
	}

	/// <summary>
	/// Maps the life count onto the three icons: each lost life turns one more slot to
	/// lifeTexture[1], starting from slot 0. With 1 life left, slots 0 and 1 show the lost texture
	/// and slot 2 the held one.
	/// </summary>
	void UpdateLife()
	{
		// Aktualisierung der Leben
		switch(lifes)
		{
		case 3:
			// Textures are compared before setting, so an icon already showing the right texture
			// is not set again on this per-frame call.
			if(lifeX[0].renderer.material.mainTexture != lifeTexture[0])
				lifeX[0].renderer.material.SetTexture("_MainTex",lifeTexture[0]);
			if(lifeX[1].renderer.material.mainTexture != lifeTexture[0])
				lifeX[1].renderer.material.SetTexture("_MainTex",lifeTexture[0]);
			if(lifeX[2].renderer.material.mainTexture != lifeTexture[0])
				lifeX[2].renderer.material.SetTexture("_MainTex",lifeTexture[0]);
			break;
		case 2:
			if(lifeX[0].renderer.material.mainTexture != lifeTexture[1])
				lifeX[0].renderer.material.SetTexture("_MainTex",lifeTexture[1]);
			if(lifeX[1].renderer.material.mainTexture != lifeTexture[0])
				lifeX[1].renderer.material.SetTexture("_MainTex",lifeTexture[0]);
			if(lifeX[2].renderer.material.mainTexture != lifeTexture[0])
				lifeX[2].renderer.material.SetTexture("_MainTex",lifeTexture[0]);
			break;
		case 1:
			if(lifeX[0].renderer.material.mainTexture != lifeTexture[1])
				lifeX[0].renderer.material.SetTexture("_MainTex",lifeTexture[1]);
			if(lifeX[1].renderer.material.mainTexture != lifeTexture[1])
				lifeX[1].renderer.material.SetTexture("_MainTex",lifeTexture[1]);
			if(lifeX[2].renderer.material.mainTexture != lifeTexture[0])
				lifeX[2].renderer.material.SetTexture("_MainTex",lifeTexture[0]);
			break;
		case 0:
			if(lifeX[0].renderer.material.mainTexture != lifeTexture[1])
				lifeX[0].renderer.material.SetTexture("_MainTex",lifeTexture[1]);
			if(lifeX[1].renderer.material.mainTexture != lifeTexture[1])
				lifeX[1].renderer.material.SetTexture("_MainTex",lifeTexture[1]);
			if(lifeX[2].renderer.material.mainTexture != lifeTexture[1])
				lifeX[2].renderer.material.SetTexture("_MainTex",lifeTexture[1]);

			break;
		default: break;
		}

		// LifeBar ausfaden
		if(gameOver)
		{
			// Fades the life icons out from lifeIndex at Time.deltaTime per second while gameOver
			// is set; lifeIndex is not reset here, so it stays at or below 0 until Retry or Reset.
			if(lifeIndex > 0.0f)
			{
				lifeIndex -= Time.deltaTime;
				for(int i=0;i<lifeX.Length;i++)
					lifeX[i].renderer.material.color = new Color(1.0f,1.0f,1.0f,lifeIndex);
			}
		}
	}

	/// <summary>
	/// Restores the starting state but keeps isPlaying true and leaves the score and high score
	/// visible, so the next Update begins a new countdown at once.
	/// </summary>
	void Retry()
	{
		// Variablen reseten
		gameOver = false;
		start = false;
		isPlaying = true;
		lifes = 3;
		score = 0;
		counter = 3;
		particle.startSpeed = Screen.height*2;
		particle.startSize = (Screen.height)*0.01f;

		lifeIndex = 1.0f;
		alphaIndex = 0.0f;
		cd_alpha = 1.0f;
		alpha = new Color(1.0f,1.0f,1.0f,alphaIndex);

		for(int i=0;i<lifeX.Length;i++)
		{
			lifeX[i].renderer.enabled = false;
			lifeX[i].renderer.material.color = alpha;
			lifeX[i].renderer.material.SetTexture("_MainTex", lifeTexture[0]);
		}

		alpha_GameOver = 0.0f;
		go_Alpha = new Color(1.0f,1.0f,1.0f,alpha_GameOver);
		ui_GameOver.renderer.material.color = go_Alpha;
		bg_GameOver.renderer.material.color = go_Alpha;
		ui_GameOver.renderer.enabled = false;
		bg_GameOver.renderer.enabled = false;
		btnRetry.renderer.enabled = false;
		btnRetry.collider.enabled = false;
		btnExit.renderer.enabled = false;
		btnExit.collider.enabled = false;
		btnRetry.renderer.material.color = go_Alpha;
		btnExit.renderer.material.color = go_Alpha;

		float scaler = Screen.height*0.9f;
		ui_Countdown.transform.localScale = new Vector3(scaler,scaler,1.0f);
		ui_Countdown.renderer.material = numbers;
		ui_Countdown.renderer.enabled = false;
		countdown = 3.9f;
		circlesTapped = 0;
		goFade = 1.0f;
		fadeGUI = false;
		faded = false;
		retry = false;
		showLeaderboard = false;
		Spawner.timeDifficulty = 1f;
	}
	
	/// <summary>
	/// Same restore as Retry, but it sets isPlaying to false and also hides the score and high
	/// score, so Update stops running round logic until another script starts a round.
	/// </summary>
	void Reset()
	{
		// Variablen reseten
		isPlaying = false;
		start = false;
		gameOver = false;
		lifes = 3;
		score = 0;
		counter = 3;
		particle.startSpeed = Screen.height*2;
		particle.startSize = (Screen.height)*0.01f;

		lifeIndex = 1.0f;
		alphaIndex = 0.0f;
		cd_alpha = 1.0f;
		alpha = new Color(1.0f,1.0f,1.0f,alphaIndex);
		ui_Score.renderer.material.color = alpha;
		ui_Score.renderer.enabled = false;
		ui_HighScore.renderer.material.color = alpha;
		ui_HighScore.renderer.enabled = false;

		for(int i=0;i<lifeX.Length;i++)
		{
			lifeX[i].renderer.enabled = false;
			lifeX[i].renderer.material.color = alpha;
			lifeX[i].renderer.material.SetTexture("_MainTex", lifeTexture[0]);
		}

		alpha_GameOver = 0.0f;
		go_Alpha = new Color(1.0f,1.0f,1.0f,alpha_GameOver);
		ui_GameOver.renderer.material.color = go_Alpha;
		bg_GameOver.renderer.material.color = go_Alpha;
		ui_GameOver.renderer.enabled = false;
		bg_GameOver.renderer.enabled = false;
		btnRetry.renderer.enabled = false;
		btnRetry.collider.enabled = false;
		btnExit.renderer.enabled = false;
		btnExit.collider.enabled = false;
		btnRetry.renderer.material.color = go_Alpha;
		btnExit.renderer.material.color = go_Alpha;

		float scaler = Screen.height*0.9f;
		ui_Countdown.transform.localScale = new Vector3(scaler,scaler,1.0f);
		ui_Countdown.renderer.material = numbers;
		ui_Countdown.renderer.enabled = false;
		countdown = 3.9f;
		circlesTapped = 0;
		goFade = 1.0f;
		fadeGUI = false;
		faded = false;
		retry = false;
		showLeaderboard = false;
		Spawner.timeDifficulty = 1f;
	}


	void OnDisable()
	{
	}
}
