// Stand-in for Unity's UI package: UnityEngine.EventSystems.UIBehaviour, the base of the UI components.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Base of every UI component and of the EventSystem.
	/// </summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}
