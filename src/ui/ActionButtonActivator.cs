/*
 * Controls which shop buttons, achievement and ranking buttons and the mini heroes DPS bar appear,
 * based on stage, player level, restart points and unlocked achievements. Init caches the
 * CanvasGroups and hides everything. It then reveals all of it when RestartPoints is above zero,
 * or otherwise each item whose stage or level threshold has been reached. After that, game events
 * such as stage clears, level ups, hires, amulet spawns and achievement unlocks reveal the rest,
 * and per-item flags keep most Show methods from repeating. After a completed restart every shop
 * is restarted and the platinum coin tutorial may appear.
 */
using UnityEngine;
using com.zentedor.commons.model.achievements;
using com.garlator.model.player;
using com.garlator.model.shop.weapon;
using UnityEngine.UI;

namespace com.garlator.ui
{
    public class ActionButtonActivator : MonoBehaviour, IAchievementListener, IGameManager, com.garlator.model.stage.IStage
	{
		/// <summary>
		/// Init reveals buttons with &gt;= against these stages, while OnStageCleared needs an
		/// exact match. A button therefore appears either when its stage is cleared or at load once
		/// the stage is already past it.
		/// </summary>
		private const int PLAYER_SHOP_ACTIVATION_STAGE = 2;
        private const int MINI_HEROE_SHOP_ACTIVATION_STAGE = 5;
        private const int WEAPONS_SHOP_ACTIVATION_STAGE = 5;
		private const int HELPER_SHOP_ACTIVATION_STAGE = 15;
		/// <summary>
		/// Unlike the other thresholds this is a player level, checked in Init and OnPlayerLevelUp.
		/// </summary>
		private const int POTION_SHOP_ACTIVATION_PLAYER_LEVEL = 75;

		private static ActionButtonActivator instance;
		
		public com.garlator.model.shop.ScrolledShop playerShop;
		public com.garlator.model.shop.ScrolledShop miniheroesShop;
		public com.garlator.model.shop.ScrolledShop helpersShop;
		public com.garlator.model.shop.ScrolledShop artifactsShop;
        public com.garlator.model.shop.ScrolledShop weaponsShop;
        public com.garlator.model.shop.ScrolledShop potionShop;

		public com.garlator.model.session.GameSessionData sessionData;

		public GameObject miniHeroesDPSBar;
		private CanvasGroup miniHeroesDPSBarCanvas;

		public Button achievementButton;
		private CanvasGroup achievementButtonCanvas;
		
		public Button rankingButton;
		private CanvasGroup rankingButtonCanvas;
		
		private bool playerShopButtonActive;
		private bool miniheroeShopButtonActive;
		private bool helperShopButtonActive;
		private bool artifactShopButtonActive;
		private bool miniheroesDPSBarActive;
		private bool achievementButtonActive;
        private bool weaponsButtonActive;
        private bool potionsShopButtonActive;


		public static ActionButtonActivator Instance
		{
			get
			{
				// Unity's bool conversion treats a destroyed instance as missing, so it is looked
				// up again; with no ActionButtonActivator in the scene this returns null.
				if(!( (bool)instance) )
					instance = (ActionButtonActivator) FindObjectOfType(typeof(ActionButtonActivator));
				return instance;
			}
		}
		
		void Start ()
		{
            // Start clears these flags, so a Show call made before Start runs is forgotten and the
            // next reveal calls ShowShopButton again.
            playerShopButtonActive = false;
            miniheroeShopButtonActive = false;
            helperShopButtonActive = false;
            artifactShopButtonActive = false;
            miniheroesDPSBarActive = false;
            achievementButtonActive = false;
            weaponsButtonActive = false;
            potionsShopButtonActive = false;
		}
		
		void Update ()
		{

		}

