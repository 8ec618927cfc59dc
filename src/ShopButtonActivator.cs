/*
 * Decides which of the four shop buttons are visible, based on stage progress. Init first hides
 * every button. If the session has restart points above zero it shows all four; otherwise it
 * unlocks them by stage: the player shop from stage 2, the mini-hero shop from stage 3, and the
 * artifact shop only above Stage.START_DROP_AMULET_STAGE. In that stage path the helper shop stays
 * hidden unless ShowHelperShopButton is called. Per-shop flags make the Show methods do work only
 * once each, and clearing stage 2 also reveals the player shop.
 */
using UnityEngine;
using com.garlator.model.session;
using com.garlator.model.shop;
using com.garlator.model.stage;

namespace com.garlator
{
	public class ShopButtonActivator : MonoBehaviour , IGameManager , IStage
	{
		public FixedShop playerShop;
		public FixedShop miniheroesShop;
		public FixedShop helpersShop;
		public FixedShop artifactsShop;
		
		public GameSessionData sessionData;
		
		/// <summary>
		/// These flags record what the Show methods have revealed, so repeated calls skip
		/// ShowShopButton; DeActivateAllButtons resets them.
		/// </summary>
		private bool playerShopButtonActive = false;
		private bool miniheroeShopButtonActive = false;
		private bool helperShopButtonActive = false;
		private bool artifactShopButtonActive = false;
		
		// Use this for initialization
		void Start ()
		{
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}

		#region IStage implementation

		public void Init (int currentStage)
		{
			Debug.Log(string.Format("ShopButtonActivator::Init({0})" , currentStage));
			// Without session data, Init leaves all buttons as they were.
			if (sessionData != null)
			{
				// Everything is hidden first so the result depends only on the current stage and
				// restart points.
				DeActivateAllButtons();
				if (sessionData.RestartPoints > 0)
				{
					// ActivateAllButtons leaves the flags false, so a later Show call will call
					// ShowShopButton again on an already shown button.
					ActivateAllButtons();
				}
				else
				{
					// For example, stage 3 with no restart points shows the player and mini-hero
					// shops; the artifact shop also appears if 3 is above the amulet stage
					// constant.
					if (currentStage >= 2)
					{
						// activate player shop button
						ShowPlayerShopButton();
					}
					
					if (currentStage >= 3)
					{
						// activate mini heroes shop button
						ShowMiniheroeShopButton();
					}
					
					// The comparison is strict, so the stage equal to the constant does not show
					// the artifact shop.
					if (currentStage > Stage.START_DROP_AMULET_STAGE)
					{
						ShowArtifactShopButton();
					}
				}
				
			}
		}
		
		private void ActivateAllButtons()
		{
			if (playerShop != null)
			{
				playerShop.ShowShopButton();
			}
			
			if (miniheroesShop != null)
			{
				miniheroesShop.ShowShopButton();
			}
			
			if (helpersShop != null)
			{
				helpersShop.ShowShopButton();
			}
			
			if (artifactsShop != null)
			{
				artifactsShop.ShowShopButton();
			}
		}

		private void DeActivateAllButtons()
		{
			playerShopButtonActive = false;
			miniheroeShopButtonActive = false;
			helperShopButtonActive = false;
			artifactShopButtonActive = false;
			if (playerShop != null)
			{
				playerShop.HideShopButton();
			}
			
			if (miniheroesShop != null)
			{
				miniheroesShop.HideShopButton();
			}
			
			if (helpersShop != null)
			{
				helpersShop.HideShopButton();
			}
			
			if (artifactsShop != null)
			{
				artifactsShop.HideShopButton();
			}
		}

		public void ShowPlayerShopButton()
		{
			if (playerShopButtonActive == false)
			{
				if (playerShop != null)
				{
					playerShop.ShowShopButton();
				}
				// The flag is set even when no shop is assigned, so assigning one later will not
				// make this method show it.
				playerShopButtonActive = true;
			}
		}
		
		public void ShowMiniheroeShopButton()
		{
			if (miniheroeShopButtonActive == false)
			{
				if (miniheroesShop != null)
				{
					miniheroesShop.ShowShopButton();
				}
				miniheroeShopButtonActive = true;
			}
		}
		
		public void ShowHelperShopButton()
		{
			if (helperShopButtonActive == false)
			{
				if (helpersShop != null)
				{
					helpersShop.ShowShopButton();
				}
				helperShopButtonActive = true;
			}
		}
		
		public void ShowArtifactShopButton()
		{
			if (artifactShopButtonActive == false)
			{
				if (artifactsShop != null)
				{
					artifactsShop.ShowShopButton();
				}
				artifactShopButtonActive = true;
			}
		}

		public void OnStageCleared (int stageNumber)
		{
			// Covers the case of clearing stage 2 during play, when Init last ran for an earlier
			// stage.
			if (playerShopButtonActive == false && stageNumber == 2)
			{
				ShowPlayerShopButton();
			}
		}

		/// <summary>
		/// This and the remaining interface callbacks do nothing in this class.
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
		}

		public void OnMiniHeroeLevelUp (int value)
		{
		}

		public void OnMiniHeroeHired (int miniheroeID)
		{
		}

		public void OnArtifactBuyed ()
		{
		}

		public void OnFairyCatched ()
		{
		}

		public void OnAmuletSpawned ()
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

		public void OnDiamondSpawned ()
		{
		}

		public void OnGameRestartCompleted ()
		{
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
	}
}
