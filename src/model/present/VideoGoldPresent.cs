using UnityEngine;
using System.Collections;
using com.garlator.model.stage;
using com.garlator.model.player;
using com.garlator.advertisement;
using com.garlator.util.languaje;

namespace com.garlator.model.present
{
	//this present is the video gold present, where the user can watch a video to
	//grant a huge amound of gold based on stage value.
	public class VideoGoldPresent: Present, IVideoPresent
	{
		//the stage script to get data for present value.
		private Stage 		stageScript;
		//description to add to make it more beauty.
		private string subDescription;

		public VideoGoldPresent ()
		{
			
		}

		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{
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
			// With a stage the grant is BaseCoins * (1 + 50); with 100 base coins that is 5100.
			presentValue = 50;
		}
		/**
 		* Update the hud for the present (if necesary).
 		*/
		public override void UpdateHUD ()
		{
			// No OPENED check, so the amount shows whenever the panel is visible.
			presentTextLabel.text = string.Format ("{0}{1} {2}", 
				presentDescription, 
				CurrencyHelper.instance.ConvertCurrency (PresentValue(), true), 
				subDescription);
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
				// Set before the popup so repeated taps do not open it twice.
				presentState = PresentState.OPENED;

				ShowVideoPresentPopUp ();
			}
		}

		/// <summary>
		/// The popup text is formatted with the amount, so the localized text must have a {0} slot.
		/// </summary>
		void ShowVideoPresentPopUp ()
		{
			//set the current present to receive the response from the video.
			AdManager.Instance.SetVideoPresentListener (this);
			//launch the pop asking the user to play the video.
			AdManager.Instance.ShowVideoPresentAdPopup (string.Format (
				LanguajeManager.Instance.GetText ("present.video.gold.popup"),
				CurrencyHelper.instance.ConvertCurrency(PresentValue(), true)));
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
		//set the stage to get values from it.
		public void SetStageScript (Stage theStageScript)
		{
			this.stageScript = theStageScript;
		}

		public override double PresentValue ()
		{
			if (stageScript != null) {
				// Without a stage the raw multiplier of 50 is returned as the amount.
				return stageScript.BaseCoins * (1 + presentValue);
			}

			return presentValue;
		}

		public override bool IsAvailable ()
		{
			//the present must be shown when the bag is not full and the ad is ready to request.
			return !Player.instance.IsCoinBagFull()
			&& AdManager.Instance.IsAdReady ();
		}

		/**
		 * Update the present description. 
		 */
		public override void UpdateDescription ()
		{
			presentDescription = "+";
			subDescription = LanguajeManager.Instance.GetText ("present.gold.label");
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
				// Gold is granted only when the video is watched to the end.
				presentOpenedListener.VideoGoldPresentOpened (PresentValue());
			}
			UpdateHUD ();
			ShowPresentPanel ();
			ResetTimers ();
			// The label is set before the panel is shown, so the right amount appears.
			StartCoroutine (WaitAndHidePresentText (2f));
		}

		/**
		 * Callback called when the video has been skipped.
		 */
		public void OnVideoPresentSkipped ()
		{
			//does nothing.
			ResetTimers ();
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
			//nothing to do here, this method is not used for this present
		}

		public void OnDiamondVideoFinished ()
		{
			//nothing to do here, this method is not used for this present
		}
	}
}
