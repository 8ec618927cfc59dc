/*
 * Builds a logger chain from ConsoleLogger, ScreenLogger and FileLogger components on the same
 * GameObject and offers INFO, DEBUG and ERROR entry points. Instance finds the scene object and
 * runs Init on first access; with useScreenLog the order is screen, console, file, otherwise
 * console then file. Console and file thresholds are set to INFO, so they pass every level; this
 * class never sets the screen logger's threshold, so it stays 0.
 */
using UnityEngine;
using com.garlator.model.options;

namespace com.garlator.utils.logger {
	public class LoggerUtils : MonoBehaviour {
		
		public bool useScreenLog;
		private static LoggerUtils instance;
		private ConsoleLogger consoleLogger;
		private ScreenLogger screenLogger;
		private FileLogger fileLogger;
		
		private AbstractLogger logChain;
		
		public static LoggerUtils Instance {
			get {
				if (!instance) {
					instance = FindObjectOfType (typeof(LoggerUtils)) as LoggerUtils;
					if (instance != null){
						instance.Init ();
					}
				}
				return instance;
			}
		}
		
		private void Init (){
			this.consoleLogger = this.GetComponent<ConsoleLogger> ();
			this.screenLogger = this.GetComponent<ScreenLogger>();
			this.fileLogger = this.GetComponent<FileLogger>();
			if (this.consoleLogger != null) {
				this.consoleLogger.SetLogLevel (AbstractLogger.INFO);
			}
			if (this.fileLogger != null) {
				this.fileLogger.SetLogLevel (AbstractLogger.INFO);
			}
			// With useScreenLog set but no ScreenLogger component, logChain stays null and every
			// Log call does nothing, even when a console logger exists.
			if (this.useScreenLog) {
				if (this.screenLogger != null){
					this.screenLogger.SetNextLogger(this.consoleLogger);
					if (this.consoleLogger != null){
						this.consoleLogger.SetNextLogger(this.fileLogger);
					}
					this.logChain = this.screenLogger;
				}
			} else {
				if (this.consoleLogger != null){
					this.consoleLogger.SetNextLogger(this.fileLogger);
					this.logChain = this.consoleLogger;
				}
			}
		}
		
		public void LogInfo(string message) {
			if (this.logChain != null) {
				this.logChain.LogMessage (AbstractLogger.INFO, message);
			}
		}
		
		public void LogDebug(string message) {
			if (this.logChain != null) {
				this.logChain.LogMessage (AbstractLogger.DEBUG, message);
			}
		}
		
		public void LogError(string message) {
			if (this.logChain != null) {
				this.logChain.LogMessage (AbstractLogger.ERROR, message);
			}
		}

	}
}
