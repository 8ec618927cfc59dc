// Stand-in for Unity's UI package: UnityEngine.EventSystems.BaseEventData and PointerEventData.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Data of an event sent by the EventSystem.
	/// </summary>
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	/// <summary>
	/// A pointer (touch) event. The host fills in the screen positions before it calls a handler.
	/// </summary>
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		/// <summary>Current screen position of the pointer.</summary>
		public Vector2 position { get; set; }

		/// <summary>Screen position where the pointer went down.</summary>
		public Vector2 pressPosition { get; set; }
	}
}
