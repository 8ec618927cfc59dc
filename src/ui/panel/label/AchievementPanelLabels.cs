/*
 * Sets the achievement panel title to its localized text whenever the panel is enabled and the
 * base class calls LoadLabels.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class AchievementPanelLabels : PanelLabels
	{
		#region public properties

		public Text achievementTitle;
		public Text resumenText;

		#endregion

		public override void LoadLabels ()
		{
			achievementTitle.text = LanguajeManager.Instance.GetText("achievement.panel.title");
		}
	}
}
