/*
 * Tracks one current enemy among simple enemies, stage bosses, chest enemies and daily dungeon
 * bosses. The first three come from zone-aware pools, and the daily dungeon boss is instantiated
 * from a prefab. Every pool change (Init, OnZoneChanged, RestartEnemySpawner) clears the canPool
 * flags. Within this class only the matching onPoolReady callback sets a flag back, and requests
 * made meanwhile wait in spawnQueue until that callback replays the first one. Each successful
 * spawn records the enemy's GameObject and script, clears the references to the other types and
 * hides the portal effect that pool changes show. Boss HP scales by (1 + bossHPFactor), and
 * HitCurrentEnemy scales damage against bosses.
 */
using com.garlator.model.enemy;
using UnityEngine;
using System.Collections;
using com.garlator.pool;
using com.garlator.util.languaje;
using com.garlator.clicker.model.explosion;
using com.garlator.model.manager;
using com.garlator.model.stage;
using com.garlator.model.pausemenu;
using System.Collections.Generic;

namespace com.garlator.spawner.enemy
{
	public class EnemySpawner : MonoBehaviour, IArtifactListener, IStage, IPausable 
	{
		/// <summary>
		/// The current simple enemy is tracked both by its GameObject and by its SimpleEnemy
		/// script, which SetParameters fills in.
		/// </summary>
		public EnemyPoolScript simpleEnemyPool;
		GameObject currentActiveSimpleEnemy;
		SimpleEnemy currentActiveSimpleEnemyScript;

		public EnemyPoolScript bossEnemyPool;
		GameObject currentBoss;
		BossEnemy currentBossScript;

		public EnemyPoolScript dailyDungeonEnemyPool;
		/// <summary>
		/// Daily dungeon bosses are instantiated from this prefab and destroyed, not pooled; their
		/// spawn is gated by canPoolDDEnemy, which the boss pool's ready callback sets.
		/// </summary>
		public GameObject dailyDungeonBossPrefab;
		GameObject currentDailyDungeonBoss;
		BossEnemy currentDailyDungeonBossScript;

		public EnemyPoolScript chestEnemyPool;
		GameObject currentChestEnemy;
		ChestEnemy currentChestEnemyScript;
		/// <summary>
		/// Chest enemies spawned since the last Init, zone change or restart; read through
		/// ChestEnemySpawned.
		/// </summary>
		int chestEnemySpawned;

		public Transform enemyContainer;
		/// <summary>
		/// Stage passed to Calculator for every HP value; Init and OnStageCleared set it and
		/// RestartEnemySpawner returns it to 1.
		/// </summary>
		[SerializeField]int stageNumber = 0;

		public EnemyHUD enemyHUDScript;
		/// <summary>
		/// Added to 1 as a boss HP multiplier, so -0.25 gives 75% HP; IncreaseBossHPFactor caps it
		/// at 0, while the setter and DecreaseBossHPFactor apply no bound.
		/// </summary>
		private double bossHPFactor;
		public ParticleSystem enemyKillVFX;
		public ParticleSystem portalVFX;

		/// <summary>
		/// Holds the delegate that Init registers with EventManager for the onEnemyDestroyed event.
		/// </summary>
		UnityEngine.Events.UnityAction onEnemyDestroyedListener;

		/// <summary>
		/// While true, every Spawn method returns null at once and the request is neither executed
		/// nor queued.
		/// </summary>
		private bool paused;

		/// <summary>
		/// While a flag is false, the matching Spawn method queues a SpawnMessage instead of
		/// spawning; canPoolDDEnemy follows the boss pool's readiness.
		/// </summary>
		public bool canPoolBossEnemy;
		public bool canPoolSingleEnemy;
		public bool canPoolChestEnemy;
		public bool canPoolDDEnemy;

		/// <summary>
		/// Pending spawn requests, created on first use so it can be null; EnqueueSpawnOrder keeps
		/// it to one enemy type at a time.
		/// </summary>
		private Queue<SpawnMessage> spawnQueue;

		void Start()
		{
			paused = false;
		}

