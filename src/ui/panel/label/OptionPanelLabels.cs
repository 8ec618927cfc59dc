/*
 * Fills the options panel's labels each time it is enabled: the general entries, the sharing and
 * store links, a version line and the cloud save controls.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class OptionPanelLabels : PanelLabels
	{
		#region public properties

		public Text optionLabel;
		public Text soundLabel;
		public Text musicLabel;
		public Text shopLabel;
		public Text statsLabel;
		public Text helpLabel;
		public Text unitsLabel;
		public Text exitLabel;
		public Text achievementLabel;
		public Text leaderBoardLabel;
		public Text shareAppLabel;
		public Text rateAppLabel;
		public Text moreAppsLabel;
		public Text gameVersionLabel;

		public Text cloudSaveLabel;
		public Text cloudSavePopupLabel;
		public Text savedListLabel;
		public Text saveLabel;
		public Text loadLabel;
		public Text lastSaveDateLabel;

		#endregion

		/// <summary>
		/// No field is null-checked, so every label set here must be assigned or enabling the panel
		/// throws a NullReferenceException.
		/// </summary>
		public override void LoadLabels ()
		{
			optionLabel.text = LanguajeManager.Instance.GetText("option.panel.title");
			soundLabel.text = LanguajeManager.Instance.GetText("option.panel.sound");
			musicLabel.text = LanguajeManager.Instance.GetText("option.panel.music");
			shopLabel.text = LanguajeManager.Instance.GetText("option.panel.shop"); 
			statsLabel.text = LanguajeManager.Instance.GetText("option.panel.stats"); 
			helpLabel.text = LanguajeManager.Instance.GetText("option.panel.help"); 
			unitsLabel.text = LanguajeManager.Instance.GetText("option.panel.units");
			exitLabel.text = LanguajeManager.Instance.GetText("option.panel.exit");
			achievementLabel.text = LanguajeManager.Instance.GetText("option.panel.achievement");
			leaderBoardLabel.text = LanguajeManager.Instance.GetText("option.panel.leaderBoard");
			shareAppLabel.text = LanguajeManager.Instance.GetText("option.panel.share"); 
			rateAppLabel.text = LanguajeManager.Instance.GetText("option.panel.rate"); 
			moreAppsLabel.text = LanguajeManager.Instance.GetText("option.panel.more");
			// The version line is not localized: the word "version" is fixed and the constant is
			// inserted after it.
			gameVersionLabel.text = string.Format("version {0}", ZENTEDORProducts.APP_VERSION);

			cloudSaveLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud");
			// The cloud save button and its popup title share one key, so they always show the
			// same text.
			cloudSavePopupLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud");
			savedListLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.save.list");
			saveLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.save");
			loadLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.load");
		}
	}
}
