/*
 * Keeps every mini-hero item in memory, split into a locked group and an unlocked group, each a
 * dictionary from mini-hero id to that hero's items. The Instance getter finds the scene's
 * component and calls Init, which must run before LoadMiniHeroesItems fills the groups from the
 * storage DAO. Unlocking moves an item from the locked group to the unlocked one, BuyEquipRemove
 * drives buying and equipping, and SaveMiniHeroesItems writes unlocked items back. Registered
 * listeners are told when more than one hero is hired and more than one hero owns unlocked items.
 */
using System;
using System.Collections.Generic;
using com.garlator.model.manager;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.util.languaje;
using UnityEngine;
using com.garlator.model.item.miniheroe;

namespace com.garlator.model.item.miniheroe
{
	public class MiniHeroeItemLoader : MonoBehaviour, IMiniHeroesManager
	{
		//MAIN REFERENCES
		private static MiniHeroeItemLoader instance;
		/// <summary>
		/// UnlockItem drops a hero's entry once its last locked item moves, so only non-empty lists
		/// stay in lockedItems; unlockedItems entries are never removed here.
		/// </summary>
		private Dictionary<int, List<MiniHeroeItem>> lockedItems;
		private Dictionary<int, List<MiniHeroeItem>> unlockedItems;
		private List<IMiniHeroeItem> listeners;
		
		public static MiniHeroeItemLoader Instance {
			get
			{
				// Unity's object bool test is also false for a destroyed component, so after a
				// scene change the getter searches again and Init gives the new component empty
				// dictionaries. Returns null when the scene has no such component.
				if(!instance)
				{
					instance = FindObjectOfType(typeof(MiniHeroeItemLoader)) as MiniHeroeItemLoader;
					if(instance)
					{
						instance.Init();
					}	
				}
				return instance;
			}
		}
		
		private void Awake()
		{
			//THIS CLASS IS NOT DONTDESTROY ON LOAD, SO WE DONT NEED TO ASIGN IT AS THE INSTANCE HERE
		}
		
		/// <summary>
		/// Replaces both dictionaries, discarding anything already loaded.
		/// </summary>
		public void Init()
		{
			lockedItems = new Dictionary<int, List<MiniHeroeItem>>();
			unlockedItems = new Dictionary<int, List<MiniHeroeItem>>();
		}
		
		/// <summary>
		/// Each stored record becomes a MiniHeroeItem holding its own copy of the model. The item
		/// is filed by its IsUnlocked flag and then gets its sprites set through ResourceLoader.
		/// </summary>
		public void LoadMiniHeroesItems()
		{
			List<MiniHeroeItemModel> items = new List<MiniHeroeItemModel>();
			//First we load all miniheroes ítems from database
			items = StorageManager.Instance.DaoManager.MiniheroeItemDao.LoadAllItems();
			//We want to load some information from those items
			MiniHeroeItem item = null;
			if(items.Count > 0)
			{
				foreach(MiniHeroeItemModel itemModel in items)
				{
					item = new MiniHeroeItem(itemModel);
					if(item.IsUnlocked)
					{
						Add(unlockedItems,item);
					}
					else
					{
						Add(lockedItems,item);
					}
					ResourceLoader.instance.SetMiniheroeItemSprites(item);
				}

				
			}
		}
		
		/// <summary>
		/// Files the item under its miniHeroeId, creating the list when that hero gets its first
		/// item; duplicates are not checked.
		/// </summary>
		private void Add(Dictionary<int,List<MiniHeroeItem>>dictionary, MiniHeroeItem item)
		{
			List<MiniHeroeItem> itemsList = null;
			if(!dictionary.ContainsKey(item.miniHeroeId))
			{
				itemsList = new List<MiniHeroeItem>();
				itemsList.Add(item);
				dictionary.Add(item.miniHeroeId,itemsList);
			}
			else if(dictionary.TryGetValue(item.miniHeroeId,out itemsList))
			{
				itemsList.Add(item);
			}
		}
		
		/// <summary>
		/// Drops the whole list for that hero; an absent id is ignored.
		/// </summary>
		private void Remove(Dictionary<int,List<MiniHeroeItem>>dictionary, int miniheroeId)
		{
			if(dictionary.ContainsKey(miniheroeId))
			{
				dictionary.Remove(miniheroeId);
			}
		}

		/// <summary>
		/// Writes the model of each item in the unlocked group whose IsUnlocked is still true.
		/// Locked items are not written here, so their changes are not saved.
		/// </summary>
		public void SaveMiniHeroesItems()
		{
			Dictionary<int, List<MiniHeroeItem>>.ValueCollection AllItems = unlockedItems.Values;
			foreach(List<MiniHeroeItem> itemList in AllItems)
			{
				foreach(MiniHeroeItem item in itemList)
				{
					if(item.IsUnlocked)
					{
						StorageManager.Instance.DaoManager.MiniheroeItemDao.Update(item.ItemModel);
					}
				}
			}
		}

