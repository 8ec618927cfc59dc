/*
 * A popup that shows the full details of one artifact and lets the player sell it. UpdateInfoPanel
 * fills in the name, description, image, level and factors for an unlocked artifact, or locked
 * placeholders otherwise. In both cases it sets the sell texts and amounts, and it remembers the
 * id that the sell button reports to the IArtifactInfoPanel listener. ShowInfoPanel and
 * HideInfoPanel register and unregister the popup with PopupManager and toggle the background with
 * it. OnHidePopup, the IPopup callback, closes the popup through HideInfoPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;
using com.garlator.ui;

namespace com.garlator.model.artifact
{
	public class ArtifactFullInfoPanel : MonoBehaviour, com.garlator.ui.IPopup
	{
		public GameObject artifactInfoPanel;
		public Button background;
		public Image artifactImage;
		public Text artifactName;
		public Text artifactDescription;
		public Text artifactLevel;
		public Text artifactCurrentLevelFactors;
		public Text artifactNextLevelLabel;
		public Text artifactNextLevelFactors;
		public Text sellArtifactText;
		public Text diamondCountTexT;
		public Text sellRewardText;
		public Text amuletCountText;
		/// <summary>
		/// Id of the last artifact passed to UpdateInfoPanel; the sell button reports this one, and
		/// it keeps its previous value when UpdateInfoPanel receives null.
		/// </summary>
		private int artifactId;

		private IArtifactInfoPanel listener;

		public ArtifactFullInfoPanel()
		{
		}

		/// <summary>
		/// A null artifact leaves every field and text as it was.
		/// </summary>
		public void UpdateInfoPanel(Artifact theArtifact){
			if(theArtifact != null){
				artifactId = theArtifact.ArtifactId;

				if(theArtifact.IsArtifactUnlocked()){
					artifactName.text = LanguajeManager.Instance.GetArtifactText(theArtifact.ArtifactName);

					artifactDescription.text = LanguajeManager.Instance.GetArtifactText(theArtifact.ArtifactDescription);

					artifactImage.sprite = theArtifact.ArtifactImage;

					artifactCurrentLevelFactors.text = theArtifact.GetCurrentFactorsToShow();

					// At max level the level reads "MAX" and both next-level lines are blanked.
					// Below it, level 3 reads as the localized level word followed by "3", with
					// the next level's factors shown.
					if(theArtifact.IsAtMaxLevel()){
						artifactLevel.text = "MAX";

						artifactNextLevelLabel.text = string.Empty;
						artifactNextLevelFactors.text = string.Empty;

					}else{
						artifactLevel.text = string.Format("{0} {1}", LanguajeManager.Instance.GetText("commons.level.full"), theArtifact.ArtifactLevel);

						artifactNextLevelLabel.text = LanguajeManager.Instance.GetText("artifact.panel.info.nextLevel");

						artifactNextLevelFactors.text = theArtifact.GetNextFactorsToShow();

					}

					


				}else{
					// A locked artifact shows the same locked text for its name and description,
					// and its level and factor lines are blanked.
					artifactName.text = LanguajeManager.Instance.GetText("commons.locked");
					artifactDescription.text = LanguajeManager.Instance.GetText("commons.locked");
					artifactImage.sprite = theArtifact.ArtifactLockedImage;

					artifactLevel.text = string.Empty;

					artifactCurrentLevelFactors.text = string.Empty;
					artifactNextLevelLabel.text = string.Empty;
					artifactNextLevelFactors.text = string.Empty;
				}

				sellArtifactText.text = LanguajeManager.Instance.GetText("artifact.sell.label");

				sellRewardText.text = LanguajeManager.Instance.GetText("artifact.sell.reward");
				// The sell amounts are shown even for locked artifacts: diamondCountTexT gets the
				// sell cost and amuletCountText gets the sell value.
				diamondCountTexT.text = CurrencyHelper.instance.ConvertCurrency(theArtifact.GetArtifactSellCost(), false);

				amuletCountText.text = CurrencyHelper.instance.ConvertCurrency(theArtifact.GetArtifactSellValue(), false);

			}
		}



		public void OnSellArtifactButtonClicked(){
			if(listener != null){
				// Sells whichever artifact UpdateInfoPanel last showed; with no listener, the
				// click does nothing.
				listener.OnSellArtifact(artifactId);
			}
		}

		//GETTERS Y SETTERS
		public IArtifactInfoPanel Listener{
			get{return listener;}
			set{listener = value;}
		}

		public void ShowInfoPanel(){
			if(artifactInfoPanel != null){
				artifactInfoPanel.SetActive(true);
				// Registers with PopupManager only when the panel exists and shows the background
				// alongside it; HideInfoPanel undoes both steps.
				PopupManager.Instance.AddPopup(this);
				ShowBackground();
			}
		}
		public void HideInfoPanel(){
			if(artifactInfoPanel != null){
				artifactInfoPanel.SetActive(false);
				PopupManager.Instance.RemovePopup(this);
				HideBackground();
			}
		}

		private void ShowBackground(){
			if(background != null){
				background.gameObject.SetActive(true);
			}
		}

		private void HideBackground(){
			if(background != null){
				background.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Closing through HideInfoPanel also removes the popup from PopupManager and hides the
		/// background.
		/// </summary>
		public void OnHidePopup(){
			HideInfoPanel();
		}

	}
}
