/*
 * Player row type adding no columns; all its state lives in the inherited Id and Info.
 */
using SQLite4Unity3d;
using com.garlator.model.database;

namespace com.garlator.model.database
{
	/// <summary>
	/// Player row.
	/// </summary>
	public class PlayerRow : DatabaseRow
	{
		public PlayerRow() : base()
		{

		}
		/// <summary>
		/// Id stays 1 via base().
		/// </summary>
		public PlayerRow(byte[] info) : base()
		{
			this.Info = info;
		}
        public PlayerRow(int id, byte[] info) : base(id, info)
        {
        }
    }
}
