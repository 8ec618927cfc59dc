using System.Collections.Generic;
using com.garlator;
using com.garlator.advertisement;
using com.garlator.clicker.minigame;
using com.garlator.clicker.model.craft.potion;
using com.garlator.clicker.model.explosion;
using com.garlator.clicker.space.model.aura;
using com.garlator.clicker.space.model.combo;
using com.garlator.clicker.space.model.controller.enemy;
using com.garlator.clicker.space.model.spirit;
using com.garlator.clicker.space.model.weapon;
using com.garlator.clicker.space.model.weapons.bullet;
using com.garlator.controller.camera;
using com.garlator.littleheroes.model.controller.character;
using com.garlator.model.chest;
using com.garlator.model.controller.input;
using com.garlator.model.controller.tap;
using com.garlator.model.currency;
using com.garlator.model.currency.bag;
using com.garlator.model.enemy;
using com.garlator.model.fairy;
using com.garlator.model.options;
using com.garlator.model.player;
using com.garlator.model.present;
using com.garlator.model.session;
using com.garlator.model.stage;
using com.garlator.model.zone;
using com.garlator.pool;
using com.garlator.retroclicker.model.armor;
using com.garlator.retroclicker.model.helmet;
using com.garlator.spawner.enemy;
using com.garlator.storage;
using com.garlator.ui;
using com.garlator.ui.panel.label;
using com.garlator.util.languaje;
using com.garlator.utils.logger;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
	/// <summary>
	/// The battle: camera, event system, storage and the other singletons, the stage and its zones,
	/// the enemy spawner with its pools and enemy prefabs, the hero with wands, mega shots and
	/// bullet prefabs, currency pools, pickups and bags, damage texts, explosions, combo, fairy,
	/// chest, the input objects and the battle HUDs.
	/// </summary>
	public partial class SceneBuilder
	{
		/// <summary>Where the hero stands; shots fly along +z to the enemy.</summary>
		public static readonly Vector3 HeroPosition = new Vector3(0f, 0f, 0f);
		/// <summary>Where enemies stand.</summary>
		public static readonly Vector3 EnemyPosition = new Vector3(0f, 0f, 6f);

		/// <summary>
		/// The three roots every Build step parents under; BuildBattle sets them before any step
		/// runs, and the Meta steps and BuildGameManager read them too.
		/// </summary>
		private GameObject managers;
		private GameObject world;
		private GameObject canvas;

		private Player player;
		private PlayerSkillManager playerSkillManager;
		private Stage stage;
		private EnemySpawner enemySpawner;
		private Options options;
		private CurrencySprayer currencySprayer;
		private CriticalClickManager criticalClickManager;
		private Fairy fairy;
		private Chest chest;
		private PauseGame pauseGame;
		private TapControl tapControl;
		private HandInput handInput;
		private CameraController cameraController;
		private GameSessionData gameSessionData;

		private GameManagerHUD gameManagerHUD;
		private InGameHUD inGameHUD;
		private DpsHUD dpsHUD;
		private PresentPanel presentPanel;
		private CurrencyHUD coinHUD;
		private AmuletCurrencyHUD amuletHUD;
		private DiamondCurrencyHUD diamondHUD;
		private PlatinumCoindCurrencyHUD platinumHUD;

		/// <summary>
		/// Order matters: BuildBattleHUDs makes the "HUD" child that BuildStage, BuildEnemies and
		/// later steps find by name, plus the currency HUDs and present panel that BuildHero and
		/// BuildFairyAndChest hand on; BuildSingletons makes options before anything reads it.
		/// </summary>
		private void BuildBattle()
		{
			managers = Root("Managers");
			world = Root("World");
			canvas = Root("Canvas");

			BuildCameraAndInput();
			BuildSingletons();
			BuildBattleHUDs();
			BuildStage();
			BuildEnemies();
			BuildHero();
			BuildCurrencies();
			BuildEffects();
			BuildFairyAndChest();
		}

		private void BuildCameraAndInput()
		{
			// Only this camera is tagged MainCamera, which is the tag Camera.main looks for.
			GameObject cameraObject = Child("Main Camera", world);
			cameraObject.tag = "MainCamera";
			Camera theCamera = cameraObject.AddComponent<Camera>();
			cameraObject.AddComponent<CameraShake>();
			cameraController = cameraObject.AddComponent<CameraController>();
			cameraController.theCamera = theCamera;

			// Without an EventSystem in the scene, UI buttons receive no clicks.
			Add<EventSystem>("EventSystem", world);

			// The battle area the player touches: TapControl needs a 2D collider of its own.
			GameObject tapArea = Child("TapArea", world);
			// The box takes the screen size in pixels as world units, so a 1920x1080 screen gives
			// a box 1920 by 1080 units; it is read once here and does not follow later resolution
			// changes.
			tapArea.AddComponent<BoxCollider2D>().size = new Vector2(Screen.width, Screen.height);
			tapControl = tapArea.AddComponent<TapControl>();
			handInput = tapArea.AddComponent<HandInput>();
		}

		private void BuildSingletons()
		{
			// BuildBank finds StorageManager and AdManager under managers by these object names,
			// so keep the names unchanged.
			Add<StorageManager>("StorageManager", managers);
			Add<EventManager>("EventManager", managers);
			Add<CurrencyHelper>("CurrencyHelper", managers);
			LanguajeManager languajes = Add<LanguajeManager>("LanguajeManager", managers);
			Add<SoundManager>("SoundManager", managers);
			Add<LoggerUtils>("LoggerUtils", managers);
			Add<PopupManager>("PopupManager", managers);
			ResourceLoader resources = Add<ResourceLoader>("ResourceLoader", managers);
			// Each list is that many copies of the same BlankSprite; the count alone sets its
			// length.
			resources.bankItemSprites = Sprites(6);
			resources.ingredientSprites = Sprites(46);
			resources.potionSprites = Sprites(14);
			resources.miniheroeItemSprites = Sprites(70);
			options = Add<Options>("Options", managers);
			// Options is added just above, so the language manager gets a live reference.
			languajes.optionScript = options;
			gameSessionData = Add<GameSessionData>("GameSessionData", managers);
			pauseGame = Add<PauseGame>("PauseGame", managers);
			Add<AdManager>("AdManager", managers);
			MessageTextPoolerScript messagePooler = Add<MessageTextPoolerScript>("MessageTextPooler", managers);
			// Three messages; each needs its Animator, a fadePanel, and a fadeText inside that
			// panel.
			messagePooler.messages = new FadingMessage[3];
			for (int i = 0; i < messagePooler.messages.Length; i++)
			{
				FadingMessage message = Add<FadingMessage>("Message" + i, messagePooler.gameObject);
				message.gameObject.AddComponent<Animator>();
				message.fadePanel = Child("fadePanel", message.gameObject);
				message.fadeText = Add<UnityEngine.UI.Text>("fadeText", message.fadePanel);
				messagePooler.messages[i] = message;
			}
		}

		/// <summary>
		/// Returns a new list each call; a count of zero or less gives an empty list.
		/// </summary>
		private static List<Sprite> Sprites(int count)
		{
			List<Sprite> sprites = new List<Sprite>();
			for (int i = 0; i < count; i++)
			{
				sprites.Add(BlankSprite);
			}
			return sprites;
		}

		/// <summary>
		/// Everything built here sits under "HUD"; later steps look that object up by this exact
		/// name.
		/// </summary>
		private void BuildBattleHUDs()
		{
			GameObject hud = Child("HUD", canvas);
			gameManagerHUD = Add<GameManagerHUD>("GameManagerHUD", hud);
			gameManagerHUD.gameObject.AddComponent<CanvasGroup>();
			// The boss round buttons' onClick handlers.
			gameManagerHUD.fightStageBossButton = Add<UnityEngine.UI.Button>("FightButton", gameManagerHUD.gameObject);
			gameManagerHUD.quitFightStageBossButton = Add<UnityEngine.UI.Button>("RetreatButton", gameManagerHUD.gameObject);
			// The labels sit on their buttons and the timer text in its panel, so they go with them.
			gameManagerHUD.figthButtonLabel = Add<UnityEngine.UI.Text>("Label", gameManagerHUD.fightStageBossButton.gameObject);
			gameManagerHUD.retreatButtonLabel = Add<UnityEngine.UI.Text>("Label", gameManagerHUD.quitFightStageBossButton.gameObject);
			gameManagerHUD.timerPanel = Child("TimerPanel", gameManagerHUD.gameObject);
			gameManagerHUD.timerPanel.AddComponent<CanvasGroup>();
			gameManagerHUD.stageBossTimerText = Add<UnityEngine.UI.Text>("TimerText", gameManagerHUD.timerPanel);
			presentPanel = Add<PresentPanel>("PresentPanel", hud);
			PopupPanel(presentPanel, "presentPanelGO", "presentText");
			// This same presentPanel is later given to the fairy, the chest and every present.
			gameManagerHUD.presentPanelScript = presentPanel;

			inGameHUD = Add<InGameHUD>("InGameHUD", hud);
			dpsHUD = Add<DpsHUD>("DpsHUD", hud);
			dpsHUD.gameObject.AddComponent<CanvasGroup>();
			// Each readout's value and label sit in the panel that its CanvasGroup shows and hides.
			foreach (string[] readout in new string[][] { new[] { "playerDPSPanel", "playerDPSText", "playerDPSLabel" }, new[] { "heroesDPSPanel", "miniHeroesDPSText", "miniheroesDamageLabel" }, new[] { "fairyDPSPanel", "fairyDPSText", "fairyDamageLabel" }, new[] { "currentDPSPanel", "currentDPSText", "currentDPSLabel" } })
			{
				// readout[0] names the panel, readout[1] its value text and readout[2] its label;
				// keep that order in each row.
				GameObject readoutPanel = PopupPanel(dpsHUD, readout[0], readout[1], readout[2]);
				readoutPanel.AddComponent<CanvasGroup>();
				readoutPanel.SetActive(true);
			}

			// These four HUDs must exist before BuildHero hands them to the player.
			coinHUD = Add<CoinCurrencyHUD>("CoinHUD", hud);
			coinHUD.gameObject.AddComponent<CanvasGroup>();
			diamondHUD = Add<DiamondCurrencyHUD>("DiamondHUD", hud);
			diamondHUD.gameObject.AddComponent<CanvasGroup>();
			amuletHUD = Add<AmuletCurrencyHUD>("AmuletHUD", hud);
			amuletHUD.gameObject.AddComponent<CanvasGroup>();
			platinumHUD = Add<PlatinumCoindCurrencyHUD>("PlatinumCoinHUD", hud);
			platinumHUD.gameObject.AddComponent<CanvasGroup>();
		}

		private void BuildStage()
		{
			GameObject stageObject = Child("Stage", world);
			stageObject.AddComponent<Animator>();
			stageObject.AddComponent<CanvasGroup>();
			stage = stageObject.AddComponent<Stage>();
			// Find gives null if BuildBattleHUDs has not yet made "HUD".
			StageHUD stageHUD = Add<StageHUD>("StageHUD", Find(canvas, "HUD"));
			stageHUD.gameObject.AddComponent<CanvasGroup>();
			stage.stageHUD = stageHUD;
			stage.stageBossAlertPanel = Add<StageBossPanel>("StageBossPanel", Find(canvas, "HUD"));
			stage.unlockZonePanel = Child("UnlockZonePanel", Find(canvas, "HUD"));
			Labels<ZonePanelLabels>(stage.unlockZonePanel, stage.unlockZonePanel.AddComponent<UnlockZonePanel>(), "unlockedText", "unlockedLabel");
			stage.unlockZonePanel.AddComponent<Animator>();
			stage.unlockZonePanel.AddComponent<CanvasGroup>();

			GameObject zonesObject = Child("Zones", world);
			stage.currentZoneContainer = zonesObject.transform;
			// Zones 0 to 9 have id, number and list index all equal; the daily dungeon zone takes
			// id 10 and stays out of this list.
			stage.zones = new List<GameObject>();
			for (int i = 0; i < 10; i++)
			{
				Zone zone = Add<Zone>("Zone" + i, zonesObject);
				Set(zone, "zoneId", i);
				Set(zone, "zoneNumber", i);
				Set(zone, "zoneName", "zone.name." + i);
				stage.zones.Add(zone.gameObject);
			}
			Zone dailyDungeonZone = Add<Zone>("DailyDungeonZone", zonesObject);
			Set(dailyDungeonZone, "zoneId", 10);
			Set(dailyDungeonZone, "zoneNumber", 10);
			Set(dailyDungeonZone, "zoneName", "zone.dailydungeon");
			stage.dailyDungeonZone = dailyDungeonZone.gameObject;
		}

		/// <summary>
		/// Transform.Find without a slash looks only at direct children, so this finds "HUD" under
		/// canvas but nothing deeper; a missing name gives null.
		/// </summary>
		private static GameObject Find(GameObject root, string name)
		{
			Transform t = root.transform.Find(name);
			return t != null ? t.gameObject : null;
		}

		private void BuildEnemies()
		{
			GameObject spawnerObject = Child("EnemySpawner", world);
			enemySpawner = spawnerObject.AddComponent<EnemySpawner>();
			GameObject container = Child("Enemies", world);
			enemySpawner.enemyContainer = container.transform;
			enemySpawner.enemyHUDScript = Add<EnemyHUD>("EnemyHUD", Find(canvas, "HUD"));

			// Only the chest pool passes true, which sets isChest on each of its prefabs.
			enemySpawner.simpleEnemyPool = EnemyPool<SimpleEnemy>("SimpleEnemyPool", spawnerObject, container, "enemy.simple", false);
			enemySpawner.bossEnemyPool = EnemyPool<BossEnemy>("BossEnemyPool", spawnerObject, container, "enemy.boss", false);
			enemySpawner.chestEnemyPool = EnemyPool<ChestEnemy>("ChestEnemyPool", spawnerObject, container, "enemy.chest", true);
			// A single prefab, neither pooled nor split by zone.
			enemySpawner.dailyDungeonBossPrefab = EnemyPrefab<BossEnemy>("DailyDungeonBoss", "daily.dungeon.1", false);
		}

		/// <summary>A pool with two enemy prefabs per zone (the pool is ready once two exist).</summary>
		private EnemyPoolScript EnemyPool<T>(string name, GameObject parent, GameObject container, string enemyName, bool chest) where T : Enemy
		{
			EnemyPoolScript pool = Add<EnemyPoolScript>(name, parent);
			pool.enemyContainer = container.transform;
			// The field name comes from the index, zone0EnemyGameObjects up to
			// zone9EnemyGameObjects, matching the ten zones built in BuildStage.
			for (int zone = 0; zone < 10; zone++)
			{
				List<GameObject> list = new List<GameObject>();
				for (int i = 0; i < 2; i++)
				{
					// For "SimpleEnemyPool", zone 3 and i 1 this names the prefab
					// "SimpleEnemy3_1".
					list.Add(EnemyPrefab<T>(name.Replace("Pool", "") + zone + "_" + i, enemyName, chest));
				}
				Set(pool, "zone" + zone + "EnemyGameObjects", list);
			}
			return pool;
		}

		private GameObject EnemyPrefab<T>(string name, string enemyName, bool chest) where T : Enemy
		{
			GameObject prefab = Prefab(name);
			// "Enemy" must be a tag defined in the project; Unity throws when a GameObject gets an
			// undefined tag. The same holds for the bullet, currency and bag tags below.
			prefab.tag = "Enemy";
			prefab.transform.position = EnemyPosition;
			// A 2-unit cube around EnemyPosition, so it spans z 5 to 7.
			prefab.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
			EnemySingleController controller = prefab.AddComponent<EnemySingleController>();
			controller.isChest = chest;
			controller.explosionSize = EnemyController.ExplosionSize.SMALL;
			T enemy = prefab.AddComponent<T>();
			enemy.enemyName = enemyName;
			return prefab;
		}

		private void BuildHero()
		{
			GameObject playerObject = Child("Player", world);
			player = playerObject.AddComponent<Player>();
			player.coinCurrencyHUD = coinHUD;
			player.diamondCurrencyHUD = diamondHUD;
			player.amuletCurrencyHUD = amuletHUD;
			player.platinumCurrencyHUD = platinumHUD;
			player.dpsHUD = dpsHUD;

			GameObject hero = Child("Hero", world);
			hero.transform.position = HeroPosition;
			PlayerController controller = hero.AddComponent<PlayerController>();
			player.playerControllerInterface = controller;
			controller.fireRate = 0.5f;

			// Body 0 is the hero; bodies 1.. are the potion transformations (body index = potion id).
			List<MyCharacterController> bodies = new List<MyCharacterController>();
			bodies.Add(Add<EduController>("Body0", hero));
			bodies.Add(Add<PlayerDragonController>("Body1", hero));
			bodies.Add(Add<PlayerGhostController>("Body2", hero));
			bodies.Add(Add<PlayerGolemController>("Body3", hero));
			bodies.Add(Add<PlayerGorgonController>("Body4", hero));
			bodies.Add(Add<PlayerPlantController>("Body5", hero));
			bodies.Add(Add<PlayerQueenWormController>("Body6", hero));
			bodies.Add(Add<PlayerReaperController>("Body7", hero));
			bodies.Add(Add<PlayerThreeController>("Body8", hero));
			bodies.Add(Add<PlayerWildBoardController>("Body9", hero));
			bodies.Add(Add<PlayerDeadKnightController>("Body10", hero));
			// The array index is the body index: eleven entries, 0 for the hero and 1 to 10 for
			// the potions.
			controller.controllers = bodies.ToArray();

			// One prefab each, shared by every wand that shoots it.
			GameObject bullet = BulletPrefab("Bullet", "PlayerBullet");
			GameObject megaBullet = BulletPrefab("MegaShotBullet", "MegaShotBullet");
			// Each potion body brings its own weapons, as its prefab does.
			for (int i = 1; i < bodies.Count; i++)
			{
				// Every potion body gets weapon ids 0 and 100 in white; names repeat across
				// bodies, but each wand is a separate child of its own body.
				Set(bodies[i], "simpleAttack", Wand("Wand", bodies[i].gameObject, 0, Color.white, bullet));
				Set(bodies[i], "megaAttack", Wand("MegaShot", bodies[i].gameObject, 100, Color.white, megaBullet));
			}

			// Wand 0 is the hero's own; 10-12 are the attack items.
			controller.wands = new Weapon[]
			{
				Wand("Wand0", hero, 0, Color.blue, bullet),
				Wand("Wand10", hero, 10, Color.red, bullet),
				Wand("Wand11", hero, 11, Color.white, bullet),
				Wand("Wand12", hero, 12, Color.blue, bullet),
			};
			// Mega shot ids run 100 to 102; this array and chargeVFXs both go blue, red, white.
			controller.megaShotWeapons = new Weapon[]
			{
				Wand("MegaShotBlue", hero, 100, Color.blue, megaBullet),
				Wand("MegaShotRed", hero, 101, Color.red, megaBullet),
				Wand("MegaShotWhite", hero, 102, Color.white, megaBullet),
			};
			controller.chargeVFXs = new GameObject[]
			{
				Child("ChargeBlue", hero), Child("ChargeRed", hero), Child("ChargeWhite", hero)
			};

			// The item parts: helmets (hair 1-3), armours (0 and 4-6), wisps (7-9), auras (13-15).
			List<Helmet> helmets = new List<Helmet>();
			for (int id = 1; id <= 3; id++)
			{
				Helmet helmet = Add<Helmet>("Helmet" + id, hero);
				helmet.helmetId = id;
				helmets.Add(helmet);
			}
			controller.helmets = helmets.ToArray();
			List<Armor> armors = new List<Armor>();
			// Armour ids skip 1 to 3, which the helmets use.
			foreach (int id in new int[] { 0, 4, 5, 6 })
			{
				Armor armor = Add<Armor>("Armor" + id, hero);
				armor.armorId = id;
				armors.Add(armor);
			}
			controller.armors = armors.ToArray();
			List<Spirit> wisps = new List<Spirit>();
			for (int id = 7; id <= 9; id++)
			{
				Spirit wisp = Add<Spirit>("Wisp" + id, hero);
				wisp.spiritId = id;
				// Each wisp starts with an empty weapon list rather than null.
				wisp.weapons = new List<BulletWeapon>();
				wisps.Add(wisp);
			}
			controller.wisps = wisps.ToArray();
			List<Aura> auras = new List<Aura>();
			for (int id = 13; id <= 15; id++)
			{
				Aura aura = Add<Aura>("Aura" + id, hero);
				aura.auraId = id;
				auras.Add(aura);
			}
			controller.auras = auras.ToArray();
			controller.moveAround = hero.AddComponent<MoveAround>();
		}

		private GameObject BulletPrefab(string name, string tag)
		{
			GameObject prefab = Prefab(name);
			prefab.tag = tag;
			prefab.AddComponent<AudioSource>();
			prefab.AddComponent<BoxCollider>();
			Bullet bullet = prefab.AddComponent<Bullet>();
			bullet.speed = 15;
			bullet.lifeTime = 1f;
			return prefab;
		}

		/// <summary>A weapon that shoots pooled bullets from the hero along +z.</summary>
		private static Weapon Wand(string name, GameObject hero, int weaponId, Color color, GameObject bullet)
		{
			// Each wand has its own pool, keeps its bullets under itself and has one spawn point.
			GameObject wandObject = Child(name, hero);
			NewObjectPoolerScript pool = wandObject.AddComponent<NewObjectPoolerScript>();
			pool.pooledGameObject = bullet;
			pool.container = wandObject.transform;
			BulletWeapon wand = wandObject.AddComponent<BulletWeapon>();
			wand.weaponId = weaponId;
			wand.weaponColor = color;
			wand.bulletSpawnPoints = new Transform[] { Child("SpawnPoint", wandObject).transform };
			wand.shootSound = wandObject.AddComponent<AudioSource>();
			return wand;
		}

		private void BuildCurrencies()
		{
			GameObject sprayerObject = Child("CurrencySprayer", world);
			currencySprayer = sprayerObject.AddComponent<CurrencySprayer>();
			currencySprayer.currencySpawnPoint = Child("CurrencySpawnPoint", sprayerObject);
			// Currency sprays from the spot where enemies stand.
			currencySprayer.currencySpawnPoint.transform.position = EnemyPosition;
			GameObject pickups = Child("Pickups", world);

			currencySprayer.coinPool = CurrencyPool<Coin>("CoinPool", sprayerObject, pickups, "Coin");
			currencySprayer.diamondPool = CurrencyPool<Diamond>("DiamondPool", sprayerObject, pickups, "Diamond");
			currencySprayer.amuletPool = CurrencyPool<Amulet>("AmuletPool", sprayerObject, pickups, "Amulet");
			currencySprayer.platinumCoinPool = CurrencyPool<PlatinumCoin>("PlatinumCoinPool", sprayerObject, pickups, "PlatinumCoin");
			currencySprayer.ingredientPool = CurrencyPool<Ingredients>("IngredientPool", sprayerObject, pickups, "Ingredient");

			// The bags sit above the field: y 8 on the left and right, y 10 on the left, right and
			// centre.
			currencySprayer.coinBag = Bag<CoinBag>("CoinBag", new Vector3(-3f, 8f, 0f));
			currencySprayer.diamondBag = Bag<DiamondBag>("DiamondBag", new Vector3(3f, 8f, 0f));
			currencySprayer.amuletBag = Bag<AmuletBag>("AmuletBag", new Vector3(-3f, 10f, 0f));
			currencySprayer.platinumCoinBag = Bag<PlatinumCoinBag>("PlatinumCoinBag", new Vector3(3f, 10f, 0f));
			currencySprayer.ingredientBag = Bag<IngredientBag>("IngredientBag", new Vector3(0f, 10f, 0f));
		}

		private CurrencyPooler CurrencyPool<T>(string name, GameObject parent, GameObject container, string tag) where T : Currency
		{
			CurrencyPooler pool = Add<CurrencyPooler>(name, parent);
			// The prefab's name and tag are both the tag string, e.g. "Coin".
			GameObject prefab = Prefab(tag);
			prefab.tag = tag;
			prefab.AddComponent<BoxCollider>();
			prefab.AddComponent<T>();
			pool.pooledGameObject = prefab;
			// Twenty copies per currency to start; willGrow lets the pool go past that.
			pool.pooledAmount = 20;
			pool.willGrow = true;
			pool.container = container.transform;
			return pool;
		}

		private T Bag<T>(string name, Vector3 position) where T : CurrencyBag
		{
			GameObject bag = Child(name, world);
			// The tag is the bag's name, so each bag name must also be a defined tag.
			bag.tag = name;
			bag.transform.position = position;
			bag.AddComponent<BoxCollider>();
			return bag.AddComponent<T>();
		}

		private void BuildEffects()
		{
			GameObject effects = Child("Effects", world);

			TextSprayer texts = Add<TextSprayer>("TextSprayer", effects);
			texts.spawnPoint = Child("TextSpawnPoint", texts.gameObject).transform;
			texts.spawnPoint.position = EnemyPosition;
			texts.normalTextPoolScript = TextPool("NormalTextPool", texts.gameObject);
			texts.mediumTextPoolScript = TextPool("MediumTextPool", texts.gameObject);
			texts.bigTextPoolScript = TextPool("BigTextPool", texts.gameObject);
			texts.rewardTextPoolScript = TextPool("RewardTextPool", texts.gameObject);
			texts.currencyTextPoolScript = TextPool("CurrencyTextPool", texts.gameObject);

			ExplosionManager explosions = Add<ExplosionManager>("ExplosionManager", effects);
			explosions.enemyExplosionPool = EffectPool("EnemyExplosionPool", explosions.gameObject);
			explosions.bossExplosionPool = EffectPool("BossExplosionPool", explosions.gameObject);
			explosions.spellExplosionPool = EffectPool("SpellExplosionPool", explosions.gameObject);
			explosions.goldCoinExplosionPool = EffectPool("GoldCoinExplosionPool", explosions.gameObject);
			explosions.diamondExplosionPool = EffectPool("DiamondExplosionPool", explosions.gameObject);
			// The four spell colours are plain prefabs, not pools.
			explosions.spellExplosionBlue = EffectPrefab("SpellExplosionBlue");
			explosions.spellExplosionRed = EffectPrefab("SpellExplosionRed");
			explosions.spellExplosionWhite = EffectPrefab("SpellExplosionWhite");
			explosions.spellExplosionGreen = EffectPrefab("SpellExplosionGreen");

			ComboHelper combo = Add<ComboHelper>("ComboHelper", effects);
			combo.comboPanel = Add<ComboPanel>("ComboPanel", Find(canvas, "HUD")).gameObject;

			GameObject critical = Child("CriticalClickManager", effects);
			NewObjectPoolerScript criticalPool = critical.AddComponent<NewObjectPoolerScript>();
			GameObject click = Prefab("CriticalClick");
			click.AddComponent<BoxCollider>();
			click.AddComponent<CriticalClick>();
			criticalPool.pooledGameObject = click;
			critical.AddComponent<CriticalClickSprayer>();
			criticalClickManager = critical.AddComponent<CriticalClickManager>();
		}

		private ScreenTextPoolerScript TextPool(string name, GameObject parent)
		{
			ScreenTextPoolerScript pool = Add<ScreenTextPoolerScript>(name, parent);
			// Replace drops "Pool" from the name: "NormalTextPool" gives the prefab "NormalText".
			GameObject prefab = Prefab(name.Replace("Pool", ""));
			prefab.AddComponent<TextMesh>();
			prefab.AddComponent<Animator>();
			// A damage text goes back to its pool once its float-up is over.
			prefab.AddComponent<InactiveByTime>().lifeTime = 1f;
			pool.pooledGameObject = prefab;
			pool.container = pool.transform;
			return pool;
		}

		private NewObjectPoolerScript EffectPool(string name, GameObject parent)
		{
			NewObjectPoolerScript pool = Add<NewObjectPoolerScript>(name, parent);
			// "EnemyExplosionPool" gives the prefab "EnemyExplosion".
			pool.pooledGameObject = EffectPrefab(name.Replace("Pool", ""));
			pool.container = pool.transform;
			return pool;
		}

		private GameObject EffectPrefab(string name)
		{
			GameObject prefab = Prefab(name);
			prefab.AddComponent<ParticleSystem>();
			prefab.AddComponent<AudioSource>();
			// An explosion goes back to its pool once it has played.
			prefab.AddComponent<InactiveByTime>().lifeTime = 1f;
			return prefab;
		}

		private void BuildFairyAndChest()
		{
			GameObject fairyObject = Child("Fairy", world);
			fairyObject.AddComponent<SpriteRenderer>();
			// It leaves for the "Respawn" collider above the screen, which sends it back to waiting.
			GameObject respawn = Child("Respawn", world);
			respawn.tag = "Respawn";
			// y 12 is above the highest bag at y 10.
			respawn.transform.position = new Vector3(0f, 12f, 0f);
			// Both this and the fairy use 2D colliders; 2D and 3D colliders never touch each
			// other, so changing only one kind stops them meeting.
			respawn.AddComponent<BoxCollider2D>();
			fairyObject.AddComponent<MoveTo>().target = respawn.transform;
			fairyObject.AddComponent<MovingBird>();
			fairyObject.AddComponent<BoxCollider2D>();
			fairy = fairyObject.AddComponent<Fairy>();
			// Fairy and chest each get their own set of present objects, but both show them in the
			// one presentPanel.
			fairy.presents = Presents("FairyPresents", fairyObject);
			fairy.presentTextPanel = presentPanel;

			GameObject chestObject = Child("Chest", world);
			chestObject.AddComponent<BoxCollider>();
			chestObject.AddComponent<AudioSource>();
			chest = chestObject.AddComponent<Chest>();
			chest.presents = Presents("ChestPresents", chestObject);
			chest.presentTextPanel = presentPanel;
		}

		/// <summary>One of each present; the first (small gold) is the fallback.</summary>
		private List<Present> Presents(string name, GameObject parent)
		{
			GameObject holder = Child(name, parent);
			List<Present> presents = new List<Present>();
			// List order is kept, so index 0 must stay SmallGold, the fallback.
			presents.Add(Add<SmallGoldPresent>("SmallGold", holder));
			presents.Add(Add<DiamonPresent>("Diamond", holder));
			presents.Add(Add<TapDamagePresent>("TapDamage", holder));
			presents.Add(Add<CriticalChancePresent>("CriticalChance", holder));
			presents.Add(Add<ClonPresent>("Clon", holder));
			presents.Add(Add<VideoGoldPresent>("VideoGold", holder));
			presents.Add(Add<VideoDiamondPresent>("VideoDiamond", holder));
			presents.Add(Add<VideoGoldenTimePresent>("VideoGoldenTime", holder));
			foreach (Present present in presents)
			{
				// presentPanel must already be built, or every present gets null.
				present.presentTextPanel = presentPanel;
			}
			return presents;
		}
	}
}
