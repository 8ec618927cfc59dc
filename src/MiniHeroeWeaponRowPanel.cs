/*
 * Acts as a scroller cell that holds a fixed array of weapon panels. SetData fills them from a
 * shared list, starting at a given index, and points each panel's callbacks at this row. The row
 * then relays those clicks to its own delegates, so outside code only subscribes at row level.
 */
using EnhancedUI.EnhancedScroller;
using com.garlator.model.miniheroe;
using EnhancedUI;
using UnityEngine.UI;
using System;

namespace com.garlator
{
	public class MiniHeroeWeaponRowPanel : EnhancedScrollerCellView
	{
		public MiniHeroeWeaponInfoPanel[] weapons;
		public OnWeaponImageClicked imageButtonClicked;
		public OnWeaponActionButtonClicked actionButtonClicked;

		public void SetData(ref SmallList<MiniHeroeWeapon> data, int startingIndex)
		{
			for(int i = 0; i < weapons.Length; i++)
			{
				// Slots past the end of the list get null and show as empty; for example, with 5
				// weapons, 3 slots and startingIndex 3, the slots receive items 3 and 4, and the
				// third slot gets null.
				weapons[i].Data = ((startingIndex + i >= data.Count) ? null : data[startingIndex + i]);
				// The panel's info click is reported through this row's imageButtonClicked
				// delegate.
				weapons[i].infoButtonClicked = OnImageButtonClicked;
				weapons[i].actionButtonClicked = OnActionButtonClicked;
			}
		}

		public override void RefreshCellView()
		{
			for(int i = 0; i < weapons.Length; i++)
			{
				weapons[i].UpdateInfoPanel();
			}
		}

		public void OnImageButtonClicked(int itemId)
		{
			if (imageButtonClicked != null)
			{
				imageButtonClicked(itemId);
			}
		}

		public void OnActionButtonClicked(int itemId)
		{
			if (actionButtonClicked != null)
			{
				actionButtonClicked(itemId);
			}
		}
		
	}
}
