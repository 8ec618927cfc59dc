/*
 * Persists bank item models as encrypted JSON in BankItemRow, keyed by bankItemID, through the
 * connection inherited from EntityDao. LoadAll and the writes discard exceptions without logging
 * them and commit in finally, while LoadBankItemById has no error handling.
 */
using System;
using System.Collections.Generic;
using com.garlator.model;
using com.garlator.model.shop.bank;
using com.garlator.model.database;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;

using UnityEngine;
using SQLite4Unity3d;

namespace com.garlator.model.business.dao
{
	public class BankItemDaoDBImpl : EntityDao, IBankDao
	{
		public BankItemDaoDBImpl ()
		{
		}

		public List<BankItemModel> LoadAll()
		{
			List<BankItemModel> all = new List<BankItemModel>();

			try
			{
                var rows = _connection.Table<BankItemRow>();

				// A row that fails to decrypt or parse ends the loop silently; the items read
				// before it are returned.
				foreach(var currBankItem in rows) 
				{
					all.Add(JsonUtility.FromJson<BankItemModel>(CryptoUtils.DecryptData(currBankItem.Info)));
				}
			}
			catch( Exception theException)
			{

			}
			finally
			{
                _connection.Commit();
			}

			return all;
		}

		public BankItemModel LoadBankItemById (int itemId)
		{
            // FirstOrDefault gives null when no row has this id, and the dereference below then
            // throws to the caller.
            var row = _connection.Table<BankItemRow>().Where(x => x.Id == itemId).FirstOrDefault();
			
			return JsonUtility.FromJson<BankItemModel>(CryptoUtils.DecryptData(row.Info));
		}

		public void Update (BankItemModel bankItemModel)
		{
			try
			{
                // Built inside the try, so failures in serialization and encryption are discarded
                // along with connection errors.
                var row = new BankItemRow(bankItemModel.bankItemID, CryptoUtils.EncryptData(JsonUtility.ToJson(bankItemModel)));
                _connection.Update(row);
			}
			catch(Exception theException)
			{
				
			}
		    finally
		    {
                _connection.Commit();
		    }
		}
		public int Insert(BankItemModel bankItemModel)
		{
			// Remains -1 if any step inside the try throws.
			int theResult = -1;
			
			try
			{
                var row = new BankItemRow(bankItemModel.bankItemID, CryptoUtils.EncryptData(JsonUtility.ToJson(bankItemModel)));
                theResult = _connection.Insert(row);
			}
			catch(Exception theException)
			{
				
			}
		    finally
		    {
                _connection.Commit();
		    }
			
			return theResult;
		}
	}
}
