// Stand-in for Unity's UI package: UnityEngine.UI.Dropdown. Keeps its options and the chosen value.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// A drop-down list of options; value is the index of the chosen one.
	/// </summary>
	public class Dropdown : Selectable
	{
		/// <summary>
		/// One entry of the list: a text and an optional image.
		/// </summary>
		[System.Serializable]
		public class OptionData
		{
			[SerializeField] private string m_Text;
			[SerializeField] private Sprite m_Image;

			public OptionData()
			{
			}

			public string text
			{
				get { return m_Text; }
				set { m_Text = value; }
			}

			public Sprite image
			{
				get { return m_Image; }
				set { m_Image = value; }
			}
		}

		[SerializeField] private List<OptionData> m_Options = new List<OptionData>();
		[SerializeField] private int m_Value;

		public List<OptionData> options
		{
			get { return m_Options; }
			set { m_Options = value; }
		}

		public int value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
	}
}