		public void Init(int currentStage, int achievementsUnlocked)
		{
			// Hiding and showing the DPS bar, achievement and ranking buttons only works after
			// these CanvasGroups are cached here.
			if (miniHeroesDPSBar != null) 
			{
				miniHeroesDPSBarCanvas = miniHeroesDPSBar.GetComponent<CanvasGroup>();
			}

			if (achievementButton != null)
			{
				achievementButtonCanvas = achievementButton.GetComponent<CanvasGroup>();
			}

			if (rankingButton != null)
			{
				rankingButtonCanvas = rankingButton.GetComponent<CanvasGroup>();
			}

			// With no sessionData, Init only caches the CanvasGroups and changes no visibility.
			if (sessionData != null) 
			{
				// INITIALIZATION -> ALL BUTTONS ARE HIDDEN
				DeActivateAll();

				// ACTIONBUTTONS --> ARE ACTIVATED DEPENDING ON A CONDITION

				if(sessionData.RestartPoints > 0)
				{
                    // Once RestartPoints is above zero every item is shown regardless of stage or
                    // level.
                    ActivateAll();
                }
				else
                {
                    // With currentStage 5, for example, the player, mini heroes and weapons shops
                    // and the DPS bar show, but not the helpers shop, which needs 15.
                    if (currentStage >= PLAYER_SHOP_ACTIVATION_STAGE)
                    {
                        ShowPlayerShopButton();
                        // Buttons revealed at load carry no new icon.
                        playerShop.HideNewIcon();
                    }

                    if (currentStage >= MINI_HEROE_SHOP_ACTIVATION_STAGE)
                    {
                        ShowMiniheroeShopButton();
                        miniheroesShop.HideNewIcon();
                        ShowMiniHeroesDPSBar();
                    }

                    if (currentStage >= WEAPONS_SHOP_ACTIVATION_STAGE)
                    {
                        ShowWeaponsShopButton();
                        weaponsShop.HideNewIcon();
                    }

                    if (currentStage >= HELPER_SHOP_ACTIVATION_STAGE)
                    {
                        ShowHelperShopButton();
                        helpersShop.HideNewIcon();
                    }

                    // Strictly greater, matching OnStageCleared's START_DROP_AMULET_STAGE + 1.
                    if (currentStage > com.garlator.model.stage.Stage.START_DROP_AMULET_STAGE)
                    {
                        ShowArtifactShopButton();
                        artifactsShop.HideNewIcon();
                    }

                    // Show achievements in first restart
                    if (achievementsUnlocked > 0)
                    {
                        // Achievement and ranking buttons show together once any achievement is
                        // unlocked.
                        ShowAchievementButton();
                        ShowRankingButton();
                    }

                    // Potions button
                    if (Player.instance.Level >= POTION_SHOP_ACTIVATION_PLAYER_LEVEL)
                    {
                        ShowPotionShopButton();
                        potionShop.HideNewIcon();
                    }
				}
			}
		}

        /// <summary>
        /// Leaves the active flags false, so later event handlers may still call the individual
        /// Show methods, and ShowShopButton again, for these buttons.
        /// </summary>
        private void ActivateAll()
        {
            if (playerShop != null)
            {
                playerShop.ShowShopButton();
                playerShop.HideNewIcon();
            }

            if (miniheroesShop != null)
            {
                miniheroesShop.ShowShopButton();
                miniheroesShop.HideNewIcon();
            }

            if (helpersShop != null)
            {
                helpersShop.ShowShopButton();
                helpersShop.HideNewIcon();
            }

            if (artifactsShop != null)
            {
                artifactsShop.ShowShopButton();
                artifactsShop.HideNewIcon();
            }

            if (weaponsShop != null)
            {
                weaponsShop.ShowShopButton();
                weaponsShop.HideNewIcon();
            }

            if (potionShop != null)
            {
                potionShop.ShowShopButton();
                potionShop.HideNewIcon();
            }

			ShowAchievementButton();
			ShowRankingButton();
			ShowMiniHeroesDPSBar();
        }

		/// <summary>
		/// Hides every item but does not reset the active flags, so items already flagged are not
		/// shown again by the Show methods.
		/// </summary>
		private void DeActivateAll()
		{
			if(playerShop != null)
			{
				playerShop.HideShopButton();
			}
			
			if(miniheroesShop != null)
			{
				miniheroesShop.HideShopButton();
			}

			if(helpersShop != null)
			{
				helpersShop.HideShopButton();
			}
					
			if(artifactsShop != null)
			{
				artifactsShop.HideShopButton();
			}

            if(weaponsShop != null)
            {
                 weaponsShop.HideShopButton();
            }

            if(potionShop != null)
            {
                potionShop.HideShopButton();
            }
			//ranking & achievements
			if(achievementButtonCanvas != null)
			{
				achievementButtonCanvas.alpha = 0.0f;
				// The canvas was taken from achievementButton in Init, so a non-null canvas
				// implies the button was assigned.
				achievementButton.interactable = false;
			}

			if(rankingButtonCanvas != null)
			{
				rankingButtonCanvas.alpha = 0.0f;
				rankingButton.interactable = false;
			}
			// mini dps
			if(miniHeroesDPSBarCanvas != null)
			{
				miniHeroesDPSBarCanvas.alpha = 0.0f;
			}
		}

