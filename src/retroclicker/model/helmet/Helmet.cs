/*
 * Holds an integer helmet id; the class has no behavior of its own.
 */
using UnityEngine;

namespace com.garlator.retroclicker.model.helmet {
	public class Helmet : MonoBehaviour {
	
		public	int helmetId;
		
	}
	
}
