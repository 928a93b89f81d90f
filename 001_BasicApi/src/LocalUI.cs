using UnityEngine;

public class LocalUI : MonoBehaviour {

	public static Texture toast_ScorePosted;	// Toast shown when the score reached the leaderboard
	public static Texture toast_FailedToConnect;	// Toast shown when the score could not be posted
	public static Texture toast_SignInFailed;	// Toast shown when sign-in failed

	/// <summary>
	/// Loaded in Awake so the leaderboard callbacks can use them; a missing resource leaves null.
	/// </summary>
	void Awake(){
		toast_ScorePosted = Resources.Load("[UI]/Toast_ScorePosted") as Texture;
		toast_FailedToConnect = Resources.Load("[UI]/Toast_FailedToConnect") as Texture;
		toast_SignInFailed = Resources.Load("[UI]/Toast_SignInFailed") as Texture;
	}
}
