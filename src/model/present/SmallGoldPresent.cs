using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.garlator.model.stage;
using com.garlator.util.languaje;

namespace com.garlator.model.present
{
	/**
	 * Small gold present just push some gold to the user's bag.
	 * the amound is the stage base coins multiplied by one plus the present value.
	 **/
	public class SmallGoldPresent : Present
	{
		//the stage script to get data for present value.
		private Stage 		stageScript;

		//description to add to make it more beauty.
		private string subDescription;

		public SmallGoldPresent ()
		{

		}

		// Use this for initialization
		void Start ()
		{
			//do nothing as of now.
		}
		// Update is called once per frame
		void Update ()
		{
			if (paused) {
				return;
			}
			CheckState ();
		}

		/** 
		 * Initilaze the present value.
		 * */
		public override void Init ()
		{
			// Zero duration means the gold is given once on open and the present ends the next
			// frame.
			presentState = PresentState.CLOSED;
			HidePresentPanel ();
			presentDurationTime = 0;
			presentDurationTimeInternal = 0;

			//coeficient applied to the stage base coins.
			presentValue = 10;
		}
		/**
		 * Update the hud as necesary.
		 * */
		public override void UpdateHUD ()
		{
			if (presentState == PresentState.OPENED) {
				if (stageScript != null) {
					presentTextLabel.text = string.Format ("{0}{1} {2}", 
						presentDescription, 
						CurrencyHelper.instance.ConvertCurrency (stageScript.BaseCoins * (1 + presentValue), true), 
						subDescription);
				} else {
					// Without a stage only the fixed PresentValue() of 1 is shown, not the amount
					// granted.
					presentTextLabel.text = string.Format ("{0}{1} {2}", presentDescription, PresentValue (), subDescription);
				}
			}
		}
		/**
		 * Start the present.
		 * */
		public override void OpenPresent ()
		{
			if (presentState == PresentState.OPENED) {
				return;
			}

			if (presentState == PresentState.CLOSED) {
				presentState = PresentState.OPENED;
				if (presentOpenedListener != null) {
					// stageScript is used here without a null check, unlike UpdateHUD, so
					// SetStageScript must be called before opening.
					presentOpenedListener.SmallGoldPresentOpened(stageScript.BaseCoins * (1 + presentValue));
				}
				UpdateHUD ();
				ShowPresentPanel ();
			}
		}
		/**
		 * Stop the present
		 * */
		public override void PresentEnd ()
		{
			ResetTimers ();
			StartCoroutine(WaitAndHidePresentText (2f));
		}
		/**
		 * Execute on every frame the behaviour of the present.
		 * */
		public override void ExecutePresent ()
		{
			//nothing to do as no execution off present needed.
		}
		/**
 		* Update the present description. 
 		*/
		public override void UpdateDescription ()
		{
			presentDescription = "+";
			subDescription = LanguajeManager.Instance.GetText ("present.gold.label");
		}
			
		IEnumerator WaitAndHidePresentText(float waitTime){
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
			ClosePresent ();
		}
		//set the stage to get values from it.
		public void  SetStageScript(Stage theStageScript){
			this.stageScript = theStageScript;
		}

		/**
 		* return present value used by PresentManager to grant the prsent'value.
 		*/
		public override double PresentValue ()
		{
			return 1d;
		}

		/***
 		* return true when the present is ready to use.
 		*/
		public override bool IsAvailable ()
		{
			// Hidden while the coin bag is full.
			return !com.garlator.model.player.Player.instance.IsCoinBagFull ();
		}
			
		/**
 		* Reset the present by force.
 		**/
		public override void Restart ()
		{
			ResetTimers ();
			HidePresentPanel ();
			ClosePresent ();

		}
	}
}
