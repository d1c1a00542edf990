// Stand-in for Unity's social API (UnityEngine.Social, UnityEngine.SocialPlatforms) as the Google Play plugin
// backs it: one local player, signed in when the game asks; leaderboard scores and achievements recorded here
// and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms.GameCenter { public class GameCenterPlatform { } }

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform();
		public static ILocalUser localUser => LocalPlatform.User;

		/// <summary>The local platform: the scores it was given, by board, and the achievements' progress (100 =
		/// unlocked), by id.</summary>
		public class LocalPlatform : ISocialPlatform
		{
			public static readonly LocalUser User = new LocalUser();
			public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
			public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

			public void ShowLeaderboardUI()
			{
				Console.WriteLine("[Social] leaderboards:");
				foreach (KeyValuePair<string, long> score in Scores)
					Console.WriteLine("[Social]   " + score.Key + " = " + score.Value);
			}

			public void ShowAchievementsUI()
			{
				Console.WriteLine("[Social] achievements:");
				foreach (KeyValuePair<string, double> achievement in Achievements)
					Console.WriteLine("[Social]   " + achievement.Key + " = " + achievement.Value + "%");
			}

			public void ReportScore(long score, string board, Action<bool> callback)
			{
				Scores[board] = score;
				Console.WriteLine("[Social] score " + board + " = " + score);
				callback?.Invoke(true);
			}

			/// <summary>Progress never goes back; a change is printed.</summary>
			public void ReportProgress(string achievementID, double progress, Action<bool> callback)
			{
				Achievements.TryGetValue(achievementID, out double dOld);
				if (progress > dOld)
				{
					Achievements[achievementID] = progress;
					Console.WriteLine("[Social] achievement " + achievementID + " = " + progress + "%");
				}
				callback?.Invoke(true);
			}
		}

		/// <summary>The one local player: Authenticate always signs in.</summary>
		public class LocalUser : ILocalUser
		{
			public const string PLAYER_NAME = "Player";

			public bool authenticated { get; internal set; }
			public string userName => authenticated ? PLAYER_NAME : "";

			public void Authenticate(Action<bool> callback)
			{
				if (!authenticated)
					Console.WriteLine("[Social] signed in: " + PLAYER_NAME);
				authenticated = true;
				callback?.Invoke(true);
			}
		}
	}
}
