/*
 * Stores RecipeModel objects as encrypted JSON in RecipeRow records keyed by recipeId, through the
 * _connection inherited from EntityDao. LoadRecipeById decrypts and deserializes one row. Update
 * and Insert encode the model, drop any exception without logging and call Commit in finally.
 */
using System.Linq;
using System;
using com.garlator.model.database;
using com.garlator.model.recipe;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class RecipeDaoDBImpl : EntityDao, IRecipeDAO
    {
        public RecipeModel LoadRecipeById(int itemId)
        {
            // The parameter is matched against Id; a missing id gives a null row, and the Info
            // access throws NullReferenceException.
            RecipeRow recipeRow = _connection.Table<RecipeRow>().Where(x => x.Id == itemId).FirstOrDefault();
            RecipeModel resultModel = JsonUtility.FromJson<RecipeModel>(CryptoUtils.DecryptData(recipeRow.Info));
            return resultModel;
        }

        public void Update(RecipeModel recipeModel)
        {
            // The row is built before try, so an encoding failure propagates and skips Commit.
            RecipeRow recipeRow = new RecipeRow(recipeModel.recipeId, CryptoUtils.EncryptData(JsonUtility.ToJson(recipeModel)));
            try
            {
                _connection.Update(recipeRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(RecipeModel recipeModel)
        {
            RecipeRow recipeRow = new RecipeRow(recipeModel.recipeId, CryptoUtils.EncryptData(JsonUtility.ToJson(recipeModel)));

            // Stays -1 if Insert throws; otherwise holds the cast result of _connection.Insert.
            int insertId = -1;
            try
            {
                insertId = (int)_connection.Insert(recipeRow);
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
