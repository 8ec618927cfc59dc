namespace com.garlator.model.bank
{
    /// <summary>
    /// Purchases of the diamond bank.
    /// </summary>
    public interface IBank
    {
        /// <summary>The diamonds of a bank item were credited.</summary>
        void OnDiamondBankItemPurchased(double diamondCount);
        /// <summary>The bought item does not exist in the bank.</summary>
        void OnDiamondBankItemNotExits();
    }
}
