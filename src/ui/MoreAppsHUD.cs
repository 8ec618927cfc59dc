/*
 * Popup that lists other apps in an EnhancedScroller. It acts as the scroller's delegate, giving
 * one cell per moreApps entry. Each cell forwards clicks with its product URL to
 * OnImageButtonClicked, which opens the URL through shareUtils. Show and hide register and
 * unregister the panel with PopupManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine.EventSystems;
using com.garlator.clicker.ui.panel.moreapp;
using com.garlator.util.share;

namespace com.garlator.ui {

	public class MoreAppsHUD : MonoBehaviour, IEnhancedScrollerDelegate, IPopup {
		/// <summary>
		/// Root object of this popup's own panel, toggled by ShowPanel and HidePanel.
		/// </summary>
		public GameObject cloudPanel;
		public List<MoreAppsData> moreApps;

		public EnhancedScroller scroller;
		public EnhancedScrollerCellView cellViewPrefab;
		public float cellViewSize = 0f;
		public ShareUtils shareUtils;

		void Start () {
			// The delegate is set before anything asks the scroller for cells, and the popup
			// starts hidden.
			scroller.Delegate = this;
			HidePanel ();
		}

		void Update () {
		}

		public void ShowPanel(){
			if (cloudPanel != null) {
				cloudPanel.SetActive (true);
				PopupManager.Instance.AddPopup (this);
			}
		}

		public void HidePanel(){
			if (cloudPanel != null) {
				cloudPanel.SetActive (false);
				PopupManager.Instance.RemovePopup (this);
			}
		}

		//IPopup implementation
		public void OnHidePopup() {
			HidePanel ();
		}
		//IPopup implementation

		#region Scroller implementation
		public int GetNumberOfCells(EnhancedScroller scroller) {
			if (moreApps != null) {
				return moreApps.Count;
			}
			return 0;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
			// A size of zero or less falls back to 250 for every cell.
			if (cellViewSize > 0f) {
				return cellViewSize;
			}
			return 250f;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
			// The scroller reuses cell views made from the prefab. The prefab must carry
			// MoreAppViewRow, or the cast yields null.
			MoreAppViewRow headerRow = scroller.GetCellView (cellViewPrefab) as MoreAppViewRow;
			// The row is named by its data index, such as "[Row_3]".
			headerRow.name = string.Format ("[Row_{0}]", dataIndex);
			// The callback is set before SetData because SetData copies it into the row's
			// ImageButton.
			headerRow.imageButtonClicked = new OnImageButtonClicked (OnImageButtonClicked);
			headerRow.SetData (moreApps[dataIndex]);
			return headerRow;
		}

		#endregion
		#region Helper methods

		private void LoadData() {
			// Reloads all cells and scrolls back to the start of the list.
			scroller.ReloadData(0f);
		}

		public void OnImageButtonClicked(string productUrl) {
			Debug.Log (string.Format ("OnImageButtonClicked ({0})", productUrl));
			// Without shareUtils the click is only logged.
			if (shareUtils != null) {
				shareUtils.OpenURL (productUrl);
			}
		}

		#endregion
	}
}
