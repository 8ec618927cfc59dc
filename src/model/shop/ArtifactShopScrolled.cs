using System;
using System.Collections.Generic;
using com.garlator.clicker.tutorial;
using com.garlator.model.artifact;
using com.garlator.model.player;
using com.garlator.ui;
using com.garlator.utils.logger;
using com.garlator.util.languaje;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop
{
	/// <summary>
	/// Scrolled version of the artifact shop: it also registers with PopupManager, moves the
	/// camera, jumps to a newly bought artifact and refreshes the visible cells every frame.
	/// </summary>
	public class ArtifactShopScrolled : ScrolledShop, IEnhancedScrollerDelegate, IArtifactInfoPanel, IConfirmationPopup
	{
		private ArtifactManager artifactManager;

		public Text totalAmuletsText;

		// ALL DAMAGE
		public Text allDamageText;
		public Text allDamageLabel;

		public Text nextArtifactCostText;
		private double nextArtifactCost;

		public Button buyArtifactButton;

		public Text buttonLabel;
		private List<IGameManager> gameManagerListeners;

		public ConfirmationPopup sellArtifactConfirmationPopup;
		private int artifactToSellId;

		private bool tutorialViewed;

		#region ESAI - Artifact Shop v.1

		private List<Artifact> data;
		public EnhancedScrollerCellView cellViewPrefab;
		public EnhancedScroller scroller;

		#endregion

		public void Init()
		{
			LoadItems();
			UpdateLastArtifactBuyed();
			UpdateHUD();
			if (artifactManager != null && artifactManager.fullInfoPanel != null)
			{
				artifactManager.fullInfoPanel.Listener = this;
			}

			SetShopButtonCanvasGroup();

			if (ScreenHelperManager.Instance != null)
			{
				tutorialViewed = ScreenHelperManager.Instance.ArtifactShopTutorialViewed();
			}
			else
			{
				tutorialViewed = true;
			}
		}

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

		/// <summary>
		/// The label text is read again each time the panel is enabled, so a language change shows
		/// up the next time the shop opens.
		/// </summary>
		void OnEnable()
		{
			allDamageLabel.text = LanguajeManager.Instance.GetText("commons.all.damage");
		}

		// Use this for initialization
		void Start()
		{
			scroller.Delegate = this;
		}

		// Update is called once per frame
		void Update()
		{
			UpdateHUD();
		}

		private void UpdateHUD()
		{
			if (totalAmuletsText != null)
			{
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
					if (ArtifactManager.allDamageFactor > 0)
					{
						allDamageText.text = string.Format("+{0}%",
							CurrencyHelper.instance.ConvertCurrency(ArtifactManager.allDamageFactor * 100, true));
					}
					else
					{
						// Shows a literal "0" when there is no bonus; the other branch formats a
						// fraction as a percent, so 0.25 becomes "+25%".
						allDamageText.text = "0";
					}
				}
			}

			if (buyArtifactButton != null)
			{
				try
				{
					buyArtifactButton.interactable = (nextArtifactCost <= Player.instance.GetAmulets());
				}
				catch (Exception)
				{
					buyArtifactButton.interactable = false;
				}
			}

			// Visible cells are redrawn every frame so their affordability and cost follow the
			// player's amulets.
			RefreshViewedItems();
		}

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
			if (!tutorialViewed)
			{
                // Gives at least one amulet before the first tutorial, so a player with none still
                // has something to spend while it runs.
                if (Player.instance.Amulets == 0)
                {
                    Player.instance.AddAmulets(1);
                }
                ScreenHelperManager.Instance.ShowArtifactShop();
				tutorialViewed = true;
			}
			// Registered while visible; HideShop removes it, so every show must be paired with a
			// hide.
			PopupManager.Instance.AddPopup(this);
			MoveCameraDown();
		}

		public override void HideShop()
		{
			shopPanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);
		}

		/// <summary>
		/// Rebuilds the list from the current data and closes the shop.
		/// </summary>
		public override void RestartShop()
		{
			if (scroller != null)
			{
				scroller.ReloadData();
			}
			HideShop();
		}

		public void OnActionButtonClick(int itemID)
		{
			UpgradeArtifact(itemID);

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

					UpdateItemList();
					// Scrolls to the new artifact, which is assumed to sit at the end of the list.
					JumpToLastItem();
				}
				UpdateLastArtifactBuyed();
			}
		}

		/// <summary>
		/// Scroll to the last item.
		/// </summary>
		public void JumpToLastItem()
		{
			// With two or fewer items the list is short, so it doesn't scroll.
			if (data.Count > 2)
			{
                scroller.JumpToDataIndex(data.Count - 1);
			}
		}

		private void UpgradeArtifact(int itemID)
		{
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

		public void OnSellArtifact(int artifactId)
		{
			if (artifactManager.CanSellArtifact(artifactId))
			{
				if (sellArtifactConfirmationPopup != null)
				{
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
			if (this.data != null)
			{
				return this.data.Count;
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
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
		    // Zero or a negative value falls back to 75 units.
		    if (this.cellViewSize <= 0)
		    {
		        return 75f;
		    }
		    return this.cellViewSize;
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
			ArtifactInfoPanel panel = scroller.GetCellView(this.cellViewPrefab) as ArtifactInfoPanel;
			if ((dataIndex >= 0) && (dataIndex < this.data.Count))
			{
				if (this.data[dataIndex] != null)
				{
					panel.name = "Cell " + dataIndex.ToString();

					panel.actionButtonClicked = OnActionButtonClick;
					panel.infoButtonClicked = OnInfoButtonClick;
					panel.Data = data[dataIndex];

					try
					{
						panel.UpdateInfoPanel(data[dataIndex]);
					}
					catch (Exception e)
					{
						LoggerUtils.Instance.LogDebug(string.Format("Exploto al quere actualizar el dataIndex [{0}]", dataIndex));
						LoggerUtils.Instance.LogDebug(e.ToString());
					}
				}
			}
			return panel;

		}
		#endregion
	}

}
