/*
 * A database row holding an integer id and a byte array payload.
 */
using com.garlator.model.database;


namespace com.garlator.model.database
{
	public class AchievementRow : DatabaseRow
	{

		public AchievementRow()
		{
		}
		
		public AchievementRow(int id, byte[] info)
		{
			this.Id = id;
			this.Info = info;
		}
	}
}
