// Stands in for UnityEngine.Events: UnityAction and a UnityEvent holding real listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	/// <summary>Calls its listeners in the order they were added.</summary>
	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		/// <summary>Removes one registration of the same method on the same target.</summary>
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}
