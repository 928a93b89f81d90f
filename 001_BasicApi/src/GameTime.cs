using UnityEngine;

public class GameTime : MonoBehaviour {

	private float currentFrame;
	private float lastFrame;
	public static float deltaTime;

	// Update
	void Update () {
		// Real time ignores timeScale; the first delta spans the whole time since startup.
		currentFrame = Time.realtimeSinceStartup; // Tempo real desde o início
		deltaTime = currentFrame - lastFrame; // Tempo real entre este frame e o anterior
		lastFrame = currentFrame;
	}
}
