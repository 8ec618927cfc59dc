/*
 * Keeps the player record as encrypted JSON in a PlayerRow, via the _connection inherited from
 * EntityDao. Load decrypts and deserializes the first row. Update rebuilds the row with
 * thePlayer.id and Insert builds it without an id; both encrypt the JSON, log failures as errors
 * and call Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.player;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class PlayerDaoDBImpl : EntityDao, IPlayerDAO
    {
        public PlayerModel Load()
        {
            // With no player row, FirstOrDefault gives null and the Info access throws
            // NullReferenceException, which is not caught.
            PlayerRow playerRow = _connection.Table<PlayerRow>().FirstOrDefault();
            PlayerModel resultModel = JsonUtility.FromJson<PlayerModel>(CryptoUtils.DecryptData(playerRow.Info));
            
            
            return resultModel;
        }

        public void Update(PlayerModel thePlayer)
        {
            try
            {
                // The row is built inside try, so serialization or encryption failures are logged
                // as well as write failures.
                PlayerRow playerRow = new PlayerRow(thePlayer.id,
                         CryptoUtils.EncryptData(JsonUtility.ToJson(thePlayer)));

                _connection.Update(playerRow);
                
            }
            catch (Exception updateException)
            {
                LoggerUtils.Instance.LogError(updateException.ToString());
            }
            finally
            {
                _connection.Commit();
                
            }
        }

        public int Insert(PlayerModel thePlayer)
        {
            // Returned as -1 if Insert throws.
            int insertId = -1;
            PlayerRow playerRow = new PlayerRow(CryptoUtils.EncryptData(JsonUtility.ToJson(thePlayer)));
            try
            {
                insertId = (int)_connection.Insert(playerRow);
            }
            catch (Exception insertException)
            {
                LoggerUtils.Instance.LogError(insertException.ToString());
            }
            finally
            {
                _connection.Commit();
                
            }
            return insertId;
        }
    }
}
