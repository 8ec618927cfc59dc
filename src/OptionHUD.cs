/*
 * Options popup controller. It holds the music and sound toggles and the language text, opens and
 * closes sub-panels, and passes leaderboard, achievement and cloud save or load requests to
 * SocialServices. Init must run first: it registers this object as the restore popup's listener
 * and as a social services listener, and it hides the restore overlay. The service then reports
 * results through the listener callbacks, such as OnSavedGameOk or OnSavedGameLoadedFromCloud.
 * Most social calls swallow exceptions so the options screen still works when the service is
 * unavailable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using com.garlator.help;
using com.garlator.ui;
using com.garlator.social.services;
using UnityEngine.SceneManagement;
using com.garlator.util.languaje;

namespace com.garlator {
	public class OptionHUD : MonoBehaviour, ISocialServices, IConfirmationPopup, IPopup, IRestoreGamePopup {
		public Toggle musicToggle;
		public Toggle soundToggle;
		public Text languajeText;
		public GameObject optionPanel;
		public GameObject soundPanel;
		public GameObject shopPanel;
		public GameObject scorePanel;
		public GameObject shareRateMorePanel;
		public MoreAppsHUD moreAppsPanel;
		public GameObject unitsPanel;
		public CloudHUD cloudPanel;
		public Help helpScript;
		public com.garlator.model.session.GameSessionData sessionData;
		public ConfirmationPopup saveOnCloudConfirmationPopup;
		public RestoreGamePopup restoreFromCloudConfirmationPopup;
		public GameObject restoreGamePanel;

		public void Init() {
			if (helpScript != null) {
				helpScript.Init ();
			}
			ShowShareRateMorePanel ();
			if (restoreFromCloudConfirmationPopup != null) {
				restoreFromCloudConfirmationPopup.CurrentListener = this;
			}
			// If registration fails, the cloud result callbacks below never reach this object.
			try {
				SocialServices.Instance.ProxyImpl.AddListener (this);
			} catch (Exception) {
				//Do nothing
			}
			HideRestoreGamePanel();
		}

		public void ChangeMusicToggle() {
			// Setting isOn on a Unity Toggle raises its onValueChanged event, so listeners react
			// as if the user had clicked it.
			musicToggle.isOn = !musicToggle.isOn;
		}

		public void ChangeSoundToggle() {
			soundToggle.isOn = !soundToggle.isOn;
		}

		public void SetMusicToggle(bool value) {
			musicToggle.isOn  =  value;
		}

		public bool GetMusicToggle() {
			return musicToggle.isOn;
		}

		public void SetSoundToggle(bool value) {
			soundToggle.isOn = value;
		}

		public bool GetSoundToggle() {
			return soundToggle.isOn;
		}
			
		public void SetLanguaje(string languaje) {
			if (languajeText != null) {
				languajeText.text = languaje;
			}
		}

		public string GetLanguaje(){
			return languajeText.text;
		}

		/// <summary>
		/// Besides opening and registering with PopupManager, opening the panel pushes the current
		/// session to the leaderboards when sessionData is assigned.
		/// </summary>
		public void ShowOptionPanel() {
			if (optionPanel != null) {
				optionPanel.gameObject.SetActive (true);
				PopupManager.Instance.AddPopup (this);
				try {
					if (sessionData != null) {
						SocialServices.Instance.ProxyImpl.UpdateLeaderBoards (sessionData);
					}
				} catch (Exception) {
					//Do nothing
				}
			}
		}

		public void HideOptionPanel() {
			// The help view is closed as well, so it does not stay open behind a closed options
			// panel.
			HideHelpPanel ();
			if (optionPanel != null) {
				optionPanel.gameObject.SetActive (false);
				PopupManager.Instance.RemovePopup (this);
			}
		}

		public void ShowSoundPanel() {
			if (soundPanel != null) {
				soundPanel.SetActive (true);
			}
		}
		
		public void HideSoundPanel() {
			if (soundPanel != null) {
				soundPanel.SetActive (false);
			}
		}

		public void ShowShopPanel() {
			if (shopPanel != null) {
				shopPanel.SetActive (true);
			}
		}
		
		public void HideShopPanel() {
			if (shopPanel != null) {
				shopPanel.SetActive (false);
			}
		}

		public void ShowScorePanel() {
			if (scorePanel != null) {
				scorePanel.SetActive (true);
			}
		}

		public void HideScorePanel() {
			if (scorePanel != null) {
				scorePanel.SetActive (false);
			}
		}

		public void ShowHelpPanel() {
			if (helpScript != null) {
				helpScript.ShowHelp ();
			}
		}

		public void HideHelpPanel() {
			if (helpScript != null) {
				helpScript.HideHelp ();
			}
		}

		public void ShowShareRateMorePanel() {
			if (shareRateMorePanel != null) {
				shareRateMorePanel.SetActive (true);
			}
		}
		
		public void HideShareRateMorePanel() {
			if (shareRateMorePanel != null) {
				shareRateMorePanel.SetActive (false);
			}
		}

		public void ShowMoreAppsPanel() {
			if (moreAppsPanel != null) {
				moreAppsPanel.ShowPanel ();
			}
		}

		public void HideMoreAppsPanel() {
			if (moreAppsPanel != null) {
				moreAppsPanel.HidePanel ();
			}
		}

		public void ShowUnitsPanel() {
			if (unitsPanel != null) {
				unitsPanel.SetActive (true);
			}
		}
		
		public void HideUnitsPanel() {
			if (unitsPanel != null) {
				unitsPanel.SetActive (false);
			}
		}

		public void ShowCloudPanel() {
			if (cloudPanel != null) {
				cloudPanel.ShowPanel ();
			}
		}
		
		public void HideCloudPanel() {
			if (cloudPanel != null) {
				cloudPanel.HidePanel ();
			}
		}

		public void ShowSocialLeaderBoards() {
			try {
				SocialServices.Instance.ProxyImpl.ShowScores();
			} catch (Exception) {
				//Do nothing
			}
		}

		public void ShowSocialAchievements() {
			try {
				SocialServices.Instance.ProxyImpl.ShowAchivements ();
			} catch (Exception) {
				//Do nothing
			}
		}

		//CONFIRMATION POPUP
		public void OnOkButtonClick() {
			// Confirming the save popup starts a cloud save. Unlike SaveGame, this call has no try
			// block around it.
			SocialServices.Instance.ProxyImpl.SaveToCloud (null);
		}

		/// <summary>
		/// Empty handlers are required by the popup interfaces; there is nothing to do on cancel or
		/// close.
		/// </summary>
		public void OnCancelButtonClick() {
		}
		
		public void OnCloseButtonClick() {
		}
		//CONFIRMATION POPUP

		//RESTORE GAME POPUP
		public void OnRestoreGameButtonClick() {
			// Errors are logged. The result of a successful load arrives later through
			// OnSavedGameLoadedFromCloud.
			try {
				SocialServices.Instance.ProxyImpl.LoadFromCloud ();
			} catch (Exception e) {
				Debug.LogError (e);
			}
		}

		public void OnCancelRestoreGameButtonClick() {
		}
		
		public void OnCloseRestorePopupButtonClick() {
		}
		//RESTORE GAME POPUP

		//DebugTest
		public void ViewSavedGames() {
			try {
				SocialServices.Instance.ProxyImpl.ViewSaved ();
			} catch (Exception) {
				//Do nothing
			}
		}
		//DebugTest

		public void SaveGame() {
			try {
				SocialServices.Instance.ProxyImpl.SaveToCloud (null);
			} catch (Exception e) {
				Debug.LogException (e);
			}
		}

		private void ShowPopupMessage(string message) {
			if (saveOnCloudConfirmationPopup != null) {
				saveOnCloudConfirmationPopup.ShowMessage (message);
			}
		}

		public void RestoreGame() {
			try {
				SocialServices.Instance.ProxyImpl.LoadFromCloud ();
			} catch (Exception e) {
				Debug.LogError (e);
			}
		}

		public void OnAchievementReportSuccess (int socialAchievementId) {
		}

		public void OnAchievementReportFailed (int socialAchievementId) {
		}

		/// <summary>
		/// Shows the restore overlay and then loads scene build index 1, which replaces the current
		/// scene.
		/// </summary>
		public void OnSavedGameLoadedFromCloud() {
			ShowRestoreGamePanel ();
			SceneManager.LoadScene (1);
		}

		public void OnSavedGameOk() {
			// A successful save closes the cloud panel.
			HideCloudPanel ();
		}

		public void OnSavedGameError() {
			// Save errors appear as a localized message in the save confirmation popup, if it is
			// assigned.
			ShowPopupMessage (LanguajeManager.Instance.GetText ("option.panel.cloud.popup.save.error"));
		}

		private void ShowRestoreGamePanel () {
			if (restoreGamePanel != null) {
				restoreGamePanel.SetActive (true);
			}
		}

		private void HideRestoreGamePanel () {
			// Deactivates only when the overlay is currently active in the hierarchy.
			if (restoreGamePanel != null && restoreGamePanel.activeInHierarchy) {
				restoreGamePanel.SetActive (false);
			}
		}
		#region IPopup implementation

		/// <summary>
		/// Called by PopupManager to close the options popup; it also closes the help view.
		/// </summary>
		public void OnHidePopup ()
		{
			HideOptionPanel ();
		}

		#endregion
	}
}
