/*
 * Places circles at random screen points away from the pause and score corners, using sizes from
 * the screen height.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public static float size;
	public static float pos;
	public static float _timeDifficulty;

	public static float timeDifficulty {
		get { return _timeDifficulty; }
		// Values outside 1 to 2 are ignored and the old value is kept.
		set { if(value >= 1.0f && value <= 2.0f) { _timeDifficulty = value; } }
	}
	
	private static Vector2 pausePosition;
	private static Vector2 scorePosition;

	void Awake() {
		// Integer division: a screen height of 1080 gives a size of 180 and a pos of 108.
		size = (Screen.height / 6);
		timeDifficulty = 1.0f;
		pos = (Screen.height / 10);
		// For 1920 by 1080 this is (-690, -270), the inner corner of the bottom-left pause region.
		pausePosition = new Vector2(((Screen.width / -2) + (size * 1.5f)), ((Screen.height / -2) + (size * 1.5f)));
		// For 1920 by 1080 this is (702, 486); points left of x and above y count as the score
		// corner.
		scorePosition = new Vector2(((pos * 4) + (size * 1.5f)), ((pos * 2) + (size * 1.5f)));
	}

	/// <summary>
	/// Awake must have run first, or size and both corner positions are still zero.
	/// </summary>
	public static void Respawn(GameObject circle) {
		circle.transform.localScale = new Vector3(size, size, 1);
		circle.transform.position = RandomSpawn(circle.transform.position);
	}

	public static Vector3 RandomSpawn(Vector3 position) {
		float x = Random.Range(((Screen.width / -2) + size), ((Screen.width / 2) - size));
		float y = Random.Range(((Screen.height / -2) + size), ((Screen.height / 2) - size));

		// A point that falls in the pause corner or in the score corner is drawn again over a
		// wider range, with a half-size margin, until it falls outside that corner.
		while(x < pausePosition.x &&  y < pausePosition.y) {
			x = Random.Range(((Screen.width / -2) + (size * 0.5f)), ((Screen.width / 2) - (size * 0.5f)));
			y = Random.Range(((Screen.height / -2) + (size * 0.5f)), ((Screen.height / 2) - (size * 0.5f)));
		}

		while(x < scorePosition.x && y > scorePosition.y) {
			x = Random.Range(((Screen.width / -2) + (size * 0.5f)), ((Screen.width / 2) - (size * 0.5f)));
			y = Random.Range(((Screen.height / -2) + (size * 0.5f)), ((Screen.height / 2) - (size * 0.5f)));
		}

		return new Vector3(x, y, position.z);
	}
}
