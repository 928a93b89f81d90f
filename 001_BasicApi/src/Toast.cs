/*
 * Fades a single toast in, holds it and fades it out. All state is static, so only one toast can
 * run at a time.
 */
using UnityEngine;

public class Toast : MonoBehaviour {
	private static Color color;
	private static float alpha;
	private static float timeToShow;

	public static GameObject toast = null;

	public static bool show;
	private static bool isShowing;

	void Awake() {
		toast = gameObject;

		// Half the screen wide and a quarter high, with the top edge against the top of the screen.
		float width = (Screen.width / 2);
		// A screen width of 1080 gives a scale of 540 by 270.
		toast.transform.localScale = new Vector3(width, (width / 2), 1);
		toast.transform.position = new Vector3(0, ((Screen.height / 2) - toast.transform.localScale.y), (Camera.main.transform.position.z + 2));

		alpha = 0.0f;
		color = new Color(1.0f, 1.0f, 1.0f, alpha);
		toast.renderer.material.color = color;
		toast.renderer.enabled = false;
	}

	void Update () {
		// The A key raises the show flag, and Show then runs every frame until it clears the flag.
		if(Input.GetKeyUp(KeyCode.A)) {
			show = true;
		}
		
		if(show) {
			Show(toast, 4.0f, 0.3f);
		}
	}

	/// <summary>
	/// Must be called every frame. Alpha rises by deltaTime/fadeTime, which is 0.3 seconds when
	/// fadeTime is 0.3. The toast is held for seconds, then fades out. It finishes only when alpha
	/// falls below zero, which resets the timer and clears show.
	/// </summary>
	public static void Show(GameObject content, float seconds, float fadeTime) {
		if(!isShowing) {
			content.renderer.enabled = true;

			if(alpha < 1.0f) {
				alpha += (Time.deltaTime / fadeTime);
				color = new Color(1.0f, 1.0f, 1.0f, alpha);
				content.renderer.material.color = color;
			}
			else {
				alpha = 1.0f;
				isShowing = true;
			}
		}
		else {
			timeToShow += Time.deltaTime;

			if(timeToShow > seconds) {
				alpha -= (Time.deltaTime / fadeTime);
				color = new Color(1.0f, 1.0f, 1.0f, alpha);
				content.renderer.material.color = color;

				if(alpha < 0.0f) {
					timeToShow = 0.0f;
					alpha = 0.0f;
					content.renderer.enabled = false;
					isShowing = false;
					show = false;
				}
			}
		}
	}
}
