using System;
using UnityEngine;
using com.garlator.clicker.tutorial.model;
using com.garlator.model.business.dao;
using com.garlator.storage;
using com.garlator.util.languaje;

namespace com.garlator.clicker.tutorial
{
	/// <summary>
	/// The tutorial: shows on the HelpScreenHUD the help screen of each part of the game (any tap
	/// on the overlay closes it), and remembers the screens viewed in the TutorialModel kept
	/// through the tutorial DAO. Texts come from the Tutorial language table.
	/// </summary>
	public class ScreenHelperManager : MonoBehaviour, IHelpScreen
	{
		// Names of the screens kept in TutorialModel.tutorialScreensViewed.
		public const string INTRO_SCREEN = "intro";
		public const string PLAYER_SHOP_SCREEN = "player.shop";
		public const string PLAYER_INVENTORY_SCREEN = "player.inventory";
		public const string MINIHEROE_SHOP_SCREEN = "miniheroe.shop";
		public const string MINIHEROE_FULL_INFO_PANEL_SCREEN = "miniheroe.fullinfo";
		public const string HELPER_SHOP_SCREEN = "helper.shop";
		public const string ARTIFACT_SHOP_SCREEN = "artifact.shop";
		public const string TAP_DAMAGE_MULTIPLIER_SCREEN = "tapdamage";
		public const string STRATEGY_PANEL_SCREEN = "strategy";
		public const string QUEST_PANEL_SCREEN = "quest";
		public const string PLATINUM_COIN_PANEL_SCREEN = "platinumcoin";
		public const string POTION_SHOP_SCREEN = "potion.shop";

		private enum TextSlot
		{
			UPPER,
			MIDDLE
		}

		private static ScreenHelperManager instance;

		public HelpScreenHUD helpScreenHUD;

		private TutorialModel tutorialModel;
		private ITutorialDao tutorialDao;

		private bool screenOnShow;

		/// <summary>
		/// Null when the scene has no tutorial; callers then treat every screen as viewed.
		/// </summary>
		public static ScreenHelperManager Instance
		{
			get
			{
				if (!instance)
				{
					instance = FindObjectOfType(typeof(ScreenHelperManager)) as ScreenHelperManager;
				}
				return instance;
			}
		}

		/// <summary>
		/// Loads the viewed screens (the seed holds the first record) and becomes the overlay's
		/// listener, leaving the overlay hidden.
		/// </summary>
		public void Init()
		{
			LoadTutorial();

			if (helpScreenHUD != null)
			{
				helpScreenHUD.Init();
				helpScreenHUD.HelpScreenListener = this;
			}
		}

		private void LoadTutorial()
		{
			tutorialDao = StorageManager.Instance.DaoManager.TutorialDao;
			tutorialModel = tutorialDao.Load();
		}

		public void SaveTutorial()
		{
			if (tutorialModel != null)
			{
				tutorialDao.Update(tutorialModel);
			}
		}

		#region Viewed flags
		/// <summary>
		/// Loads the record on first use, so a flag read before Init still sees the saved state.
		/// </summary>
		private bool IsViewed(string screenName)
		{
			if (tutorialModel == null)
			{
				LoadTutorial();
			}
			return tutorialModel.tutorialScreensViewed.Contains(screenName);
		}

		/// <summary>
		/// Records the screen once and saves at once, so a screen is not shown again after a crash.
		/// </summary>
		private void MarkAsViewed(string screenName)
		{
			if (!IsViewed(screenName))
			{
				tutorialModel.tutorialScreensViewed.Add(screenName);
				SaveTutorial();
			}
		}

		public bool PlayerTutorialViewed()
		{
			return IsViewed(PLAYER_SHOP_SCREEN);
		}

		public bool PlayerFullInfoPanelTutorialViewed()
		{
			return IsViewed(PLAYER_INVENTORY_SCREEN);
		}

		public bool MiniHeroesShopTutorialViewed()
		{
			return IsViewed(MINIHEROE_SHOP_SCREEN);
		}

		public bool MiniHeroesFullInfoPanelTutorialViewed()
		{
			return IsViewed(MINIHEROE_FULL_INFO_PANEL_SCREEN);
		}

		public bool HelperShopTutorialViewed()
		{
			return IsViewed(HELPER_SHOP_SCREEN);
		}

		public bool ArtifactShopTutorialViewed()
		{
			return IsViewed(ARTIFACT_SHOP_SCREEN);
		}

		public bool StrategyPanelTutorialViewed()
		{
			return IsViewed(STRATEGY_PANEL_SCREEN);
		}

		public bool QuestTutorialViewed()
		{
			return IsViewed(QUEST_PANEL_SCREEN);
		}

		public bool PotionShopTutorialViewed()
		{
			return IsViewed(POTION_SHOP_SCREEN);
		}
		#endregion

