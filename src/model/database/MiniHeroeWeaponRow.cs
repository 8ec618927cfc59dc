/*
 * Row type with no columns of its own; its constructors only forward to DatabaseRow.
 */
using SQLite4Unity3d;
using com.garlator.model.database;

namespace com.garlator.model.database
{
	/// <summary>
	/// Weapon row.
	/// </summary>
	public class MiniHeroeWeaponRow : DatabaseRow
	{
		public MiniHeroeWeaponRow () : base ()
		{
		}
		public MiniHeroeWeaponRow (int id, byte[] info) : base(id, info)
		{
		}
		/// <summary>
		/// Through base(), Id is left at 1.
		/// </summary>
		public MiniHeroeWeaponRow (byte[] info) : base()
		{
			this.Info = info;
		}
	}
}
