/*
 * Provides test buttons that exercise the storage layer. They load players, sessions, weapons,
 * potions and recipes through the DAO and manager singletons, and they create, fill and drop
 * scratch tables on the shared database connection. Other buttons round-trip a model through JSON
 * and drive whole-database create, clear, backup and restore. Results go either to the debug
 * logger or to logTexT, where ShowText appends lines and ClearLog resets them. Most calls reach
 * StorageManager.Instance without a null check, so the storage singleton must already be set up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System;

namespace com.garlator.utils.test {
	using com.garlator.storage;
	using com.garlator.utils.logger;
	using com.garlator.model.manager.potion;

	using com.garlator.model.manager.recipes;
	using com.garlator.model.miniheroe;
	using com.garlator.model.session;

	using com.garlator.model.player;
	using com.garlator.model.database;

	using com.garlator.model.options;

	using com.garlator.test;

	public class StorageTestUtils : MonoBehaviour {
		public Text logTexT;

		public StorageTestUtils():base() {

		}

		#region Test

		public void InitTest() {
			LoggerUtils.Instance.LogDebug("Iniciando test");

			// A second message is logged only when the storage singleton is available; nothing
			// else is called here.
			if(StorageManager.Instance != null) {
				LoggerUtils.Instance.LogDebug( "Iniciando el StorageManager" );
			}
		}

		#region Players

		public void LoadPlayer() {
			PlayerModel player = StorageManager.Instance.DaoManager.PlayerDao.Load();
			LoggerUtils.Instance.LogDebug(player.ToString());
		}

		#endregion

		#region PlayerItems

		public void LoadPlayerItems() {

		}

		#endregion

		#region Potions

		public void LoadPotions() {
			// The manager is initialised before ShowPotions, so its ToString is taken after Init.
			PotionManager.Instance.Init();

			this.ShowPotions();
		}

		#endregion

		#region recipes

		public void LoadRecipes() {
			RecipesManager.Instance.Init();

			this.ShowRecipes();
		}
		#endregion

		#region MiniHeroeWeapons

		public void LoadMiniHeroeWeapons() {
			// The log is cleared first, then a header and one line per weapon are appended, so
			// repeated presses do not pile up output.
			this.ClearLog();

			this.ShowText("Loading Heroe Weapons Data");
			List<MiniHeroeWeaponModel> list = StorageManager.Instance.DaoManager.MiniheroeWeaponDao.LoadAll();
			foreach (MiniHeroeWeaponModel miniHeroeWeaponModel in list) {
				ShowText(miniHeroeWeaponModel.ToString());
			}
		}

		#endregion

		#region gameSession

		public void LoadGameSession() {
			GameSessionModel gameSession = StorageManager.Instance.DaoManager.GameSessionDao.Load();
			LoggerUtils.Instance.LogDebug(gameSession.ToString());
		}
		#endregion

		#region Tipos de datos

		public void LoadDataType() {
			// Table<DataTypeModel>() is enumerated directly and each stored row is logged; the
			// DataTypeModel table must already exist, as created by CreateDataTypeTable.
			IEnumerable<DataTypeModel> dataType = StorageManager.Instance.DatabaseManager.DataService.Connection.Table<DataTypeModel>();
			foreach (DataTypeModel dataTypeModel in dataType) {
				LoggerUtils.Instance.LogDebug(dataTypeModel.ToString());
			}
		}

		public void InsertDataType() {
			// Inserts a row with a sample string, the current time, "0" as the numeric string, 0f
			// and ten zero bytes; the table has to be created first.
			DataTypeModel value = new DataTypeModel("un string", DateTime.Now, "0", 0f, new byte[10]);
			StorageManager.Instance.DatabaseManager.DataService.Connection.Insert(value);
		}

		public void InsertMaxValues() {
			// Pairs a very large numeric string with float.MaxValue, so the row holds extreme
			// values.
			DataTypeModel value = new DataTypeModel("un string", DateTime.Now, "1.79769313486232E+300", 
				                      float.MaxValue, new byte[10]);
			StorageManager.Instance.DatabaseManager.DataService.Connection.Insert(value);
		}

		public void InsertDefaultValues() {
			// Same as InsertDataType but with an empty string in the first field.
			DataTypeModel value = new DataTypeModel(string.Empty, DateTime.Now, "0", 0f, new byte[10]);
			StorageManager.Instance.DatabaseManager.DataService.Connection.Insert(value);
		}

		public void CreateDataTypeTable() {
			LoggerUtils.Instance.LogDebug("Creando Tabla de prueba para los tipos de datos");
			StorageManager.Instance.DatabaseManager.DataService.Connection.CreateTable<DataTypeModel>();
		}

		public void DropDataTypeTable() {
			LoggerUtils.Instance.LogDebug("Borrando Tabla de prueba para los tipos de datos");
			StorageManager.Instance.DatabaseManager.DataService.Connection.DropTable<DataTypeModel>();
		}

		public void DataTypeToJson() {

			int intProperty = 1;
			string stringProperty = "un string";
			DateTime dateProperty = DateTime.Now;
			// The date is passed on as Ticks, a long, because JsonUtility does not serialize
			// DateTime fields. Calling GetDate on the original and on the parsed copy lets the two
			// dates be compared in the log.
			long dateTimeTicks = dateProperty.Ticks;
			double doubleProperty = double.MaxValue;
			float floatProperty = float.MaxValue;
			byte[] bytesProperty = new byte[10];
			// Ten integers, 0 to 9, fill the list field of the model.
			List<int> listProperty = new List<int>();
			listProperty.Add(0);
			listProperty.Add(1);
			listProperty.Add(2);
			listProperty.Add(3);
			listProperty.Add(4);
			listProperty.Add(5);

			listProperty.Add(6);
			listProperty.Add(7);
			listProperty.Add(8);
			listProperty.Add(9);

			var dataType = new DataTypeModel2(
				               intProperty,
				               stringProperty,
				               dateTimeTicks,
				               doubleProperty,
				               floatProperty,
				               bytesProperty,
				               listProperty);

			var dataTypeJson = JsonUtility.ToJson( dataType );
			LoggerUtils.Instance.LogDebug("Conviertiendo DataTypeModel2 a Json");
			LoggerUtils.Instance.LogDebug( dataTypeJson );
			LoggerUtils.Instance.LogDebug( dataType.GetDate().ToString() );


			// Parsing the JSON back into a new instance shows which fields survive the round trip.
			var dataTypeModel2 = JsonUtility.FromJson<DataTypeModel2>(dataTypeJson);
			LoggerUtils.Instance.LogDebug("Conviertiendo Json a DataTypeModel2");
			LoggerUtils.Instance.LogDebug( dataTypeModel2.ToString() );

			LoggerUtils.Instance.LogDebug( dataTypeModel2.GetDate().ToString() );
		}

		#endregion

		public void ClearLog() {
			if(logTexT != null) {
				logTexT.text = string.Empty;
			}
		}

		public void ShowText(string textToShow) {
			if(logTexT != null) {
				// Appends with a trailing newline, so each call adds one line; when logTexT is
				// unassigned, output is dropped.
				logTexT.text += textToShow + "\n";
			}
		}

		#endregion

		#region database

		public void CreateDatabaseRowTable() {
			LoggerUtils.Instance.LogDebug("Creando Tabla DatabaseRow" );
			StorageManager.Instance.DatabaseManager.DataService.Connection.CreateTable<DatabaseRow>();
		}

		public void DropDatabaseRowTable() {
			LoggerUtils.Instance.LogDebug("Borrando Tabla DatabaseRow" );
			StorageManager.Instance.DatabaseManager.DataService.Connection.DropTable<DatabaseRow>();
		}

		#endregion

		#region GameSessionRow
		public void CreateGameSessionRowTable() {
			LoggerUtils.Instance.LogDebug("Creando Tabla GameSessionRow" );
			StorageManager.Instance.DatabaseManager.DataService.Connection.CreateTable<GameSessionRow>();
		}

		public void DropGameSessionRowTable() {
			LoggerUtils.Instance.LogDebug("Borrando Tabla GameSessionRow" );
			StorageManager.Instance.DatabaseManager.DataService.Connection.DropTable<GameSessionRow>();
		}
		#endregion

		/// <summary>
		/// The methods from here to the utils region each forward a single call to
		/// StorageManager.Instance, which does the close, clear, create-all, backup, remove-backup
		/// and restore work.
		/// </summary>
		public void CloseDatabase() {
			StorageManager.Instance.Close();
		}

		public void ClearDatabase() {
			StorageManager.Instance.ClearData();
		}

		public void CreateAllTables() {
			StorageManager.Instance.CreateData();
		}

		public void BackUpDatabase() {
			StorageManager.Instance.BackUpData();
		}

		public void RemoveBackup() {
			StorageManager.Instance.RemoveBackupData();
		}

		public void RestoreBackup() {
			StorageManager.Instance.RestoreBackupData();
		}

		#region utils 

		public void ShowPotions() {
			ShowText(PotionManager.Instance.ToString());

		}

		public void ShowIngredients() {
			// IngredientManager is reached by its full name and shown without an Init call, unlike
			// potions and recipes.
			ShowText(com.garlator.model.manager.ingredient.IngredientManager.Instance.ToString());
		}

		public void ShowRecipes() {
			ShowText(RecipesManager.Instance.ToString());
		}

		#endregion
	}
}
