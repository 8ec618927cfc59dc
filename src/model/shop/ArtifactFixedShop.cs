using System;
using System.Collections.Generic;
using com.garlator.clicker.tutorial;
using com.garlator.model.artifact;
using com.garlator.model.player;
using com.garlator.util.languaje;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop
{
    /// <summary>
    /// Shop screen for artifacts paid with amulets, drawn as an EnhancedScroller list of owned
    /// artifacts; this class is the scroller delegate and receives sell requests from the info
    /// panel and the answer from the confirmation popup.
    /// </summary>
    public class ArtifactFixedShop : ScrolledShop, IEnhancedScrollerDelegate, IArtifactInfoPanel, IConfirmationPopup
    {
        private ArtifactManager artifactManager;

        public Text totalAmuletsText;

        // ALL DAMAGE
        public Text allDamageText;

        public Text nextArtifactCostText;
        /// <summary>
        /// Cost of the next locked artifact, or 0 once none are left, which keeps the buy button
        /// enabled while the label reads sold out.
        /// </summary>
        private double nextArtifactCost;

        public Button buyArtifactButton;

        public Text buttonLabel;
        private List<IGameManager> gameManagerListeners;

        public ConfirmationPopup sellArtifactConfirmationPopup;
        /// <summary>
        /// Id held between OnSellArtifact and the popup's answer; reset to -1 once the popup is
        /// answered or closed.
        /// </summary>
        private int artifactToSellId;

        private bool tutorialViewed;
        #region ESAI - Artifact Shop v.1

        private List<Artifact> data;
        public EnhancedScrollerCellView cellViewPrefab;
        public EnhancedScroller scroller;

        #endregion

        /// <summary>
        /// Order matters: items and the next-artifact cost load before UpdateHUD so the buy button
        /// is set from the current cost on the first frame.
        /// </summary>
        public void Init()
        {
            LoadItems();
            UpdateLastArtifactBuyed();
            UpdateHUD();
            HideAlertIcon();
            if (artifactManager != null && artifactManager.fullInfoPanel != null)
            {
                artifactManager.fullInfoPanel.Listener = this;
            }

            SetShopButtonCanvasGroup();

            if (ScreenHelperManager.Instance != null)
            {
                // Without a helper the tutorial counts as seen, so ShowShop never calls through a
                // missing instance.
                tutorialViewed = ScreenHelperManager.Instance.ArtifactShopTutorialViewed();
            }
            else
            {
                tutorialViewed = true;
            }
        }

        /// <summary>
        /// Refreshes the cost text, button label and nextArtifactCost from the first locked
        /// artifact; it runs after every buy, upgrade or sale because each of these can change
        /// which artifact is next.
        /// </summary>
        private void UpdateLastArtifactBuyed()
        {
            Artifact lastArtifact = artifactManager.GetNextLockedArtifact();

            if (lastArtifact != null)
            {
                nextArtifactCost = lastArtifact.ArtifactBaseCost;
                nextArtifactCostText.text = CurrencyHelper.instance.ConvertCurrency(nextArtifactCost);
                buttonLabel.text = LanguajeManager.Instance.GetText("artifact.shop.button.buyNext");
            }
            else
            {
                nextArtifactCost = 0;
                nextArtifactCostText.text = string.Empty;
                buttonLabel.text = LanguajeManager.Instance.GetText("artifact.shop.button.soldOut");
            }
        }

        #region ESAI - Artifact Shop v.1

        // Use this for initialization
        void Start()
        {
            scroller.Delegate = this;
        }

        // Update is called once per frame
        void Update()
        {
            // Amulets change outside this screen, so the HUD and the buy button are polled every
            // frame instead of being updated by events.
            UpdateHUD();
        }

        private void UpdateHUD()
        {
            if (totalAmuletsText != null)
            {
                // A failed amulet read blanks the counter, so the per-frame update keeps running.
                try
                {
                    totalAmuletsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.GetAmulets());
                }
                catch (Exception)
                {
                    totalAmuletsText.text = string.Empty;
                }
            }

            if (allDamageText != null)
            {
                if (ArtifactManager != null)
                {
                    // Factor is a fraction shown as a percent: 0.25 is formatted as 25.
                    if (ArtifactManager.allDamageFactor > 0)
                    {
                        allDamageText.text = string.Format(LanguajeManager.Instance.GetText("artifact.shop.info.damage"),
                            CurrencyHelper.instance.ConvertCurrency(ArtifactManager.allDamageFactor * 100, true));
                    }
                    else
                    {
                        allDamageText.text = string.Empty;
                    }
                }
            }

            if (buyArtifactButton != null)
            {
                try
                {
                    // Compares against the cached cost, so a purchase must call
                    // UpdateLastArtifactBuyed before the next frame or the button tests the old
                    // price.
                    buyArtifactButton.interactable = (nextArtifactCost <= Player.instance.GetAmulets());
                }
                catch (Exception)
                {
                    // Any failure reading amulets leaves buying disabled.
                    buyArtifactButton.interactable = false;
                }
            }
        }

        /// <summary>
        /// The scroller reads the manager's own list, not a copy, so any change to that list shows
        /// up on the next ReloadData.
        /// </summary>
        public override void LoadItems()
        {
            // Reload the artifact list with fresh data
            data = ArtifactManager.artifactBuyedScripts;
            UpdateItemList();
        }

        public override void UpdateItemList()
        {
            scroller.ReloadData();
        }

        /// <summary>
        /// Esta funcion sirve para actualizar los item que estan en el scroll en ese momento.
        /// Sirver para actualizar las descripciones de los items que estan vivos.
        /// </summary>
        private void RefreshViewedItems()
        {
            this.scroller.RefreshActiveCellViews();
        }

        #endregion

        public override void ShowShop()
        {
            shopPanel.SetActive(true);
            // The tutorial opens only on the first showing after Init.
            if (!tutorialViewed)
            {
                ScreenHelperManager.Instance.ShowArtifactShop();
                tutorialViewed = true;
            }
        }

        public override void HideShop()
        {
            shopPanel.SetActive(false);
        }

        public override void RestartShop()
        {
            // Do nothing
        }

        /// <summary>
        /// Upgrade first, then redraw the visible cells so they show the new level and cost without
        /// a full reload.
        /// </summary>
        public void OnActionButtonClick(int itemID)
        {
            UpgradeArtifact(itemID);
            RefreshViewedItems();

            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayArtifactLevelUpSFX();
            }
        }

        public void OnInfoButtonClick(int itemID)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayButtonSFX();
            }

            ArtifactManager.ShowArtifactFullInformation(itemID);
        }

        /// <summary>
        /// Amulets are checked again here because the button state can be a frame behind; the cost
        /// is removed before the unlock and costs are recalculated after it.
        /// </summary>
        private void BuyArtifact()
        {
            Artifact lastArtifact = ArtifactManager.GetNextLockedArtifact();

            if (lastArtifact != null)
            {
                if (lastArtifact.ArtifactBaseCost <= Player.instance.GetAmulets())
                {
                    Player.instance.RemoveAmulets(lastArtifact.ArtifactBaseCost);
                    ArtifactManager.UnlockArtifact(lastArtifact.ArtifactId);
                    ArtifactManager.UpdateArtifactCosts();

                    if (gameManagerListeners != null)
                    {
                        foreach (var iGameManager in gameManagerListeners)
                        {
                            iGameManager.OnArtifactBuyed();
                        }
                    }

                    if (MessageTextPoolerScript.instance != null)
                    {
                        MessageTextPoolerScript.instance.ShowMessage(string.Format(LanguajeManager.Instance.GetText("commons.perks"),
                            LanguajeManager.Instance.GetArtifactText(lastArtifact.ArtifactName)));
                    }

                    if (SoundManager.instance != null)
                    {
                        SoundManager.instance.PlayItemUnlockedSFX();
                    }

                    // A new artifact changes the cell count, so a full ReloadData is needed rather
                    // than a refresh of the visible cells.
                    UpdateItemList();
                }
                // Runs even when the player could not afford it, so the label and cost stay in
                // step with the manager.
                UpdateLastArtifactBuyed();
            }
        }

        /// <summary>
        /// Only unlocked artifacts that the player can afford are upgraded; any other click does
        /// nothing apart from refreshing the next-artifact info.
        /// </summary>
        private void UpgradeArtifact(int itemID)
        {
            com.garlator.utils.logger.LoggerUtils.Instance.LogDebug("ArtifactFixedShop:UpgradeArtifact(" + itemID + ")");

            Artifact lastArtifact = ArtifactManager.GetArtifactScript(itemID);

            if (lastArtifact != null)
            {
                if ((lastArtifact.IsArtifactUnlocked()) && (lastArtifact.ArtifactNextLevelCost <= Player.instance.GetAmulets()))
                {
                    Player.instance.RemoveAmulets(lastArtifact.ArtifactNextLevelCost);
                    ArtifactManager.UpgradeArtifact(lastArtifact.ArtifactId);
                }
                UpdateLastArtifactBuyed();
            }
        }

        #region Callbacks

        public void BuyNextArtifact()
        {
            BuyArtifact();
        }
        #endregion



        public ArtifactManager ArtifactManager
        {
            get
            {
                return artifactManager;
            }
            set
            {
                this.artifactManager = value;
            }
        }

        public List<IGameManager> GameManagerListeners
        {
            get
            {
                return gameManagerListeners;
            }
            set
            {
                this.gameManagerListeners = value;
            }
        }

        #region IArtifactInfoPanel Callback

        /// <summary>
        /// A sale waits for confirmation; if the artifact can't be sold, the diamond purchase popup
        /// opens instead.
        /// </summary>
        public void OnSellArtifact(int artifactId)
        {
            if (artifactManager.CanSellArtifact(artifactId))
            {
                if (sellArtifactConfirmationPopup != null)
                {
                    // Stored before the popup opens because the popup's OK callback carries no id.
                    artifactToSellId = artifactId;

                    sellArtifactConfirmationPopup.SetConfirmationPopupListener(this);
                    sellArtifactConfirmationPopup.ShowMessage(LanguajeManager.Instance.GetText("artifact.sell.confirm"));
                }
            }
            else
            {
                if (DiamondBankScript != null)
                {
                    DiamondBankScript.ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("bank.panel.not.enough.diamonds"));
                }
            }
        }

        #endregion

        #region IConfirmationPopup Callbacks

        public void OnOkButtonClick()
        {
            if (ArtifactManager != null)
            {
                ArtifactManager.SellArtifact(artifactToSellId);
            }

            // A sale removes a cell, so the list is reloaded and the next-artifact cost is fetched
            // again.
            UpdateItemList();
            UpdateLastArtifactBuyed();

            if (this.artifactManager != null)
            {
                artifactManager.HideArtifactFullInfoPanel();
            }

            artifactToSellId = -1;
        }

        public void OnCancelButtonClick()
        {
            artifactToSellId = -1;
        }

        public void OnCloseButtonClick()
        {
            artifactToSellId = -1;
        }

        #endregion

        #region ESAI - Artifact Shop v.1

        /// <summary>
        /// Esta funcion retorna la cantidad de celdas(artifacts) que tiene el scroller. Este metodo sirve para generar el espacio maximo que se va a poder deslizar en la lista.
        /// Esta funcion no se llama en cada OnFrame sino que se llama con un ReloadData().
        /// </summary>
        /// <returns>The number of cells.</returns>
        /// <param name="scroller">EnhancedScroller where all the cells are located.</param>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // Returns 0 until LoadItems has set the data, so the scroller can be asked for cells
            // before Init.
            if (data != null)
            {
                return data.Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Esta funcion retorna la altura en UI de la celda. Deberia hacerla mas abstracta, porque en un comienzo las celdas estaban pensadas para ser cuadradas. Pero
        /// en la ultima version de UI las celdas son rectangulares y la altura se puede setear en el inspector por eso seria mejor buscar la altura en la celda en vez de fijarce en el 
        /// prefab.
        /// </summary>
        /// <returns>The cell view size.</returns>
        /// <param name="scroller">EnhancedScroller where all the cells are located.</param>
        /// <param name="dataIndex">Data index. Classifies data into groups of cells whose content most closely matches the data</param>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
            // Every row uses this fixed height.
            return 35f;
        }

        /// <summary>
        /// Esta funcion es la encargada de teomar los datos y los elementos UI del prefab y configurarlos para poder mostrarlos. Esta es una basicametne una funcion de Init 
        /// y ser fijar a donde van a parar los callbacks.
        /// Esta funcion sirve para mostrar o esconder los items que no se estan essportando. Asi se evita tener miles de items en la pantalla reduciendo el performane de forma bestial.
        /// </summary>
        /// <returns>The cell view.</returns>
        /// <param name="scroller">EnhancedScroller where all the cells are located.</param>
        /// <param name="dataIndex">Data index. Classifies data into groups of cells whose content most closely matches the data</param>
        /// <param name="cellIndex">The position the cell is located within the EnhancedScroller at the time of creation.</param>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            ArtifactInfoPanel panel = scroller.GetCellView(cellViewPrefab) as ArtifactInfoPanel;
            // Out-of-range or null entries return the recycled cell unchanged, so it can still
            // show the previous artifact's content.
            if ((dataIndex >= 0) && (dataIndex < data.Count))
            {
                if (data[dataIndex] != null)
                {
                    panel.name = "Cell " + dataIndex.ToString();

                    panel.actionButtonClicked = OnActionButtonClick;
                    panel.infoButtonClicked = OnInfoButtonClick;
                    panel.Data = data[dataIndex];

                    // A failure while filling one cell is logged and the cell is still returned,
                    // so the rest of the list draws.
                    try
                    {
                        panel.UpdateInfoPanel(data[dataIndex]);
                    }
                    catch (Exception e)
                    {
                        com.garlator.utils.logger.LoggerUtils.Instance.LogDebug(string.Format("Exploto al quere actualizar el dataIndex [{0}]", dataIndex));
                        com.garlator.utils.logger.LoggerUtils.Instance.LogDebug(e.ToString());
                    }
                }
            }
            return panel;

        }
        #endregion
    }
}
