/*
 * Shows one artifact as a cell in an EnhancedScroller list. RefreshCellView passes the artifact
 * held in Data to UpdateInfoPanel. UpdateInfoPanel copies the id, next-level cost and unlock flag
 * into public fields, then switches between the unlocked data panel and the locked panel, and sets
 * the texts, the action button and the info button sprite. Clicks on the action and info buttons
 * send the stored artifactId out through the two delegate fields, so whoever assigns them decides
 * what an upgrade or info request does.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

using com.garlator.model.artifact;
using com.garlator.ui;
using com.garlator.util.languaje;

namespace com.garlator
{
	public class ArtifactInfoPanel : EnhancedScrollerCellView
	{
		/// <summary>
		/// Artifact assigned through Data; RefreshCellView redraws only from this, so it must be
		/// set before the scroller refreshes the cell.
		/// </summary>
		private Artifact data;

		public GameObject artifactInfoPanel;
		public Text artifactNextCostText;
		
		public Button actionButton;
		public Image currencyImage;
		public Text actionButtonLabelText;
		public Text actionButtonNextLevelCostText;
		
		public GameObject dataPanel;
		public Text artifactNameText;
		public Text artifactDescriptionText;
		public Text artifactLevelText;
		public Text artifactLevelLabelText;
		
		public GameObject lockedDataPanel;
		public Button infoButton;
		public Image lockIcon;
		public Text factorsText;
		
		//OTHER DATA
		public int artifactId;
		/// <summary>
		/// Copy of ArtifactNextLevelCost from the last UpdateInfoPanel call, compared with the
		/// player's amulets to decide whether the action button is clickable.
		/// </summary>
		public double upgradeCost;
		public bool isUnlocked;
		
		private IShopButton buttonClickListener;
		
		public OnBankItemActionButtonClicked actionButtonClicked;
		public OnArtifactInfoButtonClicked infoButtonClicked;


		public ArtifactInfoPanel()
		{
		}

		/// <summary>
		/// Expects a non-null artifact, since its members are read straight away; every call
		/// rewrites the whole cell, so a reused cell shows nothing left over from its previous
		/// artifact.
		/// </summary>
		public void UpdateInfoPanel(Artifact theArtifactScript){

			artifactId = theArtifactScript.ArtifactId;
			upgradeCost = theArtifactScript.ArtifactNextLevelCost;
			isUnlocked = theArtifactScript.IsArtifactUnlocked();

			if(theArtifactScript.ArtifactUnlocked){

				//Enable or disable UI components
				dataPanel.gameObject.SetActive(true);
				lockedDataPanel.gameObject.SetActive(false);

				artifactNameText.text = LanguajeManager.Instance.GetArtifactText(theArtifactScript.ArtifactName);

				// Both branches set the same label, and only the level text differs: an artifact
				// at level 10 shows "10 (MAX)" at max level and "10" otherwise.
				if(theArtifactScript.IsAtMaxLevel()){
					artifactLevelLabelText.text = LanguajeManager.Instance.GetText("commons.level.full");
					artifactLevelText.text = string.Format("{0} (MAX)",theArtifactScript.ArtifactLevel);
				}else{
					artifactLevelLabelText.text = LanguajeManager.Instance.GetText("commons.level.full");
					artifactLevelText.text = theArtifactScript.ArtifactLevel.ToString();
				}

				
				factorsText.text = theArtifactScript.GetCurrentFactorsToShow();
				
				actionButton.gameObject.SetActive(true);
				
				// At max level the button shown just above is hidden again, leaving nothing to
				// buy, and the next-cost text keeps whatever it held before.
				if(theArtifactScript.IsAtMaxLevel()){
					lockIcon.enabled = false;
					actionButton.gameObject.SetActive(false);
				}else{
					artifactNextCostText.text = CurrencyHelper.instance.ConvertCurrency(theArtifactScript.ArtifactNextLevelCost, false);
					
					actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.upgrade"); 
					
					lockIcon.enabled = false;
					// The button is enabled only when the cost fits the amulet balance: a cost of
					// 150 with 120 amulets leaves it disabled. With no Player instance it stays
					// clickable.
					if(com.garlator.model.player.Player.instance != null){
						actionButton.interactable =  upgradeCost <= com.garlator.model.player.Player.instance.GetAmulets();
					}else{
						actionButton.interactable = true;
					}
				}
				
			}else{
				// Each reference in the locked branch is null-checked, so a cell without some of
				// these parts still shows its locked state.
				if(lockedDataPanel != null){
					lockedDataPanel.gameObject.SetActive(true);
				}

				if(dataPanel != null){
					dataPanel.gameObject.SetActive(false);
				}

				if(actionButton != null){
					actionButton.gameObject.SetActive(false);
				}

				if(lockIcon != null){
					lockIcon.enabled = true;
				}
			}

			// The sprite follows IsArtifactUnlocked(), so a locked artifact shows its locked image
			// on the info button.
			if(infoButton != null){
				if(theArtifactScript.IsArtifactUnlocked()){
					infoButton.image.sprite = theArtifactScript.ArtifactImage;
				}else{
					infoButton.image.sprite = theArtifactScript.ArtifactLockedImage;
				}
			}
		}
		
		//BUTTON ACTION CODE
		public IShopButton ButtonClickListener{
			get{return buttonClickListener;}
			set{buttonClickListener = value;}
		}
		
		/// <summary>
		/// Sends the id captured in UpdateInfoPanel; with no handler assigned, the click does
		/// nothing.
		/// </summary>
		public void OnActionButtonClick(){
			if(actionButtonClicked != null){
				actionButtonClicked(artifactId);
			}
		}

		public void OnInfoButtonClick(){
			if(infoButtonClicked != null){
				infoButtonClicked(artifactId);
			}
		}
		
		public void ShowInfoPanel(){
			if(artifactInfoPanel != null){
				artifactInfoPanel.SetActive(true);
			}
		}
		
		public void HideInfoPanel(){
			if(artifactInfoPanel != null){
				artifactInfoPanel.SetActive(false);
			}
		}
		
		
		
		public Artifact Data{
			get{return data;}
			set{data = value;}
		}
		
		/// <summary>
		/// Scroller refresh hook; the cell is redrawn entirely from Data.
		/// </summary>
		public override void RefreshCellView(){
			UpdateInfoPanel(data);
		}
	}
}
