using com.garlator.model.miniheroe;

namespace com.garlator.model.business.dao
{
    public interface IMiniHeroeDao
    {
        /// <summary>
        /// Seed rows are keyed by the model's miniHeroeId.
        /// </summary>
        MiniHeroeModel LoadMiniHeroeById(int miniheroeId);
        void Update(MiniHeroeModel miniHeroeModel);
        int Insert(MiniHeroeModel miniHeroeModel);
    }
}
