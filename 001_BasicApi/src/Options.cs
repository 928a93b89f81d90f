/*
 * Lays out an options screen from the screen size, with positions measured from the screen centre,
 * and turns taps on objects tagged "Button" into volume and sound changes. Awake places and sizes
 * every element, Start loads the stored volume and sound state into the bars and the toggle, and
 * Update highlights a button red on press and acts on release. The volume level is a static
 * property shared across instances, and UpdateVolume pushes it into Settings, PlayerPrefs and the
 * AudioListener.
 */
using UnityEngine;
using PowerEngine;
using Camera = UnityEngine.Camera;
using Physics = UnityEngine.Physics;

public class Options : MonoBehaviour {

	// UI containers
	public GameObject ui_Options;
	public GameObject ui_Sound;
	public GameObject ui_Volume;
	public GameObject arrow_Left;
	public GameObject arrow_Right;
	public GameObject btnBack;
	public GameObject toggleSound;
	public GameObject credits;
	public GameObject[] volumeBar;
	/// <summary>
	/// Index 1 is the filled bar look and index 0 the empty one.
	/// </summary>
	public Texture[] barTexture;
	/// <summary>
	/// Index 1 is shown while sound is on and index 0 while muted; the ToggleSound case reads the
	/// current texture back to decide which way to flip.
	/// </summary>
	public Texture[] enable_disable;

	// Original height of the bottom buttons, used to lift them above the ad
	private float originalY;

	// volume settings
	private static int _volume;
	/// <summary>
	/// Values outside 0..10 are dropped without error, so a left arrow at 0 tries -1 and the level
	/// stays 0, and a right arrow at 10 leaves it at 10.
	/// </summary>
	public static int volume {
		get {
			return _volume;
		}
		set {
			if (value >= 0 && value <= 10)
			{
				_volume = value;
			}
		}
	}

	void Awake () {

		// Screen.height / 4 is integer division done before the float conversion, so a
		// 1001-pixel-high screen gives 250, not 250.25.
		float standard = Screen.height / 4;
		
		// x and rightX are the left and right screen edges and y is the top edge; a 1000x600
		// screen gives -500, 500 and 300.
		float x = Screen.width / -2;
		float rightX = Screen.width / 2;
		float y = Screen.height / 2;
		
		ui_Options.transform.localScale = new Vector3(standard * 4, standard, 1);
		// Moving the centre down by half the height puts the top edge on the screen's top; at
		// height 600 the scale is 600x150 and y is 300 - 75 = 225.
		ui_Options.transform.localPosition = new Vector3(0, y - ui_Options.transform.localScale.y / 2, ui_Options.transform.localPosition.z);

		// slightly smaller
		standard = Screen.height / 6;

		ui_Volume.transform.localScale = new Vector3(standard * 4, standard, 1);
		ui_Sound.transform.localScale = new Vector3(standard * 4, standard, 1);

		// naudos valdikliai
		float mid = Screen.height / 4;

		// Left-aligned by adding half its width to the left edge, and placed 1.2 quarter-heights
		// below the top.
		ui_Volume.transform.localPosition = new Vector3(x + ui_Volume.transform.localScale.x / 2, y - (mid * 1.2f), ui_Volume.transform.localPosition.z);

		// garso valdikliai
		standard = Screen.height / 6;

		// Stacked one sixth of the screen height below the volume row.
		ui_Sound.transform.localPosition = new Vector3(x + ui_Sound.transform.localScale.x / 2, ui_Volume.transform.localPosition.y - standard, ui_Sound.transform.localPosition.z);

		// toggle sound
		toggleSound.transform.localScale = new Vector3(standard * 4, standard, 1);


		// Grizimo valdikliai
		standard = Screen.height / 10;
		btnBack.transform.localScale = new Vector3(standard * 2, standard, 1);

		// y * -1 is the bottom edge, so the back button sits one tenth of the height above it.
		btnBack.transform.localPosition = new Vector3(x + btnBack.transform.localScale.x / 2, (y * -1) + standard, btnBack.transform.localPosition.z);

		// toggle sound position
		toggleSound.transform.localPosition = new Vector3(rightX - toggleSound.transform.localScale.x / 2, ui_Sound.transform.localPosition.y, toggleSound.transform.localPosition.z);

		// credits button
		standard = Screen.height / 6;
		credits.transform.localScale = new Vector3(standard * 4, standard, 1);

		// Right-aligned on the same row as the back button.
		credits.transform.localPosition = new Vector3(rightX - credits.transform.localScale.x / 2, btnBack.transform.localPosition.y, credits.transform.localPosition.z);

		// credits button is hidden
		credits.renderer.enabled = false;
		// With both off, the credits button is invisible and raycasts pass through it, so the
		// Btn_Credits cases in Update cannot fire while it stays this way.
		credits.collider.enabled = false;

		// Read after btnBack's final placement; Update compares against it to tell whether the
		// bottom buttons have been lifted yet.
		originalY = btnBack.transform.localPosition.y;

		// rodykles
		standard = Screen.height / 10;
		arrow_Right.transform.localScale = new Vector3(standard, standard, 1);
		arrow_Right.transform.localPosition = new Vector3(rightX - standard, ui_Volume.transform.localPosition.y, arrow_Right.transform.localPosition.z);
		// barai
		int i = 0;
		// Walks the bars from last to first while i counts up, so the last bar sits nearest the
		// right arrow and bar 0 ends furthest left, each step two bar widths apart. At height 600,
		// standard is 60, bars are 15 wide and each lands at rightX - 120 - 30*i.
		for(int n = volumeBar.Length-1; n >= 0; n--) {
			volumeBar[n].transform.localScale = new Vector3(standard/4, standard, 1);
			volumeBar[n].transform.localPosition = new Vector3(rightX - standard * 2 - volumeBar[n].transform.localScale.x * (i * 2), ui_Volume.transform.localPosition.y, volumeBar[n].transform.localPosition.z);
			i++;
		}

		arrow_Left.transform.localScale = new Vector3(standard, standard, 1);
		// One arrow-width left of bar 0, the leftmost bar after the loop; the z is taken from the
		// right arrow.
		arrow_Left.transform.localPosition = new Vector3(volumeBar[0].transform.localPosition.x - standard, ui_Volume.transform.localPosition.y, arrow_Right.transform.localPosition.z);
	}

