/*
 * Deactivates every panel in the assigned array when HidePanels runs, skipping null entries.
 */
using UnityEngine;

namespace com.garlator
{
	public class HidePanelsOnClick : MonoBehaviour 
	{
		public GameObject[] panels;

		public void HidePanels()
		{
			for(int i=0; i<panels.Length; i++)
			{
				if(panels[i] != null)
				{
					panels[i].gameObject.SetActive(false);
				}
			}
		}
	}
}
