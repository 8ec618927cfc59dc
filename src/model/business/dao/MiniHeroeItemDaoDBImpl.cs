/*
 * Maps MiniHeroeItemModel objects to MiniHeroeItemRow records, each holding the item id, the
 * owning miniheroeId and the model as encrypted JSON in Info. The single load decrypts and
 * deserializes one row by Id, the list loads do the same for each row, and the writes encode the
 * model and call Commit in finally. Failures in the list loads and writes are logged at debug
 * level instead of thrown.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using com.garlator.model.database;
using com.garlator.model.item.miniheroe;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;
using UnityEngine;


namespace com.garlator.model.business.dao
{
    public class MiniHeroeItemDaoDBImpl : EntityDao, IMiniHeroeItemDao
    {
        public MiniHeroeItemModel LoadItemById(int itemId)
        {
            // A missing itemId gives a null row and the Info access throws NullReferenceException;
            // unlike in the list loads, nothing here catches it.
            MiniHeroeItemRow itemRow = _connection.Table<MiniHeroeItemRow>().Where(x => x.Id == itemId).FirstOrDefault();
            MiniHeroeItemModel resultModel = JsonUtility.FromJson<MiniHeroeItemModel>(CryptoUtils.DecryptData(itemRow.Info));
            return resultModel;
        }

        public List<MiniHeroeItemModel> LoadItemsByHeroeId(int heroeId)
        {
            List<MiniHeroeItemModel> result = new List<MiniHeroeItemModel>();

            try
            {
                // Rows are filtered on ForeingKey and sorted by Id, so the list comes back in
                // ascending item id order.
                IEnumerable<MiniHeroeItemRow> itemRows = _connection.Table<MiniHeroeItemRow>().Where(x => x.ForeingKey == heroeId).OrderBy(x => x.Id);
                foreach (MiniHeroeItemRow itemRow in itemRows)
                {
                    result.Add(JsonUtility.FromJson<MiniHeroeItemModel>(CryptoUtils.DecryptData(itemRow.Info)));
                }
            }
            catch (Exception exception)
            {
                // If a row fails partway, items decoded before it stay in the list; for example, a
                // failure on the third row returns the first two.
                LoggerUtils.Instance.LogDebug(exception.ToString());
            }
            return result;
        }
		
		 public List<MiniHeroeItemModel> LoadAllItems()
        {
            List<MiniHeroeItemModel> result = new List<MiniHeroeItemModel>();

            try
            {
                // There is no filter or ordering here, so rows come in whatever order the table
                // query returns.
                IEnumerable<MiniHeroeItemRow> itemRows = _connection.Table<MiniHeroeItemRow>();
                foreach (MiniHeroeItemRow itemRow in itemRows)
                {
                    result.Add(JsonUtility.FromJson<MiniHeroeItemModel>(CryptoUtils.DecryptData(itemRow.Info)));
                }
            }
            catch (Exception exception)
            {
                LoggerUtils.Instance.LogDebug(exception.ToString());
            }
            return result;
        }

        public void Update(MiniHeroeItemModel itemModel)
        {
            // Update and Insert build the row the same way, from both ids and the encrypted JSON.
            MiniHeroeItemRow itemRow = new MiniHeroeItemRow(itemModel.miniheroeItemId, itemModel.miniheroeId, CryptoUtils.EncryptData(JsonUtility.ToJson(itemModel)));
            try
            {
                _connection.Update(itemRow);
            }
            catch (Exception exception)
            {
                LoggerUtils.Instance.LogDebug(exception.ToString());
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(MiniHeroeItemModel itemModel)
        {
            MiniHeroeItemRow itemRow = new MiniHeroeItemRow(itemModel.miniheroeItemId, itemModel.miniheroeId, CryptoUtils.EncryptData(JsonUtility.ToJson(itemModel)));

            // Stays -1 if Insert throws; otherwise holds the cast result of _connection.Insert.
            int insertId = -1;
            try
            {
                insertId = (int)_connection.Insert(itemRow);
            }
            catch (Exception exception)
            {
                LoggerUtils.Instance.LogDebug(exception.ToString());
            }
            finally
            {
                _connection.Commit();
               
            }
            return insertId;
        }
    }
}
