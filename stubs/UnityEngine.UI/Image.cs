// Stand-in for Unity's UI package: UnityEngine.UI.Image and RawImage. Keep what is set on them.
namespace UnityEngine.UI
{
	/// <summary>
	/// A UI element showing a Sprite, possibly partly filled.
	/// </summary>
	public class Image : MaskableGraphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1.0f;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		/// <summary>
		/// Filled part, from 0 to 1 (values outside are clamped, as in Unity).
		/// </summary>
		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
		}
	}

	/// <summary>
	/// A UI element showing a Texture.
	/// </summary>
	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;

		public Texture texture
		{
			get { return m_Texture; }
			set { m_Texture = value; }
		}
	}
}
