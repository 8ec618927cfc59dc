/*
 * Keeps the tutorial record as encrypted JSON in a TutorialRow, through the _connection inherited
 * from EntityDao. Load decrypts and deserializes the first row. Update and Insert both build the
 * row from tutorialModel.id inside try, drop any exception without logging and call Commit in
 * finally.
 */
using System.Linq;
using System;
using com.garlator.clicker.tutorial.model;
using com.garlator.model.database;
using com.garlator.utils.crytpo;

namespace com.garlator.model.business.dao
{
    public class TutorialDaoDBImpl : EntityDao, ITutorialDao
    {
        public TutorialModel Load()
        {
            // An empty table gives null, and the Info access below throws NullReferenceException.
            TutorialRow tutorialRow = _connection.Table<TutorialRow>().FirstOrDefault();

            TutorialModel resultModel =
                UnityEngine.JsonUtility.FromJson<TutorialModel>(CryptoUtils.DecryptData(tutorialRow.Info));
            
            
            return resultModel;
        }

        public void Update(TutorialModel tutorialModel)
        {
            try
            {
                TutorialRow tutorialRow = new TutorialRow(tutorialModel.id,
                    CryptoUtils.EncryptData(UnityEngine.JsonUtility.ToJson(tutorialModel)));
                _connection.Update(tutorialRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(TutorialModel tutorialModel)
        {
            // Stays -1 if building or inserting the row throws; otherwise holds the cast result of
            // _connection.Insert.
            int insertId = -1;
            try
            {
                TutorialRow tutorialRow = new TutorialRow(tutorialModel.id, CryptoUtils.EncryptData(UnityEngine.JsonUtility.ToJson(tutorialModel)));
                insertId = (int)_connection.Insert(tutorialRow);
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
