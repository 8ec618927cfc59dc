/*
 * Keeps the stage record as encrypted JSON in a StageRow, through the _connection inherited from
 * EntityDao. Load decrypts and deserializes the first row. Update writes a row carrying
 * theStageModel.id and Insert one without an id; both drop exceptions without logging and call
 * Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.stage;
using com.garlator.utils.crytpo;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class StageDaoDBImpl : EntityDao, IStageDAO
    {
        public StageModel Load()
        {
            // An empty table yields null, and the Info access throws NullReferenceException.
            StageRow stageRow = _connection.Table<StageRow>().FirstOrDefault();
            StageModel resultModel = JsonUtility.FromJson<StageModel>(CryptoUtils.DecryptData(stageRow.Info));
            return resultModel;
        }

        public void Update(StageModel theStageModel)
        {
            StageRow stageRow = new StageRow(theStageModel.id, CryptoUtils.EncryptData(JsonUtility.ToJson(theStageModel)));
            try
            {
                _connection.Update(stageRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(StageModel theStageModel)
        {
            StageRow stageRow = new StageRow(CryptoUtils.EncryptData(JsonUtility.ToJson(theStageModel)));
            // Stays -1 if Insert throws; otherwise holds the cast result of _connection.Insert.
            int insertId = -1;
            try
            {
                insertId = (int)_connection.Insert(stageRow);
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