		// ACTIVATION METHODS
		
		public void ShowPlayerShopButton()
		{
			// The flag is set even when playerShop is null, so the reveal counts as done and is
			// not retried.
			if(!playerShopButtonActive)
			{
				if(playerShop != null)
				{
					playerShop.ShowShopButton();
				}
				playerShopButtonActive = true;
			}
		}
		
		public void ShowMiniheroeShopButton()
		{
			if(!miniheroeShopButtonActive)
			{
				if(miniheroesShop != null)
				{
					miniheroesShop.ShowShopButton();
				}

				miniheroeShopButtonActive = true;

			}
		}

		public void ShowHelperShopButton()
		{
			if(!helperShopButtonActive)
			{
				if(helpersShop != null)
				{
					helpersShop.ShowShopButton();
				}
				
				helperShopButtonActive = true;
				
			}
		}
			
		public void ShowArtifactShopButton()
		{
			if(!artifactShopButtonActive)
			{
				if(artifactsShop != null)
				{
					artifactsShop.ShowShopButton();
				}
				
				artifactShopButtonActive = true;
				
			}
		}

        public void ShowWeaponsShopButton()
        {
            if(!weaponsButtonActive)
            {
                if (weaponsShop != null)
                {
                     weaponsShop.ShowShopButton();
                }

                weaponsButtonActive = true;
            }
        }

        public void ShowPotionShopButton()
        {
            if(!potionsShopButtonActive)
            {
                if (potionShop != null)
                {
                     potionShop.ShowShopButton();
                }

                potionsShopButtonActive = true;
            }
        }

		public void ShowMiniHeroesDPSBar()
		{
			if(!miniheroesDPSBarActive)
			{
				// Without a cached canvas the bar stays hidden but is still flagged as shown.
				if(miniHeroesDPSBarCanvas != null)
				{
					miniHeroesDPSBarCanvas.alpha = 1.0f;
				}

				miniheroesDPSBarActive = true;
			}
		}

		public void ShowAchievementButton()
		{
			// There is no flag check here, and achievementButtonActive is set only when the canvas
			// exists, so without a canvas OnAchievementUnlocked calls this on every unlock.
			if(achievementButtonCanvas != null)
			{
				achievementButtonCanvas.alpha = 1.0f;
				achievementButton.interactable = true;

				achievementButtonActive = true;
			}
		}
		
		public void ShowRankingButton()
		{
			// Ranking has no flag of its own and is shown alongside the achievement button.
			if(rankingButtonCanvas != null)
			{
				rankingButtonCanvas.alpha = 1.0f;
				rankingButton.interactable = true;
			}
		}

		public void ShowPlatinumCoinTutorial()
		{
			// sessionData must be assigned; the tutorial appears only when RestartPoints is
			// exactly 1, not on later restarts.
			if(sessionData.RestartPoints == 1)
			{
				com.garlator.clicker.tutorial.ScreenHelperManager.Instance.ShowPlatinumCoinPanel();
			}
		}
		#region IStageListener
		//IStageListener
		public void OnStageCleared (int stageNumber)
		{
			// Here only clearing the exact activation stage reveals a button; potions are handled
			// in OnPlayerLevelUp instead.
			if(!playerShopButtonActive && stageNumber == PLAYER_SHOP_ACTIVATION_STAGE)
			{
				ShowPlayerShopButton();
			}
			
			if(!miniheroeShopButtonActive && stageNumber == MINI_HEROE_SHOP_ACTIVATION_STAGE)
			{
				ShowMiniheroeShopButton();
			}

			if(!helperShopButtonActive && stageNumber == HELPER_SHOP_ACTIVATION_STAGE)
			{
				ShowHelperShopButton();
			}
		
			// The artifact shop opens on clearing the stage after START_DROP_AMULET_STAGE, and
			// OnAmuletSpawned can also open it.
			if(!artifactShopButtonActive && stageNumber == (com.garlator.model.stage.Stage.START_DROP_AMULET_STAGE + 1))
			{
				ShowArtifactShopButton();
			}

            if(!weaponsButtonActive && stageNumber == WEAPONS_SHOP_ACTIVATION_STAGE)
            {
                ShowWeaponsShopButton();
            }
		}
		
