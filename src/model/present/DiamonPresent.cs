using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Assertions;
using com.garlator.model.player;
using com.garlator.util.languaje;

namespace com.garlator.model.present
{
	/**
	 * The diamon present grants jewels to the player when it is opened.
	 * It is only available while the jewel bag is not full.
	 **/
	public class DiamonPresent : Present
	{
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
			// Zero duration makes CheckState call PresentEnd on the first opened frame, so the
			// grant happens once on open.
			presentDurationTime = 0;
			presentDurationTimeInternal = 0;
			presentValue = 1;
		}
		/**
		 * Update the hud for the present (if necesary).
		 */
		public override void UpdateHUD ()
		{
			if (presentState == PresentState.OPENED) {
				presentTextLabel.text = presentDescription;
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
					// The listener gets presentValue, which Init sets to 1; PresentValue() also
					// returns 1.
					presentOpenedListener.DiamondPresentOpened (presentValue);
				}
				UpdateHUD ();
				ShowPresentPanel ();
			}
		}
		/**
		 * End the present duration.
		 */
		public override void PresentEnd ()
		{
			ResetTimers ();
			// Two seconds keep the message on screen before the object is deactivated.
			StartCoroutine(WaitAndHidePresentText (2f));
		}
		/***
		 * Sue this method to update the behaviour.
		 */
		public override void ExecutePresent ()
		{
			//nothing to do. 
		}
		/**
		 * Update the present description. 
		 */
		public override void UpdateDescription ()
		{
			presentDescription = LanguajeManager.Instance.GetText ("present.diamond.label");
		}
			
		IEnumerator WaitAndHidePresentText(float waitTime){
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}

		public override double PresentValue ()
		{
			return 1d;
		}

		public override bool IsAvailable ()
		{
			// Hidden while the jewel bag is full, so no jewels are granted into a full bag.
			return !Player.instance.IsJewelBagFull ();
		}

		public override void Restart ()
		{
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();
		}
	}
}
