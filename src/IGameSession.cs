using System;

namespace com.garlator
{
    /// <summary>
    /// Session events sent once the current date is verified.
    /// </summary>
    public interface IGameSession
    {
        /// <summary>Seconds passed since the last session.</summary>
        void OnElapsedOffLineTimeVerified(double elapsedOffLineTime);
        /// <summary>The current date is verified.</summary>
        void OnDateVerified(DateTime currentDate);
        /// <summary>More than a day passed since the last session.</summary>
        void OnMoreThanADayPassedSinceLastSession(int daysPassed);
    }
}
