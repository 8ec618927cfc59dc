/*
 * Asks the player to confirm a restart. The popup shows a localized amulet count and a dimming
 * background, and registers with PopupManager. Init must run first to cache the restart panel's
 * Animator and hide that panel. OK plays the restart screen and notifies the IRestartGamePopup
 * listener, but does not hide the popup. Cancel and Close notify the listener and then hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.ui;
using com.garlator.util.languaje;

namespace com.garlator
{
    public class RestartGamePopup : MonoBehaviour, IPopup
    {
		//Texts
		public Text amuletCountText;

		//Buttons
		public Button popupOkButton;
		public Button popupCancelButton;
		public Button popupCloseButton;
		public Button popupBackgrundButton;

		//panels
		public GameObject popup;
		/// <summary>
		/// A separate background button, switched on and off together with the popup.
		/// </summary>
		public Button background;

		//Listener
		private IRestartGamePopup currentListener;

        //Restart Panel
        public GameObject restartPanel;
        private Animator restartPanelAnimator;

		public void Init()
        {
            if(restartPanel != null)
            {
                restartPanelAnimator = restartPanel.GetComponent<Animator>();
                restartPanel.gameObject.SetActive(false);
            }
        }

		public void ShowMessage(string messageToShow)
		{
			if (amuletCountText != null)
            {
                // The amulet count string is placed into the localized template as given.
                amuletCountText.text = string.Format(LanguajeManager.Instance.GetText("restart.panel.description.amuletCount"),messageToShow);
			}

			if (popupCancelButton != null)
			{
				popupCancelButton.gameObject.SetActive(true);
			}

			if (popupOkButton != null)
			{
				popupOkButton.gameObject.SetActive(true);
			}
			ShowPopup();
		}

        //Popup Display methods
		public void ShowPopup()
		{
			if (popup != null)
			{
				popup.gameObject.SetActive(true);
                PopupManager.Instance.AddPopup(this);
				ShowBackground();
			}
		}

		/// <summary>
		/// Unlike the other popups, this keeps the listener after hiding, so it stays valid for
		/// later showings.
		/// </summary>
		public void HidePopup()
		{
            if (popup != null)
            {
                popup.gameObject.SetActive(false);
                PopupManager.Instance.RemovePopup(this);
                HideBackground();
            }
		}

		private void ShowBackground()
		{
			if (background != null)
			{
				background.gameObject.SetActive(true);
			}
		}

		private void HideBackground()
		{
			if (background != null)
			{
				background.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// OK does not call HidePopup; the restart screen stays up until HideRestartScreen is
		/// called.
		/// </summary>
		public void OnOkButtonClick()
		{
            ShowRestartScreen();
            // The restart screen is shown before the listener is called, so it is already visible
            // while the restart is handled.
            BroadCastRestartButtonPressed();
		}

        public void ShowRestartScreen()
        {
            // The background is removed before the restart panel appears.
            HideBackground();
            if (restartPanel != null)
            {
                restartPanel.SetActive(true);
                if(restartPanelAnimator != null)
                {
                    // The trigger name is lowercase "show", unlike the "Show" trigger used by the
                    // currency animators.
                    restartPanelAnimator.SetTrigger("show");
                }
            }
        }

        public void HideRestartScreen()
        {
            if (restartPanel != null)
            {
                restartPanel.SetActive(false);
            }
        }

        private void BroadCastRestartButtonPressed()
        {
            if (currentListener != null)
            {
                currentListener.OnRestartGameButtonClick();
            }
        }

		public void OnCancelButtonClick()
		{
			if (currentListener != null)
			{
                currentListener.OnCancelRestartGameButtonClick();
			}
            HidePopup();
		}

		public void OnCloseButtonClick()
		{
            if (currentListener != null)
			{
                currentListener.OnCloseRestartPopupButtonClick();
			}
            HidePopup();
		}

		public IRestartGamePopup CurrentListener
		{
			get
			{
				return currentListener;
			}
			set
			{
				currentListener = value;
			}
		}

        /// <summary>
        /// A dismissal through PopupManager hides the popup without notifying the listener.
        /// </summary>
        public void OnHidePopup()
        {
            HidePopup();
        }
    }
}
