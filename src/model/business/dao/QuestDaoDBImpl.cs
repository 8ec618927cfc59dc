/*
 * Stores AchievementModel objects as encrypted JSON in QuestRow records keyed by achievementId,
 * through the _connection inherited from EntityDao. LoadById and LoadAll decrypt and deserialize
 * rows, while Update and Insert build and write a row. Every method except LoadById calls Commit
 * in finally, and failures inside the try blocks are logged at debug level rather than thrown.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using com.zentedor.commons.model.achievements;
using com.garlator.model.database;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class QuestDaoDBImpl : EntityDao, IQuestDao
    {
        public AchievementModel LoadById(int questId)
        {
            QuestRow questRow = null;
            AchievementModel achievementModel = null;
            try
            {
                // First throws InvalidOperationException when no row matches; the catch logs it
                // and questRow stays null, so the method returns null instead of failing.
                questRow = _connection.Table<QuestRow>().Where(x => x.Id == questId).First();
            }
            catch (Exception exception)
            {
                LoggerUtils.Instance.LogDebug(exception.ToString());
            }
            if (questRow != null)
            {
                // Decoding sits outside the try, so a decrypt or JSON failure on a found row still
                // propagates.
                achievementModel = JsonUtility.FromJson<AchievementModel>(CryptoUtils.DecryptData(questRow.Info));
            }
            return achievementModel;
        }

        public List<AchievementModel> LoadAll()
        {
            List<AchievementModel> result = new List<AchievementModel>();
            try
            {
                IEnumerable<QuestRow> questRows = _connection.Table<QuestRow>();
                foreach (QuestRow questRow in questRows)
                {
                    // A failure partway keeps the models already added; for example, an error on
                    // the second row returns a one-item list.
                    result.Add(JsonUtility.FromJson<AchievementModel>(CryptoUtils.DecryptData(questRow.Info)));
                }
            }
            catch (Exception exception)
            {
                LoggerUtils.Instance.LogDebug(exception.ToString());
            }
            finally
            {
                _connection.Commit();
               
            }
            return result;
        }

        public void Update(AchievementModel achievementModel)
        {
            try
            {
                // Building the row inside try means serialization and encryption failures are
                // logged too.
                QuestRow questRow = new QuestRow(achievementModel.achievementId, CryptoUtils.EncryptData(JsonUtility.ToJson(achievementModel)));
                _connection.Update(questRow);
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

        public int Insert(AchievementModel achievementModel)
        {
            // Stays -1 if building or inserting the row throws.
            int insertId = -1;
            
            try
            {
                QuestRow questRow = new QuestRow(achievementModel.achievementId, CryptoUtils.EncryptData(JsonUtility.ToJson(achievementModel)));
                insertId = (int)_connection.Insert(questRow);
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
