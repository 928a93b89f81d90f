using UnityEngine;

/// <summary>
/// The main menu, on an always-active object. Btn_Play starts a round, Btn_Options opens the options
/// screen and Btn_Back closes it. Play and Options show and take taps only outside a round, after
/// the splash, with Options closed, so the menu comes back when a round ends.
/// </summary>
public class Menu : MonoBehaviour {

	public GameObject btnPlay;
	public GameObject btnOptions;
	public GameObject options;

	void Update () {

		bool show = !PlayerController.isPlaying && !SplashScreen.isShowingSplash && !options.activeSelf;
		btnPlay.renderer.enabled = show;
		btnPlay.collider.enabled = show;
		btnOptions.renderer.enabled = show;
		btnOptions.collider.enabled = show;

		if(Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended)){

			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
			{
				if(Camera2D.hit.collider.gameObject.CompareTag("Button")) {
					switch (Camera2D.hit.collider.gameObject.name) {
						case "Btn_Play":
							PlayerController.isPlaying = true;
							break;
						case "Btn_Options":
							// Options' Awake and Start run when it first opens, after the saved
							// settings are loaded.
							options.SetActive(true);
							break;
						case "Btn_Back":
							options.SetActive(false);
							break;
						default:
							break;
					}
				}
			}
		}
	}
}
