using System;
using System.Collections.Generic;
using com.garlator.model.item.player;

namespace com.garlator.model.item.filter
{
	public class HeadItemCriteria : ItemCriteria
	{
		public HeadItemCriteria ()
		{
		}

		//Each object Item of the collection, represents a headItem, can be checked by type
		public List<Item> MeetCriteria(List<Item> items){
			List<Item> headItems = new List<Item> ();
			if (items != null && items.Count > 0) {
				foreach (Item item in items) {
					if (item.GetType ().Equals (typeof(HeadItem))) {
						headItems.Add (item);
					}
				}
			}
			return headItems;
		}
	}
}
