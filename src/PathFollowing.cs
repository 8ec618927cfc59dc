/*
 * Moves objectToMove along a Path's waypoints by steering. Each Update reads the current target
 * point, waits and advances the index once within path.Radius, then adds the acceleration from
 * Steer to a persistent velocity and adds that velocity to the position. Start or SetPath must run
 * before Update so that pathLength and pathUsedLength are set. A positive pathUsedLength caps how
 * many waypoints are visited before the path loops or the object stops.
 */
using UnityEngine;

namespace com.garlator {
	public class PathFollowing : MonoBehaviour {
		
		public GameObject objectToMove;
		public Path path;
		[Range(0.0f, 10.0f)]
		public float speed;
		[Range (0.0f, 10.0f)]
		public float mass; //This will be the gameObject mass
		[Range(0.0f, 100.0f)]
		public float waypointWaitTime;

		public bool isLooping = true;

		private float curSpeed; //Speed * Time.deltaTime
		private int curPathIndex;
		private int pathLength;
		private Vector3 targetPoint;
		private Vector3 velocity;
		public float waypointWaitTimeInternal;
		public int pathUsedLength;

		// Use this for initialization
		void Start () {
			pathLength = path.Length;

			if (pathUsedLength <= 0){
				pathUsedLength = pathLength;
			}

			curPathIndex = 0;
			velocity = Vector3.zero;

			if (waypointWaitTime > 0) {
				waypointWaitTimeInternal = waypointWaitTime;
			}
		}

		// Update is called once per frame
		void Update () {
			//Speed * Time.deltaTime
			curSpeed = speed * Time.deltaTime;

			targetPoint = path.GetPoint(curPathIndex);

			// This is the arrival check. While the wait timer is positive the object holds still.
			// Once the timer runs out it is reloaded for the next waypoint, and the index
			// advances, wraps to 0 when looping, or the object stops for good at the last used
			// waypoint.
			if (Vector3.Distance(objectToMove.transform.position, targetPoint) < path.Radius) {
				if (waypointWaitTimeInternal > 0) {
					waypointWaitTimeInternal -= Time.deltaTime;
					return;
				} else {
					waypointWaitTimeInternal = waypointWaitTime;
				}
				if (curPathIndex < (pathUsedLength - 1)) {
					curPathIndex++;
				} else if (isLooping) {
					curPathIndex = 0;
				}
				else {
					return;
				}
			}

			if (curPathIndex >= pathLength ){
				return;
			}

			// The arrival slowdown applies only on a non-looping path at its last point,
			// pathLength - 1.
			if ((curPathIndex >= (pathLength - 1)) && (isLooping == false)) {
				velocity += Steer (targetPoint, true);
			} else {
				velocity += Steer (targetPoint);
			}

			objectToMove.transform.position += velocity;
		}

		public Vector3 Steer (Vector3 target, bool bFinalPoint = false) {
			//Calculamos la velocidad deseada (hacia el objetivo/camino)
			Vector3 desiredVelocity = (target - objectToMove.transform.position);

			float distance = desiredVelocity.magnitude;

			desiredVelocity.Normalize ();

			if (bFinalPoint && distance < 10.0f) {
				// At a distance of 5 the desired speed is half of curSpeed; at 0 it is zero.
				desiredVelocity *= (curSpeed * (distance/10.0f));
			} else {
				desiredVelocity *= curSpeed;
			}

			// Update adds the gap between desired and current velocity, divided by mass, to
			// velocity, so a larger mass turns and accelerates more slowly.
			Vector3 steeringForce = (desiredVelocity - velocity);
			Vector3 acceleration = steeringForce/mass;

			return acceleration;
		}

		public void Reset() {
			curPathIndex = 0;
		}

		public void SetPath(Path newPath) {
			path = newPath;
			pathLength = path.Length;
			if (pathUsedLength <= 0 || pathUsedLength > pathLength) {
				pathUsedLength = pathLength;
			}
			curPathIndex = 0;
		}
	}
}
