/*
 * Shows reward messages, each a text with an optional sprite, one at a time in a popup. AddMessage
 * queues them, and ShowMessage displays the first, activates the popup and registers it with
 * PopupManager. Each OK click then shows the next message or, once the queue is empty, hides the
 * popup. Every displayed message disables the OK button for one second through a coroutine and
 * triggers the image's grow animation.
 */
using System.Collections;
using System.Collections.Generic;
using com.garlator.ui;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class RewardPopup : MonoBehaviour, IPopup {

        public GameObject thePopup;

        public Text title;
        public Text popupMessage;
        public Image popupImage;

        public Button popupOkButton;

        /// <summary>
        /// Created on the first AddMessage; until then it counts as empty.
        /// </summary>
        private Queue<PopupRewardMessage> messages;
        private Animator popupImageAnimator;
        private int growAnimationHash;

        private void Awake()
        {
            if (popupImage != null)
            {
                popupImageAnimator = popupImage.GetComponent<Animator>();
                // The trigger hash is computed only when there is an image to animate.
                growAnimationHash = Animator.StringToHash("grow");
            }
        }

        /// <summary>
        /// Empty, so a call through IPopup leaves the popup open and its queue untouched.
        /// </summary>
        public void OnHidePopup()
        {

        }

        public void OnOkButtonClick()
        {
            if (HasMoreMessages())
            {
                SetNextMessage();
                DisableButton(popupOkButton);
                ShowImageAnimation();
                // The button comes back after one second, so each message stays at least that long
                // before the next click can advance it.
                StartCoroutine(WaitAndEnableButton(new WaitForSeconds(1.0f), popupOkButton));
            }
            else
            {
                // The queue is empty here, so the popup closes.
                HidePopup();
            }
        }
            
        private void ShowPopup()
        {
            if (thePopup != null) 
            {
                thePopup.SetActive(true);
                PopupManager.Instance.AddPopup(this);
            }
        }

        private void HidePopup()
        {
            if (thePopup != null)
            {
                thePopup.SetActive(false);
                PopupManager.Instance.RemovePopup(this);
            }
        }

        public void AddMessage(string message, Sprite image)
        {
            PopupRewardMessage newMessage = new PopupRewardMessage(message, image);

            if (messages == null)
            {
                messages = new Queue<PopupRewardMessage>();
            }

            messages.Enqueue(newMessage);
        }

        private void ClearMessages()
        {
            if (messages != null)
            {
                messages.Clear();
            }
        }

        public void ShowMessage()
        {
            // With an empty queue nothing happens and the popup stays as it was.
            if (HasMoreMessages())
            {
                SetNextMessage();
                DisableButton(popupOkButton);
                // The text and sprite are set before the popup turns active, so it never opens
                // showing the previous message.
                ShowPopup();
                ShowImageAnimation();
                StartCoroutine(WaitAndEnableButton(new WaitForSeconds(1.0f), popupOkButton));
            }
        }

        private void SetNextMessage()
        {
            PopupRewardMessage nextMessage = null;
            if (messages != null && messages.Count > 0)
            {
                nextMessage = messages.Dequeue();
                if (popupMessage != null)
                {
                    popupMessage.text = nextMessage.rewardMessage;
                }

                // A message without a sprite keeps whatever image was shown before it.
                if (popupImage != null && nextMessage.rewardSprite != null)
                {
                    popupImage.sprite = nextMessage.rewardSprite;
                }
            }
        }

        private bool HasMoreMessages()
        {
            return messages != null && messages.Count > 0;
        }

        private void ShowImageAnimation()
        {
            if (popupImageAnimator != null)
            {
                popupImageAnimator.SetTrigger(growAnimationHash);
            }
        }

        private void OnEnable()
        {
            if (title != null)
            {
                // The title is read again from the language manager each time this component is
                // enabled.
                title.text = LanguajeManager.Instance.GetText("dailydungeon.panel.reward.title");
            }
        }

        /// <summary>
        /// Yields the given WaitForSeconds, then re-enables the button if it still exists.
        /// </summary>
        private IEnumerator WaitAndEnableButton (WaitForSeconds waitTime, Button aButton) {

            yield return waitTime;

            if (aButton != null)
            {
                aButton.interactable = true;
            }
        }

        private void DisableButton(Button aButton)
        {
            if (aButton != null)
            {
                aButton.interactable = false;
            }
        }

        /// <summary>
        /// Plain holder pairing a message text with its sprite.
        /// </summary>
        public class PopupRewardMessage
        {
            public string rewardMessage;
            public Sprite rewardSprite;

            public PopupRewardMessage(string rewardMessage, Sprite rewardSprite)
            {
                this.rewardMessage = rewardMessage;
                this.rewardSprite = rewardSprite;
            }
        }
    }
}
