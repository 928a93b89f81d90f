/*
 * Shows a timed sequence of splash textures, only in the first ten seconds after launch, and plays
 * each screen's sound. Between screens a mask's alpha rises from 0 to 1 and falls back. Start
 * loads saved data and applies sound defaults. Update then moves through four phases: show, raise
 * the mask, change screen, lower the mask. After the last screen it lowers the mask once more and
 * disables the splash objects and this component. The static flags endSplash, fadeIn and fadeOut
 * hold the current phase between frames.
 */
using UnityEngine;
using PowerEngine;
using Camera = UnityEngine.Camera;

[RequireComponent(typeof(AudioSource))]

public class SplashScreen : MonoBehaviour {
	private AudioSource audioSource;
	public GameObject splashScreen;
	public GameObject mask;

	public Texture[] screen;
	public AudioClip[] sound;
	Color alpha;

	public float[] splashTime;
	private float alphaIndex;
	private float screenTime;
	private int screenIndex;

	public static bool isShowingSplash;
	public static bool endSplash;
	public static bool fadeIn;
	public static bool fadeOut;

	void Awake() {
		// A scene reloaded later in a session skips the splash.
		if(Time.realtimeSinceStartup < 10.0f || Time.time < 10.0f) {
			isShowingSplash = true;
		}
		else {
			isShowingSplash = false;
		}
	}

	void Start () {
		screenIndex = 0;

		if(isShowingSplash) {
			alpha = new Color(1, 1, 1, 0);
			mask.renderer.material.color = alpha;

			splashScreen.renderer.material.renderQueue = (Screen.height * 2);
			mask.transform.position = new Vector3(0, 0, (Camera.main.transform.position.z + 2));

			splashScreen.renderer.material.SetTexture("_MainTex", screen[0]);
			// This second assignment is the render queue that stays in effect.
			splashScreen.renderer.material.renderQueue = (Screen.height * 3);

			audioSource = gameObject.GetComponent("AudioSource") as AudioSource;

			// Saved data is loaded before the check on playedAlready, which is read from it.
			LoadSave.Load();
			if(Statistics.playedAlready) {
				if(Settings.sound) {
					Settings.volume = PlayerPrefs.GetFloat("Volume");
					AudioListener.volume = Settings.volume;
					audioSource.playOnAwake = true;
					audioSource.PlayOneShot(sound[0]);
				}
			}
			else {
				Settings.sound = true;
				PlayerPreferences.SetBool("Sound", Settings.sound);
				Settings.volume = 1;
				PlayerPrefs.SetFloat("Volume", Settings.volume);
				AudioListener.volume = Settings.volume;
				audioSource.playOnAwake = true;
				audioSource.PlayOneShot(sound[0]);
			}
		}
		else {
			splashScreen.renderer.enabled = false;
			splashScreen.collider.enabled = false;
			mask.renderer.enabled = false;
			// Disabling the component stops Update for the rest of this scene.
			GetComponent<SplashScreen>().enabled = false;
		}
	}

	void Update () {
		if(isShowingSplash) {
			if(!endSplash) {
				if(!fadeIn && !fadeOut) {
					screenTime += Time.deltaTime;

					if(splashScreen.renderer.material.mainTexture != screen[screenIndex]) {
						splashScreen.renderer.material.SetTexture("_MainTex", screen[screenIndex]);
					}

					// A screen with no time set is shown for five seconds.
					if(splashTime[screenIndex] == 0) {
						splashTime[screenIndex] = 5.0f;
					}

					if(screenTime > splashTime[screenIndex]) {
						screenTime = 0;
						fadeOut = true;
					}
				}
				else if(fadeIn) {
					if(alphaIndex > 0) {
						alphaIndex -= Time.deltaTime;
						alpha = new Color(1, 1, 1, alphaIndex);
						mask.renderer.material.color = alpha;
					}
					else {
						if(alphaIndex != 0) {
							alphaIndex = 0;
							alpha = new Color(1, 1, 1, alphaIndex);
							mask.renderer.material.color = alpha;
						}
						fadeIn = false;
					}
				}
				else if(fadeOut) {
					// The mask's alpha rises by Time.deltaTime per frame, so this takes about one
					// second.
					if(alphaIndex < 1) {
						alphaIndex += Time.deltaTime;
						alpha = new Color(1, 1, 1, alphaIndex);
						mask.renderer.material.color = alpha;
					}
					else {
						if(alphaIndex != 1) {
							alphaIndex = 1;
							alpha = new Color(1, 1, 1, alphaIndex);
							mask.renderer.material.color = alpha;
						}

						// The sound array is indexed like the screen array, so it needs at least
						// as many entries.
						screenIndex ++;
						if(screenIndex >= screen.Length) {
							endSplash = true;
						}
						else if(sound[screenIndex] != null) {
							audioSource.PlayOneShot(sound[screenIndex]);
						}
						
						fadeOut = false;
						fadeIn = true;
					}
				}
			}
			else {
				// After the last screen, the mask is lowered once more before everything is
				// hidden.
				if(fadeIn) {
					if(alphaIndex > 0) {
						alphaIndex -= Time.deltaTime;
						alpha = new Color(1, 1, 1, alphaIndex);
						mask.renderer.material.color = alpha;
					}
					else {
						if(alphaIndex != 0) {
							alphaIndex = 0;
							alpha = new Color(1, 1, 1, alphaIndex);
							mask.renderer.material.color = alpha;
						}
						fadeIn = false;

						splashScreen.renderer.enabled = false;
						splashScreen.collider.enabled = false;
						mask.renderer.enabled = false;

						isShowingSplash = false;
						GetComponent<SplashScreen>().enabled = false;
					}
				}
			}

			// Hard cut-off in real time at the total of splashTime plus each screen's two fades of
			// about a second, with a second to spare, so it ends only a splash that stalls.
			if(Time.realtimeSinceStartup > splashTime.Sum() + splashTime.Length * 2 + 1) {
				splashScreen.renderer.enabled = false;
				splashScreen.collider.enabled = false;
				mask.renderer.enabled = false;

				isShowingSplash = false;
				GetComponent<SplashScreen>().enabled = false;
			}
		}
	}
}
