using UnityEngine;
using PowerEngine;

/// <summary>
/// Reads back every statistic and setting that the game saves, under the keys it saves them.
/// </summary>
public class LoadSave {

	public static void Load() {
		Statistics.playedAlready = PlayerPreferences.GetBool("FirstTime");
		Statistics.highScore = PlayerPrefs.GetInt("HighScore");
		Statistics.circlesTapped = PlayerPrefs.GetInt("CirclesTapped");
		Statistics.gameOvers = PlayerPrefs.GetInt("GameOvers");
		Statistics.timePlayed = PlayerPrefs.GetFloat("TimePlayed");
		// Sound is on and the volume full until the player changes them.
		Settings.sound = PlayerPreferences.GetBool("Sound", true);
		Settings.volume = PlayerPrefs.HasKey("Volume") ? PlayerPrefs.GetFloat("Volume") : 1;
		// SplashScreen sets the listener only when sound is on, so a saved "sound off" mutes here.
		if(!Settings.sound)
			AudioListener.volume = 0;
	}
}
