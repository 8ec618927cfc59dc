/*
 * Fills a scroller row from UnitData: the row text is copied as is, and the image is hidden only
 * when the sprite path is exactly empty.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

namespace com.garlator.clicker.ui.panel.units
{
    public class UnitViewRow : EnhancedScrollerCellView
    {
		public Text rowText;
		public Image rowImage;

		private UnitData _data;
        
		public void SetData(UnitData data)
		{
			// Null data leaves the row showing its previous content.
			if (data != null)
			{
				_data = data;

				// An empty text becomes empty; any other value, including null, is copied as is.
				if (_data.dataText != null && _data.dataText.Equals(string.Empty))
				{
					rowText.text = string.Empty;
				}
				else
				{
					rowText.text = _data.dataText;
				}

				// A null or non-empty path shows the image. No sprite is assigned here, so it
				// shows whatever sprite it already has.
				if (_data.dataSpritePath != null && _data.dataSpritePath.Equals(string.Empty))
				{
					rowImage.gameObject.SetActive(false);
                }
				else
				{
                    rowImage.gameObject.SetActive(true);
                }
			}
		}
    }
}
