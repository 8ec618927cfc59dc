/*
 * Holds the stored fields of one mini-hero item as plain public fields on a Serializable class,
 * with type, factor type and cost type kept as strings rather than enums. MiniHeroeItem parses
 * those strings and reads and writes the other fields through this record. The loader passes this
 * record to the storage DAO when loading and updating. The class offers an empty constructor, a
 * copy constructor and a full constructor.
 */
using System;

namespace com.garlator.model.item.miniheroe
{
	[Serializable]
	public class MiniHeroeItemModel
	{
		public int miniheroeItemId;
		public int miniheroeId;
		public string miniheroeItemName;
		public string miniheroeItemDescription;
		/// <summary>
		/// MiniHeroeItem matches this string case-insensitively and maps any unrecognised value to
		/// NONE.
		/// </summary>
		public string miniheroeItemType;
		public bool isUnlocked;
		public string miniheroeItemFactorType;
		public double miniheroeItemFactor;
		public double miniheroeItemCost;
		public string miniheroeItemCostType;
		public bool isEquipped;
		public int miniheroeItemLevel;

		public MiniHeroeItemModel()
		{
		}
		
		/// <summary>
		/// Copies every field one by one. MiniHeroeItem uses this so its record is separate from
		/// the one the DAO returned; a null argument throws.
		/// </summary>
		public MiniHeroeItemModel(MiniHeroeItemModel other)
		{
			this.miniheroeItemId 			= other.miniheroeItemId;
			this.miniheroeId				= other.miniheroeId;
			this.miniheroeItemName 			= other.miniheroeItemName;
			this.miniheroeItemDescription 	= other.miniheroeItemDescription;
			this.miniheroeItemType 			= other.miniheroeItemType;
			this.isUnlocked 				= other.isUnlocked;
			this.miniheroeItemFactorType 	= other.miniheroeItemFactorType;
			this.miniheroeItemFactor 		= other.miniheroeItemFactor;
			this.miniheroeItemCost 			= other.miniheroeItemCost;
			this.miniheroeItemCostType 		= other.miniheroeItemCostType;
			this.isEquipped					= other.isEquipped;
			this.miniheroeItemLevel			= other.miniheroeItemLevel;
		}
		
		public MiniHeroeItemModel(int miniheroeItemId, 
			int miniheroeId,
			string miniheroeItemName, 
			string miniheroeItemDescription, 
			string miniheroeItemType, 
			bool isUnlocked, 
			string miniheroeItemFactorType, 
			double miniheroeItemFactor, 
			double miniheroeItemCost, 
			string miniheroeItemCostType,
			bool isEquipped,
			int miniheroeItemLevel)
		{
			this.miniheroeItemId = miniheroeItemId;
			this.miniheroeId = miniheroeId;
			this.miniheroeItemName = miniheroeItemName;
			this.miniheroeItemDescription = miniheroeItemDescription;
			this.miniheroeItemType = miniheroeItemType;
			this.isUnlocked = isUnlocked;
			this.miniheroeItemFactorType = miniheroeItemFactorType;
			this.miniheroeItemFactor = miniheroeItemFactor;
			this.miniheroeItemCost = miniheroeItemCost;
			this.miniheroeItemCostType = miniheroeItemCostType;
			this.isEquipped = isEquipped;
			this.miniheroeItemLevel = miniheroeItemLevel;
		}
	}
}
