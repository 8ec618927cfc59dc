// Stand-in for Unity's social API: the UnityEngine.SocialPlatforms interfaces (ISocialPlatform,
// ILocalUser) that the active platform implements.
using System;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// The player signed in on this device.
	/// </summary>
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// A social service: leaderboards and achievements.
	/// </summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}
