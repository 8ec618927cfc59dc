using com.garlator.model.session;

namespace com.garlator.model.business.dao
{
    public interface IGameSessionDAO
    {
        /// <summary>
        /// No id: the backup check treats the session as one record.
        /// </summary>
        GameSessionModel Load();
        void Update(GameSessionModel theSessionModel);
        int Insert(GameSessionModel theSessionModel);
    }
}
