/*
 * Stores PlayerItemModel objects as encrypted JSON in PlayerItemRow records keyed by itemId,
 * through the _connection inherited from EntityDao. LoadPlayerItemById decrypts and deserializes
 * one row. Update and Insert encode the model, swallow any exception without logging and call
 * Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.item;
using com.garlator.utils.crytpo;
using UnityEngine;


namespace com.garlator.model.business.dao
{
    public class PlayerItemDaoDBImpl : EntityDao, IPlayerItemDao
    {
        public PlayerItemModel LoadPlayerItemById(int itemId)
        {
            // A missing itemId gives a null row, and the Info access then throws
            // NullReferenceException.
            PlayerItemRow itemRow = _connection.Table<PlayerItemRow>().Where(x => x.Id == itemId).FirstOrDefault();
            PlayerItemModel resultModel = JsonUtility.FromJson<PlayerItemModel>(CryptoUtils.DecryptData(itemRow.Info));
            return resultModel;
        }

        public void Update(PlayerItemModel theItemModel)
        {
            PlayerItemRow itemRow = new PlayerItemRow(theItemModel.itemId, CryptoUtils.EncryptData(JsonUtility.ToJson(theItemModel)));
            try
            {
                _connection.Update(itemRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(PlayerItemModel theItemModel)
        {
            PlayerItemRow itemRow = new PlayerItemRow(theItemModel.itemId, CryptoUtils.EncryptData(JsonUtility.ToJson(theItemModel)));

            // Stays -1 if Insert throws, since the empty catch leaves it untouched; otherwise
            // holds the cast result of _connection.Insert.
            int insertId = -1;
            try
            {
                insertId = (int)_connection.Insert(itemRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
            return insertId;
        }
    }
}