		/// <summary>
		/// These empty handlers take part in the listener interfaces but change no visibility.
		/// </summary>
		public void OnZoneChanged (int newZoneId)
		{
		}
		
		public void OnEnteredDailyDungeon ()
		{
		}
		
		public void OnExitedDailyDungeon ()
		{
		}
		
		public void OnCoinsSpawned (double value)
		{
		}
		#endregion
		#region IGameActionListener
		//IGameActionListener
		public void OnClick ()
		{
		}
		
		public void OnEnemyKilled ()
		{
		}
		public void OnStageBossKilled ()
		{
		}
		
		public void OnDailyDungeonBossKilled ()
		{
		}
		
		public void OnRestartGame ()
		{
		}
		
		public void OnPlayerLevelUp (int value)
		{
			// POTIONS - OPEN AFTER PLAYER LVL
		   if(!potionsShopButtonActive && Player.instance.Level >= POTION_SHOP_ACTIVATION_PLAYER_LEVEL)
            {
                // The check reads Player.instance.Level rather than the value argument. Unlike in
                // Init, a shop unlocked during play gets its new icon shown.
                ShowPotionShopButton();
                potionShop.ShowNewIcon();
            }  
		}
		
		public void OnMiniHeroeLevelUp (int value)
		{
		}
		
		public void OnMiniHeroeHired (int miniheroeID)
		{
			// The first hire reveals the DPS bar if reaching stage 5 has not already done so.
			if(miniHeroesDPSBar != null && !miniheroesDPSBarActive)
			{
				ShowMiniHeroesDPSBar();
			}
		}

		public void OnArtifactBuyed ()
		{
		}
		
		public void OnFairyCatched ()
		{
		}
		
		public void OnAmuletSpawned ()
		{
			// An amulet spawn reveals the artifact shop independently of the stage check.
			if(artifactsShop != null && !artifactShopButtonActive)
			{
				ShowArtifactShopButton();
			}
		}
		
		public void OnDiamondSpawned ()
		{
		}
		
		public void OnPlatinumCoinsSpawned ()
		{
		}
		
		public void OnCriticalHit ()
		{
		}
		
		public void OnPlayerSkillUsed ()
		{
		}
		
		public void OnGameRestartCompleted ()
		{
			RestartShops();
			ShowPlatinumCoinTutorial();

		}

		private void RestartShops()
		{
			// None of the six shops is null-checked here, so all must be assigned before a restart
			// completes.
			playerShop.RestartShop();
			miniheroesShop.RestartShop();
			helpersShop.RestartShop();
			artifactsShop.RestartShop();
            weaponsShop.RestartShop();
            potionShop.RestartShop();
		}
		
		public void OnPlayerMegaHitSkillUsed ()
		{
		}
		
		public void OnPlayerClonSkillUsed ()
		{
		}
		
		public void OnPlayerCriticalHitSkillUsed ()
		{
		}
		
		public void OnPlayerWarCrySkillUsed ()
		{
		}
		
		public void OnPlayerRageSkillUsed ()
		{
		}
		
		public void OnMiniHeroeSkillUnlocked ()
		{
		}
		
		public void OnMegaShootFired ()
		{
		}

        public void OnWeaponUnlocked ()
        {
        }
		
		public void OnKillEnemyPerkUsed ()
		{
		}
		
		public void OnResetSkillsPerkUsed ()
		{
		}
		#endregion
		#region IAchievementListener
		//IAchievementListener
		public void OnAchievementUnlocked (AchievementProperty theAchievementProperty)
		{
			// The first unlocked achievement reveals both buttons; ShowAchievementButton sets the
			// flag only when a canvas exists.
			if(!achievementButtonActive)
			{
				ShowAchievementButton();
				 ShowRankingButton();
			}
		}
		
		public void OnSocialAchievementUnlocked (AchievementProperty theAchievementProperty)
		{
		}
		
		public void OnAllAchievementOfTypeUnlocked (AchievementProperty.AchievementPropertyType theAchievementType)
		{
		}
		
		public void OnAllAchievementsUnlocked ()
		{
		}
		#endregion
		#region IRewardActionListener
		public void OnRewardUnclaimed ()
		{
		}
		
		public void OnRewardClaimed (double rewardValue)
		{
		}
		#endregion
	}
}
