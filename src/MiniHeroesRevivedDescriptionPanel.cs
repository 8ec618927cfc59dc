/*
 * Runs a popup that lists revived mini heroes, one line per hero, with the damage each one adds.
 * Showing the popup registers it with PopupManager and hiding it unregisters it. OnHidePopup lets
 * the manager close it through the same HidePanel path.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using com.garlator.util.languaje;
using com.garlator.model.miniheroe;
using com.garlator.ui;

namespace com.garlator
{
	public class MiniHeroesRevivedDescriptionPanel : MonoBehaviour , IPopup
	{
		public GameObject descriptionPanel;
		public Button background;
		public Text title;
		public Text message;

		#region Public Methods

		public void UpdateInfoPanel(List<MiniHeroe> miniheroesRevived)
		{
			string miniHeroesList = string.Empty;
			for (int i = 0; i< miniheroesRevived.Count; i++)
			{
				// Each line is the localized hero name followed by its damage formatted by
				// CurrencyHelper and the suffix " dps"; an empty list leaves the message blank.
				miniHeroesList += string.Format("{0} +{1} dps\n", 
				                                LanguajeManager.Instance.GetMiniHeroeText(miniheroesRevived[i].MiniHeroeName), 
				                                CurrencyHelper.instance.ConvertCurrency(miniheroesRevived[i].GetDamage(), true));
			}
			
			message.text = miniHeroesList;
		}
		
		public void ShowPanel()
		{
			// When descriptionPanel is unassigned, neither show nor hide touches PopupManager, so
			// adds and removes stay paired.
			if (descriptionPanel != null)
			{
				descriptionPanel.SetActive(true);
				PopupManager.Instance.AddPopup(this);
				ShowBackground();
			}
		}
		
		public void HidePanel()
		{
			if (descriptionPanel != null)
			{
				descriptionPanel.SetActive(false);
				PopupManager.Instance.RemovePopup(this);
				HideBackground();
			}
		}
		
		#endregion

		void ShowBackground()
		{
			if (background != null)
			{
				background.gameObject.SetActive(true);
			}
		}
		
		void HideBackground()
		{
			if (background != null)
			{
				background.gameObject.SetActive(false);
			}
		}

		public void OnHidePopup()
		{
			HidePanel();
		}
	}
}
