/*
 * Saves and loads MiniHeroeModel objects as encrypted JSON in MiniHeroeRow records keyed by
 * miniHeroeId, through the _connection inherited from EntityDao. LoadMiniHeroeById decrypts and
 * deserializes the Info of the matching row. Update and Insert encode the model the same way and
 * call Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.miniheroe;
using com.garlator.utils.crytpo;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class MiniHeroeDaoDBImpl : EntityDao, IMiniHeroeDao
    {
        public MiniHeroeModel LoadMiniHeroeById(int miniheroeId)
        {
            // No matching row gives null, and the Info access below then throws
            // NullReferenceException.
            MiniHeroeRow miniheroeRow = _connection.Table<MiniHeroeRow>().Where(x => x.Id == miniheroeId).FirstOrDefault();
            MiniHeroeModel resultModel = JsonUtility.FromJson<MiniHeroeModel>(CryptoUtils.DecryptData(miniheroeRow.Info));
            return resultModel;
        }

        public void Update(MiniHeroeModel miniHeroeModel)
        {
            MiniHeroeRow itemRow = new MiniHeroeRow(miniHeroeModel.miniHeroeId, CryptoUtils.EncryptData(JsonUtility.ToJson(miniHeroeModel)));
            try
            {
                // Exceptions from the write are dropped without logging; Commit still runs in
                // finally.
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

        public int Insert(MiniHeroeModel miniHeroeModel)
        { 
            // Insert builds the row exactly as Update does, with miniHeroeId as its id.
            MiniHeroeRow itemRow = new MiniHeroeRow(miniHeroeModel.miniHeroeId, CryptoUtils.EncryptData(JsonUtility.ToJson(miniHeroeModel)));

            int insertId = -1;
            try
            {
                _connection.Insert(itemRow);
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
