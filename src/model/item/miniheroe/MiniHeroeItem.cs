/*
 * Wraps one mini-hero item's stored record (MiniHeroeItemModel) with typed enums, sprites and
 * levelling rules. Most properties read and write straight through to the wrapped model, so
 * whatever the loader later saves reflects them. The type, factor type and cost type are held as
 * enum fields, parsed from or written as the model's strings. LevelUp checks IsAtMaxLevel, whose
 * cap depends on the factor type, and then raises the level by one and the factor by a fixed step.
 * Items are ordered by item id through CompareTo.
 */
using System;
using com.garlator.model.manager;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.util.languaje;
using UnityEngine;

namespace com.garlator.model.item.miniheroe
{
	[Serializable]
	public class MiniHeroeItem : IComparable
	{
		private const int ITEM_MAX_LEVEL_10 = 10;						//Defines the max level	for an item (not generic, varies from item to item)
		private const int ITEM_MAX_LEVEL_25 = 25;						//Defines the max level	for an item (not generic, varies from item to item)
		private const int ITEM_MAX_LEVEL_50 = 50;						//Defines the max level	for an item (not generic, varies from item to item)
		private const int ITEM_MAX_LEVEL_100 = 100;						//Defines the max level	for an item (not generic, varies from item to item)
		/// <summary>
		/// Added once per LevelUp by UpdateFactor and previewed by ItemNextLevelFactor; e.g. a
		/// factor of 0.05 at level 3 becomes about 0.06 at level 4, with the usual binary rounding
		/// of doubles.
		/// </summary>
		private const double NEXT_LEVEL_FACTOR = 0.01;						//Defines the additional factor added with each upgrade
		
		/// <summary>
		/// StringToItemType parses the stored string case-insensitively; the first constructor
		/// writes each member's ToString() name into the model.
		/// </summary>
		public enum MiniHeroeItemType
		{
			NONE,
			GEM,
			CHARM,
			SCROLL,
			JEWEL,
			POTION,
			KEY,
			SHIELD
		}
		
		/// <summary>
		/// NONE and SHIELD items are treated as already at max level, so LevelUp never changes
		/// them.
		/// </summary>
		public enum MiniHeroeItemFactorType
		{
			ATTACK_RATE,
            DAMAGE,
			REGEN_RATE,
			SHIELD,
			NONE
		}
		public enum MiniHeroeItemCostType
		{
			DIAMONDS,
			RESTART_POINTS,
			GOLD,
			NONE
		}
		
        /// <summary>
        /// Copied from the id at construction; the MiniheroeItemId property reads the model
        /// instead, so setting that property does not update this field.
        /// </summary>
        public int miniHeroeItemId;
		/// <summary>
		/// Used by the loader as the key for grouping items. The second constructor takes it from
		/// the model; the first constructor does not assign it, so it stays 0 there unless set
		/// afterwards.
		/// </summary>
		public int miniHeroeId;
		//SESSION DATA
		private MiniHeroeItemModel itemModel;
		
		/// <summary>
		/// These private enum fields are marked for Unity serialization; itemModel and the sprites
		/// carry no such attribute.
		/// </summary>
		[SerializeField]
		private MiniHeroeItemType miniheroeItemType;
		[SerializeField]
		private MiniHeroeItemFactorType miniheroeItemFactorType;
		[SerializeField]
		private MiniHeroeItemCostType miniheroeItemCostType;
		
		/// <summary>
		/// Sprite objects are assigned from outside through the properties; the name fields hold
		/// only what a constructor or setter puts in.
		/// </summary>
		private Sprite unlockedSprite;
		private string unlockedSpriteName;
		private Sprite lockedSprite;
		private string lockedSpriteName;
		
