// Stand-in for the EnhancedScroller asset: EnhancedUI.EnhancedScroller (EnhancedScroller,
// EnhancedScrollerCellView, IEnhancedScrollerDelegate). Nothing scrolls: ReloadData builds a cell
// view for every data index through the delegate, kept active under the scroller.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// What a scroller asks its data source.
	/// </summary>
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);

		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	/// <summary>
	/// Base of a list row. The delegate fills it; RefreshCellView redraws it from its data.
	/// </summary>
	public class EnhancedScrollerCellView : MonoBehaviour
	{
		/// <summary>The prefab the scroller made this row from (null for a prefab itself).</summary>
		[System.NonSerialized] internal EnhancedScrollerCellView sourcePrefab;

		/// <summary>
		/// Called by EnhancedScroller.RefreshActiveCellViews; rows override it to redraw.
		/// </summary>
		public virtual void RefreshCellView()
		{
		}
	}

	/// <summary>
	/// A list of rows built by a delegate.
	/// </summary>
	public class EnhancedScroller : MonoBehaviour
	{
		private IEnhancedScrollerDelegate mDelegate;
		private readonly List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
		private readonly List<EnhancedScrollerCellView> recycledCellViews = new List<EnhancedScrollerCellView>();
		private bool reloadPending;

		/// <summary>
		/// The data source, asked by ReloadData.
		/// </summary>
		public IEnhancedScrollerDelegate Delegate
		{
			get { return mDelegate; }
			set { mDelegate = value; reloadPending = true; }
		}

		/// <summary>The cell views in use, in data order.</summary>
		public IList<EnhancedScrollerCellView> ActiveCellViews
		{
			get { return activeCellViews.AsReadOnly(); }
		}

		/// <summary>
		/// A new delegate's cells are built on the scroller's next frame, unless ReloadData runs first.
		/// </summary>
		private void Update()
		{
			if (reloadPending)
				ReloadData();
		}

		/// <summary>
		/// Rebuilds the rows: the current ones are set aside for reuse, then the delegate builds
		/// one cell view per data index. The scroll position does not matter here.
		/// </summary>
		public void ReloadData(float scrollPositionFactor = 0)
		{
			reloadPending = false;
			RecycleAll();
			if (mDelegate == null)
				return;

			int count = mDelegate.GetNumberOfCells(this);
			for (int i = 0; i < count; i++)
			{
				EnhancedScrollerCellView cellView = mDelegate.GetCellView(this, i, i);
				if (cellView == null)
					continue;
				recycledCellViews.Remove(cellView);
				activeCellViews.Add(cellView);
			}
		}

		/// <summary>
		/// A cell view made from the prefab: a set-aside one from the same prefab, else a new copy
		/// of the prefab. Either way it is active and under this scroller.
		/// </summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			EnhancedScrollerCellView cellView = null;
			for (int i = 0; i < recycledCellViews.Count; i++)
			{
				EnhancedScrollerCellView each = recycledCellViews[i];
				if (each != null && each.sourcePrefab == cellPrefab)
				{
					cellView = each;
					recycledCellViews.RemoveAt(i);
					break;
				}
			}

			if (cellView == null)
			{
				cellView = Instantiate(cellPrefab.gameObject).GetComponent<EnhancedScrollerCellView>();
				cellView.sourcePrefab = cellPrefab;
			}

			cellView.transform.SetParent(transform);
			cellView.gameObject.SetActive(true);
			return cellView;
		}

		/// <summary>
		/// Calls RefreshCellView on each row in use.
		/// </summary>
		public void RefreshActiveCellViews()
		{
			foreach (EnhancedScrollerCellView each in activeCellViews.ToArray())
			{
				if (each != null)
					each.RefreshCellView();
			}
		}

		/// <summary>
		/// Destroys every row, in use or set aside.
		/// </summary>
		public void ClearAll()
		{
			foreach (EnhancedScrollerCellView each in activeCellViews)
				DestroyCellView(each);
			foreach (EnhancedScrollerCellView each in recycledCellViews)
				DestroyCellView(each);
			activeCellViews.Clear();
			recycledCellViews.Clear();
		}

		/// <summary>
		/// Would scroll to the row of this data index; here there is no scrolling.
		/// </summary>
		public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0, float cellOffset = 0, bool useSpacing = true)
		{
		}

		private void RecycleAll()
		{
			foreach (EnhancedScrollerCellView each in activeCellViews)
			{
				// A row destroyed by someone else is forgotten.
				if (each == null)
					continue;
				each.gameObject.SetActive(false);
				recycledCellViews.Add(each);
			}
			activeCellViews.Clear();
		}

		private void DestroyCellView(EnhancedScrollerCellView cellView)
		{
			if (cellView != null)
				Destroy(cellView.gameObject);
		}
	}
}
