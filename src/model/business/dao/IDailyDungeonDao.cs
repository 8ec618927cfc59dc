using com.garlator.model.dailydungeon;

namespace com.garlator.model.business.dao
{
    public interface IDailyDungeonDao
    {
        /// <summary>
        /// No id: seeding writes the daily dungeon under the fixed key 1.
        /// </summary>
        DailyDungeonModel Load();
        void Update(DailyDungeonModel ddModel);
        int Insert(DailyDungeonModel ddModel);
    }
}
