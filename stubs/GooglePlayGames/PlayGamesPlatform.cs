// Stand-in for the Google Play Games sign-in, leaderboard and achievement service: it keeps what was
// reported, so a run or a test can read it back. Callbacks answer at once.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ILocalUser
	{
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		// Set only by a test's own call: sign-in and reports then answer false.
		public static bool failing;

		bool signedIn;
		public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		public readonly HashSet<string> unlocked = new HashSet<string>();
		public readonly Dictionary<string, int> steps = new Dictionary<string, int>();

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = !failing;
			callback(signedIn);
		}

		public bool IsAuthenticated() { return signedIn; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool accepted = signedIn && !failing;
			if (accepted && (!bestScores.ContainsKey(board) || bestScores[board] < score))
				bestScores[board] = score;
			callback(accepted);
		}

		public void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			bool accepted = signedIn && !failing;
			if (accepted && progress >= 100)
				unlocked.Add(achievement);
			callback(accepted);
		}

		public void IncrementAchievement(string achievement, int added, Action<bool> callback)
		{
			bool accepted = signedIn && !failing;
			if (accepted)
				steps[achievement] = (steps.ContainsKey(achievement) ? steps[achievement] : 0) + added;
			callback(accepted);
		}
	}
}
