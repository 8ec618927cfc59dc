/*
 * Shows and hides the cloud panel and registers it with PopupManager while open, so PopupManager
 * can close it through OnHidePopup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.ui {
	public class CloudHUD : MonoBehaviour, IPopup {
		public GameObject cloudPanel;

		void Start () {
		}

		void Update () {
		}

		public void ShowPanel(){
			if (cloudPanel != null) {
				cloudPanel.SetActive (true);
				PopupManager.Instance.AddPopup (this);
			}
		}

		public void HidePanel(){
			if (cloudPanel != null) {
				cloudPanel.SetActive (false);
				PopupManager.Instance.RemovePopup (this);
			}
		}

		//IPopup implementation
		public void OnHidePopup() {
			HidePanel ();
		}
		//IPopup implementation
	}
}
