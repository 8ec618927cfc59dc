namespace com.garlator.model.database
{
    /// <summary>
    /// Social achievement row.
    /// </summary>
    public class SocialAchievementRow : DatabaseRow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="SocialAchievementRow"/> class.
        /// </summary>
        public SocialAchievementRow(): base()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="SocialAchievementRow"/> class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="info">Info.</param>
        public SocialAchievementRow (int id, byte[] info) : base (id, info)
        {
        }
    }
}
