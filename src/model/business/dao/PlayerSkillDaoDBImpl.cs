/*
 * Stores PlayerSkillModel objects as encrypted JSON in PlayerSkillRow records keyed by skillId,
 * through the _connection inherited from EntityDao. LoadSkillById decrypts and deserializes one
 * row. Update and Insert encode the model the same way, drop any exception without logging and
 * call Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.skill.player;
using com.garlator.utils.crytpo;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class PlayerSkillDaoDBImpl : EntityDao, IPlayerSkillDAO
    {
        public PlayerSkillModel LoadSkillById(int skillId)
        {
            // A missing skillId gives a null row, and the following Info access throws
            // NullReferenceException.
            PlayerSkillRow skillRow = _connection.Table<PlayerSkillRow>().Where(x => x.Id == skillId).FirstOrDefault();
            PlayerSkillModel resultModel = JsonUtility.FromJson<PlayerSkillModel>(CryptoUtils.DecryptData(skillRow.Info));
            return resultModel;
        }
		



        public void Update(PlayerSkillModel theSkillModel)
        {
            PlayerSkillRow skillRow = new PlayerSkillRow(theSkillModel.skillId, CryptoUtils.EncryptData(JsonUtility.ToJson(theSkillModel)));
            try
            {
                // Exceptions here are discarded; Commit still runs.
                _connection.Update(skillRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(PlayerSkillModel thePlayerSkillModel)
        {
            // As in Update, the row is built with skillId, so the stored id matches the model's skillId.
            PlayerSkillRow skillRow = new PlayerSkillRow(thePlayerSkillModel.skillId, CryptoUtils.EncryptData(JsonUtility.ToJson(thePlayerSkillModel)));

            // Remains -1 if Insert throws; otherwise it holds the cast result of
            // _connection.Insert.
            int insertId = -1;
            try
            {
                insertId = (int)_connection.Insert(skillRow);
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
