namespace com.garlator
{
    /// <summary>
    /// Daily dungeon events.
    /// </summary>
    public interface IDailyDungeon
    {
        void OnDailyDungeonStart(int dailyDungeonId);
        void OnDailyDungeonCompleted(int dailyDungeonId);
        void OnDailyDungeonFailed();
        void OnDailyDungeonReady();
        void OnDailyDungeonDisabled();
        /// <summary>
        /// Only the diamond reward carries an amount; the helper and item rewards come without one.
        /// </summary>
        void OnDailyDungeonDiamondsReward(int diamondCount);
        void OnDailyDungeonHelperReward();
        void OnDailyDungeonItemReward();
    }
}
