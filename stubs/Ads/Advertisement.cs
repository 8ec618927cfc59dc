// Stand-in for Unity Ads: UnityEngine.Advertisements (Advertisement, ShowOptions, ShowResult). No
// ad is shown; Show reports its result through ShowOptions.resultCallback in the next frame, as a shown
// ad does when it ends.
using System;

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// How a shown ad ended.
	/// </summary>
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	/// <summary>
	/// Options of one Show call.
	/// </summary>
	public class ShowOptions
	{
		/// <summary>Called with the result when the ad has ended.</summary>
		public Action<ShowResult> resultCallback { get; set; }
	}

	/// <summary>
	/// The ads service. Ads are ready once it is initialized.
	/// </summary>
	public static class Advertisement
	{
		/// <summary>
		/// The result every shown ad reports; Finished (watched to the end) unless a test chooses
		/// otherwise.
		/// </summary>
		public static ShowResult ShowResultStandIn = ShowResult.Finished;

		private static bool initialized;

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized
		{
			get { return initialized; }
		}

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady()
		{
			return initialized;
		}

		/// <summary>
		/// Shows an ad of the placement (null: the default one). When none is ready the result is
		/// Failed; otherwise it is <see cref="ShowResultStandIn"/>. It is reported in the next frame.
		/// </summary>
		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = IsReady() ? ShowResultStandIn : ShowResult.Failed;
			if (showOptions != null && showOptions.resultCallback != null)
				PlayerLoop.NextFrame(() => showOptions.resultCallback(result));
		}
	}
}
