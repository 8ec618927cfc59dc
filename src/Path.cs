using UnityEngine;

namespace com.garlator {
	/// <summary>
	/// Caches waypoint positions once in Awake; moving the waypoint objects later does not change
	/// the path.
	/// </summary>
	public class Path : MonoBehaviour {

		public GameObject[] wayPoints;
		public Vector3[] pointA;
		public float Radius; //How close does the object needs to arrived at the path

		public bool bDebug;

		// Use this for initialization
		void Awake () {
			pointA = new Vector3[wayPoints.Length];
			for (int i = 0; i < pointA.Length; i++) {
				pointA [i] = wayPoints [i].transform.position;
			}
		}

		public int Length {
			get { return pointA.Length;	}
		}

		public Vector3 GetPoint (int index) {
			return pointA[index];
		}

		void OnDrawGizmos () {
			if (bDebug == false){ return; }
			// Gizmos draw consecutive segments only; no segment closes the loop back to the first
			// point.
			for (int i = 0; i < pointA.Length; i++) {
				if ((i + 1) < pointA.Length) {
					//Draw a debug line
					Debug.DrawLine (pointA [i], pointA [i + 1], Color.red);
				}
			}
		}

	}
}
