/*
 * Serializable plain record of one player item. It holds the id, name and description, a base cost
 * whose meaning depends on the cost type, and a bonus factor with its type. Both types are kept as
 * strings. It also carries flags for unlocked, equipped and newly shown.
 */
using System;

namespace com.garlator.model.item
{
    [Serializable]
    public class PlayerItemModel
    {
        public int itemId;
        public string itemName;
        public string itemDescription;
        public double itemBaseCost;
        public string itemCostType;
        public double itemFactor;
        public string itemFactorType;
        public bool itemUnlocked;
        public bool itemEquiped;
        public bool isNewItem;

        /// <summary>
        /// Sets only itemId. Strings stay null, numbers stay 0 and flags stay false.
        /// </summary>
        public PlayerItemModel()
        {
            this.itemId = 0;
        }

        /// <summary>
        /// Copies each argument to the field of the same name with no checks.
        /// </summary>
        public PlayerItemModel(int itemId, string itemName, string itemDescription, double itemBaseCost, string itemCostType, double itemFactor,string itemFactorType, bool itemUnlocked, bool itemEquiped, bool isNewItem)
        {
            this.itemId = itemId;
            this.itemName = itemName;
            this.itemDescription = itemDescription;
            this.itemBaseCost = itemBaseCost;
            this.itemCostType = itemCostType;
            this.itemFactor = itemFactor;
            this.itemFactorType = itemFactorType;
            this.itemUnlocked = itemUnlocked;
            this.itemEquiped = itemEquiped;
            this.isNewItem = isNewItem;
        }
    }
}
