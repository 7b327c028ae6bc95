// Stand-in for Google Play Games services (GooglePlayGames, GooglePlayGames.BasicApi), which are
// not on these machines: only the members that src/ calls. Sign-in succeeds as a local player
// unless the environment variable PLAY_GAMES_REFUSE_SIGN_IN is set, as for a player who cancels
// or is offline. Scores, achievement steps and event counts are kept in memory per id while
// signed in; the achievements and leaderboard screens show what is kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }

		public readonly LocalUser localUser = new LocalUser();
		public readonly EventsClient Events = new EventsClient();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
		public readonly Dictionary<string, double> achievementProgress = new Dictionary<string, double>();
		/// <summary>
		/// The service screen opened last.
		/// </summary>
		public string screen;

		public static void InitializeInstance (PlayGamesClientConfiguration configuration) {
			Instance = new PlayGamesPlatform();
		}

		public static void Activate () {
			Social.localUser = Instance.localUser;
		}

		public void Authenticate (Action<bool> callback, bool silent) {
			localUser.authenticated = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAY_GAMES_REFUSE_SIGN_IN"));
			callback(localUser.authenticated);
		}

		public void SignOut () {
			localUser.authenticated = false;
		}

		/// <summary>
		/// Each achievement with its steps, and its progress where reported.
		/// </summary>
		public void ShowAchievementsUI () {
			SortedSet<string> ids = new SortedSet<string>(achievementSteps.Keys);
			ids.UnionWith(achievementProgress.Keys);
			screen = ids.Count == 0 ? "achievements: none yet" : "achievements:";
			foreach (string id in ids) {
				int steps;
				achievementSteps.TryGetValue(id, out steps);
				screen += " " + id + " steps " + steps + (achievementProgress.ContainsKey(id) ? " progress " + achievementProgress[id] + "%" : "") + ";";
			}
		}

		/// <summary>
		/// The player's kept score.
		/// </summary>
		public void ShowLeaderboardUI (string leaderboardId) {
			screen = "leaderboard " + leaderboardId + ": " + (scores.ContainsKey(leaderboardId) ? "your score " + scores[leaderboardId] : "no score yet");
		}

		public void ReportProgress (string achievementId, double progress, Action<bool> callback) {
			if (localUser.authenticated) {
				achievementProgress[achievementId] = progress;
			}
			callback(localUser.authenticated);
		}

		public void IncrementAchievement (string achievementId, int steps, Action<bool> callback) {
			if (localUser.authenticated) {
				int done;
				achievementSteps.TryGetValue(achievementId, out done);
				achievementSteps[achievementId] = done + steps;
			}
			callback(localUser.authenticated);
		}

		public void ReportScore (long score, string leaderboardId, Action<bool> callback) {
			if (localUser.authenticated) {
				scores[leaderboardId] = score;
			}
			callback(localUser.authenticated);
		}

		/// <summary>
		/// Only the player's own score is kept, so every start and row count reads it; a player
		/// with no score kept has no PlayerScore, as on the service.
		/// </summary>
		public void LoadScores (string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) {
			long score;
			bool kept = scores.TryGetValue(leaderboardId, out score);
			callback(new LeaderboardScoreData { PlayerScore = kept ? new Score { formattedValue = score.ToString() } : null });
		}
	}
}

namespace GooglePlayGames.BasicApi {

	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build () {
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public enum LeaderboardStart { PlayerCentered }

	public enum LeaderboardCollection { Public }

	public enum LeaderboardTimeSpan { AllTime }

	public class LeaderboardScoreData {
		public Score PlayerScore;
	}

	public class EventsClient {
		public readonly Dictionary<string, int> counts = new Dictionary<string, int>();

		public void IncrementEvent (string eventId, int steps) {
			int done;
			counts.TryGetValue(eventId, out done);
			counts[eventId] = done + steps;
		}
	}
}
