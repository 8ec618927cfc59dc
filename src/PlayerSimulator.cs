/*
 * Simulates taps: each BeginSimulation call adds another one-per-second repeating call to
 * TapScreen, which forwards a tap at Vector3.zero to whichever of the game and bonification
 * managers is assigned. The button turns red while running and shows how many simulated fingers
 * are stacked.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.controller.tap;

namespace com.garlator
{
	public class PlayerSimulator : MonoBehaviour
	{
		public int maxFingers;
		public int currentFingers;
		public Button simulatorButton;
		public Text simulatorButtonText;
		bool simulating;
		public GameManager gameManagerScript;
		public BonificationManager bonificationManagerScript;

		// Use this for initialization
		void Start ()
		{
			simulating = false;
			currentFingers = 0;
		}

		void TapScreen ()
		{
			if (gameManagerScript != null) {
				gameManagerScript.OnTap (Vector3.zero);
			}

			if (bonificationManagerScript != null) {
				bonificationManagerScript.OnTap (Vector3.zero);
			}
		}

		public void BeginSimulation (int fingerCount)
		{
			if (currentFingers <= maxFingers) {
				InvokeRepeating ("TapScreen", 1f, 1f);
				simulating = true;
				simulatorButton.image.color = new Color32 (255, 0, 0, 255);

				currentFingers++;
				simulatorButtonText.text = string.Format ("Simulating ({0})", currentFingers);
			}

			// Counting past maxFingers cancels every repeat and resets to zero and green; with
			// maxFingers 2, the third call starts a repeat, reaches 3 and then cancels everything
			// at once.
			if (currentFingers > maxFingers) {
				CancelInvoke ();
				simulating = false;
				simulatorButton.image.color = new Color32 (0, 255, 0, 255);
				currentFingers = 0;
				simulatorButtonText.text = string.Format ("Simulating ({0})", currentFingers);
			}
		}

		public void EndOneTapSimulator ()
		{
			if (simulating) {
				CancelInvoke ();
				simulating = false;
				if (simulatorButton != null) {
					simulatorButton.image.color = new Color32 (255, 255, 255, 255);
				}
			}
		}
	}
}
