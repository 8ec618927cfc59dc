/*
 * Owns the game's on-disk database through a scene singleton, which is found lazily and creates a
 * file helper and a database helper on first access. A backup is a copy of the database file at a
 * sibling path ending in "-bk". Cloud save reads that copy's bytes. Cloud restore writes the
 * received bytes there, copies them back over the database and deletes the backup. Failures are
 * logged, and restore failures also show a message in the confirmation popup.
 */
using System;
using UnityEngine;
using com.garlator.storage;
using com.garlator.model.business.dao;
using com.garlator.util.file;

namespace com.garlator.storage
{
    public class StorageManager : MonoBehaviour, IDataBaseManager, IConfirmationPopup {

        private static StorageManager instance;

        private DatabaseManager databaseManager = null;
        private FileManager fileManager;
        public bool encripted;
        public ConfirmationPopup confirmationPopup;

        /// <summary>
        /// Finds the first StorageManager in the scene and runs Init once for it; if that object is
        /// later destroyed, Unity's null check fails and the next access finds and initialises
        /// again. Returns null when none exists.
        /// </summary>
        public static StorageManager Instance {
            get {
                if(!instance){
                    instance = FindObjectOfType(typeof(StorageManager)) as StorageManager;
                    if(instance){
                        instance.Init();
                    }
                }
                return instance;
            }
        }

        void Start () {

        }

        void Update () {
        
        }

        void Init() {
            fileManager = new FileManager();
            fileManager.Init();

            // The listener is registered before Init, so any created or not-created callback
            // raised during Init reaches this object.
            databaseManager = new DatabaseManager();
            databaseManager.AddListener(this);
            databaseManager.Init(encripted);
        }

        public void Close(){
            if(databaseManager!=null){
                databaseManager.CloseConnection();
            }
        }

        public void ClearData(){
            if(databaseManager!=null){
                databaseManager.DropTables();
            }
        }

        public void CreateData(){
            if(databaseManager!=null){
                databaseManager.CreateTables();
            }
        }

        /// <summary>
        /// Refreshes the backup copy, then returns its bytes; returns null if the file helper is
        /// missing or any step throws.
        /// </summary>
        public byte[] PrepareDataForCloudSave() {
            byte[] data = null;

            try {
                BackUpData();
                string backUpFilePath = GetBKName();
                if(fileManager!=null){
                    data = fileManager.readFile(backUpFilePath);
                }
            } catch(Exception e){
                Debug.LogException(e);
            }

            return data;
        }

        public void BackUpData(){
            if(fileManager !=null){
                String src = GetDabatasePath();
                if(fileManager.checkFile2(src)) {
                    String dst = GetBKName();
                    if(fileManager.copyFile(src, dst)){
                        Debug.Log("copio la base");
                    }else {
                        Debug.Log("No copio la base");
                    }
                }else {
                    Debug.Log(String.Format("No encontro el archivo {0}", src));
                }
            }
       }

        private string GetDabatasePath() {
            // The file name depends on encripted, so both the database path and the backup path
            // change with that flag.
            string src = String.Format("{0}/{1}",Application.persistentDataPath, FileNameUtil.GetPepito(encripted));
            return src;
        }

        private string GetBKName() {
            string src = GetDabatasePath();
            // Appends "-bk" to the database path, e.g. <persistentDataPath>/name becomes
            // <persistentDataPath>/name-bk.
            return String.Format("{0}-{1}",src, "bk");
        }

        public void RemoveBackupData() {
            try {
                bool fileDeleted = false;
                if(fileManager!=null){
                    fileManager.deleteFile2(GetBKName());
                    // Success is judged by the file no longer existing after the delete, not by
                    // the delete call itself.
                    fileDeleted = fileManager.checkFile2(GetBKName());
                    if(!fileDeleted) {
                        Debug.Log(String.Format("Backup data {0} removed",GetBKName()));
                    }else {
                        Debug.Log(String.Format("Backup data NOT REMOVED from {0}",GetBKName()));
                    }
                }
            } catch(Exception e){
                Debug.LogException(e);
            }

        }

        public void RestoreBackupDataFromCloud(byte[] data) {
            try {
                if(fileManager!=null){
                    String src = GetBKName();
                    // Any older backup is removed before the received bytes are written to the
                    // backup path and then restored over the database.
                    if(fileManager.checkFile2(src)){
                        RemoveBackupData();
                    }
                    fileManager.createFile2(src, data);
                    RestoreBackupData();
                }
            } catch(Exception e){
                Debug.LogException(e);
                ShowMessage("Error restoring data from Cloud, try again later");
            }
        }

        public void RestoreBackupData() {
            try {
                // Runs only when both helpers exist and a backup file is present; otherwise it
                // does nothing.
                if(fileManager!=null && fileManager.checkFile2(GetBKName()) && databaseManager!=null){
                    databaseManager.CheckBKDataForConsistency();
                    String dst = GetDabatasePath();
                    // The backup is deleted only after a successful copy, so a failed copy leaves
                    // it in place for another attempt.
                    if(fileManager.copyFile(GetBKName(), dst)){
                        Debug.Log("Restauro la base");
                        RemoveBackupData();
                    }else {
                        Debug.Log("No Restauro la base");
                    }
                }
            } catch(Exception e){
                Debug.LogException(e);
                ShowMessage("Error restoring data, try again later");
            }
        }

        public DatabaseManager DatabaseManager {
            get {
                return databaseManager;
            }
        }

        public FileManager FileManager{
            get {
                return fileManager;
            }
        }

        public DaoManager DaoManager {
            get {
                // Throws NullReferenceException if read before Init has run through Instance.
                return databaseManager.DaoManager;
            }
        }

        public void OnDataBaseCreated(){

        }

        public void OnDataBaseNotCreated(){
            if(confirmationPopup!=null) {
                // Registering this object as the listener makes the popup's OK and close buttons
                // quit the application.
                confirmationPopup.SetConfirmationPopupListener(this);
                confirmationPopup.ShowOKMessage("There's been an error loading the game data, please reinstall the game X_x");
            }
        }

        public void OnInitCompleted() {
            
        }

        public void OnOkButtonClick() {
            Application.Quit();
        }

        public void OnCancelButtonClick() {
        }

        public void OnCloseButtonClick() {
            Application.Quit();
        }

        private void ShowMessage(string message) {
            if(confirmationPopup!=null) {
                confirmationPopup.ShowOKMessage(message);
            }
        }
    }
}
