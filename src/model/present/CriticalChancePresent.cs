using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.garlator.model.skill.player;
using com.garlator.model.player;
using System;
using com.garlator.util.languaje;

namespace com.garlator.model.present
{
	/**
	 * Critical Chance present grants the power to increment the chance to do critical hits.
	 */
	public class CriticalChancePresent : Present
	{
		//the player skill associated to this present.
		private PlayerSkill		 criticalHitSkill;

		//stuff used to display the frat with duration.
		private TimeSpan 		elapsedTime;

		/**
		 * Constructor for the critical chance present.
		 **/
		public CriticalChancePresent ()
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
	 	* Initilaze the present default state.
	 	*/
		public override void Init ()
		{
			presentState = PresentState.CLOSED;
			HidePresentPanel ();

			presentValue = 1;
			presentDurationTime = 15;
			presentDurationTimeInternal = presentDurationTime;
		}
		/**
 		* Update the hud with clock.
 		*/
		public override void UpdateHUD ()
		{
			if (presentState == PresentState.OPENED) {
				elapsedTime = TimeSpan.FromSeconds ((double)presentDurationTimeInternal);
				// The value is a fraction, so 0.25 shows as 25%, followed by a zero-padded mm:ss
				// clock.
				presentTextLabel.text = string.Format ("{0}{1}% {2}{3}:{4}{5}", presentDescription, 
					presentValue * 100d, elapsedTime.Minutes > 9 ? "" : "0", elapsedTime.Minutes, 
					elapsedTime.Seconds > 9 ? "" : "0", elapsedTime.Seconds);
			}
		}
		/**
	 	* Open the present.
	 	*/
		public override void OpenPresent ()
		{
			if (presentState == PresentState.OPENED) {
				return;
			}

			if (presentState == PresentState.CLOSED) {
				presentState = PresentState.OPENED;
				if (presentOpenedListener != null) {
					// The listener gets the freshly computed chance, and PresentValue() also
					// caches it in presentValue for the HUD.
					presentOpenedListener.CriticalChancePresentOpened (PresentValue());

					//blocking the skill
					if (criticalHitSkill != null) {
						criticalHitSkill.BlockSkill ();
					}
				}
				ShowPresentPanel ();
			}
		}
		/**
	 	* Close the present.
	 	*/
		public override void PresentEnd ()
		{
			if (presentOpenedListener != null) {
				// The cached presentValue from opening is passed back so the listener can undo
				// exactly what it added.
				presentOpenedListener.CriticalChancePresentClose (presentValue);

				//unlocking the critical hit skill
				if (criticalHitSkill != null) {
					criticalHitSkill.UnBlockSkill ();
				}
			}
			ResetTimers ();
			StartCoroutine(WaitAndHidePresentHUD (1f));
		}
		/**
	 	* Used whenever the present needs to be executed each frame of unity.
	 	*/
		public override void ExecutePresent ()
		{
			//Does nothing at this time.
		}
		/***
 		* AsyncCall to hide the present text after a certain time.
		*/
		IEnumerator WaitAndHidePresentHUD(float waitTime){
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}
		/**
 		* Return the present value.
 		*/
		public override double PresentValue ()
		{
			if (criticalHitSkill != null) {
				// Level 0 counts as 1, giving 0.3*1+0.7 = 1.0, so the chance doubles; level 3
				// gives 1.6, so the chance times 2.6.
				var critical = 0.3d * (criticalHitSkill.SkillLevel != 0 ? criticalHitSkill.SkillLevel : 1) + 0.7d;
				presentValue = Player.instance.CriticalHitChance * (1 + critical);
			} else {
				// With no skill the chance is 0, and the HUD shows 0%.
				presentValue = 0; //default value to display.
			}

			return presentValue;
		}
		/**
 		* Return true when the present is ready for managing.
 		*/
		public override bool IsAvailable ()
		{
			if (criticalHitSkill != null) {
				return criticalHitSkill.IsSkillUnlocked () && !criticalHitSkill.IsSkillActive();
			}

			return false;
		}

		/**
 		* Udpate the present description.
 		*/
		public override void UpdateDescription ()
		{
			presentDescription = LanguajeManager.Instance.GetText ("present.critcalchance.label");
		}

		public override void Restart ()
		{
			if (presentState == PresentState.OPENED) {
				if (presentOpenedListener != null) {
					presentOpenedListener.CriticalChancePresentClose (presentValue);
				}
				//unlocking the critical hit skill
				if (criticalHitSkill != null) {
					criticalHitSkill.UnBlockSkill ();
				}
			}
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();
		}
		//accessor to critical hit skill.
		public PlayerSkill CriticalHitSkill {
			get {
				return criticalHitSkill;
			}
			set {
				criticalHitSkill = value;
			}
		}
	}
}
