/*
 * Shows a reward popup made of a message text and an icon: each typed Show method picks a sprite,
 * then sets the text and opens the panel, and HidePresentPanel closes it again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator{
	public class PresentPanel : MonoBehaviour {
		public GameObject presentPanelGO;
		public Text presentText;
		public Image presentImage;
		public Sprite diamondSprite;
		public Sprite coinSprite;
		public Sprite amuletSprite;
		public Sprite fairySprite;
		public Sprite dailyDungeonSprite;
		public Sprite ingredientsSprite;

		public void Init(){
			HidePresentPanel ();	
		}

		public void ShowDiamondPresentText(string presentTextMessage) {
			SetPresentSprite (diamondSprite);
			Show (presentTextMessage);
		}

		public void ShowFairyPresentText(string presentTextMessage) {
			SetPresentSprite (fairySprite);
			Show (presentTextMessage);
		}

		public void ShowGiftPresentText(string presentTextMessage) {
			SetPresentSprite (dailyDungeonSprite);
			Show (presentTextMessage);
		}
		public void ShowIngredientPresentText(string presentTextMessage) { 
			SetPresentSprite (ingredientsSprite);
			Show (presentTextMessage);
		}

		/// <summary>
		/// Re-enables the image because ShowPresentText may have left it inactive.
		/// </summary>
		private void Show(string presentTextMessage) {
			if (presentImage != null) {
				presentImage.gameObject.SetActive (true);
			}
			presentText.text = presentTextMessage;
			ShowPresentPanel ();
		}

		/// <summary>
		/// Text-only variant. The image is hidden after ShowPresentPanel, which reactivates it.
		/// </summary>
		public void ShowPresentText(string presentTextMessage) {
			presentText.text = presentTextMessage;
			ShowPresentPanel ();
			if (presentImage != null) {
				presentImage.gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// Opens the panel with whatever sprite and text were set last, changing neither.
		/// </summary>
		public void ShowPresentPanel(){
			if (presentImage != null) {
				presentImage.gameObject.SetActive (true);
			}
			if (presentPanelGO != null) {
				presentPanelGO.gameObject.SetActive (true);
			}
		}

		/// <summary>
		/// Resets the icon to the fairy sprite on close, so a later ShowPresentPanel call that sets
		/// no sprite shows that one.
		/// </summary>
		public void HidePresentPanel(){
			if (presentPanelGO != null) {
				presentImage.sprite = fairySprite;
				presentPanelGO.gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// A null sprite or missing image leaves the current sprite in place, so the icon keeps
		/// whatever was shown last.
		/// </summary>
		private void SetPresentSprite(Sprite thePresentSprite) {
			if ((thePresentSprite != null) && (presentImage != null)) {
				presentImage.sprite = thePresentSprite;
			}
		}

	}
}
