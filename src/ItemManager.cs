/*
 * Manages the player's equippable items: five lists of items set in the Unity inspector, their
 * saved state, and which item of each concrete Item subclass is equipped. Init must run first,
 * because it creates the equipped-item dictionary; it then loads every item, re-equips the ones
 * saved as unlocked and equipped, and deactivates all item objects. ActivateItem handles player
 * actions: it buys a locked diamond-priced item, or toggles an unlocked item on or off. Equipping
 * or removing an item sends factor changes to IPlayerItem listeners and per-slot events to
 * IItemManager listeners. Changes to the stage number or restart points run CheckForNewItems,
 * which unlocks items whose requirement is met and announces the slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.garlator.model.item;
using com.garlator.model.options;
using com.garlator.model.stage;
using com.garlator.model.player;
using com.garlator.model.item.player;

namespace com.garlator
{
	/// <summary>
	/// Also implements the game, stage and option callback interfaces, but only OnStageCleared does
	/// anything; every other handler is empty.
	/// </summary>
	public class ItemManager : MonoBehaviour, IGameManager, IStage, IOptionListener
	{
		/// <summary>
		/// Cached scene instance returned by the Instance property.
		/// </summary>
		private static ItemManager instance;

		public List<Item> hairItems;
		public List<Item> armorItems;
		public List<Item> spiritItems;
		public List<Item> attackItems;
        public List<Item> auraItems;

		/// <summary>
		/// Keyed by each item's runtime type, so only one item per concrete subclass can be
		/// equipped at a time; equipping a second HairItem replaces the first.
		/// </summary>
		private Dictionary <Type, Item> itemsEquiped;

		private int currentStageNumber;
		/// <summary>
		/// Copied from the Player every frame in Update; ActivateItem checks prices against this
		/// copy, not against the Player directly.
		/// </summary>
		private double currentPlayerDiamonds;
		private int currentRestartPoints;

		public AudioSource unlockItemSource;
		public AudioSource equipItemSource;
		public AudioSource removeItemSource;

		/// <summary>
		/// Both listener lists are created on the first registration and stay null until then.
		/// </summary>
		private List<IPlayerItem> listeners;
		private List<IItemManager> managerListeners;

		public DpsHUD dpsHud;

		public static ItemManager Instance
		{
			get
			{
				// Unity's bool conversion treats a destroyed object as false, so the scene is
				// searched again; the result is null if no ItemManager exists.
				if (!instance)
					instance = FindObjectOfType(typeof(ItemManager)) as ItemManager;
				return instance;
			}
		}

		public void Init ()
		{
			// The dictionary is created before the lists are loaded because LoadItems may equip
			// items into it.
			currentStageNumber = 0;
			currentPlayerDiamonds = 0;
			currentRestartPoints = 0;
			itemsEquiped = new Dictionary <Type, Item>();
			LoadItems(hairItems);
			LoadItems(armorItems);
			LoadItems(spiritItems);
			LoadItems(attackItems);
			LoadItems(auraItems);
			// Deactivates every item GameObject once the loaded state has been applied.
			CloseItems();
			// OnItemEquipped returns before ShowDps when no manager listeners are registered, so a
			// spirit item re-equipped here leaves the panel hidden until CheckForEquippedItems
			// replays the events.
			HideDps();
		}

		private void LoadItems (List<Item> theItemToLoad)
		{
			if (theItemToLoad != null && theItemToLoad.Count > 0)
			{
				foreach (Item item in theItemToLoad)
				{					
					item.LoadItem();
					// Only items that are both unlocked and flagged as equipped after LoadItem are
					// put back into the equipped slots.
					if (item.ItemUnlocked && item.ItemEquiped)
					{
						UpdateEquipedItems(item);
					}
				}
			}
		}

        void Update()
        {
            if (Player.instance != null)
            {
                // Keeps the cached diamond count in step with the Player's jewels while a Player
                // exists.
                currentPlayerDiamonds = Player.instance.GetJewels();
            }
        }

		public int GetTotalItemCount ()
		{
			// Sums the hair, armor, spirit and attack lists; a null list counts as zero.
			return (hairItems == null ? 0 : hairItems.Count) + (armorItems == null ? 0 : armorItems.Count)
				+ (spiritItems == null ? 0 : spiritItems.Count) + (attackItems == null ? 0 : attackItems.Count);
		}

		public int GetHeadItemCount ()
		{
			return hairItems == null ? 0 : hairItems.Count;
		}

		public int GetEyeItemCount ()
		{
			// The eye count is taken from armorItems.
			return armorItems == null ? 0 : armorItems.Count;
		}

		public int GetNeckItemCount ()
		{
			return spiritItems == null ? 0 : spiritItems.Count;
		}

		public int GetPawItemCount ()
		{
			return attackItems == null ? 0 : attackItems.Count;
		}

        public int GetAuraItemCount()
        {
            return auraItems == null ? 0 : auraItems.Count;
        }

		/// <summary>
		/// Search an Item with that id.
		/// </summary>
		public Item GetItem (int itemId)
		{
			// Searches hair, armor, spirit, attack, then aura, and returns the first match, so an
			// id used in two lists resolves to the earlier list; the result is null when no list
			// has the id.
			Item item = null;
			item = GetItem(hairItems, itemId);
			if (item != null)
			{
				return item;
			}
			item = GetItem(armorItems, itemId);
			if (item != null)
			{
				return item;
			}
			item = GetItem(spiritItems, itemId);
			if (item != null)
			{
				return item;
			}
			item = GetItem(attackItems, itemId);
			if (item != null)
			{
				return item;
			}
            item = GetItem(auraItems, itemId);
            if (item != null)
            {
                return item;
            }

			return item;
		}

		/// <summary>
		/// Searchs for an Item with that id.
		/// </summary>
		private Item GetItem (List<Item> theItemList, int itemId)
		{
			// Linear scan that stops at the first item whose ItemId matches; a null list yields
			// null.
			bool finish = false;
			Item item = null;
			if (theItemList != null)
			{
				for (int i = 0 ; i < theItemList.Count && !finish ; i++)
				{
					if (theItemList[i].ItemId == itemId)
					{
						item = theItemList[i];
						finish = true;
					}
				}
			}
			return item;
		}
		
		public void CloseItems ()
		{
			CloseItems(hairItems);
			CloseItems(armorItems);
			CloseItems(spiritItems);
			CloseItems(attackItems);
            CloseItems(auraItems);
		}
		
		/// <summary>
		/// Closes the items.
		/// </summary>
		/// <param name='itemsToClose'>
		/// Items to close.
		/// </param>
		private void CloseItems (List<Item> itemsToClose)
		{
			foreach (Item item in itemsToClose)
			{
				// Null entries in the list are skipped.
				if (item != null)
				{
					item.gameObject.SetActive(false);
				}	
			}
		}

		/// <summary>
		/// Activates the item with that id.
		/// </summary>
		public void ActivateItem (int itemID)
		{
			// Three outcomes for a found item. Example with a price of 500 and 650 cached
			// diamonds: the first call removes 500 jewels, reports -500 and unlocks the item
			// without equipping it; the second call equips it; the third removes it. A locked item
			// that is not diamond-priced is left unchanged.
			Item item = GetItem(itemID);
			if (item != null)
			{
				if (!item.ItemUnlocked)
				{
					if (item.IsDiamondType())
					{
						if (item.ItemBaseCost <= currentPlayerDiamonds)
						{
                            Player.instance.RemoveJewels(item.ItemBaseCost);

							foreach (IItemManager manager in managerListeners)
							{
								// The cost is sent as a negative amount.
								manager.OnItemBuyed(item.ItemBaseCost * -1);
							}

							item.UnlockItem();
						}
						else
						{
							foreach (IItemManager manager in managerListeners)
							{
								manager.OnNoDiamondsForItem();
							}
						}
					}
				}
				else if (item.ItemEquiped)
				{
					RemoveEquipedItem(item);
				}
				else
				{
					UpdateEquipedItems(item);
				}
			}
		}

		/// <summary>
		/// Removes the equiped item.
		/// </summary>
		private void RemoveEquipedItem (Item itemToRemove)
		{
			Item item = null;
			// The lookup uses the item's runtime type, so whichever item fills that slot is the
			// one unequipped.
			if (itemsEquiped.ContainsKey(itemToRemove.GetType()))
			{
				itemsEquiped.TryGetValue(itemToRemove.GetType(), out item);
				if (item != null)
				{
					// The factor is withdrawn first, then the item is unequipped and its slot
					// cleared, and listeners hear about it last.
					RemoveItemFactor(item);
					item.RemoveItem();
					itemsEquiped.Remove(itemToRemove.GetType());
					OnItemRemoved(item);
				}
			}
		}

		/// <summary>
		/// Search if there is an item in the dictionary and change the equiped value whe there is.
		/// </summary>
		private void UpdateEquipedItems (Item itemToEquip)
		{
			Item item = null;
			// A filled slot is emptied first, because Dictionary.Add throws on a key that already
			// exists. The replaced item loses its factor but gets no OnItemRemoved event; only the
			// new item's equip event is sent.
			if (itemsEquiped.ContainsKey(itemToEquip.GetType()))
			{
				itemsEquiped.TryGetValue(itemToEquip.GetType(), out item);
				if (item != null)
				{
					RemoveItemFactor(item);
					item.RemoveItem();
					itemsEquiped.Remove(itemToEquip.GetType());
					EquipItem(itemToEquip);
				}
			}
			else
			{
				EquipItem(itemToEquip);
			}	
		}
		
		private void EquipItem (Item itemToEquip)
		{
			// Callers must have cleared this type's slot, or Add throws ArgumentException.
			itemsEquiped.Add(itemToEquip.GetType(), itemToEquip);
			itemToEquip.EquipItem();
			// The factor goes to the player listeners after the item has marked itself equipped.
			AddItemFactor(itemToEquip);
			OnItemEquipped(itemToEquip);
		}

		/// <summary>
		/// Updates the managers
		/// </summary>
		private void OnItemEquipped(Item itemToEquip)
		{
			if (managerListeners == null)
			{
				return;
			}

			// Uses exact type comparisons, so a subclass of one of these types matches none of
			// them. HairItem and HeadItem both raise OnHeadItemEquipped.
			if (itemToEquip.GetType() == typeof(ArmorItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnArmorItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(AuraItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnAuraItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(EyeItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnEyeItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(HairItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnHeadItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(HeadItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnHeadItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(NeckItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnNeckItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(PawItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnPawItemEquipped(itemToEquip.ItemId);
				}
			}
			if (itemToEquip.GetType() == typeof(SpiritItem))
			{
				// SpiritItem also refreshes and shows the DPS panel before telling the listeners.
				ShowDps();
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnSpiritItemEquipped(itemToEquip.ItemId);
				}
			}
		}

		/// <summary>
		/// Updates the managers
		/// </summary>
		private void OnItemRemoved (Item itemRemoved)
		{
			// Same mapping as OnItemEquipped, except that paw and spirit removals report -1
			// instead of the item id, and a spirit removal hides the DPS panel.
			if (itemRemoved.GetType() == typeof(ArmorItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnArmorItemRemoved(itemRemoved.ItemId);
				}
			}
			if (itemRemoved.GetType() == typeof(AuraItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnAuraItemRemoved(itemRemoved.ItemId);
				}
			}
			if (itemRemoved.GetType() == typeof(EyeItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnEyeItemRemoved(itemRemoved.ItemId);
				}
			}
			if (itemRemoved.GetType() == typeof(HairItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnHeadItemRemoved(itemRemoved.ItemId);
				}
			}
			if (itemRemoved.GetType() == typeof(HeadItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnHeadItemRemoved(itemRemoved.ItemId);
				}
			}
			if (itemRemoved.GetType() == typeof(NeckItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnNeckItemRemoved(itemRemoved.ItemId);
				}
			}
			if (itemRemoved.GetType() == typeof(PawItem))
			{
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnPawItemRemoved(-1);
				}
			}
			if (itemRemoved.GetType() == typeof(SpiritItem))
			{
				HideDps();
				foreach (IItemManager manager in managerListeners)
				{
					manager.OnSpiritItemRemoved(-1);
				}
			}
		}

		/// <summary>
		/// Adds an object that listen the changes if items factor in the Player
		/// </summary>
		public void AddPlayerItemListener (IPlayerItem theListener)
		{
			// A null listener is ignored. Duplicates are not checked, so a listener added twice
			// gets every event twice.
			if (theListener == null)
			{
				return;
			}
			if (listeners == null)
			{
				listeners = new List<IPlayerItem>();
			}
			listeners.Add(theListener);
		}

		/// <summary>
		/// Adds an object that listen the changes if items factor in the Player
		/// </summary>
		public void AddItemManagerListener (IItemManager theListener)
		{
			// Same rules as AddPlayerItemListener, for the list of IItemManager listeners.
			if (theListener == null)
			{
				return;
			}
			if (managerListeners == null)
			{
				managerListeners = new List<IItemManager>();
			}
			managerListeners.Add(theListener);
		}

		/// <summary>
		/// Lets the listeners know about the add factor.
		/// </summary>
		public void AddItemFactor (Item theItem)
		{
			// Sends the item's factor type and factor value; RemoveItemFactor sends the same pair,
			// so a listener can undo exactly what was added.
			if (listeners != null)
			{
				foreach (IPlayerItem listener in listeners)
				{
					listener.OnAddItemFactor(theItem.PItemFactorType, theItem.ItemFactor);	
				}
			}
		}

		/// <summary>
		/// Lets the listeners know about tthe remove factor.
		/// </summary>
		public void RemoveItemFactor (Item theItem)
		{
			if (listeners != null)
			{
				foreach (IPlayerItem listener in listeners)
				{
					listener.OnRemoveItemFactor(theItem.PItemFactorType, theItem.ItemFactor);	
				}
			}
		}
		
		/// <summary>
		/// Items manager sends a message.
		/// </summary>
		public void NewHeadItemAvailable ()
		{
			// Raised by CheckForNewItems when a hair item unlocks; the Eye, Neck, Paw and Aura
			// versions below work the same way for their lists.
			if (listeners != null)
			{
				foreach (IPlayerItem listener in listeners)
				{
					listener.OnNewHeadItemAvailable();	
				}
			}
		}

		/// <summary>
		/// Items manager sends a message.
		/// </summary>
		public void NewEyeItemAvailable ()
		{
			if (listeners != null)
			{
				foreach (IPlayerItem listener in listeners)
				{
					listener.OnNewEyeItemAvailable();	
				}
			}
		}

		/// <summary>
		/// Items manager sends a message.
		/// </summary>
		public void NewNeckItemAvailable ()
		{
			if (listeners != null)
			{
				foreach (IPlayerItem listener in listeners)
				{
					listener.OnNewNeckItemAvailable();	
				}
			}
		}

		/// <summary>
		/// Items manager sends a message.
		/// </summary>
		public void NewPawItemAvailable ()
		{
			if (listeners != null)
			{
				foreach (IPlayerItem listener in listeners)
				{
					listener.OnNewPawItemAvailable();	
				}
			}
		}

        /// <summary>
        /// Items manager sends a message.
        /// </summary>
        public void NewAuraItemAvailable()
        {
            if (listeners != null)
            {
                foreach (IPlayerItem listener in listeners)
                {
                    listener.OnNewAuraItemAvailable();
                }
            }
        }

		public void SaveItems ()
		{
			SaveItems(hairItems);
			SaveItems(armorItems);
			SaveItems(spiritItems);
			SaveItems(attackItems);
            SaveItems(auraItems);
		}

		/// <summary>
		/// Saves the items
		/// </summary>
		private void SaveItems (List<Item> itemsToSave)
		{
			// Only unlocked items are saved; locked items keep whatever state they had stored.
			foreach (Item item in itemsToSave)
			{
				if (item.ItemUnlocked)
				{
					item.SaveItem();
				}
			}
		}
		
		public void OnStageCleared (int stageNumber)
		{
			// Records the cleared stage, then unlocks any items that stage now allows.
			currentStageNumber = stageNumber;
			CheckForNewItems();
		}
		public void OnZoneChanged (int newZoneId)
		{
		}
		public void OnEnteredDailyDungeon ()
		{
		}
		public void OnExitedDailyDungeon ()
		{
		}
		public void OnSFXOn ()
		{
		}
		public void OnSFXOff ()
		{
		}
		public void OnBGMOn ()
		{
		}
		public void OnBGMOff ()
		{
		}
		public void OnLanguajeChanged ()
		{
		}
		public void OnLanguajeLoaded ()
		{
		}

		public int CurrentStageNumber
		{
			get
			{
				return currentStageNumber;
			}
			set
			{
				// Setting the stage number runs CheckForNewItems straight away.
				currentStageNumber = value;
				CheckForNewItems();
			}
		}

		public double CurrentPlayerDiamonds
		{
			get
			{
				return currentPlayerDiamonds;
			}
			set
			{
				currentPlayerDiamonds = value;
			}
		}

		public int CurrentRestartPoints 
		{
			get
			{
				return currentRestartPoints;
			}
			set
			{
				currentRestartPoints = value;
				// Setting the restart points also runs CheckForNewItems.
				CheckForNewItems();
			}
		}

		public void CheckForNewItems ()
		{
			// Each list is checked on its own: hair announces Head, armor Eye, spirit Neck, attack
			// Paw, aura Aura.
			if (CheckForNew(hairItems))
			{
				NewHeadItemAvailable();
			}
			if (CheckForNew(armorItems))
			{
				NewEyeItemAvailable();
			}
			if (CheckForNew(spiritItems))
			{
				NewNeckItemAvailable();
			}
			if (CheckForNew(attackItems))
			{
				NewPawItemAvailable();
			}
            if (CheckForNew(auraItems))
            {
                NewAuraItemAvailable();
            }
		}

		/// <summary>
		/// Checks if any item can be unlocked.
		/// </summary>
		private bool CheckForNew (List<Item> theItemsToSearch)
		{
			// Stops at the first locked item whose CanBeUnlocked returns true and unlocks it, so
			// each call unlocks at most one item per list; other eligible items wait for a later
			// call. Items that are neither stage nor restart-point type are never unlocked here.
			bool finish = false;
			for (int i = 0 ; i < theItemsToSearch.Count && !finish ; i++)
			{
				if (!theItemsToSearch[i].ItemUnlocked)
				{
					if (theItemsToSearch[i].IsStageType())
					{
						finish = theItemsToSearch[i].CanBeUnlocked(currentStageNumber);
					}
					else if (theItemsToSearch[i].IsRestartPointsType())
					{
						finish = theItemsToSearch[i].CanBeUnlocked(currentRestartPoints);
					}
					if (finish)
					{
						theItemsToSearch[i].UnlockItem();
					}
				}
			}
			return finish;
		}

		public string GetEquippedItemFactor (Type theItemType)
		{
			// Returns an empty string when nothing of that type is equipped. Example: a factor of
			// 0.25 gives "+25% " followed by the item's factor-type text.
			string description = string.Empty;
			Item item = null;
			if (itemsEquiped.ContainsKey(theItemType))
			{
				itemsEquiped.TryGetValue(theItemType, out item);
			}
			if (item != null)
			{
				description = "+" + (item.ItemFactor*100) + "% " + item.PStringItemFactorType();
			}
			return description;
		}

		public void CheckForEquippedItems ()
		{
			// Replays the equip event for every equipped item without applying factors again,
			// which lets managers registered after Init catch up.
			if (itemsEquiped != null && itemsEquiped.Count > 0)
			{
				foreach (Item item in itemsEquiped.Values)
				{
					OnItemEquipped(item);
				}
			}
		}
		
		/// <summary>
		/// Lets know how many restarts the game has done for unlock items
		/// </summary>
		public void Restart (int restartPoints)
		{
			// The stage is set through the field, so CheckForNewItems runs only once, from the
			// CurrentRestartPoints setter, after both values are updated.
			currentStageNumber = 1;
			CurrentRestartPoints = restartPoints;
		}

		/// <summary>
		/// Game-event handlers required by the implemented interfaces; none of them acts on items.
		/// </summary>
		public void OnCoinsSpawned (double value)
		{
		}
		public void OnClick ()
		{
		}
		public void OnEnemyKilled ()
		{
		}
		public void OnStageBossKilled ()
		{
		}
		public void OnDailyDungeonBossKilled ()
		{
		}
		public void OnRestartGame ()
		{
		}
		public void OnPlayerLevelUp (int value)
		{
		}
		public void OnMiniHeroeLevelUp (int value)
		{
		}
		public void OnMiniHeroeHired (int miniheroeID)
		{
		}
		public void OnArtifactBuyed()
		{
		}
		public void OnFairyCatched ()
		{
		}
		public void OnAmuletSpawned ()
		{
		}
		public void OnDiamondSpawned ()
		{
		}
		public void OnPlatinumCoinsSpawned ()
		{
		}
		public void OnCriticalHit ()
		{
		}
		public void OnPlayerSkillUsed ()
		{
		}
		public void OnGameRestartCompleted ()
		{
		}
		public void OnPlayerMegaHitSkillUsed ()
		{
		}
		public void OnPlayerClonSkillUsed ()
		{
		}
		public void OnPlayerCriticalHitSkillUsed ()
		{
		}
		public void OnPlayerWarCrySkillUsed ()
		{
		}
		public void OnPlayerRageSkillUsed ()
		{
		}
		public void OnMiniHeroeSkillUnlocked ()
		{
		}
		public void OnMegaShootFired ()
		{
		}
		public void OnWeaponUnlocked ()
		{
		}
		public void OnKillEnemyPerkUsed ()
		{
		}
		public void OnResetSkillsPerkUsed ()
		{
		}
		
		private void ShowDps ()
		{
			if (dpsHud != null)
			{
				// Formats the Player's wisp damage with CurrencyHelper before the panel is shown.
				dpsHud.UpdateFairyDPS(CurrencyHelper.instance.ConvertCurrency(Player.instance.GetWispDamage(), false));
				dpsHud.ShowFairyDPSPanel();
			}
		}

		private void HideDps ()
		{
			// Does nothing when no DPS HUD is assigned in the inspector.
			if (dpsHud != null)
			{
				dpsHud.HideFairyDPSPanel();
			}
		}
	}
}
