using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Helper to tell success from failure in online service response codes.
    /// </summary>
    public class CommonTypesUtil
    {
        /// <summary>
        /// This method makes checking the status code of API methods more readable: in a C#
        /// switch statement, you cannot switch using comparisons (e.g. case &gt; 0:).
        /// </summary>
        /// <returns><c>true</c>, if status code implies some type of success, <c>false</c> otherwise</returns>
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            // Any positive status counts as success; zero and negatives count as failure.
            return (int)status > 0;
        }
    }
}
