/*
 * Sets the restart panel's single label from the text stored under the cloud-loading option key.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class RestartGamePanelLabels : PanelLabels {
		public Text restartLabel;
		public override void LoadLabels () {
			restartLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.loading");
		}
	}
}
