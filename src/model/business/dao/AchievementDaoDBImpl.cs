/*
 * Stores achievement models in two SQLite tables, AchievementRow and SocialAchievementRow. Each
 * row is keyed by achievementId and holds the model as JSON encrypted through CryptoUtils. Reads
 * decrypt and parse each row, and writes serialize the whole model, encrypt it and insert or
 * update the row. Every method catches exceptions and logs them at debug level, returning an empty
 * or partial list, null or -1 instead of throwing; all methods but LoadById commit the connection
 * in a finally block. The connection comes from EntityDao and must be set before any call.
 */
using System;
using System.Collections.Generic;
using com.zentedor.commons.model.achievements;
using com.garlator.model;
using com.garlator.model.database;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;

using UnityEngine;
using SQLite4Unity3d;

namespace com.garlator.model.business.dao
{
	public class AchievementDaoDBImpl : EntityDao, IAchievementDao
	{
		public AchievementDaoDBImpl()
		{
		}

		/// <summary>
		/// Returns null when no row has this id: First throws, the exception is logged, and row
		/// stays null, so decryption is skipped.
		/// </summary>
		public AchievementModel LoadById (int achievementId)
		{
			AchievementRow row = null;
			AchievementModel model = null;

			try
			{
                row = this._connection.Table<AchievementRow>().Where(x => x.Id == achievementId).First();
			}
			catch (Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}

            if (row != null)
                model = JsonUtility.FromJson<AchievementModel>(CryptoUtils.DecryptData(row.Info));

            return model;
		}

		public List<AchievementModel> LoadAll()
		{
			List<AchievementModel> all = new List<AchievementModel>();

			try
			{
                // A row that fails to decrypt or parse ends the loop; the models added before it
                // are still returned.
                var rows = this._connection.Table<AchievementRow>();

                foreach(var currAchievement in rows) 
				{
					all.Add(JsonUtility.FromJson<AchievementModel>(CryptoUtils.DecryptData(currAchievement.Info)));
				}
			}
			catch ( Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}
		    finally
		    {
                // Runs whether or not the read failed.
                this._connection.Commit();
		    }

			return all;
		}

		/// <summary>
		/// Update the specified AchievementModel.
		/// </summary>
		/// <param name="achievementModel">AchievementModel.</param>
		public void Update(AchievementModel achievementModel)
		{
			try
			{
                // The stored Info is replaced by the whole model, re-serialized and encrypted. The
                // row is matched through achievementId.
                AchievementRow row = new AchievementRow(achievementModel.achievementId, CryptoUtils.EncryptData(JsonUtility.ToJson(achievementModel)));
                this._connection.Update(row);
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }
		}
		public int Insert(AchievementModel achievementModel)
		{
			// Stays -1 when building or inserting the row throws; otherwise it holds the value
			// returned by the connection's Insert.
			int theResult = -1;

			try{
                var row = new AchievementRow(achievementModel.achievementId, CryptoUtils.EncryptData(JsonUtility.ToJson(achievementModel)));
                theResult = this._connection.Insert(row);
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }

			return theResult;
		}

		/// <summary>
		/// Works like LoadAll but reads the social table, and it returns the same model type.
		/// </summary>
		public List<AchievementModel> LoadAllSocial()
		{
			List<AchievementModel> all = new List<AchievementModel>();

			try
			{
                var rows = this._connection.Table<SocialAchievementRow>();

                foreach (var currAchievement in rows)
				{
					all.Add(JsonUtility.FromJson<AchievementModel>(CryptoUtils.DecryptData(currAchievement.Info)));
				}
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }

			return all;
		}

		public void UpdateSocial(AchievementModel achievementModel)
		{
			try
			{
                // Same as Update but writes a row of the social table.
                SocialAchievementRow row = new SocialAchievementRow(achievementModel.achievementId, CryptoUtils.EncryptData(JsonUtility.ToJson(achievementModel)));
                this._connection.Update(row);
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }
		}
		public int InsertSocial(AchievementModel achievementModel)
		{
			// Stays -1 on failure, as in Insert.
			int theResult = -1;
			
			try{
                var row = new SocialAchievementRow(achievementModel.achievementId, CryptoUtils.EncryptData(JsonUtility.ToJson(achievementModel)));
                theResult = this._connection.Insert(row);
			}
			catch( Exception theException)
			{
                LoggerUtils.Instance.LogDebug(theException.ToString());
			}
		    finally
		    {
                this._connection.Commit();
		    }
			
			return theResult;
		}
	}
}
