/*
 * Drives an in-game pause button and a slide-in pause menu from a per-frame state check gated on
 * PlayerController's isPlaying, start and gameOver flags. Awake places the button bottom-left,
 * hidden and transparent, and shifts the menu aside. While a game runs, Update fades the button
 * in, then each frame forces time scale, mask, button and menu position to match isPaused, and
 * turns press/release taps into pause, resume or exit. On game over the button fades out and Reset
 * restores the hidden state.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject button;
	public GameObject mask;
	public GameObject pauseMenu;
	public GameObject btnResume;
	public GameObject btnExit;

	// Fading alpha values
	private float alphaIndex;
	
	// containers that hold the alpha / opacity value for colors
	private Color alpha;
	/// <summary>
	/// Resting x of the menu while not paused, set to half the screen width; Update uses
	/// Screen.width / 2 directly.
	/// </summary>
	private float menuPosition;
	public static bool isPaused;
	public static bool exit;
	/// <summary>
	/// Stays false until the fade-in completes; being static, it is shared by every Pause instance.
	/// </summary>
	private static bool fadedIn;
	
	
	
	void Awake() {

		// A scene loaded while time was stopped at 0 starts running again.
		Time.timeScale = 1;

		// Pause
		float standard = Screen.height / 10;
		button.transform.localScale = new Vector3(standard, standard, 1);
		// One button size in from the left and bottom edges, measured from the screen centre.
		button.transform.position = new Vector3(Screen.width / -2 + button.transform.localScale.x, Screen.height / -2 + button.transform.localScale.y, button.transform.position.z);
		button.renderer.enabled = false;
		// Hidden and unclickable until Update starts the fade-in.
		button.collider.enabled = false;

		menuPosition = Screen.width / 2;

		standard = Screen.height / 6;
		float y = Screen.height / -2;
		
		// Starts half a screen right of the x = 0 spot it slides to while paused.
		pauseMenu.transform.position = new Vector3(menuPosition, 0, pauseMenu.transform.position.z);

		// Resume
		btnResume.transform.localScale = new Vector3(standard * 4, standard, 1);
		// Resume is stacked above Exit: their centres are 2.5 and 1.5 button-heights above the
		// bottom edge.
		btnResume.transform.localPosition = new Vector3(Screen.width / 2 - btnResume.transform.localScale.x / 2, y + btnResume.transform.localScale.y * 2.5f, btnResume.transform.localPosition.z);

		// Exit
		btnExit.transform.localScale = new Vector3(standard * 2, standard, 1);
		btnExit.transform.localPosition = new Vector3(Screen.width / 2 - btnExit.transform.localScale.x / 2, y + btnExit.transform.localScale.y * 1.5f, btnExit.transform.localPosition.z);
		
		// Colliders
		btnResume.collider.enabled = false;
		// The menu buttons take no clicks until the menu has finished sliding in.
		btnExit.collider.enabled = false;

		alphaIndex = 0;
		alpha = new Color(1, 1, 1, alphaIndex);
		button.renderer.material.color = alpha;

		isPaused = false;
		fadedIn = false;
		mask.renderer.enabled = false;
		exit = false;
		
	}

	void Update() {

		if (PlayerController.isPlaying) {
			
			if (PlayerController.start) {

				if (!PlayerController.gameOver) {

					// Fade In
					if (!fadedIn) {
						
						// alphaIndex grows by frame time, so the fade takes about one second;
						// renderer and collider come on with the first step.
						if (alphaIndex < 1) {
							alphaIndex += Time.deltaTime;
							alpha = new Color(1, 1, 1, alphaIndex);
							button.renderer.material.color = alpha;
							
							if (!button.renderer.enabled) {
								button.renderer.enabled = true;
							}

							if (!button.collider.enabled) {
								button.collider.enabled = true;
							}
						}
						else {
							fadedIn = true;
						}

					}

					// Each branch re-asserts its whole state every frame, and the guards write a
					// value only when it differs.
					if (!isPaused) {

						if (Time.timeScale != 1) {
							Time.timeScale = 1;
						}

						if (mask.renderer.enabled) {
							mask.renderer.enabled = false;
						}
						
						if (!button.renderer.enabled) {
							button.renderer.enabled = true;
						}
						
						if (!button.collider.enabled) {
							button.collider.enabled = true;
						}
						
						// restore the pause menu to originale position
						if (pauseMenu.transform.position.x < Screen.width / 2) {
							pauseMenu.transform.position += new Vector3(Screen.width * GameTime.deltaTime, 0, 0);
						}
						else {
							// Snaps to the resting x once it passes it, so the menu never drifts
							// further.
							pauseMenu.transform.position = new Vector3(Screen.width / 2, pauseMenu.transform.position.y, pauseMenu.transform.position.z);
						}
					}
					else {

						if (Time.timeScale != 0) {
							Time.timeScale = 0;
						}
						
						if (!mask.renderer.enabled) {
							mask.renderer.enabled = true;
						}

						// Disable pause button interaction
						if (button.renderer.enabled) {
							button.renderer.enabled = false;
						}
						
						if (button.collider.enabled) {
							button.collider.enabled = false;
						}
						
						if (pauseMenu.transform.position.x > 0) {
							// Time.deltaTime would be 0 here since timeScale was just set to 0, so
							// the slide is timed by GameTime.deltaTime instead.
							pauseMenu.transform.position -= new Vector3(Screen.width * GameTime.deltaTime, 0, 0);
						}
						else {
							pauseMenu.transform.position = new Vector3(0, pauseMenu.transform.position.y, pauseMenu.transform.position.z);
							// Resume and Exit become clickable only once the menu is fully in
							// place.
							btnResume.collider.enabled = true;
							btnExit.collider.enabled = true;
						}
					}

					// A press highlights the hit button; because of the else, a frame handles
					// either a press or a release, not both.
					if(Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began)){
						
						// Send a raycast to the location that was clicked on the screen.
						if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
						{
							// Call the function on whatever object the object is that was clicked on, also recongnized as hit.
							if(Camera2D.hit.collider.gameObject.CompareTag("Button")) {
                                switch (Camera2D.hit.collider.gameObject.name) {
                                    case "Btn_Pause":
                                        button.renderer.material.color = Color.red;
                                        break;
                                    case "BtnPause_Resume":
                                        btnResume.renderer.material.color = Color.red;
                                        break;
                                    case "BtnPause_Exit":
                                        btnExit.renderer.material.color = Color.red;
                                        break;
                                    default:
                                        break;
                                }
							}
						}

					}else
					
					if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended)){
						
						// Check which button was clciked
						if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
						{
							// Call the function on whatever object the object is that was clicked on, also recongnized as hit.
							if(Camera2D.hit.collider.gameObject.CompareTag("Button")) {
                                switch (Camera2D.hit.collider.gameObject.name) {
                                    case "Btn_Pause":
                                        // Time is stopped by the paused branch on the next frame,
                                        // not here.
                                        isPaused = true;
                                        AdMob.ShowBannerView();
                                        break;
                                    case "BtnPause_Resume":
                                        isPaused = false;
                                        // Colliders go off at once so the menu takes no clicks
                                        // while it slides back out.
                                        btnResume.collider.enabled = false;
                                        btnExit.collider.enabled = false;
                                        AdMob.HideBannerView();
                                        break;
                                    case "BtnPause_Exit":
                                        // alphaIndex is set to 1 here, but the exit check at the
                                        // end of this frame calls Reset, which sets it back to 0.
                                        alphaIndex = 1;
                                        exit = true;
                                        break;
                                    default:
                                        break;
                                }
							}
						}
						button.renderer.material.color = Color.white;
						btnResume.renderer.material.color = Color.white;
						btnExit.renderer.material.color = Color.white;
					}

				}
                else {
                    // On game over the button stops taking clicks first, then fades over about one
                    // second before Reset.
                    if (button.collider.enabled) {
                        button.collider.enabled = false;
                    }
                    
                    // Fade Out
                    if (alphaIndex > 0) {
                        alphaIndex -= Time.deltaTime;
                        alpha = new Color(1, 1, 1, alphaIndex);
                        button.renderer.material.color = alpha;
                    }
                    else {
                        if (button.renderer.enabled) {
                            button.renderer.enabled = false;
                        }
                        // Runs every frame once alphaIndex reaches 0 while gameOver stays set;
                        // repeating it changes nothing further.
                        Reset();
                    }
				}

			}

		}else {

			// Outside play, pause and exit are cleared and time runs normally, so a new game
			// starts unpaused.
			if(isPaused){
				isPaused = false;
			}

			if (Time.timeScale != 1) {
				Time.timeScale = 1;
			}

			if(exit){
				exit = false;
			}
		}
		
		// exit stays true until isPlaying turns false, so Reset runs at the end of every frame
		// until then.
		if(exit){
			Reset();
		}
		

	}
	
	/// <summary>
	/// Returns to the Awake state except for the menu position and the exit flag; the resume and
	/// exit materials are left fully transparent until a release sets them white.
	/// </summary>
	void Reset() {
		
		Time.timeScale = 1;
		
		button.renderer.enabled = false;
		button.collider.enabled = false;
		btnResume.collider.enabled = false;
		btnExit.collider.enabled = false;

		alphaIndex = 0;
		alpha = new Color(1, 1, 1, alphaIndex);
		button.renderer.material.color = alpha;
		btnResume.renderer.material.color = alpha;
		btnExit.renderer.material.color = alpha;

		isPaused = false;
		fadedIn = false;
		mask.renderer.enabled = false;
		
	}
}
