/*
 * Reads and writes MiniHeroeWeaponModel objects stored as encrypted JSON in the Info column of
 * MiniHeroeWeaponRow, keyed by weaponId, via the _connection inherited from EntityDao. LoadAll
 * walks every row by index and LoadMiniHeroeWeaponById fetches one, both decrypting and then
 * deserializing with JsonUtility. Update and Insert do the reverse and call Commit in finally.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using com.garlator.model.database;
using com.garlator.model.miniheroe;
using com.garlator.utils.crytpo;
using SQLite4Unity3d;
using UnityEngine;

namespace com.garlator.model.business.dao
{
    public class MiniHeroeWeaponDaoDBImpl : EntityDao, IMiniHeroeWeaponDao
    {
        public List<MiniHeroeWeaponModel> LoadAll()
        {
            // TableQuery is the SQLite4Unity3d query over the table. With no rows, the if below is
            // skipped and an empty list is returned.
            TableQuery<MiniHeroeWeaponRow> listMiniHeroeWeaponRow = _connection.Table<MiniHeroeWeaponRow>();
            List<MiniHeroeWeaponModel> MiniHeroesWeapons = new List<MiniHeroeWeaponModel>();
           
            if (listMiniHeroeWeaponRow.Count() > 0)
            {
                 MiniHeroeWeaponRow miniHeroeWeaponRow;
                 MiniHeroeWeaponModel miniHeroeWeaponModel;
                // There is no try here, so a failure decoding any row propagates to the caller and
                // no partial list is returned.
                for(int i =0; i < listMiniHeroeWeaponRow.Count(); i++)
                {
                    miniHeroeWeaponRow =listMiniHeroeWeaponRow.ElementAt(i);
                    miniHeroeWeaponModel = JsonUtility.FromJson<MiniHeroeWeaponModel>(CryptoUtils.DecryptData(miniHeroeWeaponRow.Info));
                    // Only non-null results are added, so a row whose decoded text deserializes to
                    // null is left out of the list.
                    if(miniHeroeWeaponModel != null){
                        MiniHeroesWeapons.Add(miniHeroeWeaponModel);
                    }
                }
            }
            return MiniHeroesWeapons;
        }
        public MiniHeroeWeaponModel LoadMiniHeroeWeaponById(int weaponId)
        {
            // A missing weaponId yields a null row, and the Info access throws
            // NullReferenceException.
            MiniHeroeWeaponRow miniheroeWeaponRow = _connection.Table<MiniHeroeWeaponRow>().Where(x => x.Id == weaponId).FirstOrDefault();
            MiniHeroeWeaponModel resultModel = JsonUtility.FromJson<MiniHeroeWeaponModel>(CryptoUtils.DecryptData(miniheroeWeaponRow.Info));
            return resultModel;
        }

        public void Update(MiniHeroeWeaponModel miniHeroeWeaponModel)
        {
            MiniHeroeWeaponRow weaponRow = new MiniHeroeWeaponRow(miniHeroeWeaponModel.weaponId, CryptoUtils.EncryptData(JsonUtility.ToJson(miniHeroeWeaponModel)));
            try
            {
                // Exceptions are dropped without logging; Commit still runs.
                _connection.Update(weaponRow);
            }
            catch (Exception)
            {
            }
            finally
            {
                _connection.Commit();
               
            }
        }

        public int Insert(MiniHeroeWeaponModel miniHeroeWeaponModel)
        {
            MiniHeroeWeaponRow weaponRow = new MiniHeroeWeaponRow(miniHeroeWeaponModel.weaponId, CryptoUtils.EncryptData(JsonUtility.ToJson(miniHeroeWeaponModel)));

            int insertId = -1;

            try
            {
                _connection.Insert(weaponRow);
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
