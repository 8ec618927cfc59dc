using UnityEngine;
using System.Collections;
using com.garlator.model.skill.player;
using com.garlator.util.languaje;
using System;

namespace com.garlator.model.present
{
	/**
	 * The Tap Damage Present grants the ability to multiply the tap damage.
	 */
	public class TapDamagePresent : Present
	{
		//reference to the skill to blocks the skill temporary.
		private PlayerSkill		rageSkill;

		private TimeSpan 		elapsedTime;

		// Constructor
		public TapDamagePresent ()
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
	 	* initializes the present state and make empty the values for other opportunity.
		**/
		public override void Init ()
		{
			presentState = PresentState.CLOSED;
			HidePresentPanel ();

			presentValue = 1;
			presentDurationTime = 15;
			presentDurationTimeInternal = presentDurationTime;

		}
		/***
		 * Update the present hud.
		*/
		public override void UpdateHUD ()
		{
			if (presentState == PresentState.OPENED) {
				elapsedTime = TimeSpan.FromSeconds ((double)presentDurationTimeInternal);
				// presentValue is the multiplier fraction, so 1.3 shows as 130%.
				presentTextLabel.text = string.Format ("{0}{1}% {2}{3}:{4}{5}", presentDescription, 
					presentValue * 100d, elapsedTime.Minutes > 9 ? "" : "0", elapsedTime.Minutes, 
					elapsedTime.Seconds > 9 ? "" : "0", elapsedTime.Seconds);
			}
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
				presentState = PresentState.OPENED;
				if (presentOpenedListener != null) {
					// Calling PresentValue() here refreshes the cached presentValue that
					// PresentEnd hands back on close.
					presentOpenedListener.TapDamagePresentOpened (PresentValue ());
				}
				ShowPresentPanel ();

				//blocking the skill
				if (rageSkill != null) {
					rageSkill.BlockSkill ();
				}
			}
		}
		/**
	 	* End the present duration.
	 	*/
		public override void PresentEnd ()
		{
			if (presentOpenedListener != null) {
				presentOpenedListener.TapDamagePresentClose (presentValue);

				//unblocking the skill
				if (rageSkill != null) {
					rageSkill.UnBlockSkill ();
				}
			}
			ResetTimers ();
			StartCoroutine (WaitAndHidePresentHUD (1f));
		}
		/**
	 	* Execute the present while it is running.
		*/
		public override void ExecutePresent ()
		{
			//nothing to do here.
		}

		IEnumerator WaitAndHidePresentHUD(float waitTime){
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}

		public override double PresentValue ()
		{
			if (rageSkill != null) {
				// Level 0 counts as level 1, giving 1.0; level 4 gives 0.3*4+0.7 = 1.9.
				presentValue = 0.3d * (rageSkill.SkillLevel != 0 ? rageSkill.SkillLevel : 1) + 0.7d;
			} else {
				presentValue = 1;
			}

			return presentValue;
		}

		/**
	 	* Check if the present is ready to be open based on player skill (unlocked and present is not active)
	 	*/
		public override bool IsAvailable ()
		{
			if (rageSkill != null) {
				// Not offered while the rage skill is active, since opening blocks it.
				return rageSkill.IsSkillUnlocked () && !rageSkill.IsSkillActive ();
			}

			return false;
		}

		/**
		 * Update the present description. 
		 */
		public override void UpdateDescription ()
		{
			presentDescription = LanguajeManager.Instance.GetText ("present.tap.damage");
		}

		public override void Restart ()
		{
			if (presentState == PresentState.OPENED) {
				if (presentOpenedListener != null) {
					presentOpenedListener.TapDamagePresentClose (presentValue);
				}
				//unblocking the skill
				if (rageSkill != null) {
					rageSkill.UnBlockSkill ();
				}
			}
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();
		}

		//setter for the skill needed to block skill temporary.
		public void SetPlayerSkill(PlayerSkill aPlayerSkill){
			this.rageSkill = aPlayerSkill;
		}
	}
}