		public void Init(int stageNumber, int zoneId)
		{	
			// Flags are locked before the pools are touched, so spawns requested before a pool
			// reports ready are queued rather than drawn from a stale pool.
			LockPools ();
			this.stageNumber = stageNumber;

			if (simpleEnemyPool != null) 
			{
				simpleEnemyPool.Init ();
				simpleEnemyPool.onPoolReady = OnSimpleEnemyPoolReady;
				simpleEnemyPool.SetZone (zoneId);
			}

			if (bossEnemyPool != null) 
			{
				bossEnemyPool.Init ();
				bossEnemyPool.onPoolReady = OnBossEnemyPoolReady;
				bossEnemyPool.SetZone (zoneId);
			}

			if (chestEnemyPool != null) 
			{
				chestEnemyPool.Init ();
				chestEnemyPool.onPoolReady = OnChestEnemyPoolReady;
				chestEnemyPool.SetZone (zoneId);
				chestEnemySpawned = 0;
			}

			onEnemyDestroyedListener = new UnityEngine.Events.UnityAction (PlayKillVFX);
			EventManager.StartListening ("onEnemyDestroyed", onEnemyDestroyedListener);

			ShowPortal();
		}

		/**
		 * Deshabilita el pooling de los enemigos para que deban esperar
		 * que el pool de enemigos este listo para ser reemplazados por los que
		 * se encuentran en el pool.
		 * */
		private void LockPools()
		{
			canPoolBossEnemy = false;
			canPoolSingleEnemy = false;
			canPoolChestEnemy = false;
			canPoolDDEnemy = false;
		}

		void Update () 
		{	
			
		}

		#region Spawn Enemy

		public GameObject SpawnEnemy()
		{
			if (paused) 
			{
				return null;
			}

			GameObject nextEnemy = null;

			// When the pool is not ready, null is returned and the enemy appears later through
			// OnSimpleEnemyPoolReady, not through this return value.
			if (canPoolSingleEnemy) 
			{
				// Drops the previous simple enemy's references without deactivating it, so a null
				// from the pool leaves no simple enemy recorded.
				ResetSimpleEnemy ();

				nextEnemy = simpleEnemyPool.GetEnemy ();

				if (nextEnemy != null) 
				{
					// Sets HP from the current stage, the HUD name and
					// currentActiveSimpleEnemyScript before the enemy is activated.
					SetParameters (nextEnemy);

					nextEnemy.SetActive (true);
					currentActiveSimpleEnemy = nextEnemy;

					// Only references are cleared; the other enemies' GameObjects are left as they
					// are, and IsEnemyActive and GetCurrentActiveEnemy now see only this enemy.
					ResetBoss ();
					ResetDailyDungeonBoss ();
					ResetChestEnemy ();

					// The portal plays after each pool change; the first successful spawn stops it
					// and WaitAndHidePortal hides it three seconds later.
					if (IsPortalOpen ()) 
					{
						HidePortal ();
					}
				}	
			} 
			else 
			{
				SpawnMessage message = new SpawnMessage (0, SpawnEnemyTypes.ENEMY, 0, false);
				EnqueueSpawnOrder (message);
			}
				
			return nextEnemy;
		}

		public GameObject SpawnBoss(bool hasAmulet)
		{
			if (paused) 
			{
				return null;
			}

			GameObject boss = null;

			// Unlike SpawnEnemy, the previous boss references are kept when the pool returns null.
			if (canPoolBossEnemy) 
			{
				boss = bossEnemyPool.GetEnemy ();

				if (boss != null) 
				{
					BossEnemy bossScript = boss.GetComponent<BossEnemy> ();
					// Example: if StageBossHP returns 1000 and bossHPFactor is -0.2, the boss
					// starts with 1000 * 0.8 = 800 HP.
					double realBossHP = Calculator.StageBossHP (stageNumber) * (1 + bossHPFactor);
					bossScript.InitEnemy (realBossHP, enemyHUDScript);
					SetEnemyName (bossScript.EnemyName);

					boss.SetActive (true);
					currentBoss = boss;
					currentBossScript = bossScript;
					// HasAmulet travels in the SpawnMessage when the request is queued, so a
					// replayed boss gets the same value.
					currentBossScript.HasAmulet = hasAmulet;

					ResetSimpleEnemy ();
					ResetDailyDungeonBoss ();
					ResetChestEnemy ();

					if (IsPortalOpen ()) 
					{
						HidePortal ();
					}
				}
			} 
			else 
			{
				SpawnMessage message = new SpawnMessage (0, SpawnEnemyTypes.BOSS, 0, hasAmulet);
				EnqueueSpawnOrder (message);
			}

			return boss;
		}

