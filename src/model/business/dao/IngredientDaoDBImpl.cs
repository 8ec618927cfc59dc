/*
 * Stores one ingredient-manager record as encrypted JSON in the Info column of an
 * IngredientManagerRow, using the _connection inherited from EntityDao. Load decrypts and
 * deserializes the first row. Update and Insert serialize, encrypt and write, then call Commit in
 * a finally block whether or not the write threw.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.manager.ingredient;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class IngredientDaoDBImpl : EntityDao, IIngredientDAO
    {
        public IngredientManagerModel Load()
        {
            // An empty table yields null here, and reading Info then throws
            // NullReferenceException, which is not caught.
            IngredientManagerRow ingredientRow = _connection.Table<IngredientManagerRow>().FirstOrDefault();
            IngredientManagerModel resultModel =
                JsonUtility.FromJson<IngredientManagerModel>(CryptoUtils.DecryptData(ingredientRow.Info));

            return resultModel;
        }

        public void Update(IngredientManagerModel ingredientModel)
        {
            try
            {
                // Unlike Insert, the row carries ingredientModel.id. Building it inside try means
                // serialization or encryption failures are logged too.
                IngredientManagerRow ingredientRow = new IngredientManagerRow(ingredientModel.id,
                             CryptoUtils.EncryptData(JsonUtility.ToJson(ingredientModel)));

                _connection.Update(ingredientRow);
                
               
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

        public int Insert(IngredientManagerModel ingredientModel)
        {
            // Stays -1 when Insert throws; otherwise holds the value _connection.Insert returns,
            // cast to int.
            int insertId = -1;
            IngredientManagerRow ingredientRow = new IngredientManagerRow(CryptoUtils.EncryptData(JsonUtility.ToJson(ingredientModel)));
            try
            {
                insertId = (int)_connection.Insert(ingredientRow);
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
