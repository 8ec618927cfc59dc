/*
 * Database row that adds an integer foreign key, linking it to another row, beside the inherited
 * id and byte payload.
 */
using com.garlator.model.database;

namespace com.garlator.model.database
{
	public class DatabaseRelationalRow : DatabaseRow
	{
		public int ForeingKey {get;set;}

		public DatabaseRelationalRow()
		{
		}

		public DatabaseRelationalRow(int id, int foreingKey, byte[] info)
		{
			this.Id = id;
			this.ForeingKey = foreingKey;
			this.Info = info;
		}

		public override string ToString()
		{
			// Info is a byte array, so this text shows its type name, not its bytes.
			return string.Format("[DatabaseRelationalRow: Key={0} ForeingKey={1} Info={2}]", Id, ForeingKey, Info);
		}
	}
}
