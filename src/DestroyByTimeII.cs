/*
 * Deactivates its game object waitTime seconds after each enabling, reusing one cached
 * WaitForSeconds across activations.
 */
using UnityEngine;
using System.Collections;

public class DestroyByTimeII : MonoBehaviour 
{
	[TooltipAttribute("El tiempo de espera antes de que se apague el componente")]
	[RangeAttribute(0.0f, 2.0f)]
	public float waitTime;

	private WaitForSeconds timeToWait;

	void Start()
	{
		timeToWait = new WaitForSeconds (waitTime);
	}

	void Update () 
	{
	}

	void OnEnable()
	{
		// OnEnable runs before Start on the first activation, so the wait is built here as well.
		if (timeToWait == null) 
		{
			timeToWait = new WaitForSeconds (waitTime);
		}

		StartCoroutine (WaitAndDeactivate ());
	}

	private IEnumerator WaitAndDeactivate()
	{
		yield return timeToWait;
		gameObject.SetActive (false);
	}
}
