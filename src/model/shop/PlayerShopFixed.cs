using System;
using System.Collections.Generic;
using com.garlator.clicker.tutorial;
using com.garlator.model.player;
using com.garlator.model.skill.player;
using com.garlator.model.ui.shop;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop
{
    /// <summary>
    /// The Shop del Player.
    /// </summary>
    public class PlayerShopFixed : FixedShop, IShopButton
    {
        /// <summary>
        /// The player skill manager script.
        /// </summary>
        private PlayerSkillManager playerSkillManagerScript;

        /// <summary>
        /// The total damage text.
        /// </summary>
        public Text totalDamageText;

        /// <summary>
        /// The total coins text.
        /// </summary>
        public Text totalCoinsText;

        /// <summary>
        /// The multiplier text.
        /// </summary>
        public Text multiplierText;

        /// <summary>
        /// The index of the multiplier.
        /// </summary>
        private int multiplierIndex;

        /// <summary>
        /// The multipliers.
        /// </summary>
        private int[] multipliers = { 1, 10, 100 };

        /// <summary>
        /// The multiplier.
        /// </summary>
        public int multiplier;

        /// <summary>
        /// The game manager listeners.
        /// </summary>
        private List<IGameManager> gameManagerListeners;

        /// <summary>
        /// The player data script.
        /// </summary>
        private List<PlayerSkillInfoPanel> itemsScripts;

        /// <summary>
        /// The player info panel script.
        /// </summary>
        public PlayerInfoPanel playerInfoPanelScript;

        /// <summary>
        /// The tutorial viewed.
        /// </summary>
        private bool tutorialViewed;

        /// <summary>
        /// Inits this instance.
        /// </summary>
        public void Init()
        {
            //Capture all items to sell in the store
            itemsPerPage = ITEMS_PER_PAGE_DEFAULT;
            // itemsPerPage is set before LoadItems because LoadItems ends with Paginate.
            LoadItems();
            InitPaginator();
            // Enables every page counted by the paginator.
            SetPagesEnabled(maxPages);

            //Restart data
            itemsPerPage = ITEMS_PER_PAGE_DEFAULT;
            multiplierIndex = 0;
            // Reset locally only; the player's level multiplier is synced only in
            // OnMultiplierClick, so the two can differ until the first click.
            multiplier = multipliers[0];
            HidePlayerNewItemIcon();

            //Take all the game objects generated from the store, and create the item Tienda for each
            UpdateItemList();

            //Update labels info
            UpdateHUD();

            // update close button canvas group
            SetShopButtonCanvasGroup();
            // Unlike the hero shop, this one does not fall back when the helper manager is absent.
            tutorialViewed = ScreenHelperManager.Instance.PlayerTutorialViewed();
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            // Runs every frame; UpdateItemList is empty here, and UpdateHUD calls
            // UpdateScrollButtons again.
            UpdateItemList();
            UpdateHUD();
            UpdateScrollButtons();
            CheckForNewSkillToLearn();
        }

        private void UpdateHUD()
        {
            if (totalDamageText != null)
            {
                totalDamageText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.GetCurrentDamage(), true);
            }
            if (totalCoinsText != null)
            {
                totalCoinsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Coins, true);
            }
            if (multiplierText != null)
            {
                multiplierText.text = String.Format("x{0}", multiplier);
            }
            UpdateScrollButtons();
        }

        /// <summary>
        /// Captures the items.
        /// </summary>
        /// <returns>The items.</returns>
        public override void LoadItems()
        {
            List<PlayerSkill> playerSkills;
            // Without a skill manager the list is empty and no item objects are created.
            if (playerSkillManagerScript != null)
            {
                playerSkills = playerSkillManagerScript.GetPlayerSkills();
            }
            else
            {
                playerSkills = new List<PlayerSkill>();
            }

            // Init lists
            items = new List<GameObject>();
            itemsScripts = new List<PlayerSkillInfoPanel>();

            for (int i = 0; i < playerSkills.Count; i++)
            {
                // Objects from an earlier LoadItems call are not destroyed here; the new ones are
                // added beside them under the container.
                GameObject itemObj = Instantiate(itemPrefab);
                itemObj.transform.SetParent(itemsContainer);
                // Reset to unit scale because reparenting under a UI container can leave a scaled
                // transform.
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                items.Add(itemObj);
                itemsScripts.Add(itemObj.GetComponent<PlayerSkillInfoPanel>());
                // Indexing by i relies on itemsScripts being rebuilt in step with items in this
                // same loop.
                itemsScripts[i].SetButtonClickListener(this);
            }
            Paginate();
        }

        public override void UpdateItemList()
        {
        }

        private bool CheckForNewSkillToLearn()
        {
            bool hasNewSkillToLearn = false;

            // Always stores false, so the player shop never reports locked content ready to buy.
            hasLockedContentReadyToBuy = hasNewSkillToLearn;
            return hasNewSkillToLearn;
        }

        /// <summary>
        /// Shows the shop.
        /// </summary>
        public override void ShowShop()
        {
            UpdateItemList();
            UpdateHUD();
            shopPanel.gameObject.SetActive(true);
            if (!tutorialViewed)
            {
                ScreenHelperManager.Instance.ShowPlayerShop();
                tutorialViewed = true;
            }
        }

        /// <summary>
        /// Hides the shop.
        /// </summary>
        public override void HideShop()
        {
            shopPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Upgrades the player.
        /// </summary>
        public void UpgradePlayer()
        {
            // Listeners are told after the level-up, and get the multiplier the player holds at
            // that moment.
            Player.instance.LevelUp();
            if (gameManagerListeners != null)
            {
                foreach (IGameManager gameManager in gameManagerListeners)
                {
                    gameManager.OnPlayerLevelUp(Player.instance.LevelMultiplier);
                }
            }
        }

        /// <summary>
        /// Raises the multiplier click event.
        /// </summary>
        public void OnMultiplierClick()
        {
            multiplierIndex += 1;
            multiplierIndex = multiplierIndex % multipliers.Length;
            multiplier = multipliers[multiplierIndex];
            // Unlike the hero shop, the multiplier is stored on the player, who then applies it to
            // level-ups.
            Player.instance.SetLevelMultiplier(multiplier);
        }

        /// <summary>
        /// Sets the player skill manager.
        /// </summary>
        /// <param name="thePlayerSkillsMAnager">The player skills manager.</param>
        public void SetPlayerSkillManager(PlayerSkillManager thePlayerSkillsMAnager)
        {
            playerSkillManagerScript = thePlayerSkillsMAnager;
        }

        /// <summary>
        /// Raises the action button click event.
        /// </summary>
        /// <param name="itemID">Item I.</param>
        public void OnActionButtonClick(int itemID)
        {
            if (playerSkillManagerScript != null)
            {
                playerSkillManagerScript.BuyOrUpgradePlayerSkill(itemID);
                //Make some Sounds when buy skill or update it
                if (SoundManager.instance != null)
                {
                    // The sound plays whenever a skill manager exists, even if the purchase itself
                    // does nothing.
                    SoundManager.instance.PlayLevelUpSFX();
                }
            }
        }

        /// <summary>
        /// Raises the info button click event.
        /// </summary>
        /// <param name="itemID">Item I.</param>
        public void OnInfoButtonClick(int itemID)
        {
            if (playerSkillManagerScript != null)
            {
                playerSkillManagerScript.ShowSkillDescription(itemID);
                //Make some Sounds when ...
                if (SoundManager.instance != null)
                {
                    SoundManager.instance.PlayButtonSFX();
                }
            }
        }

        public void OnReviveButtonClick(int itemID)
        {
            //Player shop doesn't have revive contents
        }

        /// <summary>
        /// Gets or sets the game manager listeners.
        /// </summary>
        /// <value>The game manager listeners.</value>
        public List<IGameManager> GameManagerListeners { get => gameManagerListeners; set => gameManagerListeners = value; }

        /// <summary>
        /// Raises the player info button click event.
        /// </summary>
        public void OnPlayerInfoButtonClick()
        {
            if (playerSkillManagerScript != null)
            {
            }
        }

        /// <summary>
        /// Shows the player new item icon.
        /// </summary>
        public void ShowPlayerNewItemIcon()
        {
            if (playerInfoPanelScript != null)
                playerInfoPanelScript.ShowNewItemIcon();
        }

        /// <summary>
        /// Hides the player new item icon.
        /// </summary>
        public void HidePlayerNewItemIcon()
        {
            if (playerInfoPanelScript != null)
                playerInfoPanelScript.HideNewItemIcon();
        }
    }
}
