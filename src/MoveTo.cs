/*
 * Moves its object each frame toward the target transform at speed units per second, heading for
 * the world origin when no target is set. It deactivates itself when it touches an object tagged
 * Enemy.
 */
using UnityEngine;

namespace com.garlator {
	public class MoveTo : MonoBehaviour {
		public Transform target;
		public float speed;
		
		private Vector3 secondaryTarget;
		private Vector3 tempPosition;

		// Use this for initialization
		void Start () {
			secondaryTarget = Vector3.zero;
			tempPosition = Vector3.zero;
		}
		
		// Update is called once per frame
		void Update () {
			// Scaling by frame time makes speed a per-second rate. MoveTowards never overshoots
			// the destination.
			float fixedSpeed = speed * Time.deltaTime;
						
			if (target != null) {		
				tempPosition = (Vector3.MoveTowards(transform.position, 
						target.position, fixedSpeed));
			} else {
				tempPosition = (Vector3.MoveTowards(transform.position, 
						secondaryTarget, fixedSpeed));
			}
			
			transform.position = tempPosition;
		}
		
		void OnTriggerEnter(Collider other) {
			if (other.gameObject.CompareTag("Enemy")) {
				gameObject.SetActive(false);
			}
		}
	}

}
