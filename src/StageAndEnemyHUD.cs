/*
 * Puts the stage boss controls in their start state: fight button hidden, quit button shown, timer
 * text empty. All three references must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator{
	public class StageAndEnemyHUD : MonoBehaviour {
		public Text stageBossTimerText;
		public Button fightStageBossButton;
		public Button quitFightStageBossButton;
		// Use this for initialization
		void Start () {
			this.fightStageBossButton.gameObject.SetActive (false);
			this.quitFightStageBossButton.gameObject.SetActive (true);
			this.stageBossTimerText.text = string.Empty;
		}
	}
}
