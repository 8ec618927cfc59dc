/*
 * A component whose public methods drive a Player and the managers around it by hand for testing,
 * and refresh the full info panel so each change shows on screen. InitTest sets up the objects in
 * a fixed order and passes references between them: the player goes to the skill manager, the item
 * manager goes to the info panel, and the skill manager goes to the shop. Most methods skip any
 * reference that is unassigned. The helper, max-currency and reset-currency methods call player
 * directly.
 */
using UnityEngine;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.test;
using com.garlator.utils.logger;
using com.garlator.model.options;
using com.garlator.utils;
using UnityEngine.UI;
using com.garlator.model.shop;
using com.garlator.clicker;

namespace com.garlator
{
    /// <summary>
    /// Clase que nos ayuda en los distintos test del juego
    /// </summary>
    public class PlayerTestUtils : MonoBehaviour
    {
        public Player player;
        public PlayerFullInfoPanel playerFullInfoPanelScript;
        public PlayerSkillManager playerSkillManager;
        public PlayerShopScrolled playerShop;
        public Options options;
        public ItemManager itemManager;
        public Text coinText;
        public Text diamondText;
        public Text amuletText;
        public Text platinumCoinText;

        #region INIT_TEST
        /// <summary>
        /// Options are initialized first, then the player, then the skill manager. SetPlayer runs
        /// before the manager's Init, so the manager already holds the player when its Init runs.
        /// </summary>
        public void InitTest()
        {
            LoggerUtils.Instance.LogDebug("Iniciando test");

            // StorageManager.Instance is only checked and logged here; nothing is initialized
            // through it.
            if (StorageManager.Instance != null)
            {
                LoggerUtils.Instance.LogDebug("Iniciando el StorageManager");
            }

            if (options != null)
            {
                options.Init();
            }

            if (player != null)
            {
                player.Init();
            }

            if (playerSkillManager != null)
            {
                playerSkillManager.SetPlayer(player);
                playerSkillManager.Init();
            }

            if (itemManager != null)
            {
                itemManager.Init();

                // The info panel only receives the item manager when both are assigned; if
                // itemManager is null the panel keeps whatever it had.
                if (playerFullInfoPanelScript != null)
                {
                    playerFullInfoPanelScript.ItemManagerScript = itemManager;
                }
            }

            if (playerShop != null)
            {
				// The shop is given the skill manager before its Init, even when
				// playerSkillManager is unassigned, in which case it receives null.
				playerShop.PlayerSkillManager = playerSkillManager;
                playerShop.Init();
            }
        }

        public void InitPlayer()
        {
            if (player != null)
            {
                player.Init();
            }

            UpdatePlayerInfoPanel();
        }

        /// <summary>
        /// Saves the player and then the skill manager, skipping either one when unassigned, and
        /// then refreshes the panel.
        /// </summary>
        public void SavePlayer()
        {
            LoggerUtils.Instance.LogDebug("Saving Player");

            if (player != null)
            {
                player.SavePlayer();
            }

            if (playerSkillManager != null)
            {
                playerSkillManager.Save();
            }

            UpdatePlayerInfoPanel();
        }
        

        public void LevelUp()
        {
            if (player != null)
            {
                player.LevelUp();
            }

            UpdatePlayerInfoPanel();
        }
        #endregion

        #region COIN_DIAMOND
        /// <summary>
        /// Each currency adder follows the same steps: skip when player is unassigned, add the
        /// amount, then refresh the info panel.
        /// </summary>
        public void AddGold(int goldCount)
        {
            if (player != null)
            {
                player.AddCoins(goldCount);
            }

            UpdatePlayerInfoPanel();
        }

        public void AddJewels(int jewelCount)
        {
            if (player != null)
            {
                player.AddJewels(jewelCount);
            }

            UpdatePlayerInfoPanel();
        }

        public void AddAmulet(int amuletCount)
        {
            if (player != null)
            {
                player.AddAmulets(amuletCount);
            }

            UpdatePlayerInfoPanel();
        }

        public void AddPlatinumCoin(int coinCount)
        {
            if (player != null)
            {
                player.AddPlatinumCoins(coinCount);
            }

            UpdatePlayerInfoPanel();
        }
        #endregion

        #region HELPER_CLICK
        /// <summary>
        /// Requires player to be assigned; unlike the currency adders there is no null check. The
        /// string is the helper key passed to Player.AddHelper.
        /// </summary>
        public void AddGoldHelper(int count)
        {
            player.AddHelper("helper.gold.name", count);
            UpdatePlayerInfoPanel();
        }

        public void AddResetSkillHelper(int count)
        {
            player.AddHelper("helper.reset.skill.name", count);
            UpdatePlayerInfoPanel();
        }

        public void AddKillEnemyHelper(int count)
        {
            player.AddHelper("helper.kill.name", count);
            UpdatePlayerInfoPanel();
        }
        #endregion

        #region INFO
        /// <summary>
        /// Shared refresh used after each change; does nothing when the panel is unassigned.
        /// </summary>
        private void UpdatePlayerInfoPanel()
        {
            if (playerFullInfoPanelScript != null)
            {
                playerFullInfoPanelScript.UpdateInfoPanel();
            }
        }
        #endregion

        /// <summary>
        /// Adds Player.PLAYER_CURRENCY_MAX_VALUE to each of the four currencies through the normal
        /// add methods. Unlike the Add methods above, it does not refresh the info panel.
        /// </summary>
        public void SetMaxCurrencies()
        {
            player.AddCoins(Player.PLAYER_CURRENCY_MAX_VALUE);
            player.AddJewels(Player.PLAYER_CURRENCY_MAX_VALUE);
            player.AddAmulets(Player.PLAYER_CURRENCY_MAX_VALUE);
            player.AddPlatinumCoins(Player.PLAYER_CURRENCY_MAX_VALUE);
        }

        public void ResetCurrencies()
        {
			player.ResetCurrencies ();
        }

        /// <summary>
        /// Reaches the connection through StorageManager.Instance.DatabaseManager with no null
        /// checks, so both must exist.
        /// </summary>
        public void CloseDataBase()
        {
            StorageManager.Instance.DatabaseManager.CloseConnection();
        }

        public void ShowPlayerShop()
        {
            if (playerShop != null)
            {
                playerShop.ShowShop();
            }
        }

		/// <summary>
		/// Restarts the player and then its skills, each skipped when unassigned; the info panel is
		/// not refreshed.
		/// </summary>
		public void RestartPlayer()
		{
			if (player != null) {
				player.RestartPlayer ();
			}

			if (playerSkillManager != null) {
				playerSkillManager.RestartSkills ();
			}
		}
    }
}
