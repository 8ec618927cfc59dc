/*
 * Deactivates its GameObject lifeTime seconds after each enable. Disabling it first cancels the
 * pending call, so each new enable restarts the timer.
 */
using UnityEngine;

public class InactiveByTime : MonoBehaviour 
{
	public float lifeTime;

	// Use this for initialization
	void OnEnable () 
	{
		Invoke ("Destroy", lifeTime);
	}

	void Destroy()
	{
		gameObject.SetActive(false);
	}

	void OnDisable()
	{
		CancelInvoke ();
	}
}