		/// <summary>
		/// Builds an item from separate values, creating a fresh model and writing each enum as its
		/// ToString() name, e.g. ATTACK_RATE becomes "ATTACK_RATE", which StringToFactorType reads
		/// back case-insensitively.
		/// </summary>
		public MiniHeroeItem(int miniheroeItemId, string miniheroeItemName, string miniheroeItemDescription, 
			MiniHeroeItemType miniheroeItemType, bool isUnlocked,MiniHeroeItemFactorType miniheroeItemFactorType,
			double miniheroeItemFactor, double miniheroeItemCost, MiniHeroeItemCostType miniheroeItemCostType, bool equipped, int level, string spriteLockedPath, string spriteUnlockedPath)
		{
			this.miniHeroeItemId = miniheroeItemId;
			this.itemModel = new MiniHeroeItemModel();
			this.itemModel.miniheroeItemId = miniheroeItemId;
			this.itemModel.miniheroeItemName = miniheroeItemName;
			this.itemModel.miniheroeItemDescription = miniheroeItemDescription;
			this.itemModel.isUnlocked = isUnlocked;
			this.itemModel.miniheroeItemFactor = miniheroeItemFactor;
			this.itemModel.miniheroeItemCost = miniheroeItemCost;
			this.itemModel.isEquipped = equipped;
			this.itemModel.miniheroeItemLevel = level;
			
			this.lockedSpriteName = spriteLockedPath;
			this.unlockedSpriteName = spriteUnlockedPath;
			
			this.miniheroeItemType = miniheroeItemType;
			this.itemModel.miniheroeItemType = miniheroeItemType.ToString();
			
			this.miniheroeItemFactorType = miniheroeItemFactorType;
			this.itemModel.miniheroeItemFactorType = miniheroeItemFactorType.ToString();
			
			this.miniheroeItemCostType = miniheroeItemCostType;
			this.itemModel.miniheroeItemCostType = miniheroeItemCostType.ToString();
		}
		
		/// <summary>
		/// Builds an item from a stored record. The model is copied field by field, so later
		/// changes to this item (level, factor, equip state) do not touch the caller's instance.
		/// Sprite names start empty, and the enum fields are parsed from the model's strings.
		/// </summary>
		public MiniHeroeItem (MiniHeroeItemModel itemModel)
		{
			this.miniHeroeItemId = itemModel.miniheroeItemId;
			this.miniHeroeId = itemModel.miniheroeId;
			this.itemModel = new MiniHeroeItemModel(itemModel);
			this.lockedSpriteName = string.Empty;
			this.unlockedSpriteName = string.Empty;
			this.miniheroeItemType = StringToItemType(itemModel.miniheroeItemType);
			this.miniheroeItemFactorType = StringToFactorType(itemModel.miniheroeItemFactorType);
			this.miniheroeItemCostType = StringToCostType(itemModel.miniheroeItemCostType);
		}
		
		/// <summary>
		/// Compares the lowercased string with each name in turn; any unrecognised text yields
		/// NONE, while a null string throws when ToLower is called.
		/// </summary>
		private MiniHeroeItemType StringToItemType(string theType)
		{
			if(theType.ToLower().Equals("charm"))
			{
				return MiniHeroeItemType.CHARM;
			}
			else if(theType.ToLower().Equals("gem"))
			{
				return MiniHeroeItemType.GEM;
			}
			else if(theType.ToLower().Equals("jewel"))
			{
				return MiniHeroeItemType.JEWEL;
			}
			else if(theType.ToLower().Equals("key"))
			{
				return MiniHeroeItemType.KEY;
			}
			else if(theType.ToLower().Equals("none"))
			{
				return MiniHeroeItemType.NONE;
			}
			else if(theType.ToLower().Equals("potion"))
			{
				return MiniHeroeItemType.POTION;
			}
			else if(theType.ToLower().Equals("scroll"))
			{
				return MiniHeroeItemType.SCROLL;
			}
			else if(theType.ToLower().Equals("shield"))
			{
				return MiniHeroeItemType.SHIELD;
			}
			return MiniHeroeItemType.NONE;
		}
		
		/// <summary>
		/// Uses the same matching as StringToItemType; e.g. "Attack_Rate" gives ATTACK_RATE and
		/// "speed" falls back to NONE.
		/// </summary>
		private MiniHeroeItemFactorType StringToFactorType(string theType)
		{
			if(theType.ToLower().Equals("attack_rate"))
			{
				return MiniHeroeItemFactorType.ATTACK_RATE;
			}
			else if (theType.ToLower().Equals("damage"))
			{
                return MiniHeroeItemFactorType.DAMAGE;
			}
			else if (theType.ToLower().Equals("regen_rate"))
			{
				return MiniHeroeItemFactorType.REGEN_RATE;
			}
			else if (theType.ToLower().Equals("shield"))
			{
				return MiniHeroeItemFactorType.SHIELD;
			}
			return MiniHeroeItemFactorType.NONE;
		}
		
