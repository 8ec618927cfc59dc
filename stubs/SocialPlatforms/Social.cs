// Stand-in for Unity's social API: the static UnityEngine.Social facade over the active platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// Forwards to <see cref="Active"/>, which PlayGamesPlatform.Activate sets. Until then it is
	/// null, so these members throw NullReferenceException.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}
