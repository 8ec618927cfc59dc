/*
 * Fetches the configured url with Unity's WWW class and logs either the response body or the error
 * once the request finishes. getData starts the request, and a coroutine waits on it.
 */
using UnityEngine;
using System.Collections;

namespace com.garlator {

	public class WebService : MonoBehaviour {

		public string url = "http://localhost/scoreman/scores/getBestScores?game_id=3";

		public WebService ()
			: base() {
		}
		// Use this for initialization
		void Start () {
		
		}

		public void getData() {
			WWW www = new WWW(url);
			StartCoroutine(WaitForRequest(www));
		}

		private IEnumerator WaitForRequest(WWW www) {
			// Yielding the WWW object suspends the coroutine until the download completes.
			yield return www;

			// check for errors
			if (www.error == null) {
				Debug.Log("WWW Ok!: " + www.text);
			} else {
				Debug.Log("WWW Error: "+ www.error);
			}
		}

		public void getTime() {
			StartCoroutine(CallTimeService());
		}

		private IEnumerator CallTimeService() {
			yield return new WaitForEndOfFrame();
		}
	}
}
