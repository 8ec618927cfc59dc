/*
 * Writes to the Unity console with the call chosen by this logger's threshold, not the message
 * level; a threshold outside 1 to 3 writes nothing.
 */
using UnityEngine;

namespace com.garlator.utils.logger {
	public class ErrorLogger : AbstractLogger {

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
			}
		}
	}
}
