/*
 * Shows short on-screen messages through a fixed array of FadingMessage slots used in rotation,
 * and plays the alert sound after each one. The first instance to wake becomes the static
 * instance, and later copies destroy their own GameObject.
 */
using UnityEngine;

namespace com.garlator {
	public class MessageTextPoolerScript : MonoBehaviour
	{
		public static MessageTextPoolerScript instance;
	
		public FadingMessage[] messages;
		private int messageIndex;
		
		void Awake () {
			if (instance == null) {
				instance = this;
			} else if (instance != this) {
				Destroy(gameObject);
			}
			
			Init();
		}
		
		private void Init() {
			messageIndex = 0;
		}
		
		/// <summary>
		/// Returns the slot at messageIndex and then advances the index modulo the array length, so
		/// with 3 slots the order is 0, 1, 2, 0. A null array gives null, and the callers then show
		/// nothing.
		/// </summary>
		private FadingMessage GetTextMessage() {
			FadingMessage tempScreenMessage = null;
			
			if (messages != null)
			{
				tempScreenMessage = messages[messageIndex];
				messageIndex++;
				messageIndex %= messages.Length;
			}
			
			return tempScreenMessage;
		}
		
		public void ShowMessage(string theMessage) {
			FadingMessage tempMessage = GetTextMessage();
		
			if (tempMessage != null) {
				tempMessage.ShowMessage(theMessage);
				PlayAlertSound();
			}
		}
	
		public void ShowAlertMessage(string theMessage) {
			FadingMessage tempMessage = GetTextMessage();
		
			if (tempMessage != null) {
				tempMessage.ShowAlert(theMessage);
				PlayAlertSound();
			}
		}
		
		private void PlayAlertSound() {
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayAlertSFX();
			}
		}
	}
}
