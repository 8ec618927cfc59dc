using UnityEngine;

public class LookAtTarget : MonoBehaviour {
	public Transform target;

	private Vector3 dir;
	private float angle;
	public bool	look;
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (look) {
			this.Look();
		}
	}

	public void Look() {
		if (target != null) {
			dir = target.position - transform.position;
			angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			// Subtracting 90 makes the sprite's local up axis point at the target, because Atan2
			// measures from +x.
			transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);
		}
	}
}