		public GameObject SpawnChestEnemy()
		{
			if (paused) 
			{
				return null;
			}

			GameObject chestEnemy = null;

			if (canPoolChestEnemy) 
			{	
				ResetChestEnemy ();
	
				chestEnemy = chestEnemyPool.GetEnemy ();

				if (chestEnemy != null) 
				{
					SetChestEnemyParameters (chestEnemy);
					chestEnemy.SetActive (true);
					// Counted only when the pool actually returned an enemy.
					chestEnemySpawned += 1;
					currentChestEnemy = chestEnemy;

					ResetSimpleEnemy ();
					ResetBoss ();
					ResetDailyDungeonBoss ();

					if (IsPortalOpen ()) 
					{
						HidePortal ();
					}
				}
			} 
			else 
			{
				SpawnMessage message = new SpawnMessage (0, SpawnEnemyTypes.CHEST, 0, false);
				EnqueueSpawnOrder (message);
			}

			return chestEnemy;
		}

		public GameObject SpawnDailyDungeonBoss(int dailyDungeonLevel)
		{
			if (paused) 
			{
				return null;
			}

			//Destroy the previous daily dungeon boss, spawned without pooling
			if (currentDailyDungeonBoss != null) 
			{
				// The previous daily dungeon boss is destroyed before the readiness check, so it
				// is gone even when this request is only queued.
				Destroy(currentDailyDungeonBoss);
			}

			GameObject dailyDungeonBoss = null;

			if (canPoolDDEnemy) 
			{
				// A new instance is created on every call and parented under enemyContainer.
				dailyDungeonBoss = Instantiate (dailyDungeonBossPrefab) as GameObject;

				if (dailyDungeonBoss != null) 
				{
					dailyDungeonBoss.transform.parent = enemyContainer;

					BossEnemy bossScript = dailyDungeonBoss.GetComponent<BossEnemy> ();
					double realBossHP = Calculator.DailyDungeonBossHP (stageNumber, dailyDungeonLevel) * (1 + bossHPFactor);
					bossScript.InitEnemy (realBossHP, enemyHUDScript);
					// The dungeon level is appended to EnemyName before the localized lookup, so
					// each level is looked up under its own text key.
					SetEnemyName (bossScript.EnemyName + dailyDungeonLevel);

					dailyDungeonBoss.SetActive (true);
					currentDailyDungeonBoss = dailyDungeonBoss;
					currentDailyDungeonBossScript = bossScript;

					ResetSimpleEnemy ();
					ResetBoss ();
					ResetChestEnemy ();

					if (IsPortalOpen ()) 
					{
						HidePortal ();
					}
				}
			} 
			else 
			{
				SpawnMessage message = new SpawnMessage (0, SpawnEnemyTypes.DDBOSS, dailyDungeonLevel, false);
				EnqueueSpawnOrder (message);
			}

			return dailyDungeonBoss;
		}

		/**
		 * Encola la orden para spawnear un enemigo cuando el pool de ese
		 * tipo de enemigos se encuentre disponible.
		 * */ 
		void EnqueueSpawnOrder(SpawnMessage message)
		{
			if (spawnQueue == null) 
			{
				spawnQueue = new Queue<SpawnMessage>();	
			}

			// A null message still creates the queue but adds nothing.
			if (message == null) 
			{
				return;
			}

			// A request of a different type discards all pending ones; for example, queued ENEMY,
			// ENEMY followed by BOSS leaves only BOSS.
			if ((spawnQueue.Count > 0) && !spawnQueue.Peek().EnemyType.Equals(message.EnemyType)) 
			{
				spawnQueue.Clear ();
			}

			spawnQueue.Enqueue(message);
		}

		#endregion

