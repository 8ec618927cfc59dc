/*
 * Fills the consecutive-login panel's title, remaining-time heading and claim button text from the
 * language manager.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class ConsecutiveLoginRewardLabels : PanelLabels {

		public Text title;
		public Text remainTimeTitle;
		public Text claimRewardButtonText;

		public override void LoadLabels(){

			this.title.text = LanguajeManager.Instance.GetText ("consecutive.login.title");
			this.remainTimeTitle.text = LanguajeManager.Instance.GetText("consecutive.login.remain.time");
			this.claimRewardButtonText.text = LanguajeManager.Instance.GetText("consecutive.login.claim.reward");
		}
	}
}
