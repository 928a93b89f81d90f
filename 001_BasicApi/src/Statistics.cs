/*
 * Static play statistics; the highScore setter ignores values outside 0 to 99999 and keeps the old
 * value.
 */
using UnityEngine;

public class Statistics : MonoBehaviour {
	public static bool playedAlready;
	public static int _highScore;

	public static int highScore {
		get { return _highScore; }
		set { if(value >= 0 && value <= 99999) { _highScore = value; } }
	}
	public static int circlesTapped;
	public static int gameOvers;
	public static float timePlayed;
}
