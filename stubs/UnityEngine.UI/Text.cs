// Stand-in for Unity's UI package: UnityEngine.UI.Text. Keeps the text set on it.
namespace UnityEngine.UI
{
	/// <summary>
	/// A UI label.
	/// </summary>
	public class Text : MaskableGraphic
	{
		[SerializeField] private string m_Text = "";

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}
}
