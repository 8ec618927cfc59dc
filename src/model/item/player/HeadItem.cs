/*
 * Item subtype with only an empty constructor; UpdateFactor's HEAD type key.
 */
using UnityEngine;
using com.garlator.rendering;
using com.garlator.model;
using com.garlator.model.item;

namespace com.garlator.model.item.player {
	public class HeadItem : Item {
		
		#region Constructors
		public HeadItem() {
		}
		#endregion
	}
}
