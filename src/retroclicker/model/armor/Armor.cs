/*
 * Links an armor id and material to a wing object that is shown while this component is enabled
 * and hidden while it is disabled.
 */
using UnityEngine;

namespace com.garlator.retroclicker.model.armor {
	public class Armor : MonoBehaviour
	{
		public int armorId;
		public Material armorMaterial;
		public GameObject wing;

		public void ShowArmor() {
			if (this.wing != null) {
				this.wing.SetActive(true);
			}
		}

		public void HideArmor() {
			if (this.wing != null) {
				this.wing.SetActive(false);
			}
		}

		void OnDisable() {
			HideArmor();
		}

		void OnEnable() {
			ShowArmor();
		}
	}
}
