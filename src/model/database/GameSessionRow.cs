/*
 * Game-session row type with no fields beyond the inherited Id and Info.
 */
using SQLite4Unity3d;
using com.garlator.model.database;

namespace com.garlator.model.database
{
	/// <summary>
	/// Game session row.
	/// </summary>
	public class GameSessionRow : DatabaseRow
	{
		public GameSessionRow () : base ()
		{
			
		}
		public GameSessionRow (int id, byte[] info) : base(id, info)
		{
		}
		/// <summary>
		/// The base default constructor sets Id to 1 before Info is replaced.
		/// </summary>
		public GameSessionRow (byte[] info) : base()
		{
			this.Info = info;
		}
	}
}
