/*
 * Wraps one player item record for a Unity scene object, loading it from storage by itemId and
 * saving it back through the same data access object. LoadItem swaps in the stored record and
 * turns its cost-type and factor-type strings into the cached enums that the type checks and the
 * localized factor label read. Unlock, equip and remove only change flags on the record in memory,
 * so a caller must call SaveItem to keep them. An attached info panel is refreshed from Update by
 * passing this item to it.
 */
using UnityEngine;
using System;
using com.garlator.util.languaje;
using com.garlator.storage;

namespace com.garlator.model.item {
    public class Item : MonoBehaviour {
        //This Id should be the same as the id keep in the database
        public int       itemId;

        /// <summary>
        /// Cached from the record's string by LoadItem; before that it holds the enum default
        /// DIAMONDS, so IsDiamondType returns true for an item that was never loaded.
        /// </summary>
        private ItemCostType itemCostType;
        /// <summary>
        /// Filled by LoadItem from the record's string; until then it holds the enum default
        /// ALL_DAMAGE.
        /// </summary>
        private ItemFactorType itemFactorType;

        /// <summary>
        /// Any value set in the Inspector is replaced by the stored record the first time LoadItem
        /// runs.
        /// </summary>
        [SerializeField]
        private PlayerItemModel itemModel;

        public Sprite    itemImage;
        public Sprite    itemLockedImage;

        /// <summary>
        /// Optional; while it is null, UpdateHUD does nothing.
        /// </summary>
        PlayerItemInfoPanel itemInfoPanel;
        bool             hudUpdated;

        public enum ItemCostType{
            DIAMONDS,
            RESTART_POINTS,
            STAGE_NUMBER,
            UNKNOWN
        }

        public enum ItemFactorType{
            ALL_DAMAGE,  //This item factor affects the player damage
            BOSS_GOLD,   //This item factor affects boss kill reward 
            ENEMY_GOLD,  //This item factor effects enemy kill reward
            TAP_DAMAGE,  //This item factor affects only the tap damage
            UNKNOWN
        }

        public void Init(){
            hudUpdated = false;
            itemModel.isNewItem = false;
            LoadItem ();
        }

        void Update(){                        
            if(hudUpdated == false){
                UpdateHUD ();
                hudUpdated = false;
            }
        }

        void UpdateHUD(){
            if (itemInfoPanel != null) {
                itemInfoPanel.UpdateInfoPanel (this);
            }
        }

        //PUBLIC  METHODS
        public void UnlockItem(){
            // The new-item flag is raised on unlock and cleared again by EquipItem, while
            // RemoveItem leaves it unchanged.
            itemModel.itemUnlocked = true;
            hudUpdated = false;
            itemModel.isNewItem = true;
        }
        public void EquipItem() {
            itemModel.itemEquiped = true;
            hudUpdated = false;
            itemModel.isNewItem = false;
        }
        public void RemoveItem() {
            itemModel.itemEquiped = false;
            hudUpdated = false;
        }
        public bool CanBeUnlocked(double value) {
            // Equal values count as affordable: with a base cost of 500, a value of 500 returns
            // true and 499 returns false.
            return itemModel.itemBaseCost <= value;
        }

        public void LoadItem() {
            // Uses itemId as the key, so itemId must be set before this call.
            itemModel = StorageManager.Instance.DaoManager.PlayerItemDao.LoadPlayerItemById (itemId);
            // The enums must be parsed after the record is replaced, because they are read from
            // the new record's strings.
            itemFactorType = StringToItemFactorType(itemModel.itemFactorType);
            itemCostType = StringToItemCostType (itemModel.itemCostType);
        }

        public void SaveItem() {
            // Writes the whole record, so every flag and property change made through this item
            // since the last load is stored together.
            StorageManager.Instance.DaoManager.PlayerItemDao.Update (itemModel);
        }

        public static ItemFactorType StringToItemFactorType(string itemFactorTypeInString){
            // Matching ignores case, so "Boss_Gold" gives BOSS_GOLD, and any text not listed gives
            // UNKNOWN. A null string throws, because ToLower is called on it.
            switch (itemFactorTypeInString.ToLower ()) {
                case "unknown":
                    return ItemFactorType.UNKNOWN;
                case "all_damage": 
                    return ItemFactorType.ALL_DAMAGE;
                case "boss_gold":
                    return ItemFactorType.BOSS_GOLD;
                case "enemy_gold":
                    return ItemFactorType.ENEMY_GOLD;
                case "tap_damage":
                    return ItemFactorType.TAP_DAMAGE;
                }
            return ItemFactorType.UNKNOWN;
        }

