/*
 * Item subtype with only an empty constructor; UpdateFactor's NECK type key.
 */
using UnityEngine;
using com.garlator.rendering;
using com.garlator.model;
using com.garlator.model.item;

namespace com.garlator.model.item.player {
	public class NeckItem : Item {
		
		#region Constructors
		public NeckItem() {
		}
		#endregion
	}
}
