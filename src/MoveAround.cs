using UnityEngine;

public class MoveAround : MonoBehaviour
{
	public bool rotate;
	public Transform rotationTarget;
  [Range(-100, 100)]
	public float rotateSpeed;

	// Use this for initialization
	void Start ()
  {
		// Overrides any inspector value, so orbiting stays still until rotateSpeed is set at
		// runtime.
		rotateSpeed = 0;
	}
	
	// Update is called once per frame
	void Update ()
  {
	  if (rotate && rotationTarget != null)
    {
        // Speed is degrees per second about the world up axis; a negative value orbits the other
        // way.
        transform.RotateAround (rotationTarget.position, Vector3.up, rotateSpeed * Time.deltaTime);
    }
	}
}
