/*
 * Runs rewarded video ads through Unity Ads and reports the outcomes to a single IVideoPresent
 * listener. Each Show...Popup method picks a result handler by storing it in the shared
 * ShowOptions, then opens a confirmation popup with this object as its listener. OK calls ShowAd,
 * which passes those options to Advertisement.Show, and Unity Ads later calls the stored handler.
 * Because the options are shared, whichever popup method ran last decides which handler gets the
 * result. Failures and thrown UnityExceptions go to VideoPresentError.
 */
using System.Collections;
using com.garlator.point;
using com.garlator.util;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.Advertisements;

namespace com.garlator.advertisement
{
	public class AdManager: MonoBehaviour, IConfirmationPopup
	{

		public static AdManager Instance;
		public string gameID = "YOUR_UNITY_ADS_GAME_ID";
		public bool testMode;
		private ShowOptions options;
		IVideoPresent videoPresentListener;
		public ConfirmationPopup watchAVideoConfirmationPopup;
		public ConfirmationPopup errorPopUp;

		void Awake()
		{
			// The first AdManager to wake becomes Instance, and any later one destroys its own
			// GameObject.
			if(Instance == null)
			{
				Instance = this;
			}else if(Instance != this)
			{
				Destroy(this.gameObject);
			}
			Init();
		}

		private void Init()
		{
			if (Advertisement.isSupported)
			{
				Advertisement.Initialize(gameID, testMode);
			}
			options = new ShowOptions();
		}

		public void ShowVideoPresentAdPopup(string messageToShow)
		{
			if (options == null)
			{
				options = new ShowOptions();
			}
			options.resultCallback = VideoPresentCallbackhandler;

			ShowConfirmationPopup(messageToShow);
		}

		public void ShowGoldMultiplierVideoAdPopup(string messageToShow)
		{
			if (options == null)
			{
				options = new ShowOptions();
			}
			options.resultCallback = GoldMultiplierVideoCallbackhandler;

			ShowConfirmationPopup(messageToShow);
		}

		public void ShowDiamondVideoAdPopup(string messageToShow)
		{
			if (options == null)
			{
				options = new ShowOptions();
			}
			options.resultCallback = DiamondVideoCallbackhandler;

			ShowConfirmationPopup(messageToShow);
		}

		private void ShowConfirmationPopup(string messageToShow)
		{
			if (watchAVideoConfirmationPopup != null)
			{
				watchAVideoConfirmationPopup.SetConfirmationPopupListener(this);
				watchAVideoConfirmationPopup.ShowMessage(messageToShow);
			}
		}

		public void ShowAd()
		{
			try{
			// When ads are not ready and Unity Ads is not yet initialized, this only starts
			// initialization. Nothing is shown, and the user must press OK again.
			if (Advertisement.IsReady())
			{
				Advertisement.Show(null, options);
			}
			else if (!Advertisement.isInitialized)
			{
				Advertisement.Initialize(gameID, testMode);
			}
			else
			{
				Debug.Log("Ads not ready!");
			}
			}catch(UnityException uex)
			{
				VideoPresentError();
			}
		}


		/** Implementacion para el listenery de popup de confirmacion**/
		public void OnOkButtonClick ()
		{
			ShowAd();
		}

		/// <summary>
		/// Declining reports a skip after the same 1.5 s delay used for a skipped video, while
		/// closing the popup reports a cancel at once.
		/// </summary>
		public void OnCancelButtonClick ()
		{
			StartCoroutine(WaitAndInformVideoSkipped(1.5f));
		}

		public void OnCloseButtonClick ()
		{
			VideoPresentCanceled();
		}
		/** Fin de comportamiento de la implementacion**/

		IEnumerator WaitAndInformVideoFinished(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			VideoPresentFinished();
		}

		IEnumerator WaitAndInformVideoSkipped(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			VideoPresentSkipped();
		}

		/// <summary>
		/// Only one listener is kept: setting a new one replaces the old, and with none set,
		/// results are dropped.
		/// </summary>
		public void SetVideoPresentListener(IVideoPresent aVideoPresentListener)
		{
			videoPresentListener = aVideoPresentListener;
		}

		/// <summary>
		/// Returns false when the check throws, and in that case also notifies the listener and
		/// shows the error popup.
		/// </summary>
		public bool IsAdReady()
		{
			bool isReady = false;
			try
			{
				isReady = Advertisement.IsReady();
			}
			catch(UnityException uex)
			{
				VideoPresentError();
			}
			return isReady;
		}

		private void VideoPresentCallbackhandler(ShowResult result)
		{
			// Only this handler delays the finished report by 1.5 s; the gold and diamond handlers
			// report a finish immediately. All three delay a skip by 1.5 s.
			switch (result)
			{
				case ShowResult.Finished:
					Debug.Log("Ad Finished. Rewarding player...");
					StartCoroutine(WaitAndInformVideoFinished(1.5f));
					break;
				case ShowResult.Skipped:
					Debug.Log("Ad skipped. Son, I am dissapointed in you");
					StartCoroutine(WaitAndInformVideoSkipped(1.5f));
					break;
				case ShowResult.Failed:
					Debug.Log("No se pudo mostrar el AD");
					VideoPresentError();
					break;
			}
		}

		private void GoldMultiplierVideoCallbackhandler(ShowResult result)
		{
			switch (result)
			{
				case ShowResult.Finished:
					VideoGoldMulitplierFinished();
					break;
				case ShowResult.Skipped:
					StartCoroutine(WaitAndInformVideoSkipped(1.5f));
					break;
				case ShowResult.Failed:
					VideoPresentError();
					break;
			}
		}

		private void DiamondVideoCallbackhandler(ShowResult result)
		{
			switch (result)
			{
				case ShowResult.Finished:
					DiamondVideoFinished();
					break;
				case ShowResult.Skipped:
					StartCoroutine(WaitAndInformVideoSkipped(1.5f));
					break;
				case ShowResult.Failed:
					VideoPresentError();
					break;
			}
		}

		void VideoPresentFinished()
		{
			if(videoPresentListener != null)
			{
				videoPresentListener.OnVideoPresentFinished();
			}
		}

		/// <summary>
		/// Notifies the listener first, then shows the localized video error message, skipping
		/// either step when its target is unset.
		/// </summary>
		private void VideoPresentError()
		{
			if (videoPresentListener != null)
			{
				videoPresentListener.OnVideoPresentError();
			}
			if (errorPopUp != null)
			{
				errorPopUp.ShowMessage(LanguajeManager.Instance.GetText("message.error.video"));
			}
		}

		void VideoPresentCanceled()
		{
			if(videoPresentListener != null)
			{
				videoPresentListener.OnVideoPresentCanceled();
			}
		}

		void VideoPresentSkipped()
		{
			if(videoPresentListener != null)
			{
				videoPresentListener.OnVideoPresentSkipped();
			}
		}

		void VideoGoldMulitplierFinished()
		{
			if(videoPresentListener != null)
			{
				videoPresentListener.OnGoldMultiplierVideoFinished();
			}
		}

		private void DiamondVideoFinished()
		{
			if (videoPresentListener != null)
			{
				videoPresentListener.OnDiamondVideoFinished();
			}
		}
	}
}
