/*
 * Asks the player to confirm restoring saved cloud data. It shows date, gold, amulets, diamonds
 * and stage beside labels that are localized once in Start. OK, Cancel and Close forward to the
 * IRestoreGamePopup listener and then hide the popup. It neither implements IPopup nor registers
 * with PopupManager, so only its own buttons close it. The listener is kept after hiding.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.ui;
using com.garlator.util.languaje;

namespace com.garlator
{
    public class RestoreGamePopup : MonoBehaviour
    {
		//Title
		public Text restoreMessageText;

		//Buttons
        public Button popupOkButton;
        public Button popupCancelButton;
        public Button popupCloseButton;
		public Button popupBackgrundButton;

		//Current Info
		public Text dateLabel;
		public Text goldLabel;
		public Text amuletsLabel;
		public Text diamondsLabel;
		public Text stageLabel;

		public Text dateValue;
		public Text goldValue;
		public Text amuletsValue;
		public Text diamondsValue;
		public Text stageValue;

        //panels
		public GameObject popup;

		//Listener
        private IRestoreGamePopup currentListener;

        /// <summary>
        /// Start runs once, before the component's first frame, so the labels are not refreshed if
        /// the language changes later.
        /// </summary>
        private void Start()
        {
            InitLabels();
        }

        /// <summary>
        /// The values are displayed exactly as passed; any formatting must be done by the caller.
        /// </summary>
        public void ShowMessage(string date, string gold, string amulets, string diamonds, string stage)
        {
            dateValue.text = date;
            goldValue.text = gold;
            amuletsValue.text = amulets;
            diamondsValue.text = diamonds;
            stageValue.text = stage;

            ShowMessage();
        }


        /// <summary>
        /// This overload leaves the value fields as they were, showing whatever was set last.
        /// </summary>
        public void ShowMessage()
        {
            if (restoreMessageText != null)
            {
                restoreMessageText.text = LanguajeManager.Instance.GetText("option.panel.cloud.popup.confirm.load");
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
            // Only the popup object is toggled; there is no background or manager registration,
            // unlike the other popups.
            if (popup != null)
            {
                popup.gameObject.SetActive(true);
            }
        }

        public void HidePopup()
        {
            if (popup != null)
            {
                popup.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The listener is notified before hiding, so the popup is still active during the
        /// callback.
        /// </summary>
        public void OnOkButtonClick()
        {
            if (currentListener != null)
            {
                currentListener.OnRestoreGameButtonClick();
            }
            HidePopup();
        }

        public void OnCancelButtonClick()
        {
            if (currentListener != null)
            {
                currentListener.OnCancelRestoreGameButtonClick();
            }
            HidePopup();
        }

        public void OnCloseButtonClick()
        {
            if (currentListener != null)
            {
                currentListener.OnCloseRestorePopupButtonClick();
            }
            HidePopup();
        }

        public IRestoreGamePopup CurrentListener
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
        /// Every label field must be assigned, because none of them is null-checked.
        /// </summary>
        private void InitLabels()
        {
            dateLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.date");
            goldLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.popup.restore.gold");
            amuletsLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.popup.restore.amulets");
            diamondsLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.popup.restore.diamonds");
            stageLabel.text = LanguajeManager.Instance.GetText("option.panel.cloud.popup.restore.stage");
        }
    }
}
