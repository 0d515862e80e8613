// Stand-in for the Play Games sign-in service: a local player signs in at once, and the scores and
// achievements it reports are kept here; no service is reached.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();
		Dictionary<string, long> scores = new Dictionary<string, long> ();
		SortedSet<string> achievements = new SortedSet<string> ();

		public bool authenticated { get; private set; }
		public ILocalUser localUser { get { return this; } }

		public static void Activate () {
			Social.Active = Instance;
		}
		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Console.WriteLine ("Play Games: signed in");
			callback (true);
		}
		public void SignOut () {
			authenticated = false;
			Console.WriteLine ("Play Games: signed out");
		}
		/// <summary>
		/// Keeps the best score of each leaderboard; calls back true only while signed in.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback) {
			if (authenticated && score > scores.GetValueOrDefault (board, long.MinValue)) {
				scores[board] = score;
			}
			callback (authenticated);
		}
		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (authenticated && progress >= 100) {
				achievements.Add (achievementID);
			}
			callback (authenticated);
		}
		public void ShowLeaderboardUI () {
			Console.WriteLine ("leaderboard: " + string.Join (", ", scores.Select (score => score.Key + " " + score.Value)));
		}
		public void ShowAchievementsUI () {
			Console.WriteLine ("achievements: " + string.Join (", ", achievements));
		}
	}
}
