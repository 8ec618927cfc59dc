/*
 * Helper with a fixed value of 50 that calls the listener's OnShieldEnemyHelper when its active
 * time ends. UseHelper activates it with the common helper sound and its VFX. Its description is
 * the localized shield label with no value inserted.
 */
using UnityEngine;
using com.garlator.util.languaje;

namespace com.garlator.model.helper {
	public class ShieldHelper : Helper {

		// Use this for initialization
		void Start () {
			
		}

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
			helperValue = 50D;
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
				helperListener.OnShieldEnemyHelper ();
			}
		}

		public override double HelperValue() {
			return helperValue;
		}

		public override void UpdateDescription() {
			helperLabel = LanguajeManager.Instance.GetText ("helper.shield.description");
			helperDescription = helperLabel;
		}
	}
}
