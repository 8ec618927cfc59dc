// Stand-in for Unity's UI package: UnityEngine.UI.Graphic and MaskableGraphic. Nothing is drawn;
// what is set is kept.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Base of the UI elements that are drawn (Text, Image, RawImage).
	/// </summary>
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] private Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}

	/// <summary>
	/// A Graphic that a mask can clip.
	/// </summary>
	public abstract class MaskableGraphic : Graphic
	{
	}
}
