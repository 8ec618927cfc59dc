using UnityEngine;
using System.Collections;
using com.garlator.model.skill.player;
using com.garlator.model.stage;
using com.garlator.model.player;
using com.garlator.advertisement;
using System;
using com.garlator.util.languaje;

namespace com.garlator.model.present{
	/**
	 * Video golden time present grants a golden time bonus after the user watches a video.
	 **/
	public class VideoGoldenTimePresent:Present, IVideoPresent {
		//the player skill associated to this present.
		private PlayerSkill			playerSkill;

		//stuff used to display the frat with duration.
		private TimeSpan 			elapsedTime;

		//constructor.
		public VideoGoldenTimePresent ()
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

			CheckState ();
			UpdateHUD ();
		}
		/**
	 	 * Initilaze the present value.
	 	 */
		public override void Init ()
		{
			presentState = PresentState.CLOSED;
			HidePresentPanel ();

			presentDurationTime = 15;
			// Remaining time starts at zero and is filled only when the video finishes, so time
			// cannot run before the reward.
			presentDurationTimeInternal = 0;
			presentValue = 2;
		}
		/**
	 	 * update the present durration time hud.
	 	 */
		public override void UpdateHUD ()
		{
			if (presentState == PresentState.OPENED) {
				elapsedTime = TimeSpan.FromSeconds ((double)presentDurationTimeInternal);
				presentTextLabel.text = string.Format ("{0} {1}{2}:{3}{4}", 
					presentDescription,
					elapsedTime.Minutes > 9 ? "" : "0" ,elapsedTime.Minutes, 
					elapsedTime.Seconds > 9 ? "" : "0", elapsedTime.Seconds);
			}
		}
		/**
	 	 * Start the present grant.
	 	 */
		public override void OpenPresent ()
		{
			// No state guard here; repeated taps show the popup again, and OnVideoPresentFinished
			// ignores a repeat while running.
			ShowVideoPresentPopUp ();
		}
		void ShowVideoPresentPopUp ()
		{
			//set the current present to receive the response from the video.
			AdManager.Instance.SetVideoPresentListener (this);
			//launch the pop asking the user to play the video.
			AdManager.Instance.ShowVideoPresentAdPopup (LanguajeManager.Instance.GetText ("present.video.goldentime.popup"));
		}

		/**
	 	 * End the present duration.
	 	 */
		public override void PresentEnd ()
		{
			if (presentOpenedListener != null) {
				// The unblock sits inside the listener check, so with no listener the skill is not
				// unblocked here.
				presentOpenedListener.VideoGoldenTimePresentClosed (PresentValue());

				//unblocking the player skill
				if (playerSkill != null) {
					playerSkill.UnBlockSkill ();
				}
			}
			ResetTimers ();
			StartCoroutine (WaitAndHidePresentHUD (1f));
		}
		/**
 		* Async call to hide the present HUD after a delay.
 		**/
		IEnumerator WaitAndHidePresentHUD (float waitTime)
		{
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}

		/***
 		* Sue this method to update the behaviour.
 		*/
		public override void ExecutePresent ()
		{
			//nothing to do.
		}
		public override double PresentValue ()
		{
			return presentValue;
		}

		public override bool IsAvailable ()
		{
			// playerSkill is used without a null check, so SetPlayerSkill must run before
			// availability is asked.
			return !Player.instance.IsCoinBagFull()
			&& AdManager.Instance.IsAdReady()
			&& playerSkill.IsSkillUnlocked()
			&& !playerSkill.IsSkillActive();
		}

		/**
		 * Update the present description. 
		 */
		public override void UpdateDescription ()
		{
			presentDescription = LanguajeManager.Instance.GetText ("present.video.goldedtime.label");
		}

		public override void Restart ()
		{
			if (presentState == PresentState.OPENED) {
				if (presentOpenedListener != null) {
					presentOpenedListener.VideoGoldenTimePresentClosed (PresentValue());
				}
				//unblocking the player skill
				if (playerSkill != null) {
					playerSkill.UnBlockSkill ();
				}
			}
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();
		}

		/**
		 * Video play response method to reward the player
		 **/
		public void OnVideoPresentFinished()
		{
			//refresh the duration time for the skill.
			presentDurationTimeInternal = presentDurationTime;

			if (presentState == PresentState.OPENED) {
				return;
			}

			if (presentState == PresentState.CLOSED) {
				presentState = PresentState.OPENED;
				if (presentOpenedListener != null) {
					// The listener gets the multiplier 2; PresentEnd passes the same value back on
					// close.
					presentOpenedListener.VideoGoldenTimePresentOpened (presentValue);
				}
				ShowPresentPanel ();

				//blocking the skill
				if (playerSkill != null) {
					// The skill is blocked only while the bonus runs; PresentEnd unblocks it.
					playerSkill.BlockSkill ();
				}
			}
		}
		/**
		 * Video play response method when the video is skipped
		 **/
		public void OnVideoPresentSkipped(){
			if (presentState == PresentState.OPENED) {
				return;
			}
			ResetTimers ();
			ClosePresent ();
		}
		/**
		 * Video play response method when the video is canceled
		 **/
		public void OnVideoPresentCanceled(){
			if (presentState == PresentState.OPENED) {
				return;
			}
			ResetTimers ();
			ClosePresent ();
		}
		/**
		 * Video play response method when the video fails
		 **/
		public void OnVideoPresentError(){
			if (presentState == PresentState.OPENED) {
				return;
			}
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

		//setter for the stage, probably this is not going to be used.
		public void SetStageScript(Stage theStageScript){
			//nothing to do here.
		}

		//setter for the player skill
		public void SetPlayerSkill(PlayerSkill aPlayerSkill){
			this.playerSkill = aPlayerSkill;
		}	
	}
}
