/*
 * Sets the session panel title from localized text; sessionLabel has no null check and must be
 * assigned.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class SessionPanelLabels : PanelLabels {
		public Text sessionLabel;
		public override void LoadLabels () {
			sessionLabel.text = LanguajeManager.Instance.GetText("session.panel.title");
		}
	}
}