		public void RestartEnemySpawner()
		{	
			// Unlike Init, the pools are not re-initialized here; they are only switched back to
			// zone 0.
			stageNumber = 1;

			//Deshabilita el rellamado de los enemigos de
			// los pools hasta que este pool se encuentre
			// disponible.
			canPoolBossEnemy = false;
			canPoolSingleEnemy = false;
			canPoolChestEnemy = false;
			canPoolDDEnemy = false;

			// Pooled enemies are only deactivated, while the daily dungeon boss is destroyed.
			RemoveCurrentSimpleEnemy ();
			RemoveCurrentStageBoss ();
			RemoveCurrentDailyDungeonBoss ();
			RemoveCurrenChestEnemy ();

			//Set the enemy pools to the default zone.
			if (simpleEnemyPool != null) 
			{
				simpleEnemyPool.SetZone (0);
			}

			if (bossEnemyPool != null) 
			{
				bossEnemyPool.SetZone (0);
			}

			if (chestEnemyPool != null) 
			{
				chestEnemyPool.SetZone (0);
				// Chest count resets along with the zone, but only when a chest pool is assigned.
				chestEnemySpawned = 0;
			}

			ShowPortal();
		}

		#region Enemy Reset
		//Reset del enemigo simple actual

		void ResetSimpleEnemy()
		{
			currentActiveSimpleEnemy = null;
			currentActiveSimpleEnemyScript = null;
		}

		void ResetBoss()
		{
			currentBoss = null;
			currentBossScript = null;
		}

		void ResetDailyDungeonBoss()
		{
			currentDailyDungeonBoss = null;
			currentDailyDungeonBossScript = null;
		}

		void ResetChestEnemy()
		{
			currentChestEnemy = null;
			currentChestEnemyScript = null;
		}
		#endregion

		#region Set Parameters

		void SetParameters(GameObject enemyGO)
		{
			// The pooled object must carry a SimpleEnemy component; HP is the plain stage value,
			// with no factor applied.
			SimpleEnemy simpleEnemyScript = enemyGO.GetComponent<SimpleEnemy>();
			double realEnemyHP = Calculator.EnemyStageHP (stageNumber);

			simpleEnemyScript.InitEnemy (realEnemyHP, enemyHUDScript);

			currentActiveSimpleEnemyScript = simpleEnemyScript;

			SetEnemyName (simpleEnemyScript.EnemyName);
		}

		void SetChestEnemyParameters(GameObject enemyGO)
		{
			// Chest enemies get the same stage HP as simple enemies.
			ChestEnemy chestEnemyScript = enemyGO.GetComponent<ChestEnemy>();
			double realEnemyHP = Calculator.EnemyStageHP (stageNumber);

			chestEnemyScript.InitEnemy (realEnemyHP, enemyHUDScript);

			currentChestEnemyScript = chestEnemyScript;

			SetEnemyName (chestEnemyScript.EnemyName);
		}

		/**
		 * Set the name of the enemy to the name HUD.
		 * */ 
		private void SetEnemyName(string enemyName)
		{
			if (enemyHUDScript != null) 
			{
				// EnemyName is used as a key for LanguajeManager's enemy text; nothing is shown
				// when no HUD is assigned.
				enemyHUDScript.SetEnemyName (LanguajeManager.Instance.GetEnemyText (enemyName));
			}
		}
		#endregion
		
		#region Remove Current Enemies

		public void RemoveCurrentSimpleEnemy()
		{	
			ResetEnemy (currentActiveSimpleEnemy);
			ResetSimpleEnemy ();
		}

		public void RemoveCurrentStageBoss()
		{
			ResetEnemy (currentBoss);
			ResetBoss ();
		}

		public void RemoveCurrentDailyDungeonBoss()
		{
			if (currentDailyDungeonBoss != null) 
			{
				// Destroyed rather than deactivated, since each daily dungeon boss is a fresh
				// instance, not a pooled one.
				Destroy (currentDailyDungeonBoss);
			}
			ResetDailyDungeonBoss ();
		}

		public void RemoveCurrenChestEnemy()
		{	
			ResetEnemy (currentChestEnemy);
			ResetChestEnemy ();
		}
			
		/**
		 * Disable (not destroy) the given enemy.
		 * */
		private void ResetEnemy(GameObject theEnemy)
		{
			if (theEnemy != null) 
			{
				theEnemy.SetActive (false);
			}
		}
		#endregion
		

		/**
		 * Si existe algún enemigo actualmente en pantalla, 
		 * cualquiera sea su tipo.
		 * */ 
		public bool IsEnemyActive()
		{	
			// True whenever any current reference is set, with no check that the object is still
			// active; the chest is tested by its GameObject, the others by their scripts.
			return currentActiveSimpleEnemyScript != null || 
				currentBossScript != null  ||
				currentDailyDungeonBossScript != null ||
				currentChestEnemy != null;
		}

