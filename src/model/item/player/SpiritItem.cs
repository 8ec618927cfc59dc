/*
 * Item subtype adding a public spriteColor; UpdateFactor uses it as the SPIRIT key.
 */
using UnityEngine;
using com.garlator.rendering;
using com.garlator.model;
using com.garlator.model.item;
namespace com.garlator.model.item.player {
	public class SpiritItem : Item {
		
		#region Vars
		public Color spriteColor;
		#endregion
	}
}
