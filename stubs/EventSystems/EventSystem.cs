// Stand-in for Unity's UI package: UnityEngine.EventSystems.EventSystem.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// The scene's input event system. <c>current</c> is the live one in the scene. No UI element
	/// is ever hit by a pointer here, so touches always reach the game world.
	/// </summary>
	public class EventSystem : UIBehaviour
	{
		private static EventSystem m_Current;

		/// <summary>
		/// The last enabled EventSystem; when that one is gone, the first live one in the scene.
		/// </summary>
		public static EventSystem current
		{
			get
			{
				if (m_Current == null)
					m_Current = FindObjectOfType(typeof(EventSystem)) as EventSystem;
				return m_Current;
			}
		}

		void OnEnable()
		{
			m_Current = this;
		}

		void OnDisable()
		{
			if (m_Current == this)
				m_Current = null;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}
	}
}