		/**
		 * Permite conocer si un enemigo específico está 
		 * siendo utilizado actualmente.
		 * */ 
		private bool IsEnemyActive(GameObject theEnemy)
		{
			// activeInHierarchy is also false when any parent is inactive.
			return theEnemy != null && theEnemy.activeInHierarchy;
		}

		/**
		 * Si el enemigo actual se encuentra con vida.
		 * */ 
		public bool IsEnemyAlive()
		{
			// An enemy that has died but whose reference has not been cleared makes this false
			// while IsEnemyActive stays true.
			return (currentActiveSimpleEnemyScript != null && !currentActiveSimpleEnemyScript.IsDead()) ||
				(currentBossScript != null && !currentBossScript.IsDead()) ||
				(currentDailyDungeonBossScript != null && !currentDailyDungeonBossScript.IsDead()) ||
				(currentChestEnemyScript != null && !currentChestEnemyScript.IsDead());
		}

		#region Spells

		public void SpawnSimpleEnemy()
		{
			// The return value is discarded; a queued request still spawns later through the
			// pool-ready callback.
			SpawnEnemy ();
		}

		public void SpawnBossEnemy()
		{
            SpawnBoss(false);
		}

		public void SpawnDailyDungeonEnemy(int dailyDungeonID)
		{
			SpawnDailyDungeonBoss (dailyDungeonID);

		}
		#endregion
		

		#region Modifiers

		public double BossHPFactor
		{
			set 
			{
				bossHPFactor = value;
			}
			get 
			{
				return bossHPFactor;
			}
		}

		public int StageNumber
		{
			get 
			{
				return stageNumber;
			}

			set 
			{
				stageNumber = value;
			}
		}

		public int ChestEnemySpawned
		{
			get
			{
				return chestEnemySpawned;
			}
		}
		#endregion
		#region IArtifactListener implementation

		/// <summary>
		/// Of this listener interface, only the two boss HP factor methods change state in this
		/// class.
		/// </summary>
		public void IncreaseAllDamage(double factor)
		{
		}

		public void DecreaseAllDamage(double factor)
		{
		}

		public void IncreaseBossHPFactor(double factor)
		{	
			// Example: from -0.3, factor 0.1 gives -0.2, while factor 0.5 gives 0.2, which is cut
			// back to 0 below.
			bossHPFactor += factor;

			if (bossHPFactor >= 0) 
			{
				bossHPFactor = 0;
			}
		}

		public void DecreaseBossHPFactor(double factor)
		{
			// No lower bound is applied: from 0, factor 0.2 gives -0.2 and 80% boss HP, and -1 or
			// below would make the computed boss HP zero or negative.
			bossHPFactor -= factor;
		}

		public void IncreasePlayerCriticalChance(double factor)
		{
		}

		public void DecreasePlayerCriticalChance(double factor)
		{
		}

		public void IncreasePlayerCriticalHit(double factor)
		{
		}

		public void DecreasePlayerCriticalHit(double factor)
		{
		}

		public void IncreaseClonSkillCoolDown(double factor)
		{
		}

		public void DecreaseClonSkillCoolDown(double factor)
		{
		}

		public void IncreaseClonSkillDuration(double factor)
		{
		}

		public void DecreaseClonSkillDuration(double factor)
		{
		}

		public void IncreaseCriticalHitSkillCoolDown(double factor)
		{
		}

		public void DecreaseCriticalHitSkillCoolDown(double factor)
		{
		}

		public void IncreaseCriticalHitSkillDuration(double factor)
		{
		}

		public void DecreaseCriticalHitSkillDuration(double factor)
		{
		}

		public void IncreaseBattleCrySkillCoolDown(double factor)
		{
		}

		public void DecreaseBattleCrySkillCoolDown(double factor)
		{
		}

		public void IncreaseBattleCrySkillDuration(double factor)
		{
		}

		public void DecreaseBattleCrySkillDuration(double factor)
		{
		}

		public void IncreaseRageSkillCoolDown(double factor)
		{
		}

		public void DecreaseRageSkillCoolDown(double factor)
		{
		}

