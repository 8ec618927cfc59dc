using System.Collections.Generic;
using com.garlator;
using com.garlator.clicker.model.craft.potion;
using com.garlator.model.artifact;
using com.garlator.model.helper;
using com.garlator.model.item;
using com.garlator.model.item.miniheroe;
using com.garlator.model.item.player;
using com.garlator.model.manager;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager.potion;
using com.garlator.model.manager.recipes;
using com.garlator.model.miniheroe;
using com.garlator.model.shop;
using com.garlator.model.skill.player;
using com.garlator.ui;
using com.garlator.ui.panel.label;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Progression: the player skills (one object per seed row), the player shop, mini heroes and
	/// their weapons (33 each), hero items, artifacts (30), player items (15), helpers, potions,
	/// ingredients and recipes, each shop with its list cell prefab and its info panels. A shop's
	/// object is named after the shop ("PlayerShop", "MiniHeroesShop", ...); ShopAndSkillHUD holds
	/// the buttons that open them (ShowPlayerShop, ShowMiniHeroesShop, ShowHelperShop,
	/// ShowArtifactShop).
	/// </summary>
	public partial class SceneBuilder
	{
		private GameObject shops;
		private GameObject panels;

		private HelperManager helperManager;
		private PlayerShopScrolled playerShop;
		private MiniHeroesShopScrolled miniHeroesShop;
		private MiniHeroesWeaponShopScrolled weaponShop;
		private ArtifactShopScrolled artifactShop;
		private HelperShopScrolled helperShop;
		private PotionShopScrolled potionShop;
		private RecipesShopScrolled recipesShop;
		private IngredientShopScrolled ingredientShop;
		private ShopAndSkillHUD shopAndSkillHUD;
		private DescriptionPanel descriptionPanel;
		private ConfirmationPopup confirmationPopup;
		private RewardPopup rewardPopup;

		/// <summary>
		/// Order matters. The description panel comes first because later steps take their info
		/// panels from it. The two shared popups come before BuildCraft, which hands them to
		/// RecipesManager. BuildShopAndSkillHUD comes last because it reads every shop field and
		/// looks up the artifact manager by name.
		/// </summary>
		private void BuildShops()
		{
			// Shop<T> parents each shop to shops, and every popup and panel below goes under
			// panels, so both are set before anything else.
			shops = Child("Shops", canvas);
			panels = Child("Panels", canvas);

			confirmationPopup = Add<ConfirmationPopup>("ConfirmationPopup", panels);
			PopupPanel(confirmationPopup, "popup", "popupMessage");
			rewardPopup = Add<RewardPopup>("RewardPopup", panels);
			PopupPanel(rewardPopup, "thePopup", "title", "popupMessage");
			// The HUD holds the same reward popup that RecipesManager gets in BuildCraft, so both
			// show rewards through one object.
			gameManagerHUD.rewardPopup = rewardPopup;

			BuildDescriptionPanel();
			BuildPlayerSkills();
			BuildMiniHeroes();
			BuildArtifacts();
			BuildItems();
			BuildHelpers();
			BuildCraft();
			BuildShopAndSkillHUD();
		}

		/// <summary>A list cell prefab (what an EnhancedScroller instantiates per row).</summary>
		private T Cell<T>(string name) where T : EnhancedScrollerCellView
		{
			// T is added last, after the Image, CanvasGroup and Animator are already on the
			// object, and T is what the caller gets back to use as a scroller's cell prefab.
			GameObject prefab = Prefab(name);
			prefab.AddComponent<UnityEngine.UI.Image>();
			prefab.AddComponent<CanvasGroup>();
			prefab.AddComponent<Animator>();
			return prefab.AddComponent<T>();
		}

		/// <summary>A part of a cell prefab (e.g. one recipe of a recipe row).</summary>
		private static T CellPart<T>(string name, GameObject cell) where T : Component
		{
			// A part gets an Image and a CanvasGroup but no Animator, unlike the cell it sits in.
			GameObject part = Child(name, cell);
			part.AddComponent<UnityEngine.UI.Image>();
			part.AddComponent<CanvasGroup>();
			return part.AddComponent<T>();
		}

		/// <summary>
		/// The panel a popup or list shows and hides (the field <paramref name="panelField"/>), hidden
		/// at the start, with the texts it holds.
		/// </summary>
		private static GameObject PopupPanel(Component owner, string panelField, params string[] textFields)
		{
			GameObject panel = Child(panelField, owner.gameObject);
			panel.SetActive(false);
			Set(owner, panelField, panel);
			// A popup's OK and Cancel buttons are captioned by its PopupLabels, each caption in its button.
			if (owner is ConfirmationPopup || owner is RestoreGamePopup)
			{
				PopupLabels labels = panel.AddComponent<PopupLabels>();
				Parts(labels, Parts(owner, panel, "popupOkButton"), "okText");
				Parts(labels, Parts(owner, panel, "popupCancelButton"), "cancelText");
			}
			// Every owner gets its text fields under the panel, RewardPopup and
			// RecipeFullInfoPanel included. Only the two popup types above also get the OK and
			// Cancel buttons.
			Parts(owner, panel, textFields);
			return panel;
		}

		private T Shop<T>(string name) where T : Component
		{
			// A shop gets a CanvasGroup and an Animator but no Image. It needs shops to be set, so
			// it only works once BuildShops has begun.
			GameObject shopObject = Child(name, shops);
			shopObject.AddComponent<CanvasGroup>();
			shopObject.AddComponent<Animator>();
			return shopObject.AddComponent<T>();
		}

		private void BuildDescriptionPanel()
		{
			descriptionPanel = Add<DescriptionPanel>("DescriptionPanel", panels);
			GameObject holder = descriptionPanel.gameObject;
			descriptionPanel.playerSkillInfoPanel = Add<PlayerSkillDescription>("PlayerSkillDescription", holder).gameObject;
			descriptionPanel.miniHeroeFullInfoPanel = Add<MiniHeroeFullInfoPanel>("MiniHeroeFullInfoPanel", holder).gameObject;
			descriptionPanel.miniHeroeDeadInfoPanel = Add<MiniHeroeDeadDescriptionPanel>("MiniHeroeDeadPanel", holder).gameObject;
			descriptionPanel.artifactInfoPanel = Add<ArtifactFullInfoPanel>("ArtifactFullInfoPanel", holder).gameObject;
			descriptionPanel.restartGamePopup = Add<RestartGamePopup>("RestartGamePopup", holder).gameObject;
			// The popup shows and hides itself; the restart screen stays up a while after it hides.
			RestartGamePopup restartPopup = descriptionPanel.restartGamePopup.GetComponent<RestartGamePopup>();
			restartPopup.popup = restartPopup.gameObject;
			// The restart screen is a child of the description panel, not of the popup. That is
			// what lets it stay up after the popup hides its own object.
			restartPopup.restartPanel = Child("RestartScreen", holder);
			restartPopup.restartPanel.AddComponent<Animator>();
			descriptionPanel.playerFullInfoPanel = Add<PlayerFullInfoPanel>("PlayerFullInfoPanel", holder).gameObject;
			descriptionPanel.miniHeroesRevivedPanel = Add<MiniHeroesRevivedDescriptionPanel>("MiniHeroesRevivedPanel", holder).gameObject;
			descriptionPanel.weaponFullInfoPanel = Add<WeaponFullInfoPanel>("WeaponFullInfoPanel", holder).gameObject;
			descriptionPanel.recipeFullInfoPanel = Add<RecipeFullInfoPanel>("RecipeFullInfoPanel", holder).gameObject;

			// Each panel shows and hides its own object (the one DescriptionPanel hides at the start).
			descriptionPanel.playerSkillInfoPanel.GetComponent<PlayerSkillDescription>().descriptionPanel = descriptionPanel.playerSkillInfoPanel;
			descriptionPanel.playerFullInfoPanel.GetComponent<PlayerFullInfoPanel>().infoPanel = descriptionPanel.playerFullInfoPanel;
			descriptionPanel.miniHeroeFullInfoPanel.GetComponent<MiniHeroeFullInfoPanel>().infoPanel = descriptionPanel.miniHeroeFullInfoPanel;
			descriptionPanel.miniHeroeDeadInfoPanel.GetComponent<MiniHeroeDeadDescriptionPanel>().thePanel = descriptionPanel.miniHeroeDeadInfoPanel;
			descriptionPanel.miniHeroesRevivedPanel.GetComponent<MiniHeroesRevivedDescriptionPanel>().descriptionPanel = descriptionPanel.miniHeroesRevivedPanel;
			descriptionPanel.weaponFullInfoPanel.GetComponent<WeaponFullInfoPanel>().infoPanel = descriptionPanel.weaponFullInfoPanel;
			descriptionPanel.artifactInfoPanel.GetComponent<ArtifactFullInfoPanel>().artifactInfoPanel = descriptionPanel.artifactInfoPanel;
			Labels<MiniHeroeFullPanelLabels>(descriptionPanel.miniHeroeFullInfoPanel);
			Labels<MiniHeroesDeadPanelLabels>(descriptionPanel.miniHeroeDeadInfoPanel, descriptionPanel.miniHeroeDeadInfoPanel.GetComponent<MiniHeroeDeadDescriptionPanel>(), "reviveButtonText", "reviveButtonText");
			Labels<MiniHeroesRevivedPanelLabels>(descriptionPanel.miniHeroesRevivedPanel, descriptionPanel.miniHeroesRevivedPanel.GetComponent<MiniHeroesRevivedDescriptionPanel>(), "title", "descriptionText");
			Labels<WeaponFullPanelLabels>(descriptionPanel.weaponFullInfoPanel);
			PlayerFullPanelLabels playerLabels = Labels<PlayerFullPanelLabels>(descriptionPanel.playerFullInfoPanel);
			Labels<RestartGameDescriptionPanelLabels>(restartPopup.gameObject, restartPopup, "amuletCountText", "amuletCountText");
			Labels<RestartGamePanelLabels>(restartPopup.restartPanel);

			MiniHeroeFullInfoPanel heroPanel = descriptionPanel.miniHeroeFullInfoPanel.GetComponent<MiniHeroeFullInfoPanel>();
			// The hero panel holds two lists. Skills are scrolled by the panel itself. Items are
			// scrolled by a MiniHeroeItemList of its own, with its own scroller and cell prefab.
			heroPanel.cellViewPrefab = Cell<MiniHeroeSkillHUD>("MiniHeroeSkillCell");
			heroPanel.scroller = Add<EnhancedScroller>("SkillList", heroPanel.gameObject);
			MiniHeroeItemList itemList = Add<MiniHeroeItemList>("ItemList", heroPanel.gameObject);
			itemList.cellViewPrefab = Cell<MiniHeroeItemHUD>("MiniHeroeItemCell");
			itemList.scroller = Add<EnhancedScroller>("Scroller", itemList.gameObject);
			heroPanel.itemList = itemList;

			RecipeFullInfoPanel recipePanel = descriptionPanel.recipeFullInfoPanel.GetComponent<RecipeFullInfoPanel>();
			IngredientRowInfoPanel ingredientRow = Cell<IngredientRowInfoPanel>("IngredientRowCell");
			// An ingredient row always holds exactly two parts, Ingredient0 and Ingredient1. The
			// weapon and recipe rows instead take their count from their shop.
			ingredientRow.ingredients = new IngredientInfoPanel[]
			{
				CellPart<IngredientInfoPanel>("Ingredient0", ingredientRow.gameObject),
				CellPart<IngredientInfoPanel>("Ingredient1", ingredientRow.gameObject)
			};
			recipePanel.cellViewPrefab = ingredientRow;
			// The potion, its craft button and its ingredient list sit in the panel HidePanel switches off.
			GameObject recipeBody = PopupPanel(recipePanel, "thePanel");
			Parts(recipePanel, recipeBody, "potionName", "potionImage", "potionDescription", "potionDurationValue", "potionFactorText", "potionCountText", "craftPotionButton");
			recipePanel.scroller = Add<EnhancedScroller>("Scroller", recipeBody);
			Labels<PotionFullPanelLabels>(recipeBody, recipePanel, "title", "potionTitle", "potionDurationLabel", "durationLabel", "craftPotionButtonLabel", "createPotionLabel");

			PlayerFullInfoPanel playerPanel = descriptionPanel.playerFullInfoPanel.GetComponent<PlayerFullInfoPanel>();
			ItemHUD itemHUD = Add<ItemHUD>("ItemHUD", playerPanel.gameObject);
			itemHUD.cellViewPrefab = Cell<PlayerItemInfoPanel>("PlayerItemCell");
			itemHUD.scroller = Add<EnhancedScroller>("Scroller", itemHUD.gameObject);
			playerPanel.itemHUD = itemHUD;
			// The name input's captions sit in the panel that ShowInputPanel and HideInputPanel switch.
			Parts(playerLabels, Parts(playerPanel, playerPanel.gameObject, "inputNamePanel"), "changeNameLabel", "enterNameLabel", "doneButtonLabel");
		}

		private void BuildPlayerSkills()
		{
			GameObject skillsObject = Child("PlayerSkillManager", managers);
			playerSkillManager = skillsObject.AddComponent<PlayerSkillManager>();
			playerSkillManager.playerFullInfoPanel = descriptionPanel.playerFullInfoPanel.GetComponent<PlayerFullInfoPanel>();
			playerSkillManager.playerSkillDescription = descriptionPanel.playerSkillInfoPanel.GetComponent<PlayerSkillDescription>();

			// The skill bar goes under the canvas child named HUD, which must exist before this
			// step. PotionExecutorHUD and ShopAndSkillHUD are placed the same way.
			GameObject skillBar = Child("SkillBar", Find(canvas, "HUD"));
			// Ids 1-8 follow the list order. Only Reset takes RESET; the others keep the default
			// DAMAGE. Object names are the given name plus "Skill", so BattleCrySkill sits on
			// "WarCrySkill" with the button "WarCrySkillButton".
			playerSkillManager.playerSkills = new List<PlayerSkill>
			{
				Skill<MegaHitSkill>("MegaHit", 1, skillsObject, skillBar),
				Skill<ClonSkill>("Clon", 2, skillsObject, skillBar),
				Skill<CriticalHitSkill>("CriticalHit", 3, skillsObject, skillBar),
				Skill<BattleCrySkill>("WarCry", 4, skillsObject, skillBar),
				Skill<RageSkill>("Rage", 5, skillsObject, skillBar),
				Skill<StopTimeSkill>("StopTime", 6, skillsObject, skillBar),
				Skill<GoldenTimeSkill>("GoldenTime", 7, skillsObject, skillBar),
				Skill<ResetSkill>("Reset", 8, skillsObject, skillBar, PlayerSkill.PlayerSkillType.RESET),
			};

			playerShop = Shop<PlayerShopScrolled>("PlayerShop");
			playerShop.skillCellViewPrefab = Cell<PlayerSkillInfoPanel>("PlayerSkillCell");
			playerShop.scroller = Add<EnhancedScroller>("Scroller", playerShop.gameObject);
		}

		/// <summary>
		/// Adds the skill under parent and its info button on the skill bar; both take their names
		/// from the same prefix.
		/// </summary>
		private static T Skill<T>(string name, int skillId, GameObject parent, GameObject skillBar, PlayerSkill.PlayerSkillType type = PlayerSkill.PlayerSkillType.DAMAGE) where T : PlayerSkill
		{
			T skill = Add<T>(name + "Skill", parent);
			skill.skillId = skillId;
			skill.SkillType = type;
			GameObject button = Child(name + "SkillButton", skillBar);
			button.AddComponent<UnityEngine.UI.Image>();
			skill.skillInfoButton = button.AddComponent<PlayerSkillButtonInfo>();
			return skill;
		}

		private void BuildMiniHeroes()
		{
			MiniHeroesWeaponManager weaponManager = Add<MiniHeroesWeaponManager>("MiniHeroesWeaponManager", managers);
			weaponManager.weaponContainer = Child("Weapons", weaponManager.gameObject);
			MiniHeroesManager heroesManager = Add<MiniHeroesManager>("MiniHeroesManager", managers);
			// Heroes go under the world object, while their weapons stay under the weapon manager.
			heroesManager.miniHeroesContainer = Child("MiniHeroes", world);
			heroesManager.fullInfoPanel = descriptionPanel.miniHeroeFullInfoPanel.GetComponent<MiniHeroeFullInfoPanel>();
			heroesManager.dpsHud = dpsHUD;
			Add<MiniHeroeItemLoader>("MiniHeroeItemLoader", managers);

			weaponManager.weaponScripts = new List<MiniHeroeWeapon>();
			heroesManager.miniHeroesScripts = new List<MiniHeroe>();
			// Ids run from 1 to MAX_MINIHEROES inclusive, and hero n always gets weapon n. Both
			// lists therefore hold the same count in the same order, with index = id - 1.
			for (int id = 1; id <= MiniHeroesManager.MAX_MINIHEROES; id++)
			{
				MiniHeroeWeapon weapon = Add<MiniHeroeWeapon>("Weapon" + id, weaponManager.weaponContainer);
				weapon.weaponId = id;
				weaponManager.weaponScripts.Add(weapon);
				MiniHeroe hero = Add<MiniHeroe>("MiniHeroe" + id, heroesManager.miniHeroesContainer);
				hero.miniHeroeId = id;
				hero.weapon = weapon;
				heroesManager.miniHeroesScripts.Add(hero);
			}

			miniHeroesShop = Shop<MiniHeroesShopScrolled>("MiniHeroesShop");
			MinHeroeInfoPanel heroRow = Cell<MinHeroeInfoPanel>("MiniHeroeCell");
			// Each text sits in the button or panel that the row shows and hides with it (the damage
			// share in the attributes panel, hidden for a locked or dead hero).
			GameObject row = heroRow.gameObject;
			Parts(heroRow, Parts(heroRow, row, "attibutesPanel"), "miniHeroePercentDamageText");
			Parts(heroRow, Parts(heroRow, row, "miniHeroeActionButton"), "actionButtonLabelNextLevelCostText", "actionButtonNextLevelCostText", "actionButtonLabelText", "actionButtonLabelNextDamage1Text", "actionButtonLabelNextDamage2Text", "actionButtonNextDamageText");
			Parts(heroRow, Parts(heroRow, row, "miniHeroeReviveButton"), "reviveButtonCostText", "reviveButtonLabel");
			Parts(heroRow, Parts(heroRow, row, "deadPanel"), "miniHeroeReviveLabelText", "miniHeroeOffLineTimerText");
			Parts(heroRow, Parts(heroRow, row, "tenTimesButton"), "tenTimesButtonNextLevelCostText", "tenTimesButtonNextDamageText", "tenTimesButtonLabelText");
			Parts(heroRow, Parts(heroRow, row, "oneHundredTimesButton"), "hundredTimesButtonNextLevelCostText", "hundredTimesButtonNextDamageText", "hundredTimesButtonLabelText");
			Parts(heroRow, Parts(heroRow, row, "nextLevelSkillPanel"), "nextLevelSkillText");
			miniHeroesShop.cellViewPrefab = heroRow;
			miniHeroesShop.scroller = Add<EnhancedScroller>("Scroller", miniHeroesShop.gameObject);

			weaponShop = Shop<MiniHeroesWeaponShopScrolled>("WeaponShop");
			MiniHeroeWeaponRowPanel weaponRow = Cell<MiniHeroeWeaponRowPanel>("WeaponRowCell");
			// The array is sized once, from the value numberOfCellsPerRow has right after the shop
			// is added. If the shop's count changes later, the prefab keeps the old number of
			// weapon parts.
			weaponRow.weapons = new MiniHeroeWeaponInfoPanel[weaponShop.numberOfCellsPerRow];
			for (int i = 0; i < weaponRow.weapons.Length; i++)
			{
				weaponRow.weapons[i] = CellPart<MiniHeroeWeaponInfoPanel>("Weapon" + i, weaponRow.gameObject);
			}
			weaponShop.cellViewPrefab = weaponRow;
			weaponShop.scroller = Add<EnhancedScroller>("Scroller", weaponShop.gameObject);
			miniHeroesShop.weaponShop = weaponShop;

			weaponManager.fullInfoPanel = descriptionPanel.weaponFullInfoPanel.GetComponent<WeaponFullInfoPanel>();
			weaponManager.weaponShop = weaponShop;
			weaponManager.heroesShop = miniHeroesShop;
		}

		/// <summary>The first factor of artifacts 1-30; a negative value per level (3, 6-11, 23, 24, 28) lowers.</summary>
		private static readonly Artifact.ArtifactType[] ArtifactBonuses =
		{
			Artifact.ArtifactType.TAP_DAMAGE, Artifact.ArtifactType.BOSS_TIME, Artifact.ArtifactType.BOSS_HP,
			Artifact.ArtifactType.CHANCE_OF_TEN_TIMES_GOLD, Artifact.ArtifactType.ENEMY_COUNT,
			Artifact.ArtifactType.MEGA_HIT_SKILL_COOL_DOWN, Artifact.ArtifactType.CLON_SKILL_COOL_DOWN,
			Artifact.ArtifactType.CRITICAL_HIT_SKILL_COOL_DOWN, Artifact.ArtifactType.BATTLE_CRY_SKILL_COOL_DOWN,
			Artifact.ArtifactType.RAGE_SKILL_COOL_DOWN, Artifact.ArtifactType.GOLDEN_TIME_SKILL_COOL_DOWN,
			Artifact.ArtifactType.CLON_SKILL_DURATION, Artifact.ArtifactType.CRITICAL_HIT_SKILL_DURATION,
			Artifact.ArtifactType.BATTLE_CRY_SKILL_DURATION, Artifact.ArtifactType.RAGE_SKILL_DURATION,
			Artifact.ArtifactType.GOLDEN_TIME_SKILL_DURATION, Artifact.ArtifactType.BOSS_GOLD,
			Artifact.ArtifactType.ENEMY_GOLD, Artifact.ArtifactType.CHEST_ENEMY_GOLD,
			Artifact.ArtifactType.PLAYER_CRITICAL_HIT, Artifact.ArtifactType.PLAYER_CRITICAL_CHANCE,
			Artifact.ArtifactType.AMULET_BONUS, Artifact.ArtifactType.MINI_HEROE_REVIVE_TIME,
			Artifact.ArtifactType.UPGRADE_COST, Artifact.ArtifactType.TAP_DAMAGE,
			Artifact.ArtifactType.PLAYER_CRITICAL_HIT, Artifact.ArtifactType.ENEMY_GOLD,
			Artifact.ArtifactType.MINI_HEROE_DEATH_CHANCE, Artifact.ArtifactType.CHANCE_OF_TEN_TIMES_GOLD,
			Artifact.ArtifactType.BOSS_GOLD,
		};

		private void BuildArtifacts()
		{
			ArtifactManager artifactManager = Add<ArtifactManager>("ArtifactManager", managers);
			artifactManager.fullInfoPanel = descriptionPanel.artifactInfoPanel.GetComponent<ArtifactFullInfoPanel>();
			artifactManager.artifactsScripts = new List<Artifact>();
			GameObject artifacts = Child("Artifacts", artifactManager.gameObject);
			// Ids 1-30 index ArtifactBonuses as id - 1, and the table holds exactly 30 entries. A
			// 31st artifact would throw IndexOutOfRangeException unless the table grows with it.
			// Types may repeat: artifacts 1 and 25 both take TAP_DAMAGE, and 17 and 30 both take
			// BOSS_GOLD.
			for (int id = 1; id <= 30; id++)
			{
				Artifact artifact = Add<Artifact>("Artifact" + id, artifacts);
				artifact.artifactId = id;
				// Its own bonus, then all damage: the two values Calculator.ArtifactNextLevelFactors gives per level.
				artifact.AddArtifactFactorDescription(ArtifactBonuses[id - 1], ArtifactBonuses[id - 1].ToString(), 0);
				// Both factors start at 0, and each type's name doubles as its description text.
				artifact.AddArtifactFactorDescription(Artifact.ArtifactType.ALL_DAMAGE, Artifact.ArtifactType.ALL_DAMAGE.ToString(), 0);
				artifactManager.artifactsScripts.Add(artifact);
			}

			artifactShop = Shop<ArtifactShopScrolled>("ArtifactShop");
			artifactShop.cellViewPrefab = Cell<ArtifactInfoPanel>("ArtifactCell");
			artifactShop.scroller = Add<EnhancedScroller>("Scroller", artifactShop.gameObject);
			// The sell popup is a second ConfirmationPopup, apart from the shared one. Through
			// PopupPanel it still gets its own OK and Cancel captions.
			artifactShop.sellArtifactConfirmationPopup = Add<ConfirmationPopup>("SellArtifactPopup", panels);
			PopupPanel(artifactShop.sellArtifactConfirmationPopup, "popup", "popupMessage");
		}

		private void BuildItems()
		{
			ItemManager itemManager = Add<ItemManager>("ItemManager", managers);
			itemManager.dpsHud = dpsHUD;
			GameObject items = Child("PlayerItems", itemManager.gameObject);
			// First ids step by three because Items makes three per slot: hair 1-3, armor 4-6,
			// spirit 7-9, attack 10-12, aura 13-15.
			itemManager.hairItems = Items<HairItem>(items, 1);
			itemManager.armorItems = Items<ArmorItem>(items, 4);
			itemManager.spiritItems = Items<SpiritItem>(items, 7);
			itemManager.attackItems = Items<PawItem>(items, 10);
			itemManager.auraItems = Items<AuraItem>(items, 13);
		}

		/// <summary>Three items of one slot, ids from <paramref name="firstId"/> (PlayerItem seed rows).</summary>
		private static List<Item> Items<T>(GameObject parent, int firstId) where T : Item
		{
			List<Item> list = new List<Item>();
			// For example, firstId = 10 gives Item10, Item11 and Item12.
			for (int id = firstId; id < firstId + 3; id++)
			{
				T item = Add<T>("Item" + id, parent);
				item.itemId = id;
				list.Add(item);
			}
			return list;
		}

		private void BuildHelpers()
		{
			helperManager = Add<HelperManager>("HelperManager", managers);
			GameObject helpers = helperManager.gameObject;
			// Helper ids 1-4 follow the array order.
			helperManager.helperList = new Helper[]
			{
				Helper<KillEnemyHelper>("KillEnemyHelper", 1, HelperManager.KILL_ENEMY_HELPER_NAME, helpers),
				Helper<GoldHelper>("GoldHelper", 2, HelperManager.GOLD_HELPER_NAME, helpers),
				Helper<ResetSkillHelper>("ResetSkillHelper", 3, HelperManager.RESET_SKILL_HELPER_NAME, helpers),
				Helper<ShieldHelper>("ShieldHelper", 4, HelperManager.SHIELD_HELPER_NAME, helpers),
			};

			helperShop = Shop<HelperShopScrolled>("HelperShop");
			ShopItemInfoPanel helperCell = Cell<ShopItemInfoPanel>("HelperCell");
			// The stock count and the price sit in the panels the cell shows one at a time.
			helperCell.countPanel = Child("countPanel", helperCell.gameObject);
			helperCell.actionButtonCountText = Add<UnityEngine.UI.Text>("actionButtonCountText", helperCell.countPanel);
			helperCell.pricePanel = Child("pricePanel", helperCell.gameObject);
			helperCell.actionButtonCurrencyText = Add<UnityEngine.UI.Text>("actionButtonCurrencyText", helperCell.pricePanel);
			helperShop.cellViewPrefab = helperCell;
			helperShop.scroller = Add<EnhancedScroller>("Scroller", helperShop.gameObject);
		}

		private static T Helper<T>(string name, int helperId, string helperName, GameObject parent) where T : Helper
		{
			T helper = Add<T>(name, parent);
			helper.helperId = helperId;
			Set(helper, "helperName", helperName);
			return helper;
		}

		private void BuildCraft()
		{
			PotionManager potionManager = Add<PotionManager>("PotionManager", managers);
			PotionExecutor executor = Add<PotionExecutor>("PotionExecutor", potionManager.gameObject);
			executor.potionExecutorHUD = Add<PotionExecutorHUD>("PotionExecutorHUD", Find(canvas, "HUD"));
			potionManager.potionExecutor = executor;
			IngredientManager ingredientManager = Add<IngredientManager>("IngredientManager", managers);
			RecipesManager recipesManager = Add<RecipesManager>("RecipesManager", managers);

			potionShop = Shop<PotionShopScrolled>("PotionShop");
			potionShop.cellViewPrefab = Cell<ShopItemInfoPanel>("PotionCell");
			potionShop.scroller = Add<EnhancedScroller>("Scroller", potionShop.gameObject);
			potionShop.shopPanel = Child("shopPanel", potionShop.gameObject);
			Labels<PotionShopPanelLabels>(potionShop.shopPanel);

			ingredientShop = Shop<IngredientShopScrolled>("IngredientShop");
			ingredientShop.cellViewPrefab = Cell<IngredientInfoPanel>("IngredientCell");
			ingredientShop.scroller = Add<EnhancedScroller>("Scroller", ingredientShop.gameObject);
			ingredientShop.thePanel = Child("thePanel", ingredientShop.gameObject);
			Labels<IngredientPanelLabels>(ingredientShop.thePanel, ingredientShop, "title", "panelTitle", "description", "panelDescription");

			recipesShop = Shop<RecipesShopScrolled>("RecipesShop");
			RecipesRowInfoPanel recipeRow = Cell<RecipesRowInfoPanel>("RecipeRowCell");
			// As with weapon rows, the number of recipe parts is read once from the shop's
			// numberOfCellsPerRow.
			recipeRow.recipes = new RecipeInfoPanel[recipesShop.numberOfCellsPerRow];
			for (int i = 0; i < recipeRow.recipes.Length; i++)
			{
				recipeRow.recipes[i] = CellPart<RecipeInfoPanel>("Recipe" + i, recipeRow.gameObject);
			}
			recipesShop.cellViewPrefab = recipeRow;
			recipesShop.scroller = Add<EnhancedScroller>("Scroller", recipesShop.gameObject);
			recipesShop.shopPanel = Child("shopPanel", recipesShop.gameObject);
			Labels<RecipeFullPanelLabels>(recipesShop.shopPanel, recipesShop, "title", "recipeTitle", "description", "descriptionLabel");
			// This is the panel built in BuildDescriptionPanel, which is why that step runs first.
			recipesShop.recipeFullInfoPanel = descriptionPanel.recipeFullInfoPanel.GetComponent<RecipeFullInfoPanel>();
			recipesShop.ingredientsShop = ingredientShop;

			ingredientManager.potionShop = potionShop;
			ingredientManager.gameHUD = gameManagerHUD;
			ingredientManager.currencySprayer = currencySprayer;
			recipesManager.potionShop = potionShop;
			// A created potion is shown through the shared confirmation popup and its reward
			// through the shared reward popup, both made at the start of BuildShops.
			recipesManager.potionCreatedPopup = confirmationPopup;
			recipesManager.potionRewardPopup = rewardPopup;
		}

		private void BuildShopAndSkillHUD()
		{
			// Every shop in this list must already be built, or setting its fields throws
			// NullReferenceException. Only these seven shops get the helper manager and camera
			// controller.
			foreach (ScrolledShop shop in new ScrolledShop[] { playerShop, miniHeroesShop, weaponShop, artifactShop, helperShop, potionShop, recipesShop })
			{
				shop.helperManager = helperManager;
				shop.cameraController = cameraController;
			}

			shopAndSkillHUD = Add<ShopAndSkillHUD>("ShopAndSkillHUD", Find(canvas, "HUD"));
			shopAndSkillHUD.gameObject.AddComponent<ShopButtonLabels>();
			shopAndSkillHUD.playerSkillManagerScript = playerSkillManager;
			// Looked up by the name BuildArtifacts gives it, since that step keeps no field for
			// the manager.
			shopAndSkillHUD.artifactManagerScript = ArtifactManagerOf();
			shopAndSkillHUD.itemWearedPanelHUDScript = Add<ItemWearedPanelHUD>("ItemWearedPanel", shopAndSkillHUD.gameObject);
			shopAndSkillHUD.playerShop = playerShop;
			shopAndSkillHUD.miniheroesShop = miniHeroesShop;
			shopAndSkillHUD.helpersShop = helperShop;
			shopAndSkillHUD.artifactsShop = artifactShop;
			shopAndSkillHUD.weaponsShop = weaponShop;
			shopAndSkillHUD.potionShop = potionShop;
			shopAndSkillHUD.presentPanelScript = presentPanel;
			// Only the player, hero and artifact shops get a HUD button here. Each button is
			// stored both on the HUD and on its shop.
			shopAndSkillHUD.playerShopButton = ShopButton("playerShopButton", playerShop);
			shopAndSkillHUD.miniHeroesButton = ShopButton("miniHeroesButton", miniHeroesShop);
			shopAndSkillHUD.artifactButton = ShopButton("artifactButton", artifactShop);

			ActionButtonActivator activator = Add<ActionButtonActivator>("ActionButtonActivator", managers);
			activator.playerShop = playerShop;
			activator.miniheroesShop = miniHeroesShop;
			activator.helpersShop = helperShop;
			activator.artifactsShop = artifactShop;
			activator.weaponsShop = weaponShop;
			activator.potionShop = potionShop;
			activator.sessionData = gameSessionData;
		}

		/// <summary>A HUD button that opens a shop; the shop shows and hides it as the game goes on.</summary>
		private UnityEngine.UI.Button ShopButton(string name, ScrolledShop shop)
		{
			GameObject buttonObject = Child(name, shopAndSkillHUD.gameObject);
			buttonObject.AddComponent<UnityEngine.UI.Image>();
			buttonObject.AddComponent<CanvasGroup>();
			shop.shopButton = buttonObject.AddComponent<UnityEngine.UI.Button>();
			return shop.shopButton;
		}

		private ArtifactManager ArtifactManagerOf()
		{
			return Find(managers, "ArtifactManager").GetComponent<ArtifactManager>();
		}
	}
}
