using System;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.ui;
using com.garlator.util.languaje;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.garlator.model.shop
{
    /// <summary>
    /// The Mini Heroe Weapon Shop
    /// </summary>
    public class MiniHeroesWeaponShopScrolled : ScrolledShop, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// The number of cells per row.
        /// </summary>
        public int numberOfCellsPerRow = 3;

        /// <summary>
        /// The title.
        /// </summary>
        public Text title;

        /// <summary>
        /// The description.
        /// </summary>
        public Text description;

        /// <summary>
        /// The total bonification label.
        /// </summary>
        public Text totalBonificationLabel;

        /// <summary>
        /// The total bonification value.
        /// </summary>
        public Text totalBonificationValue;

        /// <summary>
        /// The data.
        /// </summary>
        private SmallList<MiniHeroeWeapon> data;

        /// <summary>
        /// The cell view prefab.
        /// </summary>
        public EnhancedScrollerCellView cellViewPrefab;

        /// <summary>
        /// The scroller.
        /// </summary>
        public EnhancedScroller scroller;

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            // Must be set before UpdateItemList calls ReloadData.
            scroller.Delegate = this;
            HideNewIcon();
        }

        /// <summary>
        /// Init the specified coins.
        /// </summary>
        /// <param name="coins">Coins.</param>
        public void Init(double coins)
        {
            LoadItems();
            UpdateItemList();
            // Runs twice in Init; both calls write the same label and value.
            UpdateWeaponBonificationText();
            // set title text
            title.text = LanguajeManager.Instance.GetText("commons.weapons");
            description.text = LanguajeManager.Instance.GetText("weapon.panel.full.description");
            //Update Description pannel
            UpdateWeaponBonificationText();

            // The panel is built while hidden and shown only by ShowShop.
            HideShop();
        }

        private void ResetMultiplier()
        {
            // Multiplicador
            multiplierIndex = 0;
            multiplier = multipliers[0];
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            // do nothing by now
        }

        private void UpdateWeaponBonificationText()
        {
            if (totalBonificationLabel != null)
            {
                totalBonificationLabel.text = LanguajeManager.Instance.GetText("weapon.panel.full.bonification");
            }
            UpdateBonificationValue();
        }

        private void UpdateBonificationValue()
        {
            if (totalBonificationValue != null)
            {
                // The factor is a fraction: 0.5 is shown as "+50%".
                totalBonificationValue.text = String.Format("+{0}%", CurrencyHelper.instance.ConvertCurrency(MiniHeroesWeaponManager.Instance.AllDamageFactor * 100, true));
            }
        }

        /// <summary>
        /// Refreshs the viewed cells.
        /// </summary>
        private void RefreshViewedCells()
        {
            if (scroller != null)
            {
                scroller.RefreshActiveCellViews();
            }
        }

        /// <summary>
        /// Updates the item list.
        /// </summary>
        public override void UpdateItemList()
        {
            scroller.ReloadData();
        }

        /// <summary>
        /// Captures the items.
        /// </summary>
        public override void LoadItems()
        {
            // Copies the manager's list into a fresh SmallList, so weapons added later appear only
            // after LoadItems runs again.
            data = new SmallList<MiniHeroeWeapon>();
            for (int i = 0; i < MiniHeroesWeaponManager.Instance.weaponScripts.Count; i++)
            {
                data.Add(MiniHeroesWeaponManager.Instance.weaponScripts[i]);
            }
        }

        public override void RestartShop()
        {
            if (scroller != null)
            {
                scroller.ReloadData();
            }
            // The weapon shop never reads the multiplier; it is reset only to match the other
            // shops.
            ResetMultiplier();
            HideShop();
        }

        public override void ShowShop()
        {
            // update bonification text based on weapons already bought
            UpdateBonificationValue();
            shopPanel.SetActive(true);
            PopupManager.Instance.AddPopup(this);
            // Redraws only the visible rows so bought and upgraded states are current.
            RefreshViewedCells();
        }

        public override void HideShop()
        {
            shopPanel.SetActive(false);
            PopupManager.Instance.RemovePopup(this);
        }

        /// <summary>
        /// Call back for the action button. It could be enabled or disabled
        /// </summary>
        /// <param name="itemId">Item identifier.</param>
        public void OnActionButtonClick(int itemId)
        {
            if (MiniHeroesWeaponManager.Instance != null)
            {
                MiniHeroesWeaponManager.Instance.HireOrImproveWeapon(itemId);
            }
            RefreshViewedCells();
            // Any interaction with the weapon list clears the new-weapon icon.
            HideNewIcon();
        }

        /// <summary>
        /// Raises the info button click event.
        /// </summary>
        /// <param name="itemId">Item identifier.</param>
        public void OnInfoButtonClick(int itemId)
        {
            if (MiniHeroesWeaponManager.Instance != null)
            {
                MiniHeroesWeaponManager.Instance.ShowWeaponFullInformation(itemId);
            }
            HideNewIcon();
        }

        /// <summary>
        /// Gets the number of cells.
        /// </summary>
        /// <returns>The number of cells.</returns>
        /// <param name="scroller">Scroller.</param>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (data != null)
            {
                // in this example, we'll have as many cells as there are rows
                return Mathf.CeilToInt(((float)data.Count) / ((float)numberOfCellsPerRow));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the cell view size.
        /// </summary>
        /// <returns>The cell view size.</returns>
        /// <param name="scroller">Scroller.</param>
        /// <param name="dataIndex">Data index.</param>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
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
        /// Gets the cell view at the given index.
        /// </summary>
        /// <returns>The cell view.</returns>
        /// <param name="scroller">Scroller.</param>
        /// <param name="dataIndex">Data index.</param>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // first, we get a cell from the scroller by passing a prefab.
            // if the scroller finds one it can recycle it will do so, otherwise
            // it will create a new cell.
            MiniHeroeWeaponRowPanel cellView = scroller.GetCellView(cellViewPrefab) as MiniHeroeWeaponRowPanel;
            // dataIndex counts rows while data.Count counts weapons, so the bound is looser than
            // the row count; the row panel reads from the start index passed below.
            if (dataIndex >= 0 && dataIndex < data.Count && data[dataIndex] != null)
            {
                // set name of game object to
                cellView.name = String.Format("Cell {0}", dataIndex);
                // The row's first weapon is at dataIndex times numberOfCellsPerRow, e.g. row 2
                // with 3 per row starts at weapon 6.
                cellView.SetData(ref data, dataIndex * numberOfCellsPerRow);
                cellView.imageButtonClicked = new OnWeaponImageClicked(OnInfoButtonClick);
                cellView.actionButtonClicked = new OnWeaponActionButtonClicked(OnActionButtonClick);
            }

            // return the cell to the scroller
            return cellView;
        }
    }
}
