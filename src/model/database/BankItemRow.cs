/*
 * Database row for bank items, built empty, from an id and byte payload, or from the payload
 * alone.
 */
using com.garlator.model.database;

namespace com.garlator.model.database
{
	public class BankItemRow : DatabaseRow
	{

		public BankItemRow()
		{
		}
		
		public BankItemRow(int id, byte[] info)
		{
			this.Id = id;
			this.Info = info;
		}

		public BankItemRow(byte[] info)
		{
			this.Info = info;
		}
	}
}