		// Use this for initialization
		void Start () 
		{
		
		}
		
		// Update is called once per frame
		void Update () 
		{
		
		}
		
		/// <summary>
		/// Searches the unlocked group first and then the locked one; returns null if neither holds
		/// that item id for that hero.
		/// </summary>
		public MiniHeroeItem GetItem(int miniheroeId, int itemId)
		{
			MiniHeroeItem item = null;
			item = GetUnLockedItem(miniheroeId,itemId);
			if(item == null)
			{
				item = GetLockedItem(miniheroeId,itemId);
			}
			return item;
		}
		
		public MiniHeroeItem GetLockedItem(int miniheroeId, int itemId)
		{
			return GetItem(lockedItems,miniheroeId,itemId);
		}
		
		public MiniHeroeItem GetUnLockedItem(int miniheroeId, int itemId)
		{
			return GetItem(unlockedItems,miniheroeId,itemId);
		}
		
		/// <summary>
		/// Returns a new list: a copy of the hero's locked items followed by its unlocked items.
		/// Adding to the result leaves the dictionaries untouched, though the item objects
		/// themselves are shared.
		/// </summary>
		public List<MiniHeroeItem> GetItems(int miniheroeId)
		{	
			List<MiniHeroeItem> items = new List<MiniHeroeItem>();
			List<MiniHeroeItem> unlocked = new List<MiniHeroeItem>();
			if(lockedItems.ContainsKey(miniheroeId)){lockedItems.TryGetValue(miniheroeId,out items); items = new List<MiniHeroeItem>(items);}
			if(unlockedItems.ContainsKey(miniheroeId)){unlockedItems.TryGetValue(miniheroeId,out unlocked);}
			foreach(MiniHeroeItem item in unlocked)
			{
				items.Add(item);
			}
			return items;
			
		}
		
		/// <summary>
		/// Scans the list in order and returns the first item whose id matches; returns null when
		/// the dictionary, the hero entry or a match is absent.
		/// </summary>
		private MiniHeroeItem GetItem(Dictionary<int, List<MiniHeroeItem>> dictionary,int miniheroeId, int itemId)
		{
			MiniHeroeItem foundItem = null;
			List<MiniHeroeItem> items = null;
			bool found = false;
			if(dictionary != null && dictionary.Count > 0 && dictionary.ContainsKey(miniheroeId))
			{
				dictionary.TryGetValue(miniheroeId,out items);
				if(items != null && items.Count > 0)
				{
					for(int i=0; i<items.Count && !found;i++)
					{
						if(items[i].MiniheroeItemId == itemId)
						{
							foundItem = items[i];
							found = true;
						}
					}
				}
			}
			
			return foundItem;
		}
		
		/// <summary>
		/// Moves only an item that is currently in the locked group; for an unknown or already
		/// unlocked id nothing happens. Nothing is persisted until SaveMiniHeroesItems runs.
		/// </summary>
		public void UnlockItem(int miniheroeId, int itemId)
		{
			MiniHeroeItem found = null;
			List<MiniHeroeItem> items;
			if(lockedItems != null && lockedItems.Count >0 && lockedItems.ContainsKey(miniheroeId))
			{
				lockedItems.TryGetValue(miniheroeId,out items);
				found = FindItem(itemId,items);
				if(found != null)
				{
					found.IsUnlocked = true;
					RemoveItem(itemId,items);
					// Dropping the empty list keeps lockedItems.Count equal to the number of
					// heroes that still have locked items, which CheckForNewItemToBuy relies on.
					if(items.Count <= 0)
					{
						Remove(lockedItems,miniheroeId);
					}
					Add(unlockedItems,found);

					// Rechecked after every unlock, so listeners may be notified again on each
					// later unlock while the condition holds.
					if(CanShowStrategyPanel())
					{
						BroadCastActivateStrategy();
					}
				}
			}
		}
		
		private MiniHeroeItem FindItem(int itemId, List<MiniHeroeItem> items)
		{
			MiniHeroeItem found = null;
			bool foundflag = false;
			if(items != null && items.Count >0)
			{
				for(int i=0; i<items.Count && !foundflag;i++)
				{
					if(items[i].MiniheroeItemId == itemId)
					{
						found = items[i];
						foundflag = true;
					}
				}
			}
			return found;
		}
		