		public void IncreaseRageSkillDuration(double factor)
		{
		}

		public void DecreaseRageSkillDuration(double factor)
		{
		}

		public void IncreaseGoldenTimeSkillCoolDown(double factor)
		{
		}

		public void DecreaseGoldenTimeSkillCoolDown(double factor)
		{
		}

		public void IncreaseGoldenTimeSkillDuration(double factor)
		{
		}

		public void DecreaseGoldenTimeSkillDuration(double factor)
		{
		}

		public void IncreaseMegaHitSkillCoolDown(double factor)
		{
		}

		public void DecreaseMegaHitSkillCoolDown(double factor)
		{
		}

		public void IncreaseMiniHeroeReviveTime(double factor)
		{
		}

		public void DecreaseMiniHeroeReviveTime(double factor)
		{
		}

		public void IncreaseChanceOfTenTimesGold(double factor)
		{
		}

		public void DecreaseChanceOfTenTimesGold(double factor)
		{
		}

		public void IncreaseChanceOfDropAmulet(double factor)
		{
		}

		public void DecreaseChanceOfDropAmulet(double factor)
		{
		}

		public void IncreaseSubStageCount(double factor)
		{
		}

		public void DecreaseSubStageCount(double factor)
		{
		}

		public void IncreaseDiscount(double factor)
		{
		}

		public void DecreaseDiscount(double factor)
		{
		}
		#endregion

		#region IStage implementation

		/**
		 * Se ejecuta cuando el stage fue superado y
		 * actualiza el número de stage actual.
		 * */
		public void OnStageCleared(int stageNumber)
		{
			// Affects only enemies spawned after this call; the current enemy keeps its HP.
			this.stageNumber = stageNumber;
		}

		/**
		 * Must be called before SpawnEnemy
		 */
		public void OnZoneChanged(int newZoneId)
		{
			// Locking here makes spawns wait until each pool has switched to the new zone and
			// reported ready.
			LockPools ();

			//Set the new zone to the enemies pools,
			//so the pools to switch the prefab with 
			//the given zone
			if (simpleEnemyPool != null) 
			{
				simpleEnemyPool.SetZone (newZoneId);
			}

			if (bossEnemyPool != null) 
			{
				bossEnemyPool.SetZone (newZoneId);
			}

			if (chestEnemyPool != null) 
			{
				chestEnemyPool.SetZone (newZoneId);
				// Chest count restarts for each zone.
				chestEnemySpawned = 0;
			}

			ShowPortal();
		}

		public void OnEnteredDailyDungeon()
		{
		}

		public void OnExitedDailyDungeon()
		{
		}
		#endregion

		#region Enemy spawning and killing

		/**
		 * Muestra la explosión al destruírse el enemigo.
		 * */
		public void PlayKillVFX()
		{
			if (enemyKillVFX != null) 
			{
				enemyKillVFX.Play ();
			}
		}

		/**
		 * PortalVFX animations
		 * */
		public void ShowPortal()
		{
			if (portalVFX != null) 
			{
				// Reactivated first because an earlier HidePortal may have deactivated the object.
				if (!portalVFX.gameObject.activeInHierarchy) 
				{
					portalVFX.gameObject.SetActive (true);
				}

				if (portalVFX != null) 
				{
					portalVFX.Play ();
				}
			}
		}

		public void HidePortal()
		{
			if (portalVFX != null) 
			{
				portalVFX.Stop ();
				// Particles stop now, and the object itself is deactivated three seconds later.
				StartCoroutine (WaitAndHidePortal ());
			}
		}

		private IEnumerator WaitAndHidePortal()
		{
			yield return new WaitForSeconds (3);

			if (portalVFX != null) 
			{
				portalVFX.gameObject.SetActive (false);
			}
		}

		private bool IsPortalOpen()
		{	bool isPortalOpen = false;

			if (portalVFX != null) 
			{
				// Without portalVFX, the portal always counts as closed.
				isPortalOpen = portalVFX.isPlaying;
			}

			return isPortalOpen;
		}

		#endregion

		#region IPausable implementation

		public void OnPauseGame ()
		{
            // Queued requests stay in place; a ready callback during the pause dequeues one, the
            // Spawn call returns null, and the queue is cleared.
            paused = true;
		}

		public void OnResumeGame ()
		{
			paused = false;
		}
			