		#region Screens
		public void ShowIntro()
		{
			ShowScreen(INTRO_SCREEN, TextSlot.MIDDLE, "tutorial.intro",
				() => helpScreenHUD.ShowMiddleHandUp());
		}

		public void ShowPlayerShop()
		{
			ShowScreen(PLAYER_SHOP_SCREEN, TextSlot.UPPER, "tutorial.player.shop",
				() => helpScreenHUD.ShowLowerHandDown01());
		}

		public void ShowPlayerInventory()
		{
			ShowScreen(PLAYER_INVENTORY_SCREEN, TextSlot.UPPER, "tutorial.player.inventory", null);
		}

		public void ShowMiniHeroeShop()
		{
			ShowScreen(MINIHEROE_SHOP_SCREEN, TextSlot.UPPER, "tutorial.miniheroe.shop",
				() => helpScreenHUD.ShowLowerHandDown02());
		}

		public void ShowMiniHeroeFullInfoPanel()
		{
			ShowScreen(MINIHEROE_FULL_INFO_PANEL_SCREEN, TextSlot.UPPER, "tutorial.miniheroe.full.info", null);
		}

		public void ShowHelperShop()
		{
			ShowScreen(HELPER_SHOP_SCREEN, TextSlot.UPPER, "tutorial.helper.shop",
				() => helpScreenHUD.ShowLowerHandDown03());
		}

		public void ShowArtifactShop()
		{
			ShowScreen(ARTIFACT_SHOP_SCREEN, TextSlot.UPPER, "tutorial.artifact.shop",
				() => helpScreenHUD.ShowLowerHandDown04());
		}

		public void ShowTapDamageMultiplier()
		{
			ShowScreen(TAP_DAMAGE_MULTIPLIER_SCREEN, TextSlot.MIDDLE, "tutorial.tap.damage",
				() => helpScreenHUD.ShowTapDamagePanel());
		}

		public void ShowStrategyPanel()
		{
			ShowScreen(STRATEGY_PANEL_SCREEN, TextSlot.MIDDLE, "tutorial.strategy",
				() => helpScreenHUD.ShowStrategyPanel());
		}

		public void ShowQuestPanel()
		{
			ShowScreen(QUEST_PANEL_SCREEN, TextSlot.UPPER, "tutorial.quest", null);
		}

		public void ShowPlatinumCoinPanel()
		{
			ShowScreen(PLATINUM_COIN_PANEL_SCREEN, TextSlot.MIDDLE, "tutorial.platinum.coin",
				() => helpScreenHUD.ShowUpperHandUp04());
		}

		public void ShowPotionShop()
		{
			ShowScreen(POTION_SHOP_SCREEN, TextSlot.UPPER, "tutorial.potion.shop", null);
		}

		/// <summary>
		/// The screen counts as viewed as soon as it is shown. Without an overlay only the record
		/// is kept. The text goes to the chosen slot with its close button; extras shows what else
		/// the screen points at.
		/// </summary>
		private void ShowScreen(string screenName, TextSlot slot, string textKey, Action extras)
		{
			MarkAsViewed(screenName);

			if (helpScreenHUD == null)
			{
				return;
			}

			// HideAll clears the texts, hands and panels of the previous screen.
			helpScreenHUD.HideAll();

			string screenText = GetText(textKey);
			string buttonText = GetText("tutorial.button.ok");

			switch (slot)
			{
				case TextSlot.UPPER:
					SetText(helpScreenHUD.upperText, screenText);
					SetText(helpScreenHUD.upperButtonText, buttonText);
					helpScreenHUD.ShowUpperPanelBackground();
					helpScreenHUD.ShowUpperText();
					helpScreenHUD.ShowUpperButton();
					break;
				case TextSlot.MIDDLE:
					SetText(helpScreenHUD.middleText, screenText);
					SetText(helpScreenHUD.middleButtonText, buttonText);
					helpScreenHUD.ShowMiddlePanelBackground();
					helpScreenHUD.ShowMiddleText();
					helpScreenHUD.ShowMiddleButton();
					break;
			}

			if (extras != null)
			{
				extras();
			}

			helpScreenHUD.ShowHelpScreenHUD();
			screenOnShow = true;
		}

		private string GetText(string key)
		{
			return LanguajeManager.Instance.GetTutorialText(key);
		}

		private void SetText(UnityEngine.UI.Text theText, string value)
		{
			theText.text = value;
		}

		private void CloseScreen()
		{
			if (screenOnShow)
			{
				screenOnShow = false;
				helpScreenHUD.HideAll();
			}
		}
		#endregion

		#region IHelpScreen
		public void OnUpperButtonClicked()
		{
			CloseScreen();
		}

		public void OnMiddleButtonClicked()
		{
			CloseScreen();
		}

		public void OnLowerButtonClicked()
		{
			CloseScreen();
		}

		public void OnBackgroundButtonClicked()
		{
			CloseScreen();
		}
		#endregion
	}
}
