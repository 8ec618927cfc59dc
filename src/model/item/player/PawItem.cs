/*
 * Item subtype with only an empty constructor; UpdateFactor's PAW and ATTACK key.
 */
using com.garlator.rendering;
using com.garlator.model;
using com.garlator.model.item;

namespace com.garlator.model.item.player {
	public class PawItem : Item {
		#region Constructors
		public PawItem() {
		}
		#endregion
	}
}
