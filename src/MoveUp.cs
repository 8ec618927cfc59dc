/*
 * Moves its object upward at speed units per second and deactivates it once moveTime seconds have
 * passed. Each re-enable restarts the timer, and each disable snaps the object back to the world
 * origin.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {

	[Range(0f,100f)] public float moveTime;
	[Range(0f,100f)] public float speed;
	
	[SerializeField]
	private Vector3 originalPosition;
	private float moveTimeInternal;

	public Vector3 OriginalPosition { 
		get { return originalPosition; }
		set { originalPosition = value;  }
	}

	public float Speed { get { return speed; } set { speed = value;  }}

	void Start () {
		Init();
	}
	
	void Init() {
		moveTimeInternal = moveTime;
	}

	void Update () {
		transform.Translate(Vector3.up * speed * Time.deltaTime);
		
		// For example, with moveTime 2 at 60 frames per second the object hides after about 120
		// frames.
		moveTimeInternal -= Time.deltaTime;
		if(moveTimeInternal <= 0) {
			gameObject.SetActive(false);
		}
	}
	
	void OnEnable() {
		moveTimeInternal = moveTime;
	}
	
	void OnDisable() {
		transform.position = Vector3.zero;
	}
}
