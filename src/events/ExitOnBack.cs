/*
 * Handles the Back key. Each Escape press closes the top popup through PopupManager, or, when none
 * is open or the check throws, opens a confirmation popup asking whether to quit. While that popup
 * is up, Escape is ignored. OK asks GameManager to quit, and cancel or close hides the popup and
 * re-arms the key.
 */
using com.garlator;
using com.garlator.ui;
using com.garlator.util;
using com.garlator.util.languaje;
using UnityEngine;

namespace com.garlator.events
{
	public class ExitOnBack : MonoBehaviour, IConfirmationPopup 
	{
		public ConfirmationPopup exitPopup;
		private bool popupShown;

		#region IConfirmationPopup implementation

		void Start()
		{
			popupShown = false;
		}

		void Update () 
		{
			if(popupShown)
			{
				return;
			}

			if (Input.GetKeyDown(KeyCode.Escape)) 
			{
				try
				{
					if(PopupManager.Instance.Count() > 0)
					{
						PopupManager.Instance.ClosePopup();
					}
					else
					{
						ShowExitPopup();
					}
				}catch (System.Exception ex)
				{
					Debug.LogException(ex);
					ShowExitPopup();
				}
			}
		}

		private void ShowExitPopup()
		{
			if(exitPopup != null)
			{
				exitPopup.SetConfirmationPopupListener(this);
				exitPopup.ShowMessage(LanguajeManager.Instance.GetText("exit.app"));
				popupShown = true;
			}
		}

		public void OnOkButtonClick ()
		{
			//Exit
			if(gameManagerScript != null)
			{
				gameManagerScript.QuitApplication();
			}
		}

		public GameManager gameManagerScript;

		public void OnCancelButtonClick ()
		{
			Reset();
		}

		public void OnCloseButtonClick ()
		{
			Reset();
		}

		/// <summary>
		/// popupShown is cleared only when exitPopup is set, matching ShowExitPopup, which sets it
		/// only in that case.
		/// </summary>
		private void Reset()
		{
			if(exitPopup != null)
			{
				exitPopup.HidePopup();
				popupShown = false;
			}
		}
		#endregion
	}
}
