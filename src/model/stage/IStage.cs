namespace com.garlator.model.stage
{
    /// <summary>
    /// Methods to notify changes in the stage.
    /// </summary>
    public interface IStage
    {
        /// <summary>The stage is cleared.</summary>
        /// <param name="stageNumber">The current number of stage number.</param>
        void OnStageCleared(int stageNumber);

		/// <summary>The stage zone changed.</summary>
        /// <param name="newZoneId">Id of the new zone.</param>
        void OnZoneChanged(int newZoneId);

        /// <summary>
        /// The player entered the daily dungeon.
        /// </summary>
        void OnEnteredDailyDungeon();

        /// <summary>
        /// The player exited the daily dungeon.
        /// </summary>
        void OnExitedDailyDungeon();

    }
}
