using System;

namespace com.garlator.model.dailydungeon
{
    /// <summary>
    /// Class used for the persistence of the Daily Dungeon
    /// </summary>
    [Serializable]
	public class DailyDungeonModel
	{

		/// <summary>
		/// If the dungeon was already played, it stores the lastPlayDate to check if it is still eligible to be played
		/// </summary>
		public long lastPlayDate;
		
		/// <summary>
        /// Stores the Id of the daily dungeon.
        /// </summary>
		public int dailyDungeonId;

		/// <summary>
        /// True if the player have beaten the daily dungeon. False, in other case.
        /// </summary>
		public bool dungeonClearedToday;

		public DailyDungeonModel()
		{
		}
		
		/// <summary>
		/// The date is stored as ticks so the class serializes as a plain long.
		/// </summary>
		public DailyDungeonModel(DateTime lastPlayDate, int dailyDungeonId,  bool dungeonClearedToday )
		{
			this.lastPlayDate = lastPlayDate.Ticks;
			this.dailyDungeonId = dailyDungeonId;
			this.dungeonClearedToday = dungeonClearedToday;
		}
		
		/// <summary>
		/// Rebuilds the date from ticks. A default of 0 gives DateTime.MinValue.
		/// </summary>
		public DateTime GetLastPlayDate()
		{
			return new DateTime(lastPlayDate);
		}
	}
}
