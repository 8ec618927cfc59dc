// Stand-in for the EnhancedScroller asset: EnhancedUI.SmallList<T>, the list the scroller screens
// keep their rows' data in.
using System.Collections.Generic;

namespace EnhancedUI
{
	/// <summary>
	/// A growing list with an indexer.
	/// </summary>
	public class SmallList<T>
	{
		private readonly List<T> items = new List<T>();

		public int Count
		{
			get { return items.Count; }
		}

		public T this[int i]
		{
			get { return items[i]; }
			set { items[i] = value; }
		}

		public void Add(T item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}
	}
}
