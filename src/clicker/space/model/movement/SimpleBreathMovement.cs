/*
 * Oscillates the object around its Start position along y or x, depending on movementType, by
 * amplitude times sin(time since level load / period). For example, amplitude 0.15 and period 1
 * give ±0.15 units over about 6.28 seconds.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.movement {
	public class SimpleBreathMovement : MonoBehaviour {
		
		Vector3 startPos;
		public MovementType movementType;
		[Range(0, 10)]
		public float amplitude = 0.15f;
		[Range(1, 10)]
		public float period = 1f;
		float theta;
		float distance;
		
		// Use this for initialization
		void Start()
		{
			startPos = transform.position;
		}
		
		// Update is called once per frame
		void Update ()
		{
			theta = Time.timeSinceLevelLoad / period;
			distance = amplitude * Mathf.Sin(theta);
			
			// Any value other than UP_DOWN moves along x.
			if (movementType.Equals(MovementType.UP_DOWN)) {
				transform.position = startPos + Vector3.up * distance;
			} else {
				transform.position = startPos + Vector3.right * distance;
			}
		}

		public enum MovementType {
			UP_DOWN = 0,
			LEFT_RIGHT = 1
		};
	}
}
