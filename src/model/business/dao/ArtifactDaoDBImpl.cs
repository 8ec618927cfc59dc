/*
 * Reads and writes artifact models as encrypted JSON in ArtifactRow, keyed by artifactId, through
 * the connection inherited from EntityDao. The write methods discard exceptions from the
 * connection without logging them and commit in finally; the load has no error handling.
 */
using System;
using com.garlator.model.artifact;
using com.garlator.model;
using com.garlator.model.database;
using com.garlator.utils.crytpo;

using UnityEngine;

namespace com.garlator.model.business.dao
{
	/// <summary>
	/// Artifact dao.
	/// </summary>
	public class ArtifactDaoDBImpl : EntityDao, IArtifactDAO
	{
		public ArtifactDaoDBImpl()
		{
		}
		
		/// <summary>
		/// Needs a stored row with this id: FirstOrDefault yields null when nothing matches, and
		/// the following read of row.Info then throws to the caller.
		/// </summary>
		public ArtifactModel LoadArtifactById(int artifactId)
		{
            var row = this._connection.Table<ArtifactRow>().Where(x => x.Id == artifactId).FirstOrDefault();

			return JsonUtility.FromJson<ArtifactModel>(CryptoUtils.DecryptData(row.Info));
		}
		
		/// <summary>
		/// Update the specified ArtifactModel.
		/// </summary>
		/// <param name="artifactModel">ArtifactModel.</param>
		public void Update(ArtifactModel artifactModel)
		{
            // Built before the try, so a serialization or encryption failure propagates, while
            // errors from the connection's Update are dropped.
            var row = new ArtifactRow(artifactModel.artifactId, CryptoUtils.EncryptData(JsonUtility.ToJson(artifactModel)));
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
		public int Insert(ArtifactModel artifactModel)
		{
            var row = new ArtifactRow(artifactModel.artifactId, CryptoUtils.EncryptData(JsonUtility.ToJson(artifactModel)));
			// Returned as -1 when the insert throws.
			int theResult = -1;
			
			try{
                theResult = this._connection.Insert(row);
			}
			catch(Exception theException)
			{
				
			}
		    finally
		    {
                this._connection.Commit();
		    }
			
			return theResult;
		}
	}
}
