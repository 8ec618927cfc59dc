/*
 * Defines an app-promotion entry and the scroller cell that shows its image. When tapped, the cell
 * passes the entry's URL to imageButtonClicked and plays the button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
namespace com.garlator.clicker.ui.panel.moreapp {
	[System.Serializable]
	public class MoreAppsData {
		public string appUrl;
		public Sprite appSprite;
	}

	public class MoreAppViewRow : EnhancedScrollerCellView {

		public Image moreAppImage;
		private MoreAppsData data;
		public OnImageButtonClicked imageButtonClicked;

		/// <summary>
		/// A null entry is ignored, and the previous data and sprite are kept.
		/// </summary>
		public void SetData(MoreAppsData moreAppData){
			if(moreAppData != null){
				data = moreAppData;
				moreAppImage.sprite = moreAppData.appSprite;
			}
		}

		public void ImageClicked(){
			if(imageButtonClicked != null){
				imageButtonClicked (data.appUrl);
			}
            if (SoundManager.instance != null) { 
                SoundManager.instance.PlayButtonSFX();
            }
		}
	}
}
