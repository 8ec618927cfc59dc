/*
 * Holds an integer hair id; the class has no behavior of its own.
 */
using UnityEngine;

namespace com.garlator.retroclicker.model.hair {
	public class Hair : MonoBehaviour {
		
		public int hairId;
		
	}
	
}
