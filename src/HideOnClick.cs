/*
 * Deactivates the assigned GameObject when Hide is called, and does nothing while that reference
 * is unset.
 */
using UnityEngine;

public class HideOnClick : MonoBehaviour 
{
	public GameObject objectToHide;

	public void Hide()
	{
		if(objectToHide != null)
		{
			objectToHide.SetActive(false);
		}
	}
}
