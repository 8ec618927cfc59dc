using System.Collections.Generic;
using com.garlator;
using com.garlator.clicker.tutorial;
using com.garlator.clicker.ui.panel.help;
using com.garlator.clicker.ui.panel.moreapp;
using com.garlator.clicker.ui.panel.session;
using com.garlator.clicker.ui.panel.units;
using com.garlator.events;
using com.garlator.help;
using com.garlator.model.bank;
using com.garlator.model.dailydungeon;
using com.garlator.model.manager;
using com.garlator.model.reward;
using com.garlator.purchases;
using com.garlator.social.services;
using com.garlator.social.services.googleplay;
using com.garlator.ui;
using com.garlator.ui.panel;
using com.garlator.ui.panel.label;
using com.garlator.util.share;
using com.zentedor.commons.model.achievements;
using com.zentedor.commons.model.quest;
using com.zentedor.commons.model.reward;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The rest of the game around the battle: the diamond bank with its store, video and special
	/// events, login rewards, the daily dungeon, quests, achievements, the options panel (sound,
	/// language, cloud save and restore, help, more apps, share, units, session statistics), the
	/// tutorial, the tap bonus, the exit-on-back popup and the game manager itself.
	/// </summary>
	public partial class SceneBuilder
	{
		private DiamondBank diamondBank;
		private SpecialEventsHUD specialEventsHUD;
		private ConsecutiveLoginRewards loginRewards;
		private DailyDungeon dailyDungeon;
		private QuestManager questManager;
		private AchievementManager achievementManager;
		private GameUnitsHUD gameUnitsHUD;

		/// <summary>
		/// Runs after BuildBattle, reading managers, canvas, options, gameManagerHUD and
		/// gameSessionData from it; panels, confirmationPopup and rewardPopup must also be set
		/// first.
		/// </summary>
		private void BuildMeta()
		{
			BuildBank();
			BuildSpecialEvents();
			BuildQuestsAndAchievements();
			BuildOptions();
			BuildTutorialAndBonus();
		}

		private void BuildBank()
		{
			diamondBank = Add<DiamondBank>("DiamondBank", managers);
			Purchaser purchaser = Add<Purchaser>("Purchaser", managers);
			// The purchaser, bank, ad manager, storage manager and special events all share this
			// one confirmationPopup.
			purchaser.popupScript = confirmationPopup;
			diamondBank.purchaserScript = purchaser;
			diamondBank.confirmationPopup = confirmationPopup;
			diamondBank.buyDiamondsPopupScript = Add<BuyDiamondsPopup>("BuyDiamondsPopup", panels);
			BuyDiamondsPopup buyPopup = diamondBank.buyDiamondsPopupScript;
			GameObject buyPanel = PopupPanel(buyPopup, "popup", "popupMessage", "minimalBuyButtonLabel", "besetBuyButtonLabel", "currentPlayerDiamondText");
			buyPopup.popupMinimalBuyButton = Add<UnityEngine.UI.Button>("MinimalBuyButton", buyPanel);
			buyPopup.popupMinimalBuyButton.gameObject.AddComponent<BuyDiamondButtonInfoPanel>();
			buyPopup.popupBestBuyButton = Add<UnityEngine.UI.Button>("BestBuyButton", buyPanel);
			buyPopup.popupBestBuyButton.gameObject.AddComponent<BuyDiamondButtonInfoPanel>();

			DiamondBankInfoPanel bankPanel = Shop<DiamondBankInfoPanel>("BankShop");
			bankPanel.itemPrefab = Cell<ShopItemInfoPanel>("BankItemCell");
			bankPanel.infoPanel = Child("infoPanel", bankPanel.gameObject);
			bankPanel.scroller = Add<EnhancedScroller>("Scroller", bankPanel.infoPanel);
			Labels<BankPanelLabels>(bankPanel.infoPanel);
			bankPanel.confirmationPopup = confirmationPopup;
			diamondBank.bankInfoPanel = bankPanel;

			// Two separate lookups of the same component; both need the "AdManager" object from
			// BuildSingletons.
			AdManagerOf().watchAVideoConfirmationPopup = confirmationPopup;
			AdManagerOf().errorPopUp = confirmationPopup;
			// A renamed StorageManager object makes Find return null and this line throw.
			Find(managers, "StorageManager").GetComponent<com.garlator.storage.StorageManager>().confirmationPopup = confirmationPopup;
		}

		/// <summary>
		/// Looks only at direct children of managers; a missing object throws
		/// NullReferenceException at GetComponent.
		/// </summary>
		private com.garlator.advertisement.AdManager AdManagerOf()
		{
			return Find(managers, "AdManager").GetComponent<com.garlator.advertisement.AdManager>();
		}

		private void BuildSpecialEvents()
		{
			specialEventsHUD = Add<SpecialEventsHUD>("SpecialEventsHUD", Find(canvas, "HUD"));
			specialEventsHUD.confirmationPopup = confirmationPopup;
			gameManagerHUD.specialEventHUDScript = specialEventsHUD;

			loginRewards = Add<ConsecutiveLoginRewards>("ConsecutiveLoginRewards", managers);
			ConsecutiveLoginRewardHUD loginHUD = Add<ConsecutiveLoginRewardHUD>("LoginRewardPanel", panels);
			// The calendar and its clock sit in the panel, hidden until it is shown.
			GameObject loginPanel = Child("consecutiveLoginRewardPanel", loginHUD.gameObject);
			// Deactivated before its children are added; they stay hidden with it until the HUD
			// shows the panel.
			loginPanel.SetActive(false);
			loginHUD.consecutiveLoginRewardPanel = loginPanel;
			Labels<ConsecutiveLoginRewardLabels>(loginPanel);
			loginHUD.timeLeftText = Add<UnityEngine.UI.Text>("timeLeftText", loginPanel);
			loginHUD.rewardListPanel01 = Child("rewardListPanel01", loginPanel).transform;
			loginHUD.rewardListPanel02 = Child("rewardListPanel02", loginPanel).transform;
			loginHUD.rewardListPanel03 = Child("rewardListPanel03", loginPanel).transform;
			GameObject dayPrefab = Prefab("DayRewardPanel");
			dayPrefab.AddComponent<CanvasGroup>();
			dayPrefab.AddComponent<DayRewardPanelHUD>();
			loginHUD.dayRewardPanelPrefab = dayPrefab;
			loginRewards.hudScript = loginHUD;
			loginRewards.specialEventHUDScript = specialEventsHUD;
			// Login rewards use rewardPopup; the daily dungeon below uses confirmationPopup for
			// its reward.
			loginRewards.rewardPopup = rewardPopup;

			dailyDungeon = Add<DailyDungeon>("DailyDungeon", managers);
			DailyDungeonPanelHUD dungeonHUD = Add<DailyDungeonPanelHUD>("DailyDungeonPanel", panels);
			// Texts, enter button and reward list sit in the panel, hidden until it is shown.
			GameObject dungeonPanel = Child("thePanel", dungeonHUD.gameObject);
			dungeonPanel.SetActive(false);
			dungeonHUD.thePanel = dungeonPanel;
			// The title and the boss line are the panel's own Texts, which its captions name too.
			Labels<DailyDungeonPanelLabels>(dungeonPanel, dungeonHUD, "dungeonTitle", "dailydungeonName", "enemyNameText", "dailydungeonEnemy");
			dungeonHUD.dungeonNameText = Add<UnityEngine.UI.Text>("dungeonNameText", dungeonPanel);
			dungeonHUD.timeLeftText = Add<UnityEngine.UI.Text>("timeLeftText", dungeonPanel);
			dungeonHUD.enterDungeonButton = Add<UnityEngine.UI.Button>("enterDungeonButton", dungeonPanel);
			dungeonHUD.itemContainer = Child("itemContainer", dungeonPanel).transform;
			GameObject rewardItem = Prefab("DailyDungeonRewardItem");
			rewardItem.AddComponent<CanvasGroup>();
			rewardItem.AddComponent<RewardItemInfoPanel>();
			dungeonHUD.itemListPrefab = rewardItem;
			dailyDungeon.ddHUD = dungeonHUD;
			dailyDungeon.rewardPopup = confirmationPopup;
			// One row per boss, as DailyDungeon.GiveDailyDungeonReward pays them.
			dailyDungeon.rewards = new List<Reward>
			{
				DungeonReward("DiamondsReward1", 1, Reward.RewardType.DIAMONDS, 10),
				DungeonReward("DiamondsReward2", 2, Reward.RewardType.DIAMONDS, 20),
				DungeonReward("DiamondsReward3", 3, Reward.RewardType.DIAMONDS, 30),
				DungeonReward("HelperReward", 4, Reward.RewardType.HELPER, 1),
				DungeonReward("HeroeItemReward", 5, Reward.RewardType.MINIHEROE_ITEM, 1),
			};
		}

		/// <summary>
		/// Each reward is a child of the DailyDungeon object, with rewardName equal to the object
		/// name; ids run 1 to 5 in list order.
		/// </summary>
		private Reward DungeonReward(string name, int id, Reward.RewardType type, double value)
		{
			Reward reward = Add<Reward>(name, dailyDungeon.gameObject);
			Set(reward, "rewardId", id);
			Set(reward, "rewardName", name);
			Set(reward, "rewardValue", value);
			Set(reward, "rewardType", type);
			return reward;
		}

		private void BuildQuestsAndAchievements()
		{
			questManager = Add<QuestManager>("QuestManager", managers);
			QuestHUD questHUD = Add<QuestHUD>("QuestPanel", panels);
			questHUD.cellViewPrefab = Cell<QuestItemHUD>("QuestCell");
			// The scroller goes inside the panel that PopupPanel returns, so it shows and hides
			// with it.
			questHUD.scroller = Add<EnhancedScroller>("Scroller", PopupPanel(questHUD, "questListPanel", "diamondCurrencyText", "amuletCurrencyText", "timerText"));
			Labels<QuestPanelLabels>(questHUD.questListPanel);
			questManager.questHUDScript = questHUD;

			achievementManager = Add<AchievementManager>("AchievementManager", managers);
			AchievementHUD achievementHUD = Add<AchievementHUD>("AchievementPanel", panels);
			achievementHUD.cellViewPrefab = Cell<AchievementItem>("AchievementCell");
			achievementHUD.scroller = Add<EnhancedScroller>("Scroller", PopupPanel(achievementHUD, "achievementListPanel", "totalAchievementText", "currencyText"));
			Labels<AchievementPanelLabels>(achievementHUD.achievementListPanel);
			achievementManager.achievementHUDScript = achievementHUD;

			GPServicesProxy gpProxy = Add<GPServicesProxy>("GPServicesProxy", managers);
			SocialServices social = Add<SocialServices>("SocialServices", managers);
			social.gpProxy = gpProxy;
			Add<GPAnalyticProxy>("GPAnalyticProxy", managers);
		}

		private void BuildOptions()
		{
			OptionHUD optionHUD = Add<OptionHUD>("OptionPanel", panels);
			options.optionHUD = optionHUD;
			Labels<OptionPanelLabels>(PopupPanel(optionHUD, "optionPanel"));

			// The more-apps, cloud and help panels and both cloud popups are children of the
			// option panel object.
			MoreAppsHUD moreApps = Add<MoreAppsHUD>("MoreAppsPanel", optionHUD.gameObject);
			MoreAppViewRow moreAppRow = Cell<MoreAppViewRow>("MoreAppCell");
			moreAppRow.gameObject.AddComponent<ImageButton>();
			moreApps.cellViewPrefab = moreAppRow;
			// The studio's other games and its website, as the inspector list would hold them.
			moreApps.moreApps = new List<MoreAppsData>
			{
				new MoreAppsData { productUrl = ZENTEDORProducts.CUTE_BLOCK_CRUSH_GP_URL, productImage = BlankSprite },
				new MoreAppsData { productUrl = ZENTEDORProducts.SURVIVE_THE_TEMPLE_OF_DOOM_GP_URL, productImage = BlankSprite },
				new MoreAppsData { productUrl = ZENTEDORProducts.SCARY_PRANK_BUTTON_GP_URL, productImage = BlankSprite },
				new MoreAppsData { productUrl = ZENTEDORProducts.ZENTEDOR_WEBSITE, productImage = BlankSprite },
			};
			// The lists sit inside the panels that their Show/Hide methods switch.
			moreApps.cloudPanel = Child("cloudPanel", moreApps.gameObject);
			moreApps.scroller = Add<EnhancedScroller>("Scroller", moreApps.cloudPanel);
			Labels<MoreAppsPanelLabels>(moreApps.cloudPanel);
			// ShareUtils lives under managers, not inside the panel.
			moreApps.shareUtils = Add<ShareUtils>("ShareUtils", managers);
			optionHUD.moreAppsPanel = moreApps;

			optionHUD.cloudPanel = Add<CloudHUD>("CloudPanel", optionHUD.gameObject);
			Help help = Add<Help>("HelpPanel", optionHUD.gameObject);
			help.cellViewPrefab = Cell<HelpViewRow>("HelpCell");
			help.helpPanel = Child("helpPanel", help.gameObject);
			help.scroller = Add<EnhancedScroller>("Scroller", help.helpPanel);
			Labels<HelpPanelLabels>(help.helpPanel);
			optionHUD.helpScript = help;
			optionHUD.sessionData = gameSessionData;
			optionHUD.saveOnCloudConfirmationPopup = Add<ConfirmationPopup>("SaveOnCloudPopup", optionHUD.gameObject);
			PopupPanel(optionHUD.saveOnCloudConfirmationPopup, "popup", "popupMessage");
			optionHUD.restoreFromCloudConfirmationPopup = Add<RestoreGamePopup>("RestoreGamePopup", optionHUD.gameObject);
			// After the panel name come the message, then five labels and their five values in the
			// same order.
			PopupPanel(optionHUD.restoreFromCloudConfirmationPopup, "popup", "restoreMessageText", "dateLabel", "goldLabel", "amuletsLabel", "diamondsLabel", "stageLabel", "dateValue", "goldValue", "amuletsValue", "diamondsValue", "stageValue");

			SessionHUD sessionHUD = Add<SessionHUD>("SessionPanel", panels);
			sessionHUD.cellViewPrefab = Cell<SessionViewRow>("SessionCell");
			sessionHUD.sessionDataPanel = Child("sessionDataPanel", sessionHUD.gameObject);
			sessionHUD.scroller = Add<EnhancedScroller>("Scroller", sessionHUD.sessionDataPanel);
			Labels<SessionPanelLabels>(sessionHUD.sessionDataPanel);
			sessionHUD.currentTimePlayed = Add<UnityEngine.UI.Text>("currentTimePlayed", sessionHUD.sessionDataPanel);
			// gameSessionData comes from BuildSingletons.
			gameSessionData.sessionDataHUD = sessionHUD;

			gameUnitsHUD = Add<GameUnitsHUD>("UnitsPanel", panels);
			gameUnitsHUD.cellViewPrefab = Cell<UnitViewRow>("UnitCell");
			gameUnitsHUD.gameUnitsDataPanel = Child("gameUnitsDataPanel", gameUnitsHUD.gameObject);
			gameUnitsHUD.scroller = Add<EnhancedScroller>("Scroller", gameUnitsHUD.gameUnitsDataPanel);
			Labels<UnitPanelLabels>(gameUnitsHUD.gameUnitsDataPanel, gameUnitsHUD, "gameUnitsLabel", "unitsTitle");
		}

		private void BuildTutorialAndBonus()
		{
			ScreenHelperManager screenHelper = Add<ScreenHelperManager>("ScreenHelperManager", managers);
			screenHelper.helpScreenHUD = Add<HelpScreenHUD>("HelpScreen", panels);

			BonificationManager bonus = Add<BonificationManager>("BonificationManager", managers);
			bonus.bonificationHUD = Add<BonificationHUD>("BonificationHUD", Find(canvas, "HUD"));
			bonus.bonificationHUD.gameObject.AddComponent<Animator>();
			// One bar colour per bonus level (the highest cap is 12).
			Set(bonus, "bonificationColors", new Color[] { Color.white, Color.green, Color.blue, Color.yellow, Color.red, Color.black, Color.white, Color.green, Color.blue, Color.yellow, Color.red });
		}

		/// <summary>Created last: its Start initialises every part above.</summary>
		private void BuildGameManager()
		{
			// Built here so ExitOnBack below can take it.
			ConfirmationPopup exitPopup = Add<ConfirmationPopup>("ExitPopup", panels);
			PopupPanel(exitPopup, "popup", "popupMessage");
			// Under the managers, after them: its Awake (which loads the language) runs before the
			// world's and the canvas's parts wake; created last, it still starts last.
			GameObject gameManagerObject = Child("GameManager", managers);
			GameManager gm = gameManagerObject.AddComponent<GameManager>();
			// Each field takes what an earlier Build step stored; a step that has not run leaves
			// its field null.
			gm.playerScript = player;
			gm.playerSkillManagerScript = playerSkillManager;
			gm.stageScript = stage;
			gm.enemySpawnerScript = enemySpawner;
			gm.optionsScript = options;
			gm.currencySprayerScript = currencySprayer;
			gm.criticalClickManagerScript = criticalClickManager;
			gm.helperManagerScript = helperManager;
			gm.fairyScript = fairy;
			gm.chestScript = chest;
			gm.dailyDungeonScript = dailyDungeon;
			gm.diamondBankScript = diamondBank;
			gm.consecutiveLoginRewardsScript = loginRewards;
			gm.questManagerScript = questManager;
			gm.achievementManagerScript = achievementManager;
			gm.pauseGameScript = pauseGame;
			gm.gameManagerHUDScript = gameManagerHUD;
			gm.inGameHUDScript = inGameHUD;
			gm.shopAndSkillHUDScript = shopAndSkillHUD;
			gm.gameUnitsHUDScript = gameUnitsHUD;
			gm.descriptionPanelScript = descriptionPanel;
			gm.amuletCurrencyHUDScript = amuletHUD;
			gm.diamondCurrencyHUDScript = diamondHUD;
			gm.platinumCoinCurrencyHUDScript = platinumHUD;
			gm.playerShopScript = playerShop;
			gm.miniHeroesShopScript = miniHeroesShop;
			gm.weaponShopScript = weaponShop;
			gm.artifactShopScript = artifactShop;
			gm.helperShopScript = helperShop;
			gm.potionShopScript = potionShop;
			gm.recipesShopScript = recipesShop;
			gm.ingredientShopScript = ingredientShop;
			gm.tapControlScript = tapControl;
			gm.handInputScript = handInput;
			gm.cameraControllerScript = cameraController;

			// The Back key: closes the top popup or asks to leave (OK calls QuitApplication).
			ExitOnBack exit = gameManagerObject.AddComponent<ExitOnBack>();
			exit.exitPopup = exitPopup;
			exit.gameManagerScript = gm;
		}
	}
}
