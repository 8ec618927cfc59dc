/*
 * Gives gold for diamonds. When its active time ends it reports its value of 100 to the listener's
 * OnGoldForDiamondsHelper. Its description shows that value scaled by the stage's base coins, so
 * StageScript should be set before UpdateDescription or OnNewStage for the amount to appear.
 */
using UnityEngine;
using com.garlator.util.languaje;
using com.garlator.model.stage;

namespace com.garlator.model.helper {
	public class GoldHelper : Helper {

		private Stage stageScript;
		private bool hudUpdated;


		// Update is called once per frame
		void Update () {
			if (paused) {
				return;
			}
			CheckState ();
		}

		public override void Init() {
			helperState = HelperState.IDLE;
			activeTime = 0F;
			activeTimeInternal = 0F;
			//We need to multiply by coins
			helperValue = 100D;
			UpdateDescription ();
		}

		public override void UpdateHUD() {}

		public override void UseHelper() {
			helperState = HelperState.ACTIVE;
			PlayVFX ();
			SoundManager.instance.PlayGoldHelperSFX ();
		}

		public override void HelperEnd() {
			if (helperListener != null) {
				helperListener.OnGoldForDiamondsHelper (HelperValue ());
			}
		}

		public override double HelperValue() {
			return helperValue;
		}

		public override void UpdateDescription() {
			helperLabel = LanguajeManager.Instance.GetText ("helper.gold.description");
			if (stageScript != null) {
				OnNewStage ();
			}
		}

		public Stage StageScript {
			get {
                return stageScript;
			}
			set {
				stageScript = value;
			}
		}

		public void OnNewStage() {
			// For example, BaseCoins 40 gives 4000, which is passed to ConvertCurrency and
			// inserted into the localized label; UpdateDescription must already have loaded
			// helperLabel.
			helperDescription = string.Format (helperLabel, CurrencyHelper.instance.ConvertCurrency(stageScript.BaseCoins * helperValue, true));
		}

}
}
