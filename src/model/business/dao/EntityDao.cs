/*
 * Base for the data access classes; holds the SQLite connection they query, which stays null until
 * Connection is set.
 */
using UnityEngine;
using SQLite4Unity3d;

namespace com.garlator.model.business.dao
{
	public abstract class EntityDao
	{
		protected SQLiteConnection _connection = null;
		protected EntityDao()
		{
			
		}
		public SQLiteConnection Connection
		{
			get{return _connection;}
			set{_connection = value;}
		}
	}
}