	void Start () {
		
		// Settings.volume is a 0..1 fraction scaled to 0..10 steps; 0.42 becomes 4.2 and rounds to
		// 4.
		volume = Mathf.RoundToInt(Settings.volume * 10);
		UpdateVolume();
		
		// check sound state -> true means that we have sound
		if(Settings.sound){
			// Update reads this texture back as the sound state, so it must match Settings.sound
			// here.
			toggleSound.renderer.material.SetTexture("_MainTex", enable_disable[1]);
		}else{
			toggleSound.renderer.material.SetTexture("_MainTex", enable_disable[0]);
		}
		
	}
	
	void Update () {
		
		// The mouse button or the first touch counts; a press only highlights, and the action
		// waits for the release.
		if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began)){
			
			// Send a raycast to the location that was clicked on the screen.
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
			{
				// Call the function on whatever object the object is that was clicked on, also recongnized as hit.
				if(Camera2D.hit.collider.gameObject.CompareTag("Button")) {
                    // Buttons are told apart by GameObject name, so a renamed object in the scene
                    // no longer matches its case.
                    switch (Camera2D.hit.collider.gameObject.name) {
                        case "Arrow_Left":
                            arrow_Left.renderer.material.color = Color.red;
                            break;
                        case "Arrow_Right":
                            arrow_Right.renderer.material.color = Color.red;
                            break;
                        case "ToggleSound":
                            toggleSound.renderer.material.color = Color.red;
                            break;
                        case "Btn_Credits":
                            credits.renderer.material.color = Color.red;
                            break;
                        case "Btn_Back":
                            btnBack.renderer.material.color = Color.red;
                            break;
                        default:
                            break;
                    }
				}
			}
		}
		
		// The action runs for whatever button is under the pointer at release, and every highlight
		// goes back to white whether or not anything was hit.
		if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended)){
			
			// Check which button was clciked
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
			{
				// Call the function on whatever object the object is that was clicked on, also recongnized as hit.
				if(Camera2D.hit.collider.gameObject.CompareTag("Button")) {
                    switch (Camera2D.hit.collider.gameObject.name) {
                        case "Arrow_Left":
                            // An out-of-range step is ignored by the setter, but UpdateVolume
                            // still runs and saves the unchanged level again.
                            volume--;
                            UpdateVolume();
                            break;
                        case "Arrow_Right":
                            volume++;
                            UpdateVolume();
                            break;
                        case "ToggleSound":
                            // Muting sets the listener to 0 while Settings.volume keeps the level,
                            // so unmuting restores that level rather than full volume.
                            if (toggleSound.renderer.material.mainTexture == enable_disable[1]) {
                                toggleSound.renderer.material.SetTexture("_MainTex", enable_disable[0]);
                                Settings.sound = false;
                                AudioListener.volume = 0;
                                PlayerPreferences.SetBool("Sound", Settings.sound);
                            } else {
                                toggleSound.renderer.material.SetTexture("_MainTex", enable_disable[1]);
                                Settings.sound = true;
                                AudioListener.volume = Settings.volume;
                                PlayerPreferences.SetBool("Sound", Settings.sound);
                            }
                            break;
                        case "Btn_Credits":
                            break;
                        case "Btn_Back":
                            break;
                        default:
                            break;
                    }
				}
			}
			
			// reset all colors to white
			toggleSound.renderer.material.color = Color.white;
			credits.renderer.material.color = Color.white;
			arrow_Left.renderer.material.color = Color.white;
			arrow_Right.renderer.material.color = Color.white;
			btnBack.renderer.material.color = Color.white;
		}

		// poziciju pakeiciu sau paciu
		if(AdMob.isShowingAd){
			
			// The equality check makes the lift happen once: after the first move y no longer
			// equals originalY, so later frames skip it while the ad stays up.
			if(btnBack.transform.position.y == originalY){
				
				btnBack.transform.position = new Vector3(btnBack.transform.position.x, originalY + AdMob.adHeight, btnBack.transform.position.z);
				
			}
			
			if(credits.transform.position.y == originalY){
				
				credits.transform.position = new Vector3(credits.transform.position.x, originalY + AdMob.adHeight, credits.transform.position.z);
				
			}
			
		}
	}



	// Naudos lygis, valdomas per rodykles
	void UpdateVolume() {

		// Update bars based on the volume value
		for(int i = 0; i < volumeBar.Length; i++){
			
			// With volume 4, bars 0..3 take barTexture[1] and the rest barTexture[0].
			if(i < volume){
				
				volumeBar[i].renderer.material.SetTexture("_MainTex", barTexture[1]);
				
			}else if(i >= volume){
				
				volumeBar[i].renderer.material.SetTexture("_MainTex", barTexture[0]);
				
			}
			
		}

		// Settings
		Settings.volume = volume / 10f;
		// The level is saved on every arrow press, and once in Start; the listener takes it only
		// while sound is on, so a muted game stays muted.
		PlayerPrefs.SetFloat("Volume", Settings.volume);
		if(Settings.sound)
			AudioListener.volume = Settings.volume;
		
	}
	
}
