/*
 * Sets the quest panel title from localized quest text. resumenText is not set here, and
 * questTitle must be assigned.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class QuestPanelLabels : PanelLabels {
		public Text questTitle;
		public Text resumenText;
		public override void LoadLabels ()
		{
			questTitle.text = LanguajeManager.Instance.GetQuestText("quest.title");
		}
	}
}
