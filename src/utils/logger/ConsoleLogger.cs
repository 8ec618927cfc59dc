/*
 * Writes each message to the Unity console, choosing the log call from this logger's threshold
 * rather than the message level, so an INFO threshold turns every message into a warning.
 */
using UnityEngine;

namespace com.garlator.utils.logger {
	public class ConsoleLogger : AbstractLogger {
		
		public override void SetLogLevel (int logLevel)
		{
			this.level = logLevel;
		}
		
		public override void Write (string message)
		{
			switch (level) {
			case AbstractLogger.INFO:
				Debug.LogWarning (message);
				break;
			case AbstractLogger.DEBUG:
				Debug.Log (message);
				break;
			case AbstractLogger.ERROR:
				Debug.LogError (message);
				break;
			default:
				Debug.Log (message);
				break;
			}
		}
	}

}
