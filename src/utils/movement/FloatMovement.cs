/*
 * Bobs its object vertically between y 0 and 0.2 with a two-second period, keeping its starting x
 * and z. Because it uses real time, it ignores time scaling.
 */
using UnityEngine;

namespace com.garlator.utils.movement {
	public class FloatMovement : MonoBehaviour {
	
		Vector3 tempPosition;

		void Start() {
			tempPosition = transform.position;
		}

		void Update() {
			tempPosition.y = 0.1f * (1 - Mathf.Cos( Mathf.PI * Time.realtimeSinceStartup));
			transform.position = tempPosition;
		}
	}
}
