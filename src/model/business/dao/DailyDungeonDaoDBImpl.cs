/*
 * Keeps the daily dungeon state as a single DungeonRow with id 1 whose Info holds the model as
 * encrypted JSON. Insert creates that row and Update rewrites it; both log failures as errors and
 * commit in finally. Load reads the first row and throws if the table is empty, so Insert must
 * have run once before Load.
 */
using System;
using com.garlator.model.dailydungeon;
using com.garlator.model;
using com.garlator.model.database;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;

using UnityEngine;
using SQLite4Unity3d;

namespace com.garlator.model.business.dao
{
	public class DailyDungeonDaoDBImpl : EntityDao, IDailyDungeonDao
	{
		public DailyDungeonDaoDBImpl ()
		{
		}

		public DailyDungeonModel Load ()
		{
            // First throws on an empty table; there is no catch here, so the exception reaches the
            // caller.
            var row = this._connection.Table<DungeonRow>().First();

			string theJsonText = CryptoUtils.DecryptData(row.Info);
			return JsonUtility.FromJson<DailyDungeonModel>(theJsonText);
        }

        public void Update (DailyDungeonModel ddModel)
		{
			try
			{
				string jsonInfo = JsonUtility.ToJson(ddModel);
				
				// A null or empty serialization is skipped, so the stored row is not overwritten
				// with nothing.
				if(jsonInfo != null && jsonInfo.Length > 0)
				{
                    // Id 1 targets the single row that Insert creates.
                    var row = new DungeonRow(1, CryptoUtils.EncryptData(jsonInfo));
					
                    this._connection.Update(row);
				}
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogError(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }
		}

		public int Insert (DailyDungeonModel ddModel)
		{
			// Stays -1 when serialization, encryption or the insert throws.
			int theResult = -1;

			try
			{
				string jsonInfo = JsonUtility.ToJson(ddModel);

                // Always id 1, so the table holds at most one dungeon row under this key.
                var row = new DungeonRow(1, CryptoUtils.EncryptData(jsonInfo));

                theResult = this._connection.Insert(row);
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogError(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }

			return theResult;
		}
	}
}
