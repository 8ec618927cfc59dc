/*
 * Keeps a list of IPausable objects and broadcasts pause and resume to them in the order they were
 * added. AddPausable creates the list on first use and ignores null, and an object added twice is
 * called twice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator
{
	public class PauseGame : MonoBehaviour 
	{
		/// <summary>
		/// Null until AddPausable or the setter runs; Pause and Resume do nothing on a null list.
		/// </summary>
		private List<IPausable> objectsToPause;

		public void Pause()
		{
			if(objectsToPause == null)
			{
				return;
			}
			foreach(IPausable pausableObject in objectsToPause)
			{
				pausableObject.OnPauseGame();
			}
		}

		public void Resume()
		{
			if(objectsToPause == null)
			{
				return;
			}
			foreach(IPausable pausableObject in objectsToPause)
			{
				pausableObject.OnResumeGame();
			}
		}

		/// <summary>
		/// Setting this replaces the whole list, and setting null turns Pause and Resume into
		/// no-ops.
		/// </summary>
		public List<IPausable> ObjectsToPause 
		{
			set
			{
				this.objectsToPause = value;
			}
			get
			{
				return this.objectsToPause;
			}
		}

		public void AddPausable(IPausable pausableObject)
		{
			if(objectsToPause == null)
			{
				objectsToPause = new List<IPausable>();
			}
			if(pausableObject != null)
			{
				objectsToPause.Add(pausableObject);
			}
		}
	}
}
