/*
 * One row of a reward list. UpdateItem fills in the label, icon and value from a Reward. Check and
 * uncheck toggle a check mark and the row's opacity, while the current and locked markers are
 * optional images shown or hidden on request.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;
using com.garlator.model.reward;
using com.garlator.model.session;

namespace com.garlator {
	public class RewardItemInfoPanel: MonoBehaviour {
		public Text rewardLabel;
		public Image rewardImage;
		public Image rewardCheckMark;
		public Image rewardCurrentImage;
		public Image rewardLockedImage;
		public CanvasGroup panelCanvasGroup;
		private double rewardValue;

		public void UpdateItem(Reward rewardScript) {
			// A null reward leaves the row unchanged.
			if (rewardScript != null) {
				// Helper and weapon rewards format their name with an empty string so the {0}
				// placeholder disappears. Others insert the value; for example, a name of "{0}
				// coins" with value 500 gives "500 coins".
				if (rewardScript.GetRewardType() == Reward.RewardType.HELPER || rewardScript.GetRewardType() == Reward.RewardType.MINI_HEROE_WEAPON) {
					rewardLabel.text =  string.Format (rewardScript.RewardName, string.Empty);
				} else {
					rewardLabel.text =  string.Format (rewardScript.RewardName, rewardScript.RewardValue);
				}
				rewardValue = rewardScript.RewardValue;
				rewardImage.sprite = rewardScript.RewardIcon;
			}
		}

		public void CheckRewardItem() {
			rewardCheckMark.gameObject.SetActive (true);
			// A checked row is shown at half opacity.
			panelCanvasGroup.alpha = 0.5f;
		}

		public void UnCheckRewardItem() {
			rewardCheckMark.gameObject.SetActive (false);
			// Restores full opacity along with removing the check mark.
			panelCanvasGroup.alpha = 1f;
		}

		public void ShowCurrentRewardImage() {
			if (rewardCurrentImage != null) {
				rewardCurrentImage.gameObject.SetActive (true);
			}
		}

		public void HideCurrentRewardImage() {
			if (rewardCurrentImage != null) {
				rewardCurrentImage.gameObject.SetActive (false);
			}
		}

		public void ShowRewardLockedImage() {
			if (rewardLockedImage != null) {
				rewardLockedImage.gameObject.SetActive (true);
			}
		}

		public void HideRewardLockedImage() {
			if (rewardLockedImage != null) {
				rewardLockedImage.gameObject.SetActive (false);
			}
		}

		public double RewardValue {
			get {
				return rewardValue;
			}
			set {
				rewardValue = value;
			}
		}
	}
}
