/*
 * Database row for artifacts, built empty, from an id and byte payload, or from the payload alone.
 */
using com.garlator.model.database;


namespace com.garlator.model.database
{
	public class ArtifactRow : DatabaseRow
	{

		public ArtifactRow()
		{
		}
		
		public ArtifactRow(int id, byte[] info)
		{
			this.Id = id;
			this.Info = info;
		}

		public ArtifactRow(byte[] info)
		{
			this.Info = info;
		}
	}
}
