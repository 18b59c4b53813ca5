// Stand-in for the Play Games plugin (a sign-in and leaderboard service, not rebuilt here): each
// call logs what it was given; sign-in always succeeds, and submitted scores and unlocked
// achievements are kept for the host to show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static bool signedIn;
		public static List<long> submittedScores = new List<long>();
		public static List<string> unlockedAchievements = new List<string>();

		public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
		{
			Debug.Log("PlayGameServices.init " + clientId);
		}

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			Debug.Log("PlayGameServices.authenticate");
			signedIn = true;
			GPGManager.Raise("player");
		}

		public static void showLeaderboards() { Debug.Log("PlayGameServices.showLeaderboards"); }

		public static void submitScore(string leaderboardId, long score)
		{
			Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
			submittedScores.Add(score);
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
			if (!unlockedAchievements.Contains(achievementId))
				unlockedAchievements.Add(achievementId);
		}
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;

		internal static void Raise(string playerId)
		{
			if (authenticationSucceededEvent != null)
				authenticationSucceededEvent(playerId);
		}
	}
}
