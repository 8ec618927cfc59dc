using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;
	
	// How long the object should shake for.
	public float shake;
	
	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount;
	/// <summary>
	/// Read nowhere in the code shown; shake time always drops at one unit per second.
	/// </summary>
	public float decreaseFactor;

	private Vector3 originalPos;
	
	void Awake()
	{
		if(camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable()
	{
		// The rest position is captured when the component is enabled; any move made to the camera
		// during a shake is overwritten by it.
		originalPos = camTransform.localPosition;
	}

	void Update()
	{
		if (shake > 0)
		{
			// Each frame sets a new random offset inside a sphere of radius shakeAmount around the
			// rest position.
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime;
		}
		else
		{
			shake = 0f;		
			camTransform.localPosition = originalPos;
		}
	}
}
