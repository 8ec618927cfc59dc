/*
 * Sets the restart description panel's title, body and button captions from localized text.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class RestartGameDescriptionPanelLabels : PanelLabels {
		public Text restartGameLabel;
		public Text restartGameDescription;
		public Text amuletCountText;
		public Text restartButtonText;
		public Text cancelButtonText;
		/// <summary>
		/// All four labels are used without null checks, so each must be assigned. amuletCountText
		/// is not set here and keeps its current text.
		/// </summary>
		public override void LoadLabels () {
			restartGameLabel.text = LanguajeManager.Instance.GetText("restart.panel.description.title");
			restartGameDescription.text = LanguajeManager.Instance.GetText("restart.panel.description.info");
			restartButtonText.text = LanguajeManager.Instance.GetText("restart.panel.description.button.restart");
			cancelButtonText.text = LanguajeManager.Instance.GetText("restart.panel.description.button.cancel");
		}
	}
}
