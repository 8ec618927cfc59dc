using System.Collections.Generic;
using com.garlator.model.shop.bank;

namespace com.garlator.model.business.dao
{
    public interface IBankDao
    {
        List< BankItemModel > LoadAll();
        /// <summary>
        /// Seed rows are keyed by the model's bankItemID.
        /// </summary>
        BankItemModel LoadBankItemById(int itemId);
        void Update(BankItemModel bankItemModel);
        int Insert(BankItemModel bankItemModel);
    }
}
