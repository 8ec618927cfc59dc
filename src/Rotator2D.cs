/*
 * Performs one rotation run on the z axis. After Rotate sets rotate, each frame adds rotationSpeed
 * degrees per second to deltaZRotation and applies it. Once the z angle lies strictly between 90
 * and 270, the run stops and restores the angle and rotation saved in Awake.
 */
using UnityEngine;

public class Rotator2D: MonoBehaviour
{
	[Range(0,360)]
	public float rotationSpeed;
	public float deltaZRotation;
	public bool rotate;
	private float initialZRotation;
	private Quaternion initialRotation;
	
	void Awake()
	{
		this.initialZRotation = this.deltaZRotation;
		this.initialRotation = this.transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.rotate) {
			//Rotate only once
			if (this.transform.rotation.eulerAngles.z > 90 && this.transform.rotation.eulerAngles.z < 270) {
				//Reset initial values
				this.rotate = false;
				this.deltaZRotation = this.initialZRotation;
				this.transform.rotation = this.initialRotation;
			}
			else {
				//Rotate
				this.deltaZRotation += this.rotationSpeed * Time.deltaTime;
				transform.rotation = Quaternion.Euler(0,0,this.deltaZRotation);
			}
		}
	}

	public void Rotate() {
		this.rotate = true;
	}
	
	public bool isRotating() {
		return this.rotate;
	}
}
