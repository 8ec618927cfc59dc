/*
 * Appends each message, prefixed by the local time, to a log file under the application data path.
 * SetLogLevel both sets the threshold and opens the file, so Write stays silent until that has
 * succeeded.
 */
using System;
using System.IO;
using UnityEngine;

using com.garlator.util.file;

namespace com.garlator.utils.logger {
	using Path = System.IO.Path; // com.garlator.Path would hide it
	public class FileLogger : AbstractLogger {

		private StreamWriter sw;

		public override void SetLogLevel (int logLevel)
		{
			this.level = logLevel;
			try {
				string aux  = FileNameUtil.GetLogFolderName(false);
				aux = Path.Combine (aux, FileNameUtil.GetLogFileName());
				aux = Path.Combine (FileManager.GetApplicationDataPath(), aux);
				Debug.Log("El achivo para el log es [" + aux + "]");
				this.sw = File.AppendText(aux);
			} catch (System.Exception e) {
				Debug.LogException(e);
			}
		}
		
		public override void Write (string message)
		{
			if (this.sw != null) {
				this.sw.WriteLine (string.Format("{0} - {1}", DateTime.Now, message));
				this.sw.Flush();
			}
		}

		/// <summary>
		/// After the component is disabled, Write stays silent until SetLogLevel opens the file
		/// again.
		/// </summary>
		private void OnDisable(){
			if (this.sw != null) {
				this.sw.Flush();
				this.sw.Close();
				this.sw = null;
			}
		}
	}
}