        public static ItemCostType StringToItemCostType(string itemCostTypeInString){
            // Works like the factor parser: "Diamonds" gives DIAMONDS and unlisted text gives
            // UNKNOWN.
            switch (itemCostTypeInString.ToLower ()) {
            case "unknown":
                return ItemCostType.UNKNOWN;
            case "diamonds": 
                return ItemCostType.DIAMONDS;
            case "restart_points":
                return ItemCostType.RESTART_POINTS;
            case "stage_number":
                return ItemCostType.STAGE_NUMBER;
            }
            return ItemCostType.UNKNOWN;
        }
        //PUBLIC GET/SET METHODS
        public int ItemId {
            get {
                return this.itemId;
            }
            // Changing the id does not reload the record; LoadItem must be called again to fetch
            // the matching row.
            set {
                itemId = value;
            }
        }

        public string ItemName {
            get {
                return this.itemModel.itemName;
            }
            set {
                itemModel.itemName = value;
            }
        }

        public string ItemDescription {
            get {
                return this.itemModel.itemDescription;
            }
            set {
                itemModel.itemDescription = value;
            }
        }

        public double ItemBaseCost {
            get {
                return this.itemModel.itemBaseCost;
            }
            set {
                itemModel.itemBaseCost = value;
            }
        }

        public ItemCostType PItemCostType
        {
            get {
                return this.itemCostType;
            }
            // Only the cached enum changes; the record's cost-type string keeps its old value, so
            // SaveItem does not store this change.
            set {
                itemCostType = value;
            }
        }

        public double ItemFactor {
            get {
                return this.itemModel.itemFactor;
            }
            set {
                itemModel.itemFactor = value;
            }
        }

        public ItemFactorType PItemFactorType
        {
            get {
                return this.itemFactorType;
            }
            // As with the cost type, the record's factor-type string is untouched, so this change
            // is not saved.
            set {
                itemFactorType = value;
            }
        }

        /// <summary>
        /// Looks up a localized label for the cached factor type. UNKNOWN, or any value not listed,
        /// falls to the default key.
        /// </summary>
        public string PStringItemFactorType(){
            
            string strItemType = string.Empty;
            switch (itemFactorType) {
                case ItemFactorType.ALL_DAMAGE:
                    strItemType = LanguajeManager.Instance.GetPlayerItemText("factor.all.damage");
                    break;
                case ItemFactorType.BOSS_GOLD:
                    strItemType = LanguajeManager.Instance.GetPlayerItemText("factor.boss.gold");
                    break;
                case ItemFactorType.ENEMY_GOLD:
                    strItemType = LanguajeManager.Instance.GetPlayerItemText("factor.enemy.gold");
                    break;
                case ItemFactorType.TAP_DAMAGE:
                    strItemType = LanguajeManager.Instance.GetPlayerItemText("factor.tap.damage");
                    break;
                default:
                    strItemType = LanguajeManager.Instance.GetPlayerItemText("factor.unkwon");
                    break;
            }

            return strItemType;
        }
        public bool ItemUnlocked {
            get {
                return this.itemModel.itemUnlocked;
            }
            set {
                itemModel.itemUnlocked = value;
            }
        }

        public bool ItemEquiped {
            get {
                return this.itemModel.itemEquiped;
            }
            set {
                itemModel.itemEquiped = value;
            }
        }

        public PlayerItemInfoPanel ItemInfoPanel {
            get {
                return this.itemInfoPanel;
            }
            set {
                // Clearing the flag lets the next Update push this item's data into the newly
                // assigned panel.
                itemInfoPanel = value;
                hudUpdated = false;
            }
        }

        public bool IsNewItem {
            get {
                return this.itemModel.isNewItem;
            }
            set {
                itemModel.isNewItem = value;
            }
        }

        public override string ToString ()
        {
            return string.Format ("[Item: ItemId={0}, ItemName={1}, ItemDescription={2}, ItemBaseCost={3}, PItemCostType={4}, ItemFactor={5}, PItemFactorType={6}, ItemUnlocked={7}, ItemEquiped={8}]", ItemId, ItemName, ItemDescription, ItemBaseCost, PItemCostType, ItemFactor, PItemFactorType, ItemUnlocked, ItemEquiped);
        }
        //PUBLIC METHODS
        public bool IsDiamondType(){
            // All three type checks read the cached enum, so their result depends on LoadItem or
            // the PItemCostType setter, not on the record.
            return itemCostType == ItemCostType.DIAMONDS;
        }

        public bool IsStageType(){
            return itemCostType == ItemCostType.STAGE_NUMBER;
        }

        public bool IsRestartPointsType(){
            return itemCostType == ItemCostType.RESTART_POINTS;
        }
    }
}
