/*
 * Helper with a fixed value of 100 that calls the listener's OnKillEnemyHelper when its active
 * time ends. UseHelper plays the common helper sound and the VFX. Its description is the localized
 * label with no value inserted.
 */
using UnityEngine;
using com.garlator.util.languaje;


namespace com.garlator.model.helper {
	public class KillEnemyHelper : Helper {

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
			helperValue = 100D;
			UpdateDescription ();
		}

		public override void UpdateHUD() {}

		public override void UseHelper() {
			helperState = HelperState.ACTIVE;
			PlayVFX ();
			SoundManager.instance.PlayCommonHelperSFX ();
		}

		public override void HelperEnd() {
			if (helperListener != null) {
				helperListener.OnKillEnemyHelper ();
			}
		}

		public override double HelperValue() {
			return helperValue;
		}

		public override void UpdateDescription() {
			helperLabel = LanguajeManager.Instance.GetText ("helper.kill.description");
			helperDescription = helperLabel;
		}
	}
}
