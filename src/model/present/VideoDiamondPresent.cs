using UnityEngine;
using System.Collections;
using com.garlator.advertisement;
using com.garlator.model.player;
using com.garlator.util.languaje;

namespace com.garlator.model.present
{
	/**
	 * This present grants diamonds when the user watches a video.
	 **/
	public class VideoDiamondPresent: Present, IVideoPresent
	{
		public VideoDiamondPresent ()
		{
			
		}

		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{
			// This present never calls CheckState, so it has no timed phase; the video callbacks
			// drive it.
			if (paused) {
				return;
			}
		}
		/**
   		* Initilaze the present value.
   		*/
		public override void Init ()
		{
			presentState = PresentState.CLOSED;
			HidePresentPanel ();
			presentDurationTime = 0;
			presentDurationTimeInternal = 0;
			presentValue = 5;
		}
		/**
   		* Update the hud for the present (if necesary).
   		*/
		public override void UpdateHUD ()
		{
			presentTextLabel.text = presentDescription;
		}
		/**
		 * Start the present grant.
		 */
		public override void OpenPresent ()
		{
			if (presentState == PresentState.OPENED) {
				return;
			}

			if (presentState == PresentState.CLOSED) {
				// Marked OPENED before the video so a second tap does nothing while the popup is
				// up.
				presentState = PresentState.OPENED;

				ShowVideoPresentPopUp ();
			}
		}

		/// <summary>
		/// The listener is set first so the ad result comes back to this present.
		/// </summary>
		void ShowVideoPresentPopUp ()
		{
			//set the current present to receive the response from the video.
			AdManager.Instance.SetVideoPresentListener (this);
			//launch the pop asking the user to play the video.
			AdManager.Instance.ShowVideoPresentAdPopup (LanguajeManager.Instance.GetText ("present.video.diamond.popup"));
		}

		/**
   		* End the present duration.
   		*/
		public override void PresentEnd ()
		{
			
		}
		/***
   		* Sue this method to update the behaviour.
   		*/
		public override void ExecutePresent ()
		{
			//nothing to do.
		}

		IEnumerator WaitAndHidePresentText (float waitTime)
		{
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}

		public override double PresentValue ()
		{
			return 5d;
		}

		/**
   		* Return true when the present is ready to be displayed by the user.
   		*/
		public override bool IsAvailable ()
		{
			// Offered only when jewels still fit and an ad can play.
			return 
			//the bag can not be full
			!Player.instance.IsJewelBagFull () 
			//and the ad must be ready to message.
			&& AdManager.Instance.IsAdReady ();
		}

		/**
		 * Update the present description. 
		 */
		public override void UpdateDescription ()
		{
			presentDescription = LanguajeManager.Instance.GetText ("present.video.diamond.label");  
		}
			
		public override void Restart ()
		{
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();
		}

		/**
   		* Callback called when the video has been watched to the end.
   		*/
		public void OnVideoPresentFinished ()
		{
			//granting the participation reward.
			if (presentOpenedListener != null) {   
				// Jewels are granted only on a finished video; skip, cancel and error grant
				// nothing.
				presentOpenedListener.VideoDiamondPresentOpened (PresentValue());
			}
			ShowPresentPanel ();
			UpdateHUD ();
			// ResetTimers sets CLOSED again, so the object can be reused after it is deactivated.
			ResetTimers ();
			StartCoroutine (WaitAndHidePresentText (2f));
		}

		/**
   		* Callback called when the video has been skipped.
   		*/
		public void OnVideoPresentSkipped ()
		{
			//does nothing.
			ResetTimers ();
			// Closes at once without showing the panel.
			ClosePresent ();
		}

		/**
   		* Callback called when the video has been canceled.
   		*/
		public void OnVideoPresentCanceled ()
		{
		    //does nothing.
			ResetTimers ();
			ClosePresent ();
		}

		/**
   		* Callback called when the video has failed.
   		*/
		public void OnVideoPresentError ()
		{
			//does nothing.
			ResetTimers ();
			ClosePresent ();
		}

		public void OnGoldMultiplierVideoFinished ()
		{
			//nothing to do here, this method is not used for this present.
		}

		public void OnDiamondVideoFinished ()
		{
			//nothing to do here, this method is not used for this present.
		}
	}
}
