namespace com.garlator
{
    /// <summary>
    /// The bank panel asks the bank to buy an item.
    /// </summary>
    public interface IDiamondBank
    {
        void OnDiamondBankItemClicked(int itemID);
    }
}
