using UnityEngine;

public class RotateArround : MonoBehaviour
{
	[Range(-10, 10)]
	public float speed;
	public Transform	centerOfRotation;
	private Vector3 	rotationDirection = new Vector3(0, 0, 1);

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.centerOfRotation != null) {
			// speed is degrees per frame around world z; a negative value spins the other way.
			transform.RotateAround(this.centerOfRotation.position, this.rotationDirection, this.speed);
		}
	}
}
