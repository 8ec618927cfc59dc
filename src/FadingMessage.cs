/*
 * Shows a short message in white, or in red for alerts, plays the animator's "fadeOut" trigger and
 * deactivates the panel after four seconds. Each call starts its own timer coroutine, and earlier
 * timers are not stopped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadingMessage : MonoBehaviour {
	public GameObject fadePanel;
	public Text fadeText;
	private Animator fadeAnimator;

	// Use this for initialization
	void Awake () {
		// The Animator must be on the same GameObject as this component.
		fadeAnimator = GetComponent <Animator> ();
	}

	void Start () {
		// The panel starts hidden until the first message.
		fadePanel.gameObject.SetActive (false);
	}

	public void ShowMessage(string theMessage) {
		Show (theMessage, Color.white);
	}

	public void ShowAlert(string theMessage) {
		Show (theMessage, Color.red);
	}

	private void Show(string theMessage, Color theColor) {
		if (!fadePanel.activeInHierarchy) {
			fadePanel.gameObject.SetActive (true);
		}
		fadeText.text = theMessage;

		fadeAnimator.SetTrigger ("fadeOut");
		StartCoroutine (WaitAndHidePanel (4f));
	}

	IEnumerator WaitAndHidePanel(float waitTime) {
		yield return new WaitForSeconds (waitTime);
		// The first pending timer to finish hides the panel, even if a newer message is showing.
		if (fadePanel.activeInHierarchy) {
			fadePanel.gameObject.SetActive (false);
		}
	}
}
