/*
 * Forwards achievement unlocks and increments to Google Play Games only while the player is signed
 * in; calls made while signed out are dropped.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class Achievements {

	// Method to unlock the achievement
	public static void Unlock(string achievement) {
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
			// Progress 100 marks it fully complete; the empty callback discards the outcome.
			PlayGamesPlatform.Instance.ReportProgress (achievement, 100, (bool success) => {});
		}
	}

	// Method to increment the achievement
	public static void Increment(string achievement, int progress) {
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
			PlayGamesPlatform.Instance.IncrementAchievement(achievement, progress, (bool success) => {});
		}
	}
}
