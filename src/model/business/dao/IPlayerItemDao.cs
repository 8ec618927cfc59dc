/*
 * Declares persistence for PlayerItemModel: load by integer item id, update, and an insert that
 * returns an int.
 */
using com.garlator.model.item;

namespace com.garlator.model.business.dao
{  
    public interface IPlayerItemDao
    {
        PlayerItemModel LoadPlayerItemById(int itemId);
        void Update(PlayerItemModel theItemModel);
        int Insert(PlayerItemModel theItemModel);
    }
}
