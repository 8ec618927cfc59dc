using System.Collections.Generic;
using com.garlator.model.item.miniheroe;

namespace com.garlator.model.business.dao
{
    public interface IMiniHeroeItemDao
    {
        MiniHeroeItemModel LoadItemById(int itemId);
        /// <summary>
        /// Seed rows store miniheroeId beside each item's own miniheroeItemId key.
        /// </summary>
        List< MiniHeroeItemModel > LoadItemsByHeroeId(int heroeId);
        List< MiniHeroeItemModel > LoadAllItems();
        void Update(MiniHeroeItemModel itemModel);
        int Insert(MiniHeroeItemModel itemModel);
    }
}
