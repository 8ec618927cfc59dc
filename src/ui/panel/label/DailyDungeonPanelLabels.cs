/*
 * Fills six daily dungeon labels with localized text each time the panel is enabled: title,
 * description, reward title, dungeon name, enemy name and enter button.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class DailyDungeonPanelLabels : PanelLabels
	{
		#region public properties

		public Text dailydungeonTitle;
		public Text dailydungeonDescription;
		public Text dailydungeonRewardTitle;
		public Text dailydungeonName;
		public Text dailydungeonEnemy;
		public Text enterButtonLabel;

		#endregion

		/// <summary>
		/// None of the fields is null-checked, so each must be assigned in the inspector or
		/// enabling the panel throws a NullReferenceException.
		/// </summary>
		public override void LoadLabels ()
		{
			dailydungeonTitle.text = LanguajeManager.Instance.GetText("dailydungeon.panel.title");
			dailydungeonDescription.text = LanguajeManager.Instance.GetText("dailydungeon.panel.description");
			dailydungeonRewardTitle.text = LanguajeManager.Instance.GetText("dailydungeon.panel.reward.title");
			dailydungeonName.text = LanguajeManager.Instance.GetText("dailydungeon.panel.name");
			dailydungeonEnemy.text = LanguajeManager.Instance.GetText("dailydungeon.panel.enemy.name");
			enterButtonLabel.text = LanguajeManager.Instance.GetText("dailydungeon.panel.button.enter");

		}
	}
}
