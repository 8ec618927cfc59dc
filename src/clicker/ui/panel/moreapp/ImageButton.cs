using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace com.garlator.clicker.ui.panel.moreapp {
	/// <summary>
	/// Tappable app image of a more-apps row: a tap reports the row's product URL through the
	/// callback.
	/// </summary>
	public class ImageButton : MonoBehaviour, IPointerClickHandler {

		public OnImageButtonClicked callback;
		public string productUrl;

		public void OnPointerClick(PointerEventData eventData) {
			OnClick();
		}

		/// <summary>
		/// Without a callback the tap only plays the button sound.
		/// </summary>
		public void OnClick() {
			if (callback != null) {
				callback(productUrl);
			}
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayButtonSFX();
			}
		}

		/// <summary>
		/// Shown on the Image of this object, when it has one.
		/// </summary>
		public Sprite TheSprite {
			set {
				Image buttonImage = GetComponent<Image>();
				if (buttonImage != null) {
					buttonImage.sprite = value;
				}
			}
		}
	}
}