		/// <summary>
		/// Uses the same matching again; unknown cost strings become NONE.
		/// </summary>
		private MiniHeroeItemCostType StringToCostType(string theType)
		{
			if(theType.ToLower().Equals("diamonds"))
			{
				return MiniHeroeItemCostType.DIAMONDS;
			}
			else if (theType.ToLower().Equals("gold"))
			{
				return MiniHeroeItemCostType.GOLD;
			}
			else if (theType.ToLower().Equals("restart_points"))
			{
				return MiniHeroeItemCostType.RESTART_POINTS;
			}
			return MiniHeroeItemCostType.NONE;
		}
		
		/// <summary>
		/// Called only from LevelUp, after the level has been raised.
		/// </summary>
		private void UpdateFactor()
		{
			itemModel.miniheroeItemFactor += NEXT_LEVEL_FACTOR;
		}
		
		/// <summary>
		/// These checks use the enum field, not the model's string, so they follow the
		/// MiniheroeItemFactorType setter.
		/// </summary>
		public bool IsDamageItem()
		{
			return (miniheroeItemFactorType == MiniHeroeItemFactorType.DAMAGE);
		}

		public bool IsAttackRateItem()
		{
			return (miniheroeItemFactorType == MiniHeroeItemFactorType.ATTACK_RATE);
		}

		public bool IsShieldItem()
		{
			return (miniheroeItemFactorType == MiniHeroeItemFactorType.SHIELD);
		}
		
		public double ItemNextLevelCost()
		{
			return 1;
		}
		
		/// <summary>
		/// Previews the factor after one more LevelUp. It does not consult IsAtMaxLevel, so for a
		/// capped item it still returns factor + 0.01.
		/// </summary>
		public double ItemNextLevelFactor()
		{
			return itemModel.miniheroeItemFactor+NEXT_LEVEL_FACTOR;
		}
		
		//ACTIONS
		public void LevelUp()
		{
			// At the cap the call does nothing, leaving both level and factor unchanged.
			if(!IsAtMaxLevel())
			{
				itemModel.miniheroeItemLevel++;
				UpdateFactor();
			}
		}
		
		/// <summary>
		/// The cap depends on the factor type and is compared with &gt;=, so a stored level above
		/// the cap also counts as maxed; e.g. a REGEN_RATE item at level 25 is maxed, while an
		/// ATTACK_RATE item at 25 can still level up to 50.
		/// </summary>
		public bool IsAtMaxLevel()
		{
			bool isAtMaxLevel = false;
			
			switch(this.miniheroeItemFactorType)
			{
				case MiniHeroeItemFactorType.ATTACK_RATE:
					isAtMaxLevel = (this.itemModel.miniheroeItemLevel >= ITEM_MAX_LEVEL_50);
				break;

				case MiniHeroeItemFactorType.DAMAGE:
                    isAtMaxLevel = (this.itemModel.miniheroeItemLevel >= ITEM_MAX_LEVEL_100);
				break;

				// NONE and SHIELD items are always reported as maxed.
				case MiniHeroeItemFactorType.NONE:
					isAtMaxLevel = true;
				break;
				
				case MiniHeroeItemFactorType.REGEN_RATE:
					isAtMaxLevel = (this.itemModel.miniheroeItemLevel >= ITEM_MAX_LEVEL_25);
				break;
				
				case MiniHeroeItemFactorType.SHIELD:
					isAtMaxLevel = true;
				break;
			}
			return isAtMaxLevel;
		}
		
		//GETTERS AND SETTERS
		public int MiniheroeItemId{
			get {
				return itemModel.miniheroeItemId;
			}
			set {
				itemModel.miniheroeItemId = value;
			}
		}

		public string MiniheroeItemName {
			get {
				return itemModel.miniheroeItemName;
			}
			set {
				itemModel.miniheroeItemName = value;
			}
		}

		public string MiniheroeItemDescription {
			get {
				return itemModel.miniheroeItemDescription;
			}
			set {
				itemModel.miniheroeItemDescription = value;
			}
		}

		/// <summary>
		/// Changes only the enum field; itemModel.miniheroeItemType keeps its earlier string, so
		/// saving through ItemModel stores the old value.
		/// </summary>
		public MiniHeroeItemType MiniheroeItemType {
			get {
				return this.miniheroeItemType;
			}
			set {
				this.miniheroeItemType = value;
			}
		}