		#endregion

		#region Pool listeners

		/**
		 * Se ejecuta cuando el pool de enemigos simples 
		 * ya está disponible para su uso. 
		 * */
		void OnSimpleEnemyPoolReady()
		{
			// The flag is set before replaying so the replayed SpawnEnemy spawns instead of
			// queuing again.
			canPoolSingleEnemy = true;

			if (HasToSpawnEnemy(SpawnEnemyTypes.ENEMY)) 
			{
				SpawnFromQueue ();
			}
		}

		/**
		 * Se ejecuta cuando el pool de bosses 
		 * ya está disponible para su uso.
		 * */
		void OnBossEnemyPoolReady()
		{
			canPoolBossEnemy = true;
			// The daily dungeon boss shares the boss pool's readiness, so either queued boss type
			// is replayed here.
			canPoolDDEnemy = true;

			if (HasToSpawnEnemy(SpawnEnemyTypes.BOSS) || 
				HasToSpawnEnemy(SpawnEnemyTypes.DDBOSS)) 
			{
				SpawnFromQueue ();
			}
		}

		/**
		 * Se ejecuta cuando el pool de cofres 
		 * ya está disponible para su uso. 
		 * */
		void OnChestEnemyPoolReady()
		{
			canPoolChestEnemy = true;

			if (HasToSpawnEnemy(SpawnEnemyTypes.CHEST)) 
			{
				SpawnFromQueue ();
			}
		}

		/**
		 * Determina si debe ser spawneado el próximo 
		 * enemigo de la cola, según su tipo.
		 * */ 
		private bool HasToSpawnEnemy(SpawnEnemyTypes enemyType)
		{
			// Only the head is checked; since EnqueueSpawnOrder keeps one type, the head's type is
			// that of the whole queue.
			return spawnQueue != null && 
				spawnQueue.Count > 0 &&
				spawnQueue.Peek().EnemyType.Equals(enemyType);
		}

		/**
		 * Spawnea el próximo enemigo de la cola y limpia
		 * los mensajes pendientes.
		 * */
		private void SpawnFromQueue()
		{
			if (spawnQueue != null && spawnQueue.Count > 0) 
			{
				// Only the first message is executed, and the Clear in each case drops the rest,
				// so several queued requests of one type yield a single spawn.
				SpawnMessage message = spawnQueue.Dequeue ();

				switch (message.EnemyType) {
				case SpawnEnemyTypes.BOSS:
					SpawnBoss (message.HasAmulet);
					spawnQueue.Clear ();
					break;
				case SpawnEnemyTypes.CHEST:
					SpawnChestEnemy ();
					spawnQueue.Clear ();
					break;
				case SpawnEnemyTypes.DDBOSS:
					SpawnDailyDungeonBoss (message.DailyDungeonNumber);
					spawnQueue.Clear ();
					break;
				case SpawnEnemyTypes.ENEMY:
					SpawnEnemy ();
					spawnQueue.Clear ();
					break;
				}
			}
		}
		#endregion

		#region Tutorial

		/**
		 * Kills the current enemy.
		 * */ 
		public void KillCurrentEnemy()
		{
			// Picks the enemy through GetCurrentActiveEnemy, so only an active enemy is killed.
			Enemy enemy = GetCurrentActiveEnemy ();

			if (enemy != null) {
				enemy.KillEnemy ();
			}
		}

		/**
		 * Inflicts damage to the current enemy.
		 * */ 
		public void HitCurrentEnemy(double damageInflicted, bool animate)
		{
			double enemyDamage = 0;
			Enemy currentEnemy = GetCurrentActiveEnemy ();

			if (currentEnemy != null) 
			{
				// Exact runtime types are compared, so only BossEnemy itself is scaled and
				// subclasses fall through to the last branch; 100 damage with BossDamageFactor 0.5
				// becomes 150.
				if (currentEnemy.GetType ().Equals (typeof(SimpleEnemy))) 
				{
					enemyDamage = damageInflicted;
				} 
				else if (currentEnemy.GetType ().Equals (typeof(BossEnemy))) 
				{	
					enemyDamage = damageInflicted * (1 + MiniHeroesManager.Instance.BossDamageFactor);
				} 
				else if (currentEnemy.GetType ().Equals (typeof(ChestEnemy))) 
				{
					enemyDamage = damageInflicted;
				} 
				else 
				{
					enemyDamage = damageInflicted;
				}

				currentEnemy.TakeDamage (enemyDamage, animate);
			}
		}

