/*
 * Refreshes localized text every time a panel becomes enabled, by calling the subclass's
 * LoadLabels from OnEnable.
 */
using UnityEngine;

namespace com.garlator.ui.panel.label
{
	public abstract class PanelLabels : MonoBehaviour
	{
		#region public API

		public abstract void LoadLabels();

		#endregion

		private void Awake()
		{
		}
		
		/// <summary>
		/// Runs on every activation, not only the first, so a language change is picked up the next
		/// time the panel opens.
		/// </summary>
		private void OnEnable()
		{
			LoadLabels();
		}
	}
}
