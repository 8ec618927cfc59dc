/*
 * Cell view for the more-apps list. SetData copies the product's image and URL onto the row's
 * Image and ImageButton and hands over the click delegate, which receives the product URL.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using UnityEngine.EventSystems;

namespace com.garlator.clicker.ui.panel.moreapp {
	public delegate void OnImageButtonClicked(string productUrl);

	public class MoreAppsData {
		public Sprite productImage;
		public string productUrl;
	}

	public class MoreAppViewRow : EnhancedScrollerCellView {

		/// <summary>
		/// Must be assigned before SetData, which copies it into the ImageButton at that moment.
		/// </summary>
		public OnImageButtonClicked imageButtonClicked;
		private MoreAppsData _data;

		void Start() {
		}

		public void SetData (MoreAppsData data) {
			if (data != null) {
				// Requires an ImageButton and an Image on the same GameObject as this cell.
				ImageButton imgButton = GetComponent<ImageButton> ();
				imgButton.callback = imageButtonClicked;
				_data = data;
				Image productImg = GetComponent<Image> ();
				productImg.sprite = data.productImage;
				GetComponent<ImageButton> ().TheSprite = data.productImage;
				GetComponent<ImageButton> ().productUrl = data.productUrl;
			}
		}
	}
}
