using UnityEngine;

public class CenterRotator : MonoBehaviour
{
	[Range(1, 10)]
	public float rotationSpeed;
	public bool rotate;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.rotate) {
			// Degrees per frame, not per second, so the spin rate depends on frame rate.
			transform.Rotate(Vector3.up * this.rotationSpeed);
		}
	}

	public void Rotate() {
		this.rotate = true;
	}

	public void Stop() {
		this.rotate = false;
	}

	public bool isRotating() {
		return this.rotate;
	}
}
