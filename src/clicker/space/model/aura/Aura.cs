/*
 * Holds an integer aura id that PlayerController.ChangeAura looks up.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.aura {
	public class Aura : MonoBehaviour {
	
		public int auraId;
		
	}
	
}