		/// <summary>
		/// Removes only the first match; UnlockItem ignores the return value.
		/// </summary>
		private bool RemoveItem(int itemId, List<MiniHeroeItem> items)
		{
			int index = -1;
			bool removed = false;
			if(items != null && items.Count > 0)
			{
				for(int i=0; i<items.Count && !removed; i++)
				{
					if(items[i].MiniheroeItemId == itemId)
					{
						index = i;
						removed = true;
					}
				}
				if(removed)
				{
					items.RemoveAt(index);
				}
			}
			return removed;
		}
		
		//GETTERS AND SETTERS
		public Dictionary<int, List<MiniHeroeItem>> LockedItems {
			get {
				return lockedItems;
			}
			
		}
		
		public Dictionary<int, List<MiniHeroeItem>> UnlockedItems {
			get {
				return unlockedItems;
			}
		}
		
		/// <summary>
		/// Unlocked items toggle between equipped and removed through MiniHeroesManager. Locked
		/// items are bought when the cost is within the player's coins: e.g. cost 100 with 150
		/// coins takes 100 coins, unlocks the item and sets buyed. If coins fall short, an alert is
		/// shown and null is returned; an unknown item also returns null with buyed false.
		/// </summary>
		public MiniHeroeItem BuyEquipRemove(int miniheroeId, int itemId, out bool buyed)
		{
			MiniHeroeItem item = GetItem(miniheroeId, itemId);
			buyed = false;
			if(item != null)
			{
				if(item.IsUnlocked)
				{
					if(item.IsEquipped)
					{
						MiniHeroesManager.Instance.RemoveItem(miniheroeId,item);
					}
					else
					{
						MiniHeroesManager.Instance.EquipItem(miniheroeId,item);
					}
				}
				else if(item.MiniheroeItemCost <= Player.instance.Coins)
				{
					Player.instance.RemoveCoins(item.MiniheroeItemCost);
					UnlockItem(item.miniHeroeId,item.MiniheroeItemId);
					buyed = true;
					
				}
				else
				{
					if(MessageTextPoolerScript.instance != null)
					{
						MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.no.gold"));
					}
					item = null;
				}
			}
			return item;
		}
		
		//CHECK METHODS
		public int UnlockedItemCount()
		{
			// Counts heroes that have an entry in the unlocked group, not items: three unlocked
			// items all on one hero give 1.
			if(unlockedItems != null)
			{
				return unlockedItems.Count;
			}
			return 0;
		}
		
		/// <summary>
		/// Requires more than one hired hero and more than one hero owning unlocked items.
		/// </summary>
		public bool CanShowStrategyPanel()
		{
			return (MiniHeroesManager.Instance.GetMiniHeroesHiredCount() > 1 && 
			        this.UnlockedItemCount() > 1); 
		}
		
		/// <summary>
		/// Stops at the first locked item whose cost is within the player's coins.
		/// </summary>
		public bool CheckForNewItemToBuy()
		{
			bool canBuySomething = false;
			if(lockedItems != null && lockedItems.Count >0)
			{
				foreach(List<MiniHeroeItem> miniHeroeItems in lockedItems.Values)
				{
					foreach(MiniHeroeItem item in miniHeroeItems)
					{
						if(item.MiniheroeItemCost <= Player.instance.Coins)
						{
							canBuySomething = true;
							return canBuySomething;
						}
					}
				}
			}
			return canBuySomething;
		}
		
		//LISTENER METHODS
		public void AddListener(IMiniHeroeItem theListener)
		{
			// Null listeners are ignored, and a listener added twice is notified twice.
			if(theListener == null) return;
			if(listeners == null)
			{
				listeners = new List<IMiniHeroeItem>();
			}
			listeners.Add(theListener);
		}
		
		private void BroadCastActivateStrategy()
		{
			if(listeners != null)
			{
				foreach(IMiniHeroeItem listener in this.listeners)
				{
					listener.OnItemStrategiesReady();
				}
			}
		}
		
		//IMINIHEROEMANAGER METHODS
		public void OnMiniHeroeHired(int miniheroeId)
		{
			// A new hire can push the hired count above one, so the strategy condition is checked
			// again.
			if(CanShowStrategyPanel())
			{
				BroadCastActivateStrategy();
			}
		}
		public void OnMiniHeroeUpgraded(int miniheroeId)
		{
			
		}
		public void OnMiniHeroeEvolved(int miniheroeId)
		{
			
		}
		public void OnMiniHeroeKilled(int miniheroeId)
		{
			
		}
		public void OnMiniHeroeRevived(int miniheroeId)
		{
			
		}
		public void OnAllMiniHeroesHired()
		{
			
		}
	}
}
