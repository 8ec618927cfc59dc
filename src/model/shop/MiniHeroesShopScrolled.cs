/*
 * Runs the scrollable mini-hero shop. Init loads the hero list from MiniHeroesManager, resets the
 * price multiplier, pushes prices, reloads the scroller, caches damage totals and then hides the
 * panel. Update redraws the HUD every frame, and that redraw also re-renders the visible cells.
 * GetCellView binds each recycled cell to a hero and wires the cell's buttons back to the click
 * handlers here. Those handlers forward purchases, revives and skill unlocks to MiniHeroesManager,
 * re-price with the current multiplier, and refresh the cached damage values that the HUD
 * displays.
 */
using System;
using System.Collections.Generic;
using com.garlator.clicker.tutorial;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.model.player;
using com.garlator.model.ui.shop;
using com.garlator.ui;
using com.garlator.util.languaje;
using com.garlator.utils.logger;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop
{
    /// <summary>
    /// The Shop permanente.
    /// </summary>
    public class MiniHeroesShopScrolled : ScrolledShop, IEnhancedScrollerDelegate, IFullInfoPanel
    {
        //************************************** Atributes ******************************************//

        /// <summary>
        /// The mini heroes total damage.
        /// </summary>
        [SerializeField]
        private double miniHeroesTotalDamage;

        /// <summary>
        /// The mini heroes all damage.
        /// </summary>
        [SerializeField]
        private double miniHeroesAllDamage;

        /// <summary>
        /// The total damage label.
        /// </summary>
        public Text totalDamageLabel;

        /// <summary>
        /// The total damage text.
        /// </summary>
        public Text totalDamageText;

        /// <summary>
        /// The total coins text.
        /// </summary>
        public Text totalCoinsText;

        /// <summary>
        /// The multiplier button text.
        /// </summary>
        public Text multiplierButtonText;

        /// <summary>
        /// The all damage label.
        /// </summary>
        public Text allDamageLabel;

        /// <summary>
        /// The all damage text.
        /// </summary>
        public Text allDamageText;

        /// <summary>
        /// The unlock all skills button text.
        /// </summary>
        public Text unlockAllSkillsButtonText;

        /// <summary>
        /// The view weapon button text.
        /// </summary>
        public Text viewWeaponButtonText;

        /// <summary>
        /// The unlock all skills button.
        /// </summary>
        public Button unlockAllSkillsButton;

        /// <summary>
        /// The view weapons button.
        /// </summary>
        public Button viewWeaponsButton;

        /// <summary>
        /// The tutorial viewed.
        /// </summary>
        private bool tutorialViewed;

        /// <summary>
        /// The data.
        /// </summary>
        private List<MiniHeroe> data;

        /// <summary>
        /// The cell view prefab.
        /// </summary>
        public EnhancedScrollerCellView cellViewPrefab;

        /// <summary>
        /// The scroller.
        /// </summary>
        public EnhancedScroller scroller;

        /// <summary>
        /// Opened by OnViewAllWeaponsButtonClicked. When unassigned, that click only hides the
        /// new-weapon icon.
        /// </summary>
        public MiniHeroesWeaponShopScrolled weaponShop;

        /// <summary>
        /// The new weapon icon.
        /// </summary>
        public Image newWeaponIcon;

        /// <summary>
        /// The lock icon.
        /// </summary>
        public Image lockIcon;

        /************************************** Methods ********************************************/
        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            // Makes this object the source of cell count, cell size and cell views for the
            // scroller.
            scroller.Delegate = this;
            // The icon starts hidden. ShowNewWeaponIcon is the only method here that enables it.
            HideNewWeaponIcon();
        }

        /// <summary>
        /// Init the Specified coins.
        /// </summary>
        /// <param name="coins">Coins.</param>
        public void Init(double coins)
        {
            //Capture all items to sell in the store
            LoadItems();
            // Runs before UpdatePrices so the first prices are computed for multipliers[0].
            ResetMultiplier();

            //Set prices for the items
            if (MiniHeroesManager.Instance != null)
            {
                MiniHeroesManager.Instance.UpdatePrices(multiplier);
                // Registers this shop with the full-info panel. The panel's close callback is
                // OnInfoPanelClosed, which does nothing here.
                MiniHeroesManager.Instance.fullInfoPanel.AddPanelListener(this);
            }
            //Take all the game objects generated from the store, and create the item Tienda for each
            UpdateItemList();

            //Update labels info
            UpdateHUD();
            UpdateInfoPanel();

            // update close button canvas group
            SetShopButtonCanvasGroup();

            // Without a ScreenHelperManager the tutorial counts as viewed, so ShowShop never
            // reaches its ScreenHelperManager call.
            if (ScreenHelperManager.Instance != null)
            {
                tutorialViewed = ScreenHelperManager.Instance.MiniHeroesShopTutorialViewed();
            }
            else
            {
                tutorialViewed = true;
            }

            // The shop starts closed. HideShop also unregisters it from PopupManager.
            HideShop();
        }

        /// <summary>
        /// multiplierIndex, multiplier and multipliers come from the base class. This selects the
        /// first entry.
        /// </summary>
        private void ResetMultiplier()
        {
            // Multiplicador
            multiplierIndex = 0;
            multiplier = this.multipliers[0];

        }

        /// <summary>
        /// Returns the hired count only when more than three heroes are hired, and returns 1
        /// otherwise. For example, 2 hired gives 1, 5 hired gives 5, and a null list gives 1.
        /// </summary>
        private int GetHeroesHiredCount()
        {
            List<int> miniHeroesHired = Player.instance.GetMiniHeroesHired();
            if (miniHeroesHired != null && miniHeroesHired.Count > 3)
            {
                return miniHeroesHired.Count;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            // Runs every frame, so coins, multiplier text and all visible cells stay current
            // without explicit refresh calls.
            UpdateHUD();
        }

        private void UpdateHUD()
        {
            if (totalDamageText != null)
            {
                // Shows the cached value set by UpdateInfoPanel, not a per-frame query to the
                // manager.
                totalDamageText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroesTotalDamage, true);
            }
            if (allDamageText != null)
            {
                // The factor is scaled to a percentage before formatting. For example, a factor of
                // 0.25 is passed as 25 and shown with a leading plus and trailing percent sign.
                allDamageText.text = String.Format("+{0}%", CurrencyHelper.instance.ConvertCurrency(miniHeroesAllDamage * 100, true));
            }
            if (totalCoinsText != null)
            {
                // Coins are read live from the player, so income appears immediately.
                totalCoinsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Coins, true);
            }
            if (multiplierButtonText != null)
            {
                // Shows the current multiplier, for example "x10".
                multiplierButtonText.text = String.Format("x{0}", multiplier);
            }
            UpdateBuyAllSkillsButton();
            RefreshViewedCells();
        }

        private void UpdateBuyAllSkillsButton()
        {
            // Interactability is changed only while the button is active in the hierarchy.
            // Otherwise its previous state is kept.
            if (unlockAllSkillsButton != null && unlockAllSkillsButton.isActiveAndEnabled && MiniHeroesManager.Instance != null)
            {
                // The button is enabled only while the manager reports skills left to unlock.
                unlockAllSkillsButton.interactable = MiniHeroesManager.Instance.HasSkillsToUnlock();
            }
        }

        /// <summary>
        /// ReloadData makes the scroller call GetNumberOfCells and GetCellView again for the whole
        /// list.
        /// </summary>
        public override void UpdateItemList()
        {
            scroller.ReloadData();
        }

        /// <summary>
        /// Stops scanning at the first locked hero and stores the result in the base-class flag. An
        /// empty list yields false.
        /// </summary>
        private bool CheckForLockedItems()
        {
            bool hasLockedItemToBuy = false;
            for (int i = 0; i < data.Count && hasLockedItemToBuy == false; i++)
            {
                if (!data[i].IsUnlocked())
                {
                    hasLockedItemToBuy = true;
                }
            }
            hasLockedContentReadyToBuy = hasLockedItemToBuy;
            return hasLockedItemToBuy;
        }

        public override void LoadItems()
        {
            // Holds a reference to the manager's own list, so changes to that list appear on the
            // next reload.
            data = MiniHeroesManager.Instance.miniHeroesScripts;
            LoadBankItemList();
        }

        public override void ShowShop()
        {
            // Update state of shop
            UpdateInfoPanel();
            UpdateHUD();

            // The panel is activated after the cached values and HUD are refreshed, so its first
            // visible frame is correct.
            shopPanel.SetActive(true);
            //Handle Tutorial
            if (!tutorialViewed)
            {
                // On the first opening, the player receives coins equal to the first hero's base
                // cost so the tutorial can hire it. The tutorialViewed flag keeps this from
                // repeating on this instance.
                MiniHeroe firstMiniHeroe = MiniHeroesManager.Instance.GetFirstMiniHeroe();
                if (firstMiniHeroe != null)
                {
                    Player.instance.AddCoins(firstMiniHeroe.BaseCost);
                }
                ScreenHelperManager.Instance.ShowMiniHeroeShop();
                tutorialViewed = true;
            }

            // The weapons button is usable only once at least one weapon is unlocked, and the lock
            // icon is hidden then. With no unlocked weapons, the lock icon is left as it was.
            if (MiniHeroesWeaponManager.Instance.GetMiniHeroesUnlockedWeaponCount() > 0)
            {
                viewWeaponsButton.interactable = true;
                HideLockIcon();
            }
            else
            {
                viewWeaponsButton.interactable = false;
            }

            // Registers the open shop with PopupManager. HideShop removes it.
            PopupManager.Instance.AddPopup(this);
            MoveCameraDown();
        }

        public override void HideShop()
        {
            shopPanel.SetActive(false);
            PopupManager.Instance.RemovePopup(this);
        }

        /// <summary>
        /// Reloads the cells, refreshes cached damage, returns to the first multiplier and closes
        /// the shop.
        /// </summary>
        public override void RestartShop()
        {
            if (scroller != null)
            {
                scroller.ReloadData();
            }
            UpdateInfoPanel();
            ResetMultiplier();
            HideShop();
        }

        public void OnMultiplierClick()
        {
            // Cycles through the multipliers with wrap-around. With three entries, the index goes
            // 0, 1, 2, 0.
            multiplierIndex += 1;
            multiplierIndex = multiplierIndex % multipliers.Length;
            multiplier = multipliers[multiplierIndex];
            if (MiniHeroesManager.Instance != null)
            {
                // Re-prices every hero for the new multiplier. Cells show the new prices on the
                // next per-frame refresh.
                MiniHeroesManager.Instance.UpdatePrices(multiplier);
            }
        }

        /// <summary>
        /// A single-level purchase that hires the hero when not yet hired.
        /// </summary>
        public void OnActionButtonClick(int itemId)
        {
            HireOrUpgradeMiniHeroe(itemId, 1);
        }

        /// <summary>
        /// Improves the hero by ten levels.
        /// </summary>
        public void OnTenTimesButtonClicked(int itemId)
        {
            HireOrUpgradeMiniHeroe(itemId, 10);
        }

        /// <summary>
        /// Improves the hero by one hundred levels.
        /// </summary>
        public void OnHundredTimesButtonClicked(int itemId)
        {
            HireOrUpgradeMiniHeroe(itemId, 100);
        }

        /// <summary>
        /// A level count of 1 calls hire-or-improve. Counts of 10 or 100 call ImproveMiniHeroe with
        /// that count. Any other count buys nothing but still re-checks locks and re-prices.
        /// </summary>
        private void HireOrUpgradeMiniHeroe(int itemId, int levels)
        {
            if (MiniHeroesManager.Instance != null)
            {
                if (levels == 1)
                {
                    MiniHeroesManager.Instance.HireOrImproveMiniHeroe(itemId);
                }
                else if (levels == 10 || levels == 100)
                {
                    MiniHeroesManager.Instance.ImproveMiniHeroe(itemId, levels);
                }
                // Refreshes the locked-content flag, because a purchase may have unlocked a hero.
                CheckForLockedItems();
                // Load data for new prices 
                MiniHeroesManager.Instance.UpdatePrices(multiplier);
            }
            // Recomputes cached damage so the HUD reflects the purchase.
            UpdateInfoPanel();
        }

        public void OnInfoButtonClick(int itemId)
        {
            if (MiniHeroesManager.Instance != null)
            {
                // The manager shows the hero's details. This shop is registered as the listener
                // for that panel.
                MiniHeroesManager.Instance.ShowMiniHeroeFullInformation(itemId);
            }
            UpdateInfoPanel();
        }

        public void OnReviveButtonClick(int itemId)
        {
            if (MiniHeroesManager.Instance != null)
            {
                MiniHeroe miniHeroe = MiniHeroesManager.Instance.GetMiniHeroe(itemId);
                if (miniHeroe != null)
                {
                    // Revive is paid in jewels. When the player has too few, a buy-diamonds popup
                    // with localized text is shown and nothing is spent.
                    if (Player.instance.GetJewels() >= miniHeroe.GetReviveCost())
                    {
                        MiniHeroesManager.Instance.ReviveMiniHeroe(itemId, miniHeroe.GetReviveCost());
                        // Re-prices after the revive so cell prices match the new hero state.
                        MiniHeroesManager.Instance.UpdatePrices(multiplier);
                    }
                    else
                    {
                        ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("bank.panel.not.enough.diamonds"));
                    }
                }
            }
            UpdateInfoPanel();
        }

        public void OnBuyAllSkillsButtonClick()
        {
            if (MiniHeroesManager.Instance != null)
            {
                // Unlocks every remaining skill through the manager. The button's enabled state
                // follows HasSkillsToUnlock.
                MiniHeroesManager.Instance.ActivateAllSkills();
            }
            UpdateInfoPanel();
        }

        private void RefreshViewedCells()
        {
            if (scroller != null)
            {
                // Re-renders only the visible cells, without rebuilding the list the way
                // ReloadData does.
                scroller.RefreshActiveCellViews();
            }
        }

        private void UpdateInfoPanel()
        {
            // Both values are cached here and read by UpdateHUD every frame. They change only when
            // this method runs.
            miniHeroesTotalDamage = MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroesForShop();
            miniHeroesAllDamage = MiniHeroesManager.Instance.AllDamageFactor;
        }

        public void OnViewAllWeaponsButtonClicked()
        {
            if (weaponShop != null)
            {
                weaponShop.ShowShop();
            }
            HideNewWeaponIcon();
        }

        /// <summary>
        /// A value assigned here lasts until the next UpdateInfoPanel call overwrites it.
        /// </summary>
        public double MiniHeroesTotalDamage { get => miniHeroesTotalDamage; set => miniHeroesTotalDamage = value; }
        public double MiniHeroesAllDamage { get => miniHeroesAllDamage; set => miniHeroesAllDamage = value; }
        public int Multiplier => multiplier;

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {
            // Labels are re-localized every time the component is enabled.
            totalDamageLabel.text = LanguajeManager.Instance.GetText("commons.heroes.damage");
            allDamageLabel.text = LanguajeManager.Instance.GetText("commons.all.damage");
            unlockAllSkillsButtonText.text = LanguajeManager.Instance.GetText("commons.unlock.all.skills");
            viewWeaponButtonText.text = LanguajeManager.Instance.GetText("commons.weapons");
        }

        /// <summary>
        /// Gets the number of cells.
        /// </summary>
        /// <returns>The number of cells.</returns>
        /// <param name="scroller">Scroller.</param>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // One cell per hero. With no list loaded, the scroller gets zero cells.
            if (data != null)
            {
                return data.Count;
            }
            return 0;
        }

        /// <summary>
        /// Gets the size of the cell view.
        /// </summary>
        /// <returns>The cell view size.</returns>
        /// <param name="scroller">Scroller.</param>
        /// <param name="dataIndex">Data index.</param>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // cellViewSize comes from the base class. Zero or negative values fall back to 150.
            if (this.cellViewSize <= 0)
            {
                // default value
                return 150;
            }
            else
            {
                // some custom value
                return this.cellViewSize;
            }
        }

        /// <summary>
        /// Gets the cell view.
        /// </summary>
        /// <returns>The cell view.</returns>
        /// <param name="scroller">Scroller.</param>
        /// <param name="dataIndex">Data index.</param>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // first, we get a cell from the scroller by passing a prefab.
            // if the scroller finds one it can recycle it will do so, otherwise
            // it will create a new cell.
            MinHeroeInfoPanel cellView = scroller.GetCellView(cellViewPrefab) as MinHeroeInfoPanel;
            // Indices outside the list, or null entries, get the recycled cell back without being
            // rebound.
            if (dataIndex >= 0 && dataIndex < data.Count && data[dataIndex] != null)
            {
                cellView.name = "Cell " + dataIndex.ToString();
                // Delegates are reassigned on every bind, replacing those from the cell's previous
                // use, so clicks reach this shop with the cell's item id.
                cellView.actionButtonClicked = new OnMiniHeroeActionButtonClicked(this.OnActionButtonClick);
                cellView.infoButtonClicked = new OnMiniHeroeInfoButtonClicked(this.OnInfoButtonClick);
                cellView.reviveButtonClicked = new OnMiniHeroeReviveButtonClicked(this.OnReviveButtonClick);
                cellView.tenTimesButtonClicked = new OnMiniHeroeTenTimesButtonClicked(OnTenTimesButtonClicked);
                cellView.hundredTimesButtonClicked = new OnMiniHeroeHundredTimesButtonClicked(OnHundredTimesButtonClicked);
                // setup the cell text based on our rowNumber
                cellView.Data = data[dataIndex];
                // A failure while filling the cell is logged and swallowed, and the cell is still
                // returned to the scroller.
                try
                {
                    cellView.UpdateInfoPanel(data[dataIndex]);
                    cellView.HideExtraActionButtons();
                }
                catch (Exception ex)
                {
                    // Logs the failing data index and then the exception text at debug level.
                    LoggerUtils.Instance.LogDebug(String.Format("Exploto al quere actualizar el dataIndex [{0}]", dataIndex));
                    LoggerUtils.Instance.LogDebug(ex.ToString());
                }
            }

            // return the cell to the scroller
            return cellView;
        }

        /// <summary>
        /// Callback from the full-info panel. No action is needed when it closes.
        /// </summary>
        public void OnInfoPanelClosed()
        {
        }

        /// <summary>
        /// Enables the icon, and does nothing when no icon is assigned.
        /// </summary>
        public void ShowNewWeaponIcon()
        {
            if (newWeaponIcon != null)
            {
                newWeaponIcon.enabled = true;
            }
        }

        /// <summary>
        /// Also called from Start and after opening the weapon shop.
        /// </summary>
        public void HideNewWeaponIcon()
        {
            if (newWeaponIcon != null)
            {
                newWeaponIcon.enabled = false;
            }
        }

        /// <summary>
        /// Called from ShowShop once a weapon is unlocked. Nothing here re-enables the icon.
        /// </summary>
        public void HideLockIcon()
        {
            if (lockIcon != null)
            {
                lockIcon.enabled = false;
            }
        }
    }
}
