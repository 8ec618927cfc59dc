/*
 * Cell view for a help list in EnhancedScroller. Each HelpData gives one text and a set of
 * sprites, which fill the row's image slots in order and hide the unused ones.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using System;

namespace com.garlator.clicker.ui.panel.help {
	public class HelpData {
		public string helpText;
		public Sprite[] helpSprites;
	}

	public class HelpViewRow : EnhancedScrollerCellView {
		public Text rowText;
		public Image[] images;

		private HelpData _data;

		public void SetData (HelpData data) {
			// A null data object leaves the row as it was.
			if (data != null) {
				_data = data;
				// Both branches assign the text as given, and a null helpText is assigned as null.
				if (_data.helpText != null && _data.helpText.Equals (string.Empty)) {
					rowText.text = string.Empty;
				} else {
					rowText.text = _data.helpText;
				}
				SetImages (data.helpSprites);
			}
		}

		private void SetImages (Sprite[] theImages) {
			// Runs only when the sprites fit the slots; with more sprites than slots, every image
			// is left untouched.
			if (theImages != null && images != null && theImages.Length <= images.Length) {
				int i = 0;
				int size = theImages.Length;
				// For example, two sprites and four slots fill and show slots 0–1, and the next
				// loop hides slots 2–3.
				for (i = 0; i < size; i++) {
					// A failing slot, such as an unassigned Image, is skipped so the remaining
					// slots are still set.
					try {
						images [i].sprite = theImages [i];
						images [i].gameObject.SetActive (true);
					} catch (Exception) {
						//do nothing
					}
				}
				// i now equals the sprite count, so the hiding starts at the first unused slot.
				for (int j = i; j < images.Length; j ++) {
					try {
						images [j].gameObject.SetActive (false);
					} catch (Exception) {
						//do nothing
					}
				}
			}
		}
	}
}
