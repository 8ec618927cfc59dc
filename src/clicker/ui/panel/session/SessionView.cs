/*
 * Holds the text of a session list row, and the scroller cell that copies that text into its Text
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

namespace com.garlator.clicker.ui.panel.session{
	public class SessionData {
		public string dataText;
		public string dataSpritePath;
	}
	public class SessionViewRow : EnhancedScrollerCellView {
		
		public Text rowText;
		private SessionData _data;
		
		/// <summary>
		/// Null data is ignored, and the row keeps its previous text.
		/// </summary>
		public void SetData(SessionData data){
			if(data != null){
				_data = data;
				if(_data.dataText != null && _data.dataText.Equals(string.Empty)){
					rowText.text = string.Empty;
				} else {
					rowText.text = _data.dataText;
				}
			}
		}
	}
}
