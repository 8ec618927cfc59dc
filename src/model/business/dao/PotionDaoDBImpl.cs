/*
 * Keeps one potion-manager record as encrypted JSON in a PotionManagerRow, through the _connection
 * inherited from EntityDao. Load decrypts and deserializes the first row. Update writes a row
 * built with managerModel.id and Insert one built without an id; both log errors and call Commit
 * in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.manager.potion;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class PotionDaoDBImpl : EntityDao, IPotionDAO
    {
        public PotionManagerModel Load()
        {
            // An empty table yields null here, and the Info access throws NullReferenceException,
            // which is not caught.
            PotionManagerRow potionRow = _connection.Table<PotionManagerRow>().FirstOrDefault();
            PotionManagerModel resultModel =
                JsonUtility.FromJson<PotionManagerModel>(CryptoUtils.DecryptData(potionRow.Info));

            return resultModel;
        }

        public void Update(PotionManagerModel managerModel)
        {
            try
            {
                // The row is built inside try, so encoding failures are also logged.
                PotionManagerRow potionRow = new PotionManagerRow(managerModel.id,
                         CryptoUtils.EncryptData(JsonUtility.ToJson(managerModel)));

                _connection.Update(potionRow);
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

        public int Insert(PotionManagerModel managerModel)
        {
            // Returned unchanged as -1 if Insert throws.
            int insertId = -1;
            // Unlike in Update, the row is built outside try, so an encoding failure here
            // propagates and the finally block with Commit is never reached.
            PotionManagerRow potionRow = new PotionManagerRow(CryptoUtils.EncryptData(JsonUtility.ToJson(managerModel)));
            try
            {
                insertId = (int)_connection.Insert(potionRow);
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
