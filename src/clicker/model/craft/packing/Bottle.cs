/*
 * Packing whose Pack call always returns the fixed label "Bottle".
 */
using UnityEngine;

namespace com.garlator.clicker.model.craft.packing {
	public class Bottle : Packing {
		public Bottle () {

		}

		public string Pack() {
			return "Bottle";
		}
	}
}
