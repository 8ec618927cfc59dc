/*
 * Localizes the full player panel's edit button, loading text, equipment slot buttons (head, eyes,
 * neck, paw, aura) and the change-name dialog's title, input prompt and done button.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class PlayerFullPanelLabels : PanelLabels
	{
		#region public properties

		public Text levelLabel;
		public Text damageLabel;
		public Text editButtonLabel;
		public Text loadingLabel;

		public Text headButtonLabel;
		public Text eyesButtonLabel;
		public Text neckButtonLabel;
		public Text pawLabel;
		public Text auraLabel;
		public Text changeNameLabel;
		public Text enterNameLabel;
		public Text doneButtonLabel;

		#endregion

		#region implemented abstract members of PanelLabels

		/// <summary>
		/// Every label assigned here is dereferenced without a null check and must be set in the
		/// inspector. levelLabel and damageLabel are not written by this method.
		/// </summary>
		public override void LoadLabels ()
		{
			editButtonLabel.text = LanguajeManager.Instance.GetText("player.panel.full.button.edit"); 
			loadingLabel.text = LanguajeManager.Instance.GetText("commons.loading"); 
			headButtonLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.button.head");
			eyesButtonLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.button.eyes");
			neckButtonLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.button.neck");
			pawLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.button.paw");
			auraLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.button.aura");
			changeNameLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.changeName.title");
			enterNameLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.changeName.input");
			doneButtonLabel.text =  LanguajeManager.Instance.GetText("player.panel.full.changeName.button.done");
		}

		#endregion
	}
}
