/*
 * Plain holder for a units-panel row's text and sprite path.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

namespace com.garlator.clicker.ui.panel.units{
	public class UnitData {
		public string dataText;
		public string dataSpritePath;
	}
}
