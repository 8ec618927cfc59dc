namespace com.garlator
{
    /// <summary>
    /// Player item events sent by the ItemManager.
    /// </summary>
    public interface IItemManager
    {
        /// <summary>There are not enough diamonds to buy the item.</summary>
        void OnNoDiamondsForItem();
        /// <summary>An item was bought.</summary>
        void OnItemBuyed(double value);
        void OnHeadItemEquipped(int itemId);
        void OnEyeItemEquipped(int itemId);
        void OnNeckItemEquipped(int itemId);
        void OnPawItemEquipped(int itemId);
        void OnAuraItemEquipped(int itemId);
        void OnSpiritItemEquipped(int itemId);
        void OnArmorItemEquipped(int itemId);
        void OnHeadItemRemoved(int itemId);
        void OnEyeItemRemoved(int itemId);
        void OnNeckItemRemoved(int itemId);
        void OnPawItemRemoved(int itemId);
        void OnAuraItemRemoved(int itemId);
        void OnSpiritItemRemoved(int itemId);
        void OnArmorItemRemoved(int itemId);
    }
}
