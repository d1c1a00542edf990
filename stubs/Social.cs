// Stand-in for Google Play Games and Unity's social API (UnityEngine.Social, UnityEngine.SocialPlatforms):
// one local player; leaderboard scores are recorded here and printed.
using System;
using System.Collections.Generic;

namespace GooglePlayGames { public class PlayGamesPlatform { } }
namespace GooglePlayGames.BasicApi { public class PlayGamesClientConfiguration { } }
namespace UnityEngine.SocialPlatforms.GameCenter { public class GameCenterPlatform { } }

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		void ShowLeaderboardUI();
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface IUserProfile { }

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform();
		public static ILocalUser localUser => LocalPlatform.User;

		/// <summary>The local platform: the scores it was given, by board.</summary>
		public class LocalPlatform : ISocialPlatform
		{
			public static readonly LocalUser User = new LocalUser();
			public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

			public void ShowLeaderboardUI()
			{
				Console.WriteLine("[Social] leaderboards:");
				foreach (KeyValuePair<string, long> score in Scores)
					Console.WriteLine("[Social]   " + score.Key + " = " + score.Value);
			}

			public void ReportScore(long score, string board, Action<bool> callback)
			{
				Scores[board] = score;
				Console.WriteLine("[Social] score " + board + " = " + score);
				callback?.Invoke(true);
			}
		}

		public class LocalUser : ILocalUser
		{
			public bool authenticated { get; internal set; }
		}
	}
}