		public bool IsUnlocked {
			get {
				return itemModel.isUnlocked;
			}
			set {
				itemModel.isUnlocked = value;
			}
		}

		/// <summary>
		/// Changes only the enum field, which drives IsAtMaxLevel and the Is...Item checks; the
		/// model's factor-type string is left as it was.
		/// </summary>
		public MiniHeroeItemFactorType MiniheroeItemFactorType {
			get {
				return this.miniheroeItemFactorType;
			}
			set {
				this.miniheroeItemFactorType = value;
			}
		}

		/// <summary>
		/// Level and factor live in the model, so LevelUp changes travel with the record that the
		/// loader saves.
		/// </summary>
		public double MiniheroeItemFactor {
			get {
				return itemModel.miniheroeItemFactor;
			}
			set {
				itemModel.miniheroeItemFactor = value;
			}
		}

		public double MiniheroeItemCost {
			get {
				return itemModel.miniheroeItemCost;
			}
			set {
				itemModel.miniheroeItemCost = value;
			}
		}

		/// <summary>
		/// Changes only the enum field; the model's cost-type string is left as it was.
		/// </summary>
		public MiniHeroeItemCostType MiniheroeItemCostType {
			get {
				return this.miniheroeItemCostType;
			}
			set {
				this.miniheroeItemCostType = value;
			}
		}

		public bool IsEquipped {
			get {
				return itemModel.isEquipped;
			}
			set {
				itemModel.isEquipped = value;
			}
		}

		public Sprite UnlockedSprite {
			get {
				return this.unlockedSprite;
			}
			set {
				this.unlockedSprite = value;
			}
		}

		public Sprite LockedSprite {
			get {
				return this.lockedSprite;
			}
			set {
				this.lockedSprite = value;
			}
		}

		public int MiniheroeItemLevel {
			get {
				return itemModel.miniheroeItemLevel;
			}
			set {
				itemModel.miniheroeItemLevel = value;
			}
		}

		public string UnlockedSpriteName {
			get {
				return unlockedSpriteName;
			}
			set {
				unlockedSpriteName = value;
			}
		}

		public string LockedSpriteName {
			get {
				return lockedSpriteName;
			}
			set {
				lockedSpriteName = value;
			}
		}

		/// <summary>
		/// Replacing the model does not re-derive the enum fields or miniHeroeItemId, which keep
		/// their values from construction.
		/// </summary>
		public MiniHeroeItemModel ItemModel {
			get {
				return this.itemModel;
			}
			set {
				this.itemModel = value;
			}
		}

		/// <summary>
		/// The sprite arguments are formatted with Unity's own object ToString, and the last two
		/// show the stored sprite names.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[MiniHeroeItem: MiniheroeItemId={0}, MiniheroeItemName={1}, MiniheroeItemDescription={2}, MiniheroeItemType={3}, IsUnlocked={4}, MiniheroeItemFactorType={5}, MiniheroeItemFactor={6}, MiniheroeItemCost={7}, MiniheroeItemCostType={8}, IsEquipped={9}, UnlockedSprite={10}, LockedSprite={11}, MiniheroeItemLevel={12}, UnlockedSpritePath={13}, LockedSpritePath={14}]", 
			                       MiniheroeItemId, 
			                       MiniheroeItemName, 
			                       MiniheroeItemDescription, 
			                       MiniheroeItemType, 
			                       IsUnlocked, 
			                       MiniheroeItemFactorType, 
			                       MiniheroeItemFactor, 
			                       MiniheroeItemCost, 
			                       MiniheroeItemCostType, 
			                       IsEquipped, 
			                       UnlockedSprite, 
			                       LockedSprite, 
			                       MiniheroeItemLevel,
			                       this.unlockedSpriteName,
			                       this.lockedSpriteName);
		}
		
		/// <summary>
		/// Orders items ascending by the model's item id, e.g. id 3 before id 7, and ties return 0.
		/// A non-MiniHeroeItem argument fails the cast with InvalidCastException, and null throws
		/// when its id is read.
		/// </summary>
		public int CompareTo(object obj)
		{
			MiniHeroeItem m = (MiniHeroeItem) obj;
			if (MiniheroeItemId > m.MiniheroeItemId)
				return 1;
			if (MiniheroeItemId < m.MiniheroeItemId)
				return -1;

			return 0;
		}
	}
}
