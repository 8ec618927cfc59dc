// Stand-in for Unity's UI package: UnityEngine.UI.Selectable and its controls Button, Toggle,
// Slider, InputField. Keep what is set on them; button clicks are wired by the host, not here.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Base of the UI controls the player can interact with.
	/// </summary>
	public class Selectable : UIBehaviour
	{
		[SerializeField] private bool m_Interactable = true;
		[SerializeField] private Graphic m_TargetGraphic;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		/// <summary>
		/// The control's target graphic as an Image. Unless set, it is the Image on the same
		/// GameObject (what the editor assigns when the control is created).
		/// </summary>
		public Image image
		{
			get
			{
				if (m_TargetGraphic == null)
					m_TargetGraphic = GetComponent<Image>();
				return m_TargetGraphic as Image;
			}
		}
	}

	/// <summary>
	/// A push button.
	/// </summary>
	public class Button : Selectable
	{
	}

	/// <summary>
	/// An on/off switch.
	/// </summary>
	public class Toggle : Selectable
	{
		[SerializeField] private bool m_IsOn;

		public bool isOn
		{
			get { return m_IsOn; }
			set { m_IsOn = value; }
		}
	}

	/// <summary>
	/// A slider, e.g. a progress bar.
	/// </summary>
	public class Slider : Selectable
	{
		[SerializeField] private float m_Value;

		public float value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
	}

	/// <summary>
	/// A text entry field.
	/// </summary>
	public class InputField : Selectable
	{
		[SerializeField] private string m_Text = "";

		public string text
		{
			get { return m_Text; }
			set { m_Text = value == null ? "" : value; }
		}
	}
}