		/**
		 * Retrieves the current enemy that is being displayed, depending
		 * on of the possible type of enemies.
		 * */
		Enemy GetCurrentActiveEnemy()
		{
			Enemy enemy = null;

			// Checked in the order simple, boss, daily dungeon boss, chest; each needs its
			// GameObject active in the hierarchy and its script recorded.
			if (IsEnemyActive (currentActiveSimpleEnemy) && currentActiveSimpleEnemyScript != null) 
			{
				enemy = currentActiveSimpleEnemyScript;
			} 
			else if (IsEnemyActive (currentBoss) && currentBossScript != null) 
			{
				enemy = currentBossScript;
			} 
			else if (IsEnemyActive (currentDailyDungeonBoss) && currentDailyDungeonBossScript != null) 
			{
				enemy = currentDailyDungeonBossScript;
			} 
			else if (IsEnemyActive (currentChestEnemy) && currentChestEnemyScript != null) 
			{
				enemy = currentChestEnemyScript;
			}

			return enemy;
		}

		#endregion

		#region Event Triggers

		/**
		 * Kills the current enemies, spawning an explosion at their position.
		 * */ 
		public void KillEnemy()
		{	
			// Unlike GetCurrentActiveEnemy, this needs only that a reference is set, and it acts
			// on every set type, spawning an enemy explosion at each position.
			if (currentActiveSimpleEnemy != null) 
			{
				ExplosionManager.Instance.SpawnEnemyExplosion (currentActiveSimpleEnemyScript.transform.position);
				currentActiveSimpleEnemyScript.KillEnemy ();
			}

			if (currentBoss != null) 
			{
				ExplosionManager.Instance.SpawnEnemyExplosion (currentBossScript.transform.position);
				currentBossScript.KillEnemy ();
			}

			if (currentDailyDungeonBoss != null) 
			{	
				ExplosionManager.Instance.SpawnEnemyExplosion (currentDailyDungeonBossScript.transform.position);
				currentDailyDungeonBossScript.KillEnemy ();
			}

			if (currentChestEnemy != null) 
			{	
				ExplosionManager.Instance.SpawnEnemyExplosion (currentChestEnemyScript.transform.position);
				currentChestEnemyScript.KillEnemy ();
			}
		}
		#endregion

		/**
		 * Almacena la información necesaria para spawnear 
		 * enemigos cuando sea posible. 
		 * */
		class SpawnMessage
		{
			/// <summary>
			/// Every message created in this class passes 0 here, and the value appears only in
			/// ToString.
			/// </summary>
			int messageNumber;
			SpawnEnemyTypes enemyType;
			int dailyDungeonNumber;
			bool hasAmulet;

			/// <summary>
			/// Values are fixed at construction, and every property is read-only.
			/// </summary>
			public SpawnMessage(int messageNumber, SpawnEnemyTypes enemyType, int dailyDungeonNumber, bool hasAmulet)
			{
				this.messageNumber = messageNumber;
				this.enemyType = enemyType;
				this.dailyDungeonNumber = dailyDungeonNumber;
				this.hasAmulet = hasAmulet;
			}

			public int MessageNumber
			{
				get
				{
					return messageNumber;
				}
			}

			public SpawnEnemyTypes EnemyType
			{
				get
				{
					return enemyType;
				}
			}

			public int DailyDungeonNumber
			{
				get
				{
					return dailyDungeonNumber;
				}
			}

			public bool HasAmulet
			{
				get
				{
					return hasAmulet;
				}
			}

			public override string ToString ()
			{
				return string.Format("[SpawnMessage: MessageNumber={0}, EnemyType={1}, DailyDungeonNumber={2}, HasAmulet={3}]",MessageNumber,EnemyType,DailyDungeonNumber, HasAmulet);
			}
		}

		/// <summary>
		/// Grouping key for the queue: EnqueueSpawnOrder and the pool-ready callbacks compare
		/// messages by this value.
		/// </summary>
		public enum SpawnEnemyTypes
		{
			ENEMY,
			BOSS,
			DDBOSS,
			CHEST
		}
	}
}
