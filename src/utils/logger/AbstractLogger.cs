/*
 * Chains loggers: each link writes a message when its threshold is at or below the message level
 * (INFO 1, DEBUG 2, ERROR 3), then forwards it onward whether or not it wrote.
 */
using UnityEngine;

namespace com.garlator.utils.logger {
	public abstract class AbstractLogger : MonoBehaviour {
		
		public const int INFO = 1;
		public const int DEBUG = 2;
		public const int ERROR = 3;
		
		protected int level;
		
		protected AbstractLogger nextLogger;
		
		public void SetNextLogger (AbstractLogger nextLogger)
		{
			if (nextLogger != null) {
				this.nextLogger = nextLogger;
			}
		}
		
		public void LogMessage(int level, string message){
			if (this.level <= level) {
				this.Write (message);
			}
			if (nextLogger != null) {
				nextLogger.LogMessage (level, message);
			}
			
		}
		
		public abstract void Write (string message);
		
		public abstract void SetLogLevel(int level);

	}
}
