using System;
using System.IO;
using System.Timers;
using SQLite4Unity3d;
using UnityEngine;

namespace com.garlator.storage
{
    /// <summary>
    /// Opens the SQLite database in persistentDataPath, copying it from the app package on first
    /// run.
    /// </summary>
    public class DataService
    {
        private bool timerDone;

        private SQLiteConnection _connection;

        public DataService(string databaseName)
        {
            string dbPath = string.Empty;

            // The copy must finish before the connection opens. With the Create flag, a missing
            // file is created as a new empty database.
            dbPath = OpenDBFile(databaseName);
            //open Database 
            _connection = new SQLiteConnection (dbPath, 
                SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
        }

        /// <summary>
        /// Copies the database from the app's assets to the persistent data path if it is not there yet
        /// </summary>
        /// <returns>Persistent data path of the database.</returns>
        string OpenDBFile (string databaseName)
        {
            string path = string.Format("{0}/{1}", Application.persistentDataPath, databaseName);

            // The copy only happens when the file is absent, so existing player data is never
            // replaced by the packaged one.
            if (!File.Exists(path)) 
            {
                try 
                {
                    // The jar:file URL reads an entry inside the Android package, which File
                    // cannot open directly.
                    var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + databaseName);   
                    timerDone=false;
                    // A 10000 ms (10 s) limit on the wait below.
                    System.Timers.Timer aTimer = new System.Timers.Timer(10000);
                    aTimer.Elapsed+=new ElapsedEventHandler(HandleTimer); 
                    aTimer.Start();
                    // Blocks the calling thread until the download ends or the timer, which fires
                    // on another thread, sets timerDone.
                    while (!loadDb.isDone && !timerDone) {}
                    // On timeout, a failed download, or any exception, the path is returned with
                    // no file written there.
                    if (timerDone || !string.IsNullOrEmpty(loadDb.error)) {return path;}    
                    // then save to Application.persistentDataPath
                    File.WriteAllBytes(path, loadDb.bytes);
                } catch( Exception )
                {
                }

            }

            return path;
        }

        public void HandleTimer(object sender, ElapsedEventArgs e){
            timerDone=true; 
        }

        public SQLiteConnection Connection 
        {
            get {
                return _connection;
            }
            set {
                _connection = value;
            }
        }
    }
}
