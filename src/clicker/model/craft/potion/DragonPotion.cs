/*
 * Preset Potion with id 1, duration 4, and fixed name and description text.
 */
using UnityEngine;

namespace com.garlator.clicker.model.craft.potion {
	public class DragonPotion : Potion {
		public DragonPotion () : base (1, "a Dragon Potion", "You become a draong", 4) {
			
		}
	}
}
