/*
 * Item subtype with only an empty constructor; UpdateFactor's HAIR type key.
 */
using UnityEngine;
using com.garlator.rendering;
using com.garlator.model;
using com.garlator.model.item;

namespace com.garlator.model.item.player {
	public class HairItem : Item {
		
		#region Constructors
		public HairItem() {
		}
		#endregion
	}
}
