/*
 * Appends each message as a new line to a UI Text, tagged INFO, DEBUG or ERROR from this logger's
 * threshold rather than the message level; with no Text assigned nothing is written.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.utils.logger {
	public class ScreenLogger : AbstractLogger {
		
		public Text logText;

		public override void SetLogLevel (int logLevel)
		{
			this.level = logLevel;
		}

		public override void Write (string message)
		{
			if(this.logText != null){
				switch (level) {
				case AbstractLogger.INFO:
					this.logText.text += string.Format("INFO: {0}\n", message);
					break;
				case AbstractLogger.DEBUG:
					this.logText.text += string.Format("DEBUG: {0}\n", message);
					break;
				case AbstractLogger.ERROR:
					this.logText.text += string.Format("ERROR: {0}\n", message);
					break;
				default:
					this.logText.text += string.Format("INFO: {0}\n", message);
					break;
				}
			}
		}
	}
}
