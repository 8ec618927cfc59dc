using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator
{
	using com.garlator.model.player;
	using com.garlator.model.stage;
	using com.garlator.model.options;
	using com.garlator.model.session;
	using com.garlator.model.manager;
	using com.garlator.model.manager.potion;
	using com.garlator.model.manager.ingredient;
	using com.garlator.model.manager.recipes;
	using com.garlator.model.miniheroe;
	using com.garlator.model.artifact;
	using com.garlator.model.helper;
	using com.garlator.model.item.miniheroe;
	using com.garlator.model.fairy;
	using com.garlator.model.chest;
	using com.garlator.model.present;
	using com.garlator.model.bank;
	using com.garlator.model.shop;
	using com.garlator.model.currency;
	using com.garlator.model.dailydungeon;
	using com.garlator.model.controller.tap;
	using com.garlator.model.controller.input;
	using com.garlator.controller.camera;
	using com.garlator.spawner.enemy;
	using com.garlator.clicker.minigame;
	using com.garlator.clicker.model.explosion;
	using com.garlator.clicker.space.model.combo;
	using com.garlator.clicker.space.model.spirit;
	using com.garlator.clicker.tutorial;
	using com.garlator.littleheroes.model.controller.character;
	using com.garlator.social.services;
	using com.garlator.ui;
	using com.garlator.util.languaje;
	using com.garlator.utils.logger;
	using com.zentedor.commons.model.achievements;
	using com.zentedor.commons.model.quest;
	using com.zentedor.commons.model.reward;

	/// <summary>
	/// Starts and runs the game. Start initialises every part in the order the parts need and wires
	/// their listeners; then it runs the battle (kill payouts, sub-stages, the timed stage boss and
	/// the daily dungeon), hands out the rewards nobody else grants, restarts the game for amulets,
	/// and saves every part on pause and quit. It broadcasts the IGameManager events that no other
	/// class raises.
	/// </summary>
	public class GameManager : MonoBehaviour, IMiniHeroeListener, ITapControl, IDailyDungeon, ILoginReward,
		IQuestListener, IAchievementListener, IRestartGamePopup, IGameSession, IPausable
	{
		/// <summary>
		/// What the game manager is fighting right now.
		/// </summary>
		public enum BattleState
		{
			FARMING,
			STAGE_BOSS,
			DAILY_DUNGEON
		}

		/// <summary>
		/// Kind of the enemy the game manager asked the spawner for, so the kill events (which carry
		/// no data) can be paid and followed up.
		/// </summary>
		private enum EnemyKind
		{
			NONE,
			SIMPLE,
			CHEST,
			BOSS,
			DAILY_DUNGEON_BOSS
		}

		#region Inspector

		// Parts read by ArtifactManager and HelperManager through this object.
		public Player playerScript;
		public PlayerSkillManager playerSkillManagerScript;
		public Stage stageScript;
		public EnemySpawner enemySpawnerScript;

		/// <summary>
		/// Set by the golden time skill and the golden time video present: while true, every tap
		/// spawns coins.
		/// </summary>
		public bool spawnCurrencyOnClick;

		public Options optionsScript;
		public CurrencySprayer currencySprayerScript;
		public CriticalClickManager criticalClickManagerScript;
		public HelperManager helperManagerScript;
		public Fairy fairyScript;
		public Chest chestScript;
		public DailyDungeon dailyDungeonScript;
		public DiamondBank diamondBankScript;
		public ConsecutiveLoginRewards consecutiveLoginRewardsScript;
		public QuestManager questManagerScript;
		public AchievementManager achievementManagerScript;
		public PauseGame pauseGameScript;

		// HUDs and panels.
		public GameManagerHUD gameManagerHUDScript;
		public InGameHUD inGameHUDScript;
		public ShopAndSkillHUD shopAndSkillHUDScript;
		public GameUnitsHUD gameUnitsHUDScript;
		public DescriptionPanel descriptionPanelScript;
		public AmuletCurrencyHUD amuletCurrencyHUDScript;
		public DiamondCurrencyHUD diamondCurrencyHUDScript;
		public PlatinumCoindCurrencyHUD platinumCoinCurrencyHUDScript;

		// Shops.
		public PlayerShopScrolled playerShopScript;
		public MiniHeroesShopScrolled miniHeroesShopScript;
		public MiniHeroesWeaponShopScrolled weaponShopScript;
		public ArtifactShopScrolled artifactShopScript;
		public HelperShopScrolled helperShopScript;
		public PotionShopScrolled potionShopScript;
		public RecipesShopScrolled recipesShopScript;
		public IngredientShopScrolled ingredientShopScript;

		// Input.
		public TapControl tapControlScript;
		public HandInput handInputScript;
		public CameraController cameraControllerScript;

		/// <summary>
		/// Seconds of a stage boss round before the artifacts' boss time factor scales it. The code
		/// names no length; the late hero death chance window (seconds 5 to 25 plus the closing 5)
		/// spans 30.
		/// </summary>
		public float stageBossRoundTime = 30f;

		/// <summary>
		/// Seconds the player has to beat the daily dungeon boss.
		/// </summary>
		public float dailyDungeonRoundTime = 30f;

		/// <summary>
		/// Coin pickups a payout is split into (fewer when the gold is small, as the sprayer raises a
		/// coin under 1 to 1); the sprayer merges them once its pool is half used.
		/// </summary>
		public int coinsPerPayout = 5;

		/// <summary>
		/// Chance, on each new sub-stage, that a chest enemy comes instead of a simple one. At most
		/// one chest is spawned per zone (EnemySpawner.ChestEnemySpawned is reset on zone change).
		/// </summary>
		public float chestEnemyChance = 0.1f;

		#endregion

		#region State

		private List<IGameManager> gameManagerListeners;
		private List<IStage> stageListeners;

		[SerializeField]
		private BattleState battleState;
		private EnemyKind currentEnemy;
		private bool currentBossHasAmulet;
		private bool enemyKilled;
		private bool spawnPending;

		[SerializeField]
		private float bossRoundTimeLeft;
		private float bossRoundTotalTime;
		[SerializeField]
		private float stopBossRoundTimer;

		private bool returnFromDailyDungeon;

		private double restartAmuletCount;

		private bool offLineRewardGiven;

		private bool paused;
		private bool inited;
		private bool quitting;

		private UnityEngine.Events.UnityAction onEnemyDestroyedListener;
		private UnityEngine.Events.UnityAction onChestEnemyDestroyedListener;
		private UnityEngine.Events.UnityAction onEnemyDestroyedAnimationEndListener;
		private UnityEngine.Events.UnityAction onWispAttackListener;
		private UnityEngine.Events.UnityAction onRestartGameListener;
		private UnityEngine.Events.UnityAction onTapListener;
		private UnityEngine.Events.UnityAction onMegaShootFiredListener;

		#endregion

		#region Unity

		void Awake()
		{
			battleState = BattleState.FARMING;
			currentEnemy = EnemyKind.NONE;
			paused = false;
			inited = false;
			quitting = false;

			// The scene wakes this object before its HUDs and panels, so the language is loaded
			// before any of them reads a label; Init, in Start, loads it again with the options.
			optionsScript.LoadOptions();
		}

		/// <summary>
		/// Every part is started here, in Start, so Player.Init runs before the first Player.Update.
		/// The order follows what each part reads from the others.
		/// </summary>
		void Start()
		{
			CreateGameManagerListeners();

			if (optionsScript != null)
			{
				optionsScript.Init();
			}

			if (ScreenHelperManager.Instance != null)
			{
				ScreenHelperManager.Instance.Init();
			}

			GameSessionData sessionData = GameSessionData.Instance;
			if (sessionData != null)
			{
				sessionData.Init();
			}

			playerScript.Init();

			InitStage();
			InitSprayers();

			// The skill callbacks call back into this object, so it is set before Init.
			playerSkillManagerScript.SetGameManager(this);
			playerSkillManagerScript.Init();

			InitMiniHeroes();

			// The artifact setter wires the player, heroes, weapons, spawner, skills and stage, then
			// re-broadcasts the factors of the artifacts already bought. It must run once.
			ArtifactManager.Instance.Init();
			ArtifactManager.Instance.GameManagerScript = this;

			// Init reads stageScript and playerSkillManagerScript through this object.
			if (helperManagerScript != null)
			{
				helperManagerScript.GameManagerScript = this;
				helperManagerScript.Init();
			}

			InitItemsAndCraft();
			InitBank();
			InitQuestsAndAchievements();
			InitDailyDungeonAndRewards();
			InitFairyAndChest();
			InitShops();
			InitHUDs();
			InitInput();
			InitListeners();
			InitPausables();

			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlayMainTheme();
			}

			inited = true;

			// GameSessionData.Start replaces its listener list, so its listeners are added once
			// every Start has run.
			StartCoroutine(WaitAndAddSessionListeners());

			StartBattle();
		}

		void Update()
		{
			if (!inited || paused)
			{
				return;
			}

			if (battleState == BattleState.STAGE_BOSS || battleState == BattleState.DAILY_DUNGEON)
			{
				UpdateBossRoundTimer();
			}
		}

		void OnDestroy()
		{
			StopListeningEvents();
		}

		/// <summary>
		/// Going to the background pauses every part and saves; coming back resumes them.
		/// </summary>
		void OnApplicationPause(bool pauseStatus)
		{
			if (!inited)
			{
				return;
			}

			if (pauseStatus)
			{
				Pause();
				SaveGame();
			}
			else
			{
				Resume();
			}
		}

		void OnApplicationQuit()
		{
			// QuitApplication already saved before asking to quit.
			if (inited && !quitting)
			{
				quitting = true;
				SaveGame();
			}
		}

		#endregion

		#region Init

		/// <summary>
		/// The IGameManager implementors of the scene. The list object is shared with every part
		/// that broadcasts game events.
		/// </summary>
		private void CreateGameManagerListeners()
		{
			gameManagerListeners = new List<IGameManager>();
			AddGameManagerListener(GameSessionData.Instance);
			AddGameManagerListener(questManagerScript);
			AddGameManagerListener(achievementManagerScript);
			AddGameManagerListener(IngredientManager.Instance);
			AddGameManagerListener(RecipesManager.Instance);
			AddGameManagerListener(ItemManager.Instance);
			AddGameManagerListener(inGameHUDScript);
			AddGameManagerListener(descriptionPanelScript);
			AddGameManagerListener(ActionButtonActivator.Instance);
			AddGameManagerListener(amuletCurrencyHUDScript);
			AddGameManagerListener(diamondCurrencyHUDScript);
			AddGameManagerListener(platinumCoinCurrencyHUDScript);
		}

		private void AddGameManagerListener(IGameManager theListener)
		{
			if (theListener != null)
			{
				gameManagerListeners.Add(theListener);
			}
		}

		/// <summary>
		/// The stage listeners are added before the spawner's Init so stage changes reach the
		/// spawner from the start.
		/// </summary>
		private void InitStage()
		{
			stageScript.Init();

			stageListeners = new List<IStage>();
			AddStageListener(enemySpawnerScript);
			AddStageListener(ItemManager.Instance);
			AddStageListener(IngredientManager.Instance);
			AddStageListener(dailyDungeonScript);
			AddStageListener(BonificationManager.Instance);
			AddStageListener(ActionButtonActivator.Instance);

			enemySpawnerScript.Init(stageScript.StageNumber, stageScript.ZoneId);
		}

		private void AddStageListener(IStage theListener)
		{
			if (theListener != null)
			{
				stageScript.AddStageListener(theListener);
				stageListeners.Add(theListener);
			}
		}

		private void InitSprayers()
		{
			if (ExplosionManager.Instance != null)
			{
				ExplosionManager.Instance.Init();
			}

			if (TextSprayer.Instance != null)
			{
				TextSprayer.Instance.Init();
			}

			if (currencySprayerScript != null)
			{
				currencySprayerScript.Init();
			}

			if (criticalClickManagerScript != null)
			{
				criticalClickManagerScript.Init();
				criticalClickManagerScript.doCriticalClick = OnCriticalClick;
			}
		}

		/// <summary>
		/// Weapons load before the heroes. The hero manager registers this object as the listener
		/// of every hero it re-hires in Init, so the game manager and the stage are set first.
		/// </summary>
		private void InitMiniHeroes()
		{
			if (MiniHeroesWeaponManager.Instance != null)
			{
				MiniHeroesWeaponManager.Instance.Init();
			}

			MiniHeroesManager miniHeroesManager = MiniHeroesManager.Instance;
			miniHeroesManager.SetGameManager(this);
			miniHeroesManager.SetStage(stageScript);
			miniHeroesManager.GameManagerListeners = gameManagerListeners;
			miniHeroesManager.Init();
		}

		private void InitItemsAndCraft()
		{
			ItemManager itemManager = ItemManager.Instance;
			if (itemManager != null)
			{
				// The factor listeners come before Init so no factor of a saved item is missed.
				itemManager.AddPlayerItemListener(playerScript);
				itemManager.AddPlayerItemListener(MiniHeroesManager.Instance);
				itemManager.AddItemManagerListener(playerScript);
				itemManager.Init();

				if (descriptionPanelScript != null)
				{
					descriptionPanelScript.ItemManagerScript = itemManager;
				}

				if (GameSessionData.Instance != null)
				{
					itemManager.CurrentRestartPoints = GameSessionData.Instance.RestartPoints;
				}
				itemManager.CurrentStageNumber = stageScript.StageNumber;
			}

			if (inGameHUDScript != null)
			{
				inGameHUDScript.AddStrategyListener(MiniHeroesManager.Instance);
			}

			if (IngredientManager.Instance != null)
			{
				IngredientManager.Instance.Init();
				IngredientManager.Instance.CurrentZoneNumber = stageScript.ZoneId;
			}

			if (RecipesManager.Instance != null)
			{
				RecipesManager.Instance.Init();
			}

			// Potions read their bonus from the recipes.
			if (PotionManager.Instance != null)
			{
				PotionManager.Instance.Init();
			}
		}

		/// <summary>
		/// The bank setters register each part as a bank listener, so they run only with a bank.
		/// </summary>
		private void InitBank()
		{
			if (diamondBankScript == null)
			{
				return;
			}

			diamondBankScript.Init();

			if (GameSessionData.Instance != null)
			{
				diamondBankScript.AddListener(GameSessionData.Instance);
			}

			if (questManagerScript != null)
			{
				questManagerScript.DiamonBankScript = diamondBankScript;
			}

			if (descriptionPanelScript != null)
			{
				descriptionPanelScript.DiamondBankScript = diamondBankScript;
			}

			foreach (ScrolledShop shop in GetShops())
			{
				shop.DiamondBankScript = diamondBankScript;
			}
		}

		private void InitQuestsAndAchievements()
		{
			if (questManagerScript != null)
			{
				float questTimer = (GameSessionData.Instance != null) ? GameSessionData.Instance.QuestTimer : 0f;
				questManagerScript.Init(questTimer);
				questManagerScript.AddQuestListener(this);

				// Quests switch on when a cleared stage reaches the start stage; a saved stage past
				// it has them on from the start.
				if (stageScript.StageNumber >= QuestManager.QUESTS_START_STAGE)
				{
					questManagerScript.QuestsEnabled = true;
				}
			}

			if (achievementManagerScript != null)
			{
				achievementManagerScript.Init();
				achievementManagerScript.AddAchievementListener(this);

				if (ActionButtonActivator.Instance != null)
				{
					achievementManagerScript.AddAchievementListener(ActionButtonActivator.Instance);
				}

				// SocialServices.Instance throws when the scene has none, so it is looked up first.
				if (FindObjectOfType(typeof(SocialServices)) != null)
				{
					achievementManagerScript.AddAchievementListener(SocialServices.Instance);
					// The proxy tells the manager which reported achievements it took.
					SocialServices.Instance.ProxyImpl.AddListener(achievementManagerScript);
				}
			}
		}

		private void InitDailyDungeonAndRewards()
		{
			GameSessionData sessionData = GameSessionData.Instance;

			if (dailyDungeonScript != null)
			{
				dailyDungeonScript.AddListener(this);
				dailyDungeonScript.AddListener(sessionData);
				if (gameManagerHUDScript != null)
				{
					dailyDungeonScript.AddListener(gameManagerHUDScript.SpecialEventHUDScript);
				}
				dailyDungeonScript.CurrentStage = stageScript.StageNumber;
				if (sessionData != null)
				{
					dailyDungeonScript.SessionRestartPoints = sessionData.RestartPoints;
				}
			}

			if (consecutiveLoginRewardsScript != null)
			{
				consecutiveLoginRewardsScript.AddListener(this);
				consecutiveLoginRewardsScript.AddListener(sessionData);
				if (sessionData != null)
				{
					sessionData.ConsecutiveLoginRewardScript = consecutiveLoginRewardsScript;
				}
			}
		}

		private void InitFairyAndChest()
		{
			if (fairyScript != null)
			{
				fairyScript.SetStageScript(stageScript);
				fairyScript.SetPlayerSkillManager(playerSkillManagerScript);
				fairyScript.SetPresentListener(playerSkillManagerScript);
				SetCriticalHitSkill(fairyScript.presents);
				fairyScript.GameManagerListeners = gameManagerListeners;
				fairyScript.Init();
			}

			if (chestScript != null)
			{
				chestScript.SetStageScript(stageScript);
				chestScript.SetPlayerSkillManager(playerSkillManagerScript);
				chestScript.SetPresentListener(playerSkillManagerScript);
				SetCriticalHitSkill(chestScript.presents);
				chestScript.GameManagerListeners = gameManagerListeners;
				chestScript.Init();
			}
		}

		/// <summary>
		/// The fairy and the chest hand the rage, clone and golden time skills to their presents;
		/// the critical chance present gets the critical hit skill here.
		/// </summary>
		private void SetCriticalHitSkill(List<Present> presents)
		{
			foreach (Present present in presents)
			{
				if (present is CriticalChancePresent)
				{
					((CriticalChancePresent)present).CriticalHitSkill = playerSkillManagerScript.GetCriticalStrikeSkill();
				}
			}
		}

		/// <summary>
		/// Each shop gets its managers before its own Init, which reads them.
		/// </summary>
		private void InitShops()
		{
			double coins = playerScript.Coins;

			if (playerShopScript != null)
			{
				playerShopScript.PlayerSkillManager = playerSkillManagerScript;
				playerShopScript.GameManagerListeners = gameManagerListeners;
				playerShopScript.Init();
			}

			if (miniHeroesShopScript != null)
			{
				miniHeroesShopScript.Init(coins);
			}

			if (weaponShopScript != null)
			{
				weaponShopScript.Init(coins);
			}

			if (artifactShopScript != null)
			{
				artifactShopScript.ArtifactManager = ArtifactManager.Instance;
				artifactShopScript.GameManagerListeners = gameManagerListeners;
				artifactShopScript.Init();
			}

			if (helperShopScript != null)
			{
				helperShopScript.Init();
			}

			if (potionShopScript != null)
			{
				potionShopScript.Init();
			}

			if (recipesShopScript != null)
			{
				recipesShopScript.Init(coins);
			}

			if (ingredientShopScript != null)
			{
				ingredientShopScript.Init();
			}
		}

		private List<ScrolledShop> GetShops()
		{
			List<ScrolledShop> shops = new List<ScrolledShop>();
			AddShop(shops, playerShopScript);
			AddShop(shops, miniHeroesShopScript);
			AddShop(shops, weaponShopScript);
			AddShop(shops, artifactShopScript);
			AddShop(shops, helperShopScript);
			AddShop(shops, potionShopScript);
			AddShop(shops, recipesShopScript);
			return shops;
		}

		private void AddShop(List<ScrolledShop> shops, ScrolledShop theShop)
		{
			if (theShop != null)
			{
				shops.Add(theShop);
			}
		}

		private void InitHUDs()
		{
			int stageNumber = stageScript.StageNumber;

			if (ActionButtonActivator.Instance != null)
			{
				int achievementsUnlocked = (achievementManagerScript != null) ? achievementManagerScript.GetAchievementUnlockedCount() : 0;
				ActionButtonActivator.Instance.Init(stageNumber, achievementsUnlocked);
			}

			if (shopAndSkillHUDScript != null)
			{
				shopAndSkillHUDScript.Init();
			}

			// The setter, not OnStageCleared, sets the bonus cap for a loaded stage.
			if (BonificationManager.Instance != null)
			{
				BonificationManager.Instance.Init();
				BonificationManager.Instance.CurrentStage = stageNumber;
			}

			if (inGameHUDScript != null)
			{
				inGameHUDScript.Init();
				if (stageNumber >= QuestManager.QUESTS_START_STAGE)
				{
					inGameHUDScript.ShowQuestButton();
				}
			}

			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.Init();
				if (gameManagerHUDScript.SpecialEventHUDScript != null)
				{
					// The skill manager grants the video gold multiplier and the video diamonds.
					gameManagerHUDScript.SpecialEventHUDScript.AddListener(playerSkillManagerScript);
				}
			}

			if (gameUnitsHUDScript != null)
			{
				gameUnitsHUDScript.Init();
			}
		}

		/// <summary>
		/// Taps reach this object, the hero, the camera and the sprayer; the touch input's taps,
		/// held and swiped fingers reach the hero, the camera and the tap bonus.
		/// </summary>
		private void InitInput()
		{
			PlayerController playerController = playerScript.playerControllerInterface;
			BonificationManager bonificationManager = BonificationManager.Instance;

			if (tapControlScript != null)
			{
				tapControlScript.AddTapListener(this);
				if (playerController != null)
				{
					tapControlScript.AddTapListener(playerController);
				}
				if (cameraControllerScript != null)
				{
					tapControlScript.AddTapListener(cameraControllerScript);
				}
				if (currencySprayerScript != null)
				{
					tapControlScript.AddTapListener(currencySprayerScript);
				}
			}

			if (handInputScript != null)
			{
				if (playerController != null)
				{
					handInputScript.AddListener(playerController);
				}
				if (cameraControllerScript != null)
				{
					handInputScript.AddListener(cameraControllerScript);
				}
				if (bonificationManager != null)
				{
					handInputScript.AddListener(bonificationManager);
				}
			}
		}

		private void InitListeners()
		{
			if (ComboHelper.instance != null && questManagerScript != null)
			{
				ComboHelper.instance.AddListener(questManagerScript);
			}

			if (optionsScript != null)
			{
				if (SoundManager.instance != null)
				{
					optionsScript.AddOptionListener(SoundManager.instance);
				}
				if (tapControlScript != null)
				{
					optionsScript.AddOptionListener(tapControlScript);
				}
				if (BonificationManager.Instance != null)
				{
					optionsScript.AddOptionListener(BonificationManager.Instance);
				}
				if (ItemManager.Instance != null)
				{
					optionsScript.AddOptionListener(ItemManager.Instance);
				}
				optionsScript.UpdateListeners();
			}

			onEnemyDestroyedListener = OnEnemyDestroyed;
			EventManager.StartListening("onEnemyDestroyed", onEnemyDestroyedListener);
			onChestEnemyDestroyedListener = OnChestEnemyDestroyed;
			EventManager.StartListening("onChestEnemyDestroyed", onChestEnemyDestroyedListener);
			onEnemyDestroyedAnimationEndListener = OnEnemyDestroyedAnimationEnd;
			EventManager.StartListening("onEnemyDestroyedAnimationEnd", onEnemyDestroyedAnimationEndListener);
			onWispAttackListener = OnWispAttack;
			EventManager.StartListening("onWispAttack", onWispAttackListener);
			onRestartGameListener = OnRestartGameRequested;
			EventManager.StartListening("onRestartGame", onRestartGameListener);
			onTapListener = OnTapEvent;
			EventManager.StartListening("onTap", onTapListener);
			onMegaShootFiredListener = OnMegaShootFired;
			EventManager.StartListening("onMegaShootFired", onMegaShootFiredListener);
		}

		private void StopListeningEvents()
		{
			EventManager.StopListening("onEnemyDestroyed", onEnemyDestroyedListener);
			EventManager.StopListening("onChestEnemyDestroyed", onChestEnemyDestroyedListener);
			EventManager.StopListening("onEnemyDestroyedAnimationEnd", onEnemyDestroyedAnimationEndListener);
			EventManager.StopListening("onWispAttack", onWispAttackListener);
			EventManager.StopListening("onRestartGame", onRestartGameListener);
			EventManager.StopListening("onTap", onTapListener);
			EventManager.StopListening("onMegaShootFired", onMegaShootFiredListener);
		}

		/// <summary>
		/// Every part that can pause is handed to PauseGame. This object goes last, so on resume
		/// the spawner is running again when a held-back spawn is made.
		/// </summary>
		private void InitPausables()
		{
			if (pauseGameScript == null)
			{
				pauseGameScript = GetComponent<PauseGame>();
			}
			if (pauseGameScript == null)
			{
				pauseGameScript = gameObject.AddComponent<PauseGame>();
			}

			AddPausable(GameSessionData.Instance);
			AddPausable(playerScript);
			AddPausable(stageScript);
			AddPausable(enemySpawnerScript);
			AddPausable(enemySpawnerScript.simpleEnemyPool);
			AddPausable(enemySpawnerScript.bossEnemyPool);
			AddPausable(enemySpawnerScript.chestEnemyPool);
			AddPausable(currencySprayerScript);
			AddPausable(playerSkillManagerScript);
			AddPausable(MiniHeroesManager.Instance);
			AddPausable(MiniHeroesWeaponManager.Instance);
			AddPausable(helperManagerScript);
			AddPausable(BonificationManager.Instance);
			AddPausable(questManagerScript);
			AddPausable(achievementManagerScript);
			AddPausable(dailyDungeonScript);
			AddPausable(consecutiveLoginRewardsScript);
			AddPausable(fairyScript);
			AddPausable(chestScript);
			AddPausable(tapControlScript);
			AddPausable(handInputScript);
			AddPausable(SoundManager.instance);

			PlayerController playerController = playerScript.playerControllerInterface;
			if (playerController != null && playerController.wisps != null)
			{
				foreach (Spirit wisp in playerController.wisps)
				{
					AddPausable(wisp);
				}
			}

			AddPausable(this);
		}

		private void AddPausable(IPausable thePausable)
		{
			if (thePausable != null)
			{
				pauseGameScript.AddPausable(thePausable);
			}
		}

		/// <summary>
		/// Session listeners get the verified date, the offline time and the new-day count. The
		/// dungeon comes before this object, so it is open or closed when this object reads it.
		/// </summary>
		private IEnumerator WaitAndAddSessionListeners()
		{
			yield return null;

			GameSessionData sessionData = GameSessionData.Instance;
			if (sessionData != null)
			{
				if (dailyDungeonScript != null)
				{
					sessionData.AddGameSessionListener(dailyDungeonScript);
				}
				sessionData.AddGameSessionListener(playerSkillManagerScript);
				sessionData.AddGameSessionListener(MiniHeroesManager.Instance);
				sessionData.AddGameSessionListener(this);
			}
		}

		#endregion

		#region Battle

		/// <summary>
		/// A stage saved after a lost boss round (or on its last sub-stage) comes back farming with
		/// the fight button shown; otherwise the last sub-stage brings the boss.
		/// </summary>
		private void StartBattle()
		{
			battleState = BattleState.FARMING;
			HideBossRoundHUD();

			if (stageScript.AllowToFightStageBoss())
			{
				ShowFightButton();
				SpawnSimpleEnemy();
			}
			else if (stageScript.IsMaxSubStage())
			{
				StartStageBossRound();
			}
			else
			{
				HideFightButton();
				SpawnSimpleEnemy();
			}
		}

		private void OnEnemyDestroyed()
		{
			switch (currentEnemy)
			{
			case EnemyKind.SIMPLE:
				PayEnemyKill();
				break;
			case EnemyKind.BOSS:
				StageBossKilled();
				break;
			case EnemyKind.DAILY_DUNGEON_BOSS:
				DailyDungeonBossKilled();
				break;
			case EnemyKind.CHEST:
				// The chest pays on its own event, raised right after this one.
				break;
			}
		}

		private void OnChestEnemyDestroyed()
		{
			if (currentEnemy != EnemyKind.CHEST)
			{
				return;
			}

			double gold = GetBaseCoins() * (1 + MiniHeroesManager.Instance.ChestFactor) * (1 + ArtifactManager.Instance.chestEnemyGoldFactor) * GetCommonGoldFactor();
			SpawnKillCoins(gold);
			BroadcastEnemyKilled();
			AdvanceSubStage();
		}

		/// <summary>
		/// The next enemy waits for the dying one's animation, which ends with this event.
		/// </summary>
		private void OnEnemyDestroyedAnimationEnd()
		{
			if (returnFromDailyDungeon)
			{
				returnFromDailyDungeon = false;
				ReturnFromDailyDungeon();
				return;
			}

			if (enemyKilled)
			{
				enemyKilled = false;
				SpawnNextEnemy();
			}
		}

		private void PayEnemyKill()
		{
			double gold = GetBaseCoins() * (1 + MiniHeroesManager.Instance.ItemEnemyGoldFactor) * (1 + ArtifactManager.Instance.enemyGoldFactor) * GetCommonGoldFactor();
			SpawnKillCoins(gold);
			BroadcastEnemyKilled();

			// While the boss may be fought again the player farms: the sub-stage stays put.
			if (!stageScript.AllowToFightStageBoss())
			{
				AdvanceSubStage();
			}
			else
			{
				enemyKilled = true;
			}
		}

		private void AdvanceSubStage()
		{
			stageScript.NextSubStage();
			enemyKilled = true;
		}

		/// <summary>
		/// Gold factors shared by every kill: the heroes' gold skills, the video gold multiplier and
		/// the potions.
		/// </summary>
		private double GetCommonGoldFactor()
		{
			return (1 + MiniHeroesManager.Instance.GoldFactor) * (1 + playerSkillManagerScript.PlayerGoldMultiplier) * (1 + PotionManager.Instance.GoldFactor);
		}

		/// <summary>
		/// Read once per payout, because each read rolls the ten-times gold chance.
		/// </summary>
		private double GetBaseCoins()
		{
			return stageScript.BaseCoins;
		}

		private void SpawnKillCoins(double gold)
		{
			if (currencySprayerScript != null)
			{
				int coinCount = (int)Math.Max(1, Math.Min(coinsPerPayout, Math.Floor(gold)));
				currencySprayerScript.SpawnCoins(coinCount, gold / coinCount);
			}
			BroadcastCoinsSpawned(gold);
		}

		/// <summary>
		/// After a kill: the boss at the last sub-stage, else now and then a chest enemy, else a
		/// simple one. While farming for a boss retry only simple enemies come.
		/// </summary>
		private void SpawnNextEnemy()
		{
			if (battleState != BattleState.FARMING)
			{
				return;
			}

			if (!stageScript.AllowToFightStageBoss() && stageScript.IsMaxSubStage())
			{
				StartStageBossRound();
			}
			else if (!stageScript.AllowToFightStageBoss() && enemySpawnerScript.ChestEnemySpawned == 0 && UnityEngine.Random.value < chestEnemyChance)
			{
				SpawnChestEnemy();
			}
			else
			{
				SpawnSimpleEnemy();
			}
		}

		private void SpawnSimpleEnemy()
		{
			currentEnemy = EnemyKind.SIMPLE;
			if (paused)
			{
				spawnPending = true;
				return;
			}
			enemySpawnerScript.SpawnEnemy();
		}

		private void SpawnChestEnemy()
		{
			currentEnemy = EnemyKind.CHEST;
			if (paused)
			{
				spawnPending = true;
				return;
			}
			enemySpawnerScript.SpawnChestEnemy();
		}

		/// <summary>
		/// The spawner drops requests made while it is paused, so held-back spawns are made here.
		/// </summary>
		private void SpawnPendingEnemy()
		{
			if (!spawnPending)
			{
				return;
			}
			spawnPending = false;

			switch (currentEnemy)
			{
			case EnemyKind.SIMPLE:
				enemySpawnerScript.SpawnEnemy();
				break;
			case EnemyKind.CHEST:
				enemySpawnerScript.SpawnChestEnemy();
				break;
			case EnemyKind.BOSS:
				enemySpawnerScript.SpawnBoss(currentBossHasAmulet);
				break;
			case EnemyKind.DAILY_DUNGEON_BOSS:
				if (dailyDungeonScript != null)
				{
					enemySpawnerScript.SpawnDailyDungeonBoss(dailyDungeonScript.DailyDungeonId);
				}
				break;
			}
		}

		/// <summary>
		/// Hits from the heroes land on whatever enemy is on screen.
		/// </summary>
		public void ApplyHeroeDamage(double damage)
		{
			enemySpawnerScript.HitCurrentEnemy(damage, true);
		}

		private void OnWispAttack()
		{
			if (playerScript != null)
			{
				enemySpawnerScript.HitCurrentEnemy(playerScript.GetWispDamage(), true);
			}
		}

		/// <summary>
		/// The mega hit skill ends with one hit worth the tap damage times its factor.
		/// </summary>
		public void ApplyMegaHitDamage(double factor)
		{
			bool isCritical = false;
			double damage = playerScript.GetTotalDamage(out isCritical) * factor;
			enemySpawnerScript.HitCurrentEnemy(damage, true);

			if (TextSprayer.Instance != null)
			{
				TextSprayer.Instance.SprayBigText(CurrencyHelper.instance.ConvertCurrency(damage, true));
			}

			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlayMegaStrikeSFX();
			}
		}

		/// <summary>
		/// A touched critical-click target deals a critical tap to the enemy.
		/// </summary>
		private void OnCriticalClick(Vector3 clickPosition)
		{
			double damage = playerScript.GetCurrentDamage() * playerScript.GetCriticalHitMultiplier();
			enemySpawnerScript.HitCurrentEnemy(damage, true);

			if (TextSprayer.Instance != null)
			{
				TextSprayer.Instance.SprayMediumText(CurrencyHelper.instance.ConvertCurrency(damage, true), clickPosition);
			}

			BroadcastCriticalHit();
		}

		public void KillEnemy()
		{
			enemySpawnerScript.KillEnemy();
		}

		public void OnEnemyKillByHelper()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnKillEnemyPerkUsed();
			}
		}

		public void OnResetSkillsByHelper()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnResetSkillsPerkUsed();
			}
		}

		#endregion

		#region Stage boss round

		/// <summary>
		/// The boss comes with an amulet where the stage gives one; the round lasts the base time
		/// scaled by the artifacts' boss time factor.
		/// </summary>
		private void StartStageBossRound()
		{
			battleState = BattleState.STAGE_BOSS;
			currentEnemy = EnemyKind.BOSS;
			currentBossHasAmulet = stageScript.HasAmulet();

			stageScript.ShowStageBossAlert();

			if (paused)
			{
				spawnPending = true;
			}
			else
			{
				enemySpawnerScript.SpawnBoss(currentBossHasAmulet);
			}

			StartRoundTimer(stageBossRoundTime * (float)(1 + ArtifactManager.Instance.bossTimeFactor));
			HideFightButton();
		}

		private void StartRoundTimer(float totalTime)
		{
			bossRoundTotalTime = Mathf.Max(totalTime, 1f);
			bossRoundTimeLeft = bossRoundTotalTime;
			stopBossRoundTimer = 0;

			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.ShowStageBossTimerText();
				gameManagerHUDScript.SetStageBossTimer(bossRoundTimeLeft, bossRoundTotalTime);
				gameManagerHUDScript.ActivateQuitStageBossButton();
			}
		}

		/// <summary>
		/// The stop time skill freezes the countdown for its seconds.
		/// </summary>
		private void UpdateBossRoundTimer()
		{
			if (stopBossRoundTimer > 0)
			{
				stopBossRoundTimer -= Time.deltaTime;
				return;
			}

			float second = Mathf.Floor(bossRoundTotalTime - bossRoundTimeLeft);
			bossRoundTimeLeft -= Time.deltaTime;
			if (bossRoundTimeLeft < 0)
			{
				bossRoundTimeLeft = 0;
			}

			// At each new second of a stage boss round a hired hero may die, with the late death
			// chance of a boss or a mini boss (from second 5 to 25), times the artifacts' death
			// chance factor. Its panel offers the revive.
			if (battleState == BattleState.STAGE_BOSS && Mathf.Floor(bossRoundTotalTime - bossRoundTimeLeft) > second)
			{
				float chance = (stageScript.IsBossStage() ? Calculator.HeroeDeathChanceLateForMegaBoss(second + 1) : Calculator.HeroeDeathChanceLateForMiniBoss(second + 1)) * (float)(1 + ArtifactManager.Instance.miniheroeDeathChance);
				if (UnityEngine.Random.value < chance)
				{
					MiniHeroesManager.Instance.KillRandomMiniHeroe();
				}
			}

			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.SetStageBossTimer(bossRoundTimeLeft, bossRoundTotalTime);
			}

			if (bossRoundTimeLeft <= 0)
			{
				if (battleState == BattleState.STAGE_BOSS)
				{
					StageBossRoundLost();
				}
				else
				{
					// The boss outlasted the player: the dungeon counts it as a failed run.
					EndDailyDungeon("onDailyDungeonBossWin");
				}
			}
		}

		public bool IsFigthingABoss()
		{
			return battleState == BattleState.STAGE_BOSS || battleState == BattleState.DAILY_DUNGEON;
		}

		public void SetStopBossRoundTimer(float stopSeconds)
		{
			if (IsFigthingABoss())
			{
				stopBossRoundTimer = stopSeconds;
			}
		}

		/// <summary>
		/// The fight button of GameManagerHUD: fight the stage boss again after a lost round.
		/// </summary>
		public void FightStageBoss()
		{
			if (battleState != BattleState.FARMING || !stageScript.AllowToFightStageBoss())
			{
				return;
			}

			stageScript.SetAllowToFightStageBoss(false);
			stageScript.GotoLastSubStage();
			RemoveCurrentFarmingEnemy();
			enemyKilled = false;
			StartStageBossRound();
		}

		/// <summary>
		/// The retreat button of GameManagerHUD: leaves the stage boss, or the daily dungeon.
		/// </summary>
		public void QuitFightStageBoss()
		{
			if (battleState == BattleState.STAGE_BOSS)
			{
				StageBossRoundLost();
			}
			else if (battleState == BattleState.DAILY_DUNGEON)
			{
				EndDailyDungeon("onDailyDungeonAborted");
			}
		}

		/// <summary>
		/// A boss win pays the boss gold, drops its amulet, clears the stage and saves.
		/// </summary>
		private void StageBossKilled()
		{
			battleState = BattleState.FARMING;
			HideBossRoundHUD();

			double gold = GetBaseCoins() * (1 + MiniHeroesManager.Instance.ItemBossGoldFactor) * (1 + ArtifactManager.Instance.bossGoldFactor) * GetCommonGoldFactor();
			SpawnKillCoins(gold);

			if (currentBossHasAmulet)
			{
				SpawnAmulets(1);
			}

			BroadcastEnemyKilled();
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnStageBossKilled();
			}

			int zone = stageScript.ZoneId;
			stageScript.NextStage();
			BroadcastStageCleared(stageScript.StageNumber);

			if (BonificationManager.Instance != null)
			{
				BonificationManager.Instance.CurrentStage = stageScript.StageNumber;
			}

			stageScript.SaveStage();
			playerScript.SavePlayer();

			enemyKilled = true;

			// A new zone's pools destroy the old zone's enemies, the dying boss among them, so its
			// animation never ends with the event: the next enemy is asked for now (it is queued
			// until the pools are ready).
			if (stageScript.ZoneId != zone)
			{
				enemyKilled = false;
				SpawnNextEnemy();
			}
		}

		/// <summary>
		/// Time out or retreat: the boss leaves, the player farms on the last sub-stage and the
		/// fight button comes back.
		/// </summary>
		private void StageBossRoundLost()
		{
			battleState = BattleState.FARMING;
			HideBossRoundHUD();

			enemySpawnerScript.RemoveCurrentStageBoss();
			stageScript.SetAllowToFightStageBoss(true);
			stageScript.GotoLastSubStage();
			ShowFightButton();

			enemyKilled = false;
			SpawnSimpleEnemy();
		}

		private void RemoveCurrentFarmingEnemy()
		{
			enemySpawnerScript.RemoveCurrentSimpleEnemy();
			enemySpawnerScript.RemoveCurrenChestEnemy();
		}

		private void HideBossRoundHUD()
		{
			bossRoundTimeLeft = 0;
			stopBossRoundTimer = 0;
			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.HideStageBossTimerText();
				gameManagerHUDScript.DeActivateQuitStageBossButton();
			}
		}

		private void ShowFightButton()
		{
			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.ActivateStageBossButton();
			}
		}

		private void HideFightButton()
		{
			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.DeActivateStageBossButton();
			}
		}

		#endregion

		#region Daily dungeon

		/// <summary>
		/// The dungeon takes the screen: whatever was being fought leaves, the dungeon zone and its
		/// boss load and its timer runs.
		/// </summary>
		public void OnDailyDungeonStart(int dailyDungeonId)
		{
			if (battleState == BattleState.STAGE_BOSS)
			{
				enemySpawnerScript.RemoveCurrentStageBoss();
				stageScript.SetAllowToFightStageBoss(true);
				stageScript.GotoLastSubStage();
			}
			else
			{
				RemoveCurrentFarmingEnemy();
			}

			battleState = BattleState.DAILY_DUNGEON;
			currentEnemy = EnemyKind.DAILY_DUNGEON_BOSS;
			enemyKilled = false;
			returnFromDailyDungeon = false;
			HideFightButton();

			stageScript.LoadDailyDungeonZone();

			if (paused)
			{
				spawnPending = true;
			}
			else
			{
				enemySpawnerScript.SpawnDailyDungeonBoss(dailyDungeonId);
			}

			StartRoundTimer(dailyDungeonRoundTime);
		}

		private void DailyDungeonBossKilled()
		{
			HideBossRoundHUD();
			// The timer stops; the stage comes back once the boss's death animation ends.
			battleState = BattleState.FARMING;
			currentEnemy = EnemyKind.NONE;
			returnFromDailyDungeon = true;
			EventManager.TriggerEvent("onDailyDungeonBossDestroyed");
		}

		public void OnDailyDungeonCompleted(int dailyDungeonId)
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnDailyDungeonBossKilled();
			}
		}

		/// <summary>
		/// Lost or aborted: back to the stage at once.
		/// </summary>
		public void OnDailyDungeonFailed()
		{
			if (battleState == BattleState.DAILY_DUNGEON)
			{
				ReturnFromDailyDungeon();
			}
		}

		/// <summary>
		/// The dungeon hears the loss and answers with OnDailyDungeonFailed, which brings the stage
		/// back; without a dungeon in the scene the stage comes back here.
		/// </summary>
		private void EndDailyDungeon(string eventName)
		{
			EventManager.TriggerEvent(eventName);
			if (battleState == BattleState.DAILY_DUNGEON)
			{
				ReturnFromDailyDungeon();
			}
		}

		private void ReturnFromDailyDungeon()
		{
			battleState = BattleState.FARMING;
			HideBossRoundHUD();

			enemySpawnerScript.RemoveCurrentDailyDungeonBoss();
			stageScript.LoadPreviousZone();

			enemyKilled = false;
			StartBattle();
		}

		public void OnDailyDungeonReady()
		{
			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.ShowDailyDungeonEvent(stageScript.StageNumber, true);
			}
		}

		public void OnDailyDungeonDisabled()
		{
			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.HideDailyDungeonButton();
			}
		}

		public void OnDailyDungeonDiamondsReward(int diamondCount)
		{
			SpawnFairyDiamonds(diamondCount);
			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.ShowDiamondPresentPanel(string.Format(LanguajeManager.Instance.GetText("message.reward.diamonds"), diamondCount));
			}
		}

		/// <summary>
		/// One helper of a random kind.
		/// </summary>
		public void OnDailyDungeonHelperReward()
		{
			string[] helperNames = (helperManagerScript != null) ? helperManagerScript.GetHelperNamesForReward()
				: new string[]{HelperManager.GOLD_HELPER_NAME, HelperManager.RESET_SKILL_HELPER_NAME, HelperManager.KILL_ENEMY_HELPER_NAME, HelperManager.SHIELD_HELPER_NAME};
			string helperName = helperNames[UnityEngine.Random.Range(0, helperNames.Length)];
			// The helper shop shows the new count on its own (it refreshes its rows every frame).
			playerScript.AddHelper(helperName, 1);

			if (gameManagerHUDScript != null)
			{
				gameManagerHUDScript.ShowPerkPresentPanel(string.Format(LanguajeManager.Instance.GetText("commons.perks"), LanguajeManager.Instance.GetText(helperName)));
			}
		}

		/// <summary>
		/// A locked item of a hired hero; with none left, a hero weapon instead.
		/// </summary>
		public void OnDailyDungeonItemReward()
		{
			MiniHeroe theMiniHeroe = null;
			com.garlator.model.item.miniheroe.MiniHeroeItem theItem = MiniHeroesManager.Instance.GetItemLockedForReward(out theMiniHeroe);

			if (theItem != null)
			{
				if (gameManagerHUDScript != null)
				{
					gameManagerHUDScript.ShowItemPresentPanel(LanguajeManager.Instance.GetMiniHeroesItemsText(theItem.MiniheroeItemType.ToString()), theItem.UnlockedSprite);
				}
				return;
			}

			if (MiniHeroesWeaponManager.Instance != null)
			{
				MiniHeroeWeapon theWeapon = MiniHeroesWeaponManager.Instance.UnlockAWeapon();
				if (theWeapon != null)
				{
					foreach (IGameManager listener in gameManagerListeners)
					{
						listener.OnWeaponUnlocked();
					}
					if (gameManagerHUDScript != null && dailyDungeonScript != null)
					{
						gameManagerHUDScript.ShowItemPresentPanel(LanguajeManager.Instance.GetMiniHeroeWeaponText(theWeapon.WeaponName), dailyDungeonScript.heroeWeaponRewardSprite);
					}
				}
			}
		}

		#endregion

		#region Currency

		public void SpawnFairyCoins(double gold)
		{
			SpawnKillCoins(gold);
		}

		public void SpawnFairyDiamonds(double diamondCount)
		{
			if (currencySprayerScript != null)
			{
				currencySprayerScript.SpawnDiamonds((int)diamondCount);
			}
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnDiamondSpawned();
			}
		}

		public void SpawnPlatinumCoins(int coinCount)
		{
			if (currencySprayerScript != null)
			{
				currencySprayerScript.SpawnPlatinumCoins(coinCount);
			}
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlatinumCoinsSpawned();
			}
		}

		public void SpawnAmulets(int amuletCount)
		{
			if (currencySprayerScript != null)
			{
				currencySprayerScript.SpawnAmulets(amuletCount);
			}
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnAmuletSpawned();
			}
		}

		/// <summary>
		/// Passed on to the bank, which keeps the highest diamond factor.
		/// </summary>
		public void UpdateDiamondsFactor(double factor)
		{
			if (diamondBankScript != null)
			{
				diamondBankScript.UpdateDiamondsFactor(factor);
			}
		}

		#endregion

		#region Broadcasts

		private void BroadcastCoinsSpawned(double value)
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnCoinsSpawned(value);
			}
		}

		private void BroadcastEnemyKilled()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnEnemyKilled();
			}
		}

		private void BroadcastCriticalHit()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnCriticalHit();
			}
		}

		/// <summary>
		/// Parts that are also stage listeners share one OnStageCleared for both interfaces and
		/// already heard it from the stage, so they are skipped here.
		/// </summary>
		private void BroadcastStageCleared(int stageNumber)
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				IStage stageListener = listener as IStage;
				if (stageListener == null || !stageListeners.Contains(stageListener))
				{
					listener.OnStageCleared(stageNumber);
				}
			}
		}

		public void OnSkillUsed()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlayerSkillUsed();
			}
		}

		public void OnRageSkillUsed()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlayerRageSkillUsed();
			}
		}

		public void OnMegaHitSkillUsed()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlayerMegaHitSkillUsed();
			}
		}

		public void OnWarCrySkillUsed()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlayerWarCrySkillUsed();
			}
		}

		/// <summary>
		/// The critical hit skill also brings out a critical-click target to tap.
		/// </summary>
		public void OnCriticalHitSkillUsed()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlayerCriticalHitSkillUsed();
			}

			if (criticalClickManagerScript != null)
			{
				criticalClickManagerScript.SpawnCriticalClick();
			}
		}

		public void OnClonSkillUsed()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnPlayerClonSkillUsed();
			}
		}

		/// <summary>
		/// The hero raises onMegaShootFired when a held finger's charge fires the mega shot.
		/// </summary>
		private void OnMegaShootFired()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnMegaShootFired();
			}
		}

		#endregion

		#region ITapControl

		/// <summary>
		/// A tap on the battle area: counted as a click, and while golden time runs it spawns the
		/// tap's gold.
		/// </summary>
		public void OnTap(Vector3 tapPosition)
		{
			if (paused)
			{
				return;
			}

			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnClick();
			}

			if (spawnCurrencyOnClick && currencySprayerScript != null && !playerScript.IsCoinBagFull())
			{
				double gold = stageScript.BaseCoins * playerSkillManagerScript.PlayerTapGoldMultiplier;
				currencySprayerScript.SpawnCoins(1, gold);
				BroadcastCoinsSpawned(gold);
			}
		}

		public void OnTap()
		{
			OnTap(Vector3.zero);
		}

		/// <summary>
		/// Taps on a currency are collected by the currency itself.
		/// </summary>
		public void OnTapOverCurrency()
		{
			LoggerUtils.Instance.LogDebug("GameManager: tap over a currency");
		}

		/// <summary>
		/// Swipes move the hero and the camera, which listen to the tap control themselves.
		/// </summary>
		public void OnSwipe(Vector3 fingerPosition)
		{
			// Nothing to do for the battle: the swipe is theirs.
		}

		public void OnFingerDown()
		{
			// A held finger charges the hero's mega shot through the hand input, not here.
		}

		public void OnFingerUp()
		{
			// Released fingers are handled by the hero and the tap bonus.
		}

		/// <summary>
		/// The fairy raises onTap when it is caught; that tap never reaches the tap control.
		/// </summary>
		private void OnTapEvent()
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnClick();
			}
		}

		#endregion

		#region IMiniHeroeListener

		/// <summary>
		/// A hero killed in a boss round: its panel offers the revive for diamonds.
		/// </summary>
		public void HeroeDefeated(int heroeId)
		{
			if (descriptionPanelScript != null)
			{
				descriptionPanelScript.ShowMiniHeroeDeadInfoPanel(MiniHeroesManager.Instance.GetMiniHeroe(heroeId));
			}
		}

		public void HeroeRevived(int heroeId)
		{
			if (descriptionPanelScript != null)
			{
				descriptionPanelScript.HideMiniHeroeDeadInfoPanel();
			}
		}

		public void ShowMiniHeroesRevived(List<MiniHeroe> miniHeroesRevived)
		{
			if (descriptionPanelScript != null)
			{
				descriptionPanelScript.ShowMiniHeroesRevivedDescriptionPanel(miniHeroesRevived);
			}
		}

		public void OnMiniHeroeSkillUnlocked(int miniheroeId, int skillId)
		{
			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnMiniHeroeSkillUnlocked();
			}
		}

		// The hero factors below are kept by MiniHeroesManager, which listens to the same heroes;
		// this object reads them from the manager when it pays a kill or hits the enemy.

		public void OnMiniHeroeSkillActive(int miniheroeId, int skillId)
		{
		}

		public void OnMiniHeroeEvolved(int miniheroeId)
		{
		}

		public void IncreaseDPSDamageListener()
		{
		}

		public void IncreaseAllDamageFactor(double value)
		{
		}

		public void DecreaseAllDamageFactor(double value)
		{
		}

		public void IncreaseDPSToTapDamageFactor(double value)
		{
		}

		public void DecreaseDPSToTapDamageFactor(double value)
		{
		}

		public void IncreaseTapDamageFactor(double value)
		{
		}

		public void DecreaseTapDamageFactor(double value)
		{
		}

		public void IncreaseBossDamageFactor(double value)
		{
		}

		public void DecreaseBossDamageFactor(double value)
		{
		}

		public void IncreaseGoldFactor(double value)
		{
		}

		public void DecreaseGoldFactor(double value)
		{
		}

		public void IncreaseChestFactor(double value)
		{
		}

		public void DecreaseChestFactor(double value)
		{
		}

		public void IncreasePlayerCriticalDamage(double value)
		{
		}

		public void DecreasePlayerCriticalDamage(double value)
		{
		}

		public void IncreasePlayerCriticalHitChance(double value)
		{
		}

		public void DecreasePlayerCriticalHitChance(double value)
		{
		}

		#endregion

		#region ILoginReward

		public void OnDiamondLoginReward(double diamondCount)
		{
			SpawnFairyDiamonds(diamondCount);
		}

		public void OnKillEnemyLoginReward()
		{
			playerScript.AddHelper(typeof(KillEnemyHelper), 1);
		}

		public void OnAmuletLoginReward(double amuletCount)
		{
			SpawnAmulets((int)amuletCount);
		}

		public void OnPlatinumCoinLoginReward(double platinumCoins)
		{
			SpawnPlatinumCoins((int)platinumCoins);
		}

		#endregion

		#region IQuestListener

		public void OnQuestRewardUnclaimed()
		{
			ShowQuestAlert();
		}

		public void OnQuestUnlocked(AchievementProperty theAchievementProperty)
		{
			ShowQuestAlert();
		}

		public void OnAllQuestOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType)
		{
			ShowQuestAlert();
		}

		public void OnQuestRestarted()
		{
			ShowQuestAlert();
		}

		public void OnAllQuestsUnlocked()
		{
			LoggerUtils.Instance.LogDebug("GameManager: every quest is complete");
		}

		/// <summary>
		/// Quest rewards are paid in amulets.
		/// </summary>
		public void OnQuestRewardClaimed(double rewardValue)
		{
			playerScript.AddAmulets(rewardValue);
			if (inGameHUDScript != null)
			{
				inGameHUDScript.HideQuestAlert();
			}
		}

		public void OnQuestPanelActive()
		{
			if (inGameHUDScript != null)
			{
				inGameHUDScript.ShowQuestButton();
			}
		}

		private void ShowQuestAlert()
		{
			if (inGameHUDScript != null)
			{
				inGameHUDScript.ShowQuestAlert();
			}
		}

		#endregion

		#region IAchievementListener

		public void OnRewardUnclaimed()
		{
			ShowAchievementAlert();
		}

		public void OnAchievementUnlocked(AchievementProperty theAchievementProperty)
		{
			ShowAchievementAlert();
		}

		public void OnAllAchievementOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType)
		{
			ShowAchievementAlert();
		}

		public void OnAllAchievementsUnlocked()
		{
			ShowAchievementAlert();
		}

		public void OnSocialAchievementUnlocked(AchievementProperty theAchievementProperty)
		{
			LoggerUtils.Instance.LogDebug("GameManager: social achievement unlocked " + theAchievementProperty);
		}

		/// <summary>
		/// Achievement rewards are paid in diamonds, the currency the achievement list shows.
		/// </summary>
		public void OnRewardClaimed(double rewardValue)
		{
			playerScript.AddJewels(rewardValue);
			if (inGameHUDScript != null)
			{
				inGameHUDScript.HideAchievementAlert();
			}
		}

		private void ShowAchievementAlert()
		{
			if (inGameHUDScript != null)
			{
				inGameHUDScript.ShowAchievementAlert();
			}
		}

		#endregion

		#region IGameSession

		/// <summary>
		/// Once per session, hired heroes earn the gold they would have farmed while away.
		/// </summary>
		public void OnElapsedOffLineTimeVerified(double elapsedOffLineTime)
		{
			if (offLineRewardGiven || elapsedOffLineTime <= 0)
			{
				return;
			}
			offLineRewardGiven = true;

			if (MiniHeroesManager.Instance.GetMiniHeroesHiredCount() > 0)
			{
				double gold = Calculator.Reward(MiniHeroesManager.Instance.GetMiniHeroesDPS(), GetBaseCoins(), Calculator.EnemyStageHP(stageScript.StageNumber), elapsedOffLineTime);
				if (gold > 0)
				{
					SpawnFairyCoins(gold);
				}
			}
		}

		/// <summary>
		/// With the date known, the login reward opens if it was not claimed today, and the special
		/// events panel shows the dungeon when it is open.
		/// </summary>
		public void OnDateVerified(DateTime currentDate)
		{
			GameSessionData sessionData = GameSessionData.Instance;

			if (consecutiveLoginRewardsScript != null && sessionData != null)
			{
				if (sessionData.LastLoginRewardClaimedDate.Date < currentDate.Date)
				{
					consecutiveLoginRewardsScript.Init(sessionData.LoginsInARow);
				}
			}

			if (gameManagerHUDScript != null)
			{
				bool dungeonEnabled = dailyDungeonScript != null && dailyDungeonScript.DungeonEnabled;
				gameManagerHUDScript.ShowSpecialEventsPanel(stageScript.StageNumber, dungeonEnabled);
			}
		}

		/// <summary>
		/// The session already restarted the login streak; the date check above does the rest.
		/// </summary>
		public void OnMoreThanADayPassedSinceLastSession(int daysPassed)
		{
			LoggerUtils.Instance.LogDebug(string.Format("GameManager: {0} days since the last session", daysPassed));
		}

		#endregion

		#region Restart

		/// <summary>
		/// The reset skill asks for a restart: the popup shows the amulets it would give.
		/// </summary>
		private void OnRestartGameRequested()
		{
			int heroeLevels = playerScript.Level + MiniHeroesManager.Instance.GetMiniHeroesLevels();
			restartAmuletCount = Calculator.RestartGameAmuletCount(heroeLevels, stageScript.StageNumber, ArtifactManager.Instance.amuletBonus);

			if (descriptionPanelScript != null && descriptionPanelScript.RestartGameScript != null)
			{
				descriptionPanelScript.RestartGameScript.CurrentListener = this;
				descriptionPanelScript.ShowRestartGamePopup(restartAmuletCount);
			}
			else
			{
				RestartGame();
			}
		}

		public void OnRestartGameButtonClick()
		{
			RestartGame();
		}

		public void OnCancelRestartGameButtonClick()
		{
			restartAmuletCount = 0;
		}

		public void OnCloseRestartPopupButtonClick()
		{
			restartAmuletCount = 0;
		}

		/// <summary>
		/// Everything but diamonds, amulets, platinum coins, artifacts and helpers starts over; the
		/// amulets earned are added, then every part is saved.
		/// </summary>
		private void RestartGame()
		{
			battleState = BattleState.FARMING;
			currentEnemy = EnemyKind.NONE;
			enemyKilled = false;
			returnFromDailyDungeon = false;
			HideBossRoundHUD();

			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnRestartGame();
			}

			playerScript.AddAmulets(restartAmuletCount);
			restartAmuletCount = 0;

			playerScript.RestartPlayer();
			stageScript.RestartStage();
			enemySpawnerScript.RestartEnemySpawner();
			if (currencySprayerScript != null)
			{
				currencySprayerScript.RestartCurrencySprayer();
			}
			MiniHeroesManager.Instance.RestartMiniHeroes();
			if (MiniHeroesWeaponManager.Instance != null)
			{
				MiniHeroesWeaponManager.Instance.RestartWeapons();
			}
			playerSkillManagerScript.RestartSkills();
			if (fairyScript != null)
			{
				fairyScript.Restart();
			}
			if (chestScript != null)
			{
				chestScript.Restart();
			}

			int restartPoints = (GameSessionData.Instance != null) ? GameSessionData.Instance.RestartPoints : 0;
			if (ItemManager.Instance != null)
			{
				ItemManager.Instance.Restart(restartPoints);
			}
			if (questManagerScript != null)
			{
				questManagerScript.ResetQuestForRestartGame();
			}
			if (BonificationManager.Instance != null)
			{
				BonificationManager.Instance.ResetBonification();
				BonificationManager.Instance.CurrentStage = stageScript.StageNumber;
			}
			if (dailyDungeonScript != null)
			{
				dailyDungeonScript.CurrentStage = stageScript.StageNumber;
				dailyDungeonScript.SessionRestartPoints = restartPoints;
			}

			SaveGame();

			foreach (IGameManager listener in gameManagerListeners)
			{
				listener.OnGameRestartCompleted();
			}

			if (descriptionPanelScript != null)
			{
				descriptionPanelScript.HideRestartGamePopup();
			}

			StartBattle();
		}

		#endregion

		#region Pause and save

		/// <summary>
		/// Pauses every registered part.
		/// </summary>
		public void Pause()
		{
			if (pauseGameScript != null && !paused)
			{
				pauseGameScript.Pause();
			}
		}

		public void Resume()
		{
			if (pauseGameScript != null && paused)
			{
				pauseGameScript.Resume();
			}
		}

		public void OnPauseGame()
		{
			paused = true;
		}

		public void OnResumeGame()
		{
			paused = false;
			SpawnPendingEnemy();
		}

		/// <summary>
		/// Saves every part that keeps state in the database.
		/// </summary>
		public void SaveGame()
		{
			playerScript.SavePlayer();
			playerSkillManagerScript.Save();
			stageScript.SaveStage();
			MiniHeroesManager.Instance.SaveMiniHeroes();
			if (MiniHeroesWeaponManager.Instance != null)
			{
				MiniHeroesWeaponManager.Instance.SaveWeapons();
			}
			ArtifactManager.Instance.Save();
			if (ItemManager.Instance != null)
			{
				ItemManager.Instance.SaveItems();
			}
			if (PotionManager.Instance != null)
			{
				PotionManager.Instance.SavePotions();
			}
			if (IngredientManager.Instance != null)
			{
				IngredientManager.Instance.SaveIngredients();
			}
			if (RecipesManager.Instance != null)
			{
				RecipesManager.Instance.SaveRecipes();
			}
			if (achievementManagerScript != null)
			{
				achievementManagerScript.SaveAchievements();
			}
			if (dailyDungeonScript != null && dailyDungeonScript.SessionCurrentDate != default(DateTime))
			{
				// The dungeon model is loaded once the date is verified; before that nothing changed.
				dailyDungeonScript.SaveDailyDungeon();
			}
			if (diamondBankScript != null)
			{
				diamondBankScript.SaveBank();
			}
			if (optionsScript != null)
			{
				optionsScript.SaveOptions();
			}
			if (ScreenHelperManager.Instance != null)
			{
				ScreenHelperManager.Instance.SaveTutorial();
			}

			GameSessionData sessionData = GameSessionData.Instance;
			if (questManagerScript != null)
			{
				questManagerScript.SaveQuest();
				if (sessionData != null)
				{
					sessionData.QuestTimer = questManagerScript.QuestCurrentTimer;
				}
			}
			// Save adds the session's time and gold to the totals, so it runs once, on quit; the
			// other saves only store the session (GameSessionData.Load writes it).
			if (sessionData != null)
			{
				if (quitting)
				{
					sessionData.Save();
				}
				else
				{
					sessionData.Load();
				}
			}
		}

		/// <summary>
		/// The exit popup's OK: save, then quit.
		/// </summary>
		public void QuitApplication()
		{
			quitting = true;
			SaveGame();
			Application.Quit();
		}

		#endregion
	}
}
