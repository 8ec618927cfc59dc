/*
 * Feeds an EnhancedScroller with one cell per item of a mini hero. InitItemList takes the hero's
 * Items list and reloads the scroller. GetCellView wires each recycled cell to this list's
 * handlers and gives it its item. Action clicks go to the listener as an upgrade when the item is
 * unlocked and as a purchase otherwise. RefreshList redraws the visible cells without reloading.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;
using com.garlator.model.item.miniheroe;
using com.garlator.model.miniheroe;
using com.garlator.ui.miniheroes;

namespace com.garlator.model.shop
{
	public class MiniHeroeItemList : MonoBehaviour , IEnhancedScrollerDelegate
	{
		private List<MiniHeroeItem> items;
		public EnhancedScrollerCellView cellViewPrefab;
		public EnhancedScroller scroller;
		public float cellViewSize;
		
		public IMiniHeroeItemButton listener;

		// Use this for initialization
		void Start ()
		{
			scroller.Delegate = this;
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
		
		public void InitItemList(MiniHeroe miniheroeScript)
		{
			if (miniheroeScript != null)
			{
				// A null hero keeps the previous list, but the scroller is still reloaded.
				items = miniheroeScript.Items;
			}
			
			if (scroller != null)
			{
				scroller.ReloadData();
			}
		}
		
		public int GetNumberOfCells (EnhancedScroller scroller )
		{
			if (items != null)
			{
				return items.Count;
			}
			return 0;
		}
		
		public float GetCellViewSize (EnhancedScroller scroller , int dataIndex)
		{
			if (cellViewSize <= 0)
			{
				// A non-positive or unset size falls back to 75.
				return 75;
			}
			return cellViewSize;
		}
		
		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller , int dataIndex , int cellIndex)
		{
			MiniHeroeItemHUD itemHUD = scroller.GetCellView(cellViewPrefab) as MiniHeroeItemHUD;
			itemHUD.name = "Cell " + dataIndex.ToString();
			// Handlers and data are assigned on every call because the scroller recycles cell
			// views.
			itemHUD.buttonClickedListener = OnItemActionButtonClicked;
			itemHUD.imageButtonClickedListener = OnItemImageButtonClicked;
			itemHUD.Data = items[dataIndex];
			itemHUD.UpdateInfoPanel(items[dataIndex]);
			
			return itemHUD;
		}
		
		public void OnItemActionButtonClicked(int itemId , double itemCost , bool unlocked)
		{
			if (listener != null)
			{
				// For example, clicking item 4 with cost 100 when it is unlocked calls the upgrade
				// handler with (4, 100); when it is locked, the buy handler receives the same
				// arguments.
				if (unlocked)
				{
					listener.OnMiniHeroeUpgradeItemButtonClicked(itemId , itemCost);
				}
				else
				{
					listener.OnMiniHeroeBuyItemButtonClicked(itemId , itemCost);
				}
			}
		}
		
		public void OnItemImageButtonClicked(int itemId)
		{
			if (listener != null)
			{
				// The list-type value tells the listener which list the clicked item came from.
				listener.OnMiniHeroeItemClicked((int)MiniHeroeItemListType.MiniHeroeItems , itemId);
			}
		}
		
		public void RefreshList()
		{
			if (scroller != null)
			{
				scroller.RefreshActiveCellViews();
			}
		}
	}
}
