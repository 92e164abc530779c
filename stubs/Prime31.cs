// Stand-in for Prime31 plugins: Json helpers and Google Play Games sign-in/leaderboards for this device's local player.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Prime31
{
	public static class Json
	{
		public static string encode(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public static T decode<T>(string json)
		{
			try { return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }); }
			catch { return default(T); }
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(Json.encode(obj));
		}
	}

	public enum GPGLeaderboardTimeScope { AllTime, ThisWeek, Today }

	public class GPGPlayerInfo
	{
		public string playerId;
		public string name;
	}

	public class GPGScore
	{
		public string leaderboardId;
		public long value;
		public string displayName;
		public int rank;
		public string formattedScore;
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action licenseCheckFailedEvent;
		public static event Action userSignedOutEvent;
		public static event Action<GPGScore> loadCurrentPlayerLeaderboardScoreSucceededEvent;
		public static event Action<string, string> loadCurrentPlayerLeaderboardScoreFailedEvent;
		public static event Action<string, string> submitScoreFailedEvent;
		public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
		public static event Action<string, string> loadScoresFailedEvent;
		public static event Action<List<GPGScore>> loadScoresSucceededEvent;

		internal static void authenticated(string playerId) { if(authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
		internal static void signedOut() { if(userSignedOutEvent != null) userSignedOutEvent(); }
		internal static void scoreSubmitted(string id, Dictionary<string, object> report) { if(submitScoreSucceededEvent != null) submitScoreSucceededEvent(id, report); }
		internal static void scoreLoaded(GPGScore score) { if(loadCurrentPlayerLeaderboardScoreSucceededEvent != null) loadCurrentPlayerLeaderboardScoreSucceededEvent(score); }
		internal static void scoreLoadFailed(string id, string error) { if(loadCurrentPlayerLeaderboardScoreFailedEvent != null) loadCurrentPlayerLeaderboardScoreFailedEvent(id, error); }
	}

	public static class PlayGameServices
	{
		public static string playerId = SystemInfo.deviceUniqueIdentifier;
		public static string playerName = "Player";
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		static bool signedIn;

		public static void enableDebugLog(bool shouldEnable)
		{
		}

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void authenticate()
		{
			signedIn = true;
			GPGManager.authenticated(playerId);
		}

		public static void signOut()
		{
			signedIn = false;
			GPGManager.signedOut();
		}

		public static GPGPlayerInfo getLocalPlayerInfo()
		{
			return signedIn ? new GPGPlayerInfo { playerId = playerId, name = playerName } : null;
		}

		public static void submitScore(string leaderboardId, long score, string metadata)
		{
			scores[leaderboardId] = score;
			Dictionary<string, object> report = new Dictionary<string, object>();
			report["leaderboardId"] = leaderboardId;
			report["playerId"] = playerId;
			report["score"] = score;
			GPGManager.scoreSubmitted(leaderboardId, report);
		}

		public static void loadCurrentPlayerLeaderboardScore(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool friendsOnly)
		{
			long value;
			if(scores.TryGetValue(leaderboardId, out value))
				GPGManager.scoreLoaded(new GPGScore { leaderboardId = leaderboardId, value = value, displayName = playerName, rank = 1, formattedScore = value.ToString() });
			else
				GPGManager.scoreLoadFailed(leaderboardId, "no score");
		}

		public static void showLeaderboards()
		{
			Debug.Log("PlayGameServices: showLeaderboards");
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Debug.Log("PlayGameServices: showLeaderboard " + leaderboardId);
		}
	}
}
