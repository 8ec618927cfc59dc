/*
 * Shows a general message popup in two modes: OK/Cancel through ShowMessage, or OK-only through
 * ShowOKMessage, optionally with a sprite. It registers with PopupManager while visible. OK,
 * Cancel and Close forward to the IConfirmationPopup listener given to
 * SetConfirmationPopupListener and then hide the popup. Hiding clears the listener and hides the
 * image, so both must be set up again for every showing.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.ui;

namespace com.garlator
{
    public class ConfirmationPopup : MonoBehaviour, IPopup
    {
		//Texts
		public Text popupMessage;

		//Buttons
		public Button popupOkButton;
		public Button popupCancelButton;
		public Button popupCloseButton;
		public Button popupBackgrundButton;

		//panels
        public GameObject popup;

		//Image
        public GameObject popUpImageContainer;
        public Image popUpImage;

		//Listener
        private IConfirmationPopup currentListener;

		/*
		 * Public methods
		 */ 

        public void ShowMessage(string messageToShow)
		{
            // Button visibility carries over between showings, so this mode turns Cancel back on
            // after an earlier ShowOKMessage turned it off.
            if (popupMessage != null)
			{
				popupMessage.text = messageToShow;
			}

            if(popupCancelButton != null)
            {
                popupCancelButton.gameObject.SetActive(true);
            }

            if(popupOkButton != null)
            {
                popupOkButton.gameObject.SetActive(true);
            }

            ShowPopup();
		}

        /// <summary>
        /// This turns Cancel off but never turns OK on; it relies on OK still being active from a
        /// previous state.
        /// </summary>
        public void ShowOKMessage(string messageToShow)
        {
            if (popupMessage != null)
            {
                popupMessage.text = messageToShow;
            }

            if (popupCancelButton != null)
            {
                popupCancelButton.gameObject.SetActive(false);
            }

            ShowPopup();
        }

        /// <summary>
        /// The sprite is assigned and its container shown before the message, so the image is
        /// visible as soon as ShowPopup runs.
        /// </summary>
        public void ShowOKMessage(string messageToShow, Sprite imageToShow)
        {
            SetImage(imageToShow);
            ShowImage();
            ShowOKMessage(messageToShow);
        }

		public void OnOkButtonClick()
		{
            if(currentListener != null)
            {
                currentListener.OnOkButtonClick();
            }
            HidePopup();
		}

        public void OnCancelButtonClick()
		{
			if (currentListener != null)
			{
				currentListener.OnCancelButtonClick();
			}
			HidePopup();
        }

        public void OnCloseButtonClick()
		{
			if (currentListener != null)
			{
				currentListener.OnCloseButtonClick();
			}
			HidePopup();
        }

        public void SetConfirmationPopupListener(IConfirmationPopup aListener)
		{
            currentListener = aListener;
		}

		/// <summary>
		/// This only swaps the sprite; whether it is visible is decided by ShowImage and HideImage.
		/// </summary>
		public void SetImage(Sprite thePopupImage)
		{
            if(popUpImage != null)
            {
                popUpImage.sprite = thePopupImage;
            }
		}

        /// <summary>
        /// The container is activated before the image so that the image's parent is active.
        /// </summary>
        private void ShowImage()
        {
            ShowImageContainer();
            if(popUpImage != null)
            {
                popUpImage.gameObject.SetActive(true);
            }
        }

        private void HideImage()
        {
            if (popUpImage != null)
            {
                popUpImage.gameObject.SetActive(false);
            }
            HideImageContainer();
        }

        private void ShowImageContainer()
        {
            if (popUpImageContainer != null)
            {
                popUpImageContainer.SetActive(true);
            }
        }

        private void HideImageContainer()
        {
            if (popUpImageContainer != null)
            {
                popUpImageContainer.SetActive(false);
            }
        }

		/*
		 * Popup Display methods
		 */ 
		public void ShowPopup()
		{
            if (popup != null)
            {
                popup.gameObject.SetActive(true);
                PopupManager.Instance.AddPopup(this);
            }
		}

		public void HidePopup()
		{
			// The listener is dropped before anything else, so a second click during hiding
			// reaches no one.
			currentListener = null;
            if (popup != null)
            {
				popup.gameObject.SetActive(false);
				// The image is hidden only when the popup object exists, so a plain message after
				// an image message does not show a stale sprite.
				HideImage();
                PopupManager.Instance.RemovePopup(this);
            }
		}

        /// <summary>
        /// A dismissal through PopupManager closes the popup without notifying the listener.
        /// </summary>
        public void OnHidePopup()
        {
            HidePopup();
        }
    }
}
