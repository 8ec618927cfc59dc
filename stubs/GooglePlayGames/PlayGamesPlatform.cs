// Stand-in for the Google Play Games plugin: GooglePlayGames.PlayGamesPlatform, the social platform
// that Activate installs as UnityEngine.Social.Active. Everything stays on this device: the local
// player signs in at once, scores and achievement progress are recorded in files under
// Application.persistentDataPath/social/, and saved games are files (see LocalSavedGameClient).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// The Play Games platform. One instance, made by InitializeInstance (or by Activate with the
	/// default configuration).
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		private const string LeaderboardsFile = "leaderboards.txt";
		private const string AchievementsFile = "achievements.txt";

		private static PlayGamesPlatform sInstance;

		private readonly PlayGamesLocalUser mLocalUser;
		private readonly ISavedGameClient mSavedGameClient;

		private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			mLocalUser = new PlayGamesLocalUser();
			if (configuration.IsSavedGamesEnabled)
				mSavedGameClient = new LocalSavedGameClient(mLocalUser);
		}

		/// <summary>
		/// Creates the platform with this configuration. A second call keeps the first platform.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (sInstance == null)
				sInstance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (sInstance == null)
					InitializeInstance(PlayGamesClientConfiguration.DefaultConfiguration);
				return sInstance;
			}
		}

		/// <summary>
		/// Makes this platform UnityEngine.Social.Active.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		/// <summary>
		/// Saved games; only there when the configuration enabled them.
		/// </summary>
		public ISavedGameClient SavedGame
		{
			get
			{
				if (mSavedGameClient == null)
					throw new InvalidOperationException("Saved games were not enabled in the PlayGamesClientConfiguration");
				return mSavedGameClient;
			}
		}

		public void SignOut()
		{
			mLocalUser.SignOut();
		}

		/// <summary>
		/// Records the score on the board (a board keeps the best score) and answers whether the
		/// player is signed in.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool success = mLocalUser.authenticated && !string.IsNullOrEmpty(board);
			if (success)
			{
				Dictionary<string, long> scores = Scores();
				long best;
				if (!scores.TryGetValue(board, out best) || score > best)
				{
					scores[board] = score;
					Save(LeaderboardsFile, scores, v => v.ToString(CultureInfo.InvariantCulture));
				}
			}
			if (callback != null)
				callback(success);
		}

		/// <summary>
		/// Records the achievement's progress (in percent, never going back) and answers whether
		/// the player is signed in.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool success = mLocalUser.authenticated && !string.IsNullOrEmpty(achievementID);
			if (success)
			{
				Dictionary<string, double> all = Progress();
				double old;
				if (!all.TryGetValue(achievementID, out old) || progress > old)
				{
					all[achievementID] = progress;
					Save(AchievementsFile, all, v => v.ToString("R", CultureInfo.InvariantCulture));
				}
			}
			if (callback != null)
				callback(success);
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}

		/// <summary>The scores kept in the save folder (read each time: the folder may change between games).</summary>
		private Dictionary<string, long> Scores()
		{
			return Load(LeaderboardsFile, s => long.Parse(s, CultureInfo.InvariantCulture));
		}

		private Dictionary<string, double> Progress()
		{
			return Load(AchievementsFile, s => double.Parse(s, CultureInfo.InvariantCulture));
		}

		private static string SocialFolder()
		{
			return System.IO.Path.Combine(Application.persistentDataPath, "social");
		}

		/// <summary>
		/// Reads "id TAB value" lines; a missing file means nothing recorded yet.
		/// </summary>
		private static Dictionary<string, T> Load<T>(string fileName, Func<string, T> parse)
		{
			var values = new Dictionary<string, T>();
			string path = System.IO.Path.Combine(SocialFolder(), fileName);
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.LastIndexOf('\t');
					if (tab > 0)
						values[line.Substring(0, tab)] = parse(line.Substring(tab + 1));
				}
			}
			return values;
		}

		private static void Save<T>(string fileName, Dictionary<string, T> values, Func<T, string> format)
		{
			Directory.CreateDirectory(SocialFolder());
			var lines = new List<string>();
			foreach (KeyValuePair<string, T> each in values)
				lines.Add(each.Key + "\t" + format(each.Value));
			File.WriteAllLines(System.IO.Path.Combine(SocialFolder(), fileName), lines);
		}
	}

	/// <summary>
	/// The player on this device. Signing in always succeeds.
	/// </summary>
	public class PlayGamesLocalUser : ILocalUser
	{
		private bool mAuthenticated;

		public bool authenticated
		{
			get { return mAuthenticated; }
		}

		public void Authenticate(Action<bool> callback)
		{
			mAuthenticated = true;
			if (callback != null)
				callback(true);
		}

		internal void SignOut()
		{
			mAuthenticated = false;
		}
	}
}
