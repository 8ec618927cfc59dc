/*
 * Saves the game session model as encrypted JSON in GameSessionRow through the inherited
 * connection. Load returns the first row, Update rewrites the row matching the model's id, and
 * Insert adds a new one. Writes discard connection errors and commit in finally.
 */
using System;
using com.garlator.model;
using com.garlator.model.database;
using com.garlator.model.session;
using com.garlator.utils.crytpo;

using UnityEngine;
using SQLite4Unity3d;

namespace com.garlator.model.business.dao
{
	public class GameSessionDaoDBImpl : EntityDao, IGameSessionDAO
	{
		public GameSessionDaoDBImpl ()
		{
		}
		public GameSessionModel Load ()
		{
            // Takes the first row. With an empty table, row is null and reading row.Info throws to
            // the caller.
            var row = _connection.Table<GameSessionRow>().FirstOrDefault();
			
			return JsonUtility.FromJson<GameSessionModel>(CryptoUtils.DecryptData(row.Info));
		}
		public void Update (GameSessionModel theSessionModel)
		{
            // Built before the try, so serialization or encryption errors propagate, while errors
            // from the connection's Update are dropped.
            var row = new GameSessionRow(theSessionModel.id, CryptoUtils.EncryptData(JsonUtility.ToJson(theSessionModel)));

			try
			{
                _connection.Update(row);                
			}
			catch(Exception theException)
			{
				
			}
		    finally
		    {
                _connection.Commit();
		    }
		}
		public int Insert (GameSessionModel theSessionModel)
		{
            // Unlike Update, this row is built without the model's id.
            var row = new GameSessionRow(CryptoUtils.EncryptData(JsonUtility.ToJson(theSessionModel)));
            // Stays -1 if the insert throws.
            int theResult = -1;

			try
			{
                theResult = _connection.Insert(row);
			}
			catch(Exception theException)
			{
				
			}
		    finally
		    {
                _connection.Commit();
		    }
			
			return theResult;
		}
	}
}
