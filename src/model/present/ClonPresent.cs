using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.garlator.model.skill.player;
using System;
using com.garlator.util.languaje;

namespace com.garlator.model.present
{
	/**
	 * Clon present grants the power to generate hits wathout the player to tap.
	 */
	public class ClonPresent : Present
	{
		//the player skill associated to this present.
		private PlayerSkill			clonSkill;

		//stuff used to display the frat with duration.
		private TimeSpan 			elapsedTime;

		/// <summary>
		/// Set to -1 on Init and on open, so the first ExecutePresent after opening hits at once
		/// because Time.time is never negative.
		/// </summary>
		private float				lastHitTime;
		/// <summary>
		/// Despite the name this holds the seconds between hits, 1 / PresentValue(); with value 10
		/// that is one hit every 0.1 s.
		/// </summary>
		private float				hitPerSecond;
		private string				subDescription;

		//different particle system
		public ParticleSystem presentVFX;

		public ClonPresent()
		{
			
		}

		// Use this for initialization
		void Start ()
		{
			if (presentVFX != null) {
				presentVFX.Stop ();
			}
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

			presentValue = 10;
			presentDurationTime = 15;
			presentDurationTimeInternal = presentDurationTime;

			// Zero until opened; while it stays zero ExecutePresent would hit on every frame.
			lastHitTime = -1f;
			hitPerSecond = 0f;
		}
		/**
	 	* update the present durration time hud.
	 	*/
		public override void UpdateHUD ()
		{
			if (presentState == PresentState.OPENED) {
				elapsedTime = TimeSpan.FromSeconds ((double)presentDurationTimeInternal);
				presentTextLabel.text = string.Format ("{0} {1}{2}:{3}{4}", presentDescription,
					elapsedTime.Minutes > 9 ? "" : "0", elapsedTime.Minutes, 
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
					presentOpenedListener.ClonPresentOpened ();
					// These are reset only when a listener is set; with no listener the previous
					// timing is kept.
					lastHitTime = -1f;
					// Skill level 3 gives a value of 3*3+7 = 16, so hits come 1/16 s apart.
					hitPerSecond = 1f / (float)PresentValue ();

					//blocking the skill
					if (clonSkill != null) {
						clonSkill.BlockSkill ();
					}
				}
				ShowPresentPanel ();
				ShowPresentVFX ();
			}
		}

		/**
	 	* End the present duration.
	 	*/
		public override void PresentEnd ()
		{
			if (presentOpenedListener != null) {
				presentOpenedListener.ClonPresentClosed ();

				//unblocking the clon skill
				if (clonSkill != null) {
					clonSkill.UnBlockSkill ();
				}
			}
			HidePresentVFX ();
			ResetTimers ();
			// The state is already CLOSED after ResetTimers, so Update stops counting down while
			// the panel lingers for one second.
			StartCoroutine(WaitAndHidePresentHUD (1f));
		}
		/**
 		* Async call to hide the present HUD after a delay.
 		**/
		IEnumerator WaitAndHidePresentHUD(float waitTime){
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}
		/**
	 	* Execute the present while it is running.
 		*/
		public override void ExecutePresent ()
		{
			// At most one hit per frame, so a low frame rate caps the clone hits whatever the
			// interval.
			if (Time.time > lastHitTime + (1 * hitPerSecond)) {
				lastHitTime = Time.time;
				if (presentOpenedListener != null) {
					presentOpenedListener.ClonPresentAttack ();
				}
			}
		}

		/**
	 	* Return the present value based on player skill.
	 	*/
		public override double PresentValue ()
		{
			if (clonSkill != null) {
				// A level of 0 counts as level 1, so the value is never below 10; for example
				// level 2 gives 3*2+7 = 13.
				presentValue = 3 * (clonSkill.SkillLevel != 0 ? clonSkill.SkillLevel : 1) + 7;
			} else {
				presentValue = 10;
			}

			return presentValue;
		}

		/**
 		* return true if the player skill is already unlocked and
 		* the present is ready.
 		 **/
		public override bool IsAvailable ()
		{
			if (clonSkill != null) {
				// Not offered while the skill itself is active, because opening the present blocks
				// that skill.
				return clonSkill.IsSkillUnlocked() && !clonSkill.IsSkillActive();
			}
				
			return false;
		}
		/**
		 * update hte present description.
		 **/
		public override void UpdateDescription ()
		{
			presentDescription = LanguajeManager.Instance.GetText ("present.clon.label1");
			subDescription = LanguajeManager.Instance.GetText ("present.clon.label2");
		}

		public override void Restart ()
		{
			HidePresentVFX ();
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();
		}

		public void SetPlayerSkill(PlayerSkill aPlayerSkill){
			this.clonSkill = aPlayerSkill;
		}

		public PlayerSkill GetPlayerSkill(){
			return clonSkill;
		}

		public void ShowPresentVFX(){
			if (presentVFX != null) {
				presentVFX.Play ();
			}
		}

		public void HidePresentVFX(){
			if (presentVFX != null) {
				presentVFX.Stop ();
			}
		}
	}
}
