/*
 * Declares load, update and insert of one PlayerModel; no call takes an id.
 */
using com.garlator.model.player;

namespace com.garlator.model.business.dao
{  
    public interface IPlayerDAO
    {
        PlayerModel Load();
        void Update(PlayerModel thePlayer);
        int Insert(PlayerModel thePlayer);
    }
}
