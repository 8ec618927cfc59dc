/*
 * Drives the in-game HUD: the boss countdown text and fill image, the fight and retreat buttons,
 * the special-events panel, and the present and reward messages. Most methods forward to optional
 * child scripts or UI parts and skip any that are not assigned. Present messages show on the
 * present panel, a coroutine hides that panel after a few seconds, and most also queue a reward
 * popup. The button labels are re-read from the language manager whenever the HUD is enabled or a
 * button is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using com.garlator.util.languaje;


namespace com.garlator {
	public class GameManagerHUD : MonoBehaviour {

		public Text stageBossTimerText;
		public Image stageBossTimerImage;
		public Button fightStageBossButton;
		public Button quitFightStageBossButton;
		public GameObject timerPanel;
		public GameObject buttonPanel;

		/// <summary>
		/// Taken from timerPanel in Awake; showing and hiding the timer only changes this group's
		/// alpha.
		/// </summary>
		private CanvasGroup timerCanvas;

		/// <summary>
		/// Holds the last time passed to SetStageBossTimer, split into minutes and seconds for
		/// display.
		/// </summary>
		private TimeSpan elapsedTime;

		public SpecialEventsHUD specialEventHUDScript;
		public PresentPanel presentPanelScript;

		public Text figthButtonLabel;
		public Text retreatButtonLabel;

		public RewardPopup rewardPopup;

		//Methods >>>>>>>>>>>>>>>>>>>>>
		void Awake () {
			if(timerPanel != null){
				timerCanvas = timerPanel.GetComponent<CanvasGroup>();
			}	
		}

		public void Init(){
			if(specialEventHUDScript != null){
				specialEventHUDScript.Init();
			}
			if(presentPanelScript != null){
				presentPanelScript.HidePresentPanel();
			}
		}

		public void ShowStageBossTimerText(){		
			// The text must be assigned as well as the canvas; otherwise the alpha is left
			// unchanged.
			if(stageBossTimerText != null && timerCanvas != null){
				timerCanvas.alpha = 1f;
			}
			if(stageBossTimerImage != null){
				// Starts the fill full, matching a countdown that has not yet used any time.
				stageBossTimerImage.fillAmount = 1f;
			}
		}
		
		public void HideStageBossTimerText(){
			if(stageBossTimerText != null && timerCanvas != null){
				timerCanvas.alpha = 0f;
			}
		}
		
		/// <summary>
		/// Writes the remaining time as text and as a fill fraction. For example, 75 seconds left
		/// shows "01:15", 42 seconds shows "42", and 30 seconds out of a 60-second round sets the
		/// fill to 0.5.
		/// </summary>
		public void SetStageBossTimer(float stageBossTimeLeft, float totalBossRound){
			if(stageBossTimerText != null){
				elapsedTime = TimeSpan.FromSeconds(stageBossTimeLeft);
				//only show the minutes in case it's bigger than zero
				if(elapsedTime.Minutes > 0){
					stageBossTimerText.text = string.Format("{0:00}:{1:00}", elapsedTime.Minutes, elapsedTime.Seconds);
				}else{
					stageBossTimerText.text = string.Format("{0:00}", elapsedTime.Seconds);
				}
			}
			if(stageBossTimerImage != null){
				stageBossTimerImage.fillAmount = stageBossTimeLeft/totalBossRound;					
			}
		}

		public void ActivateStageBossButton(){
			if(fightStageBossButton != null){
				fightStageBossButton.gameObject.SetActive(true);
			}
			// Refreshes the labels so the fight button shows text in the current language when it
			// appears.
			UpdateLabels ();
		}

		public void DeActivateStageBossButton(){
			if(fightStageBossButton != null){
				fightStageBossButton.gameObject.SetActive(false);
			}
		}

		public void ActivateQuitStageBossButton(){
			if(quitFightStageBossButton != null){
				quitFightStageBossButton.gameObject.SetActive(true);
			}
			UpdateLabels ();
		}
		
		public void DeActivateQuitStageBossButton(){
			if(quitFightStageBossButton != null){
				quitFightStageBossButton.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the claim, video-gold and ingredient buttons and the panel itself; the daily
		/// dungeon button is added only when dungeonEnabled is true. stageNumber is not read.
		/// </summary>
		public void ShowSpecialEventsPanel(int stageNumber, bool dungeonEnabled){
			if (specialEventHUDScript != null) {
				
				if (dungeonEnabled) {
					specialEventHUDScript.ShowDailyDungeonButton ();
				}
				specialEventHUDScript.ShowClaimRewardButton();
				specialEventHUDScript.ShowVideoGoldPanel();
				specialEventHUDScript.ShowSpecialEventsPanel ();
				specialEventHUDScript.ShowIngredientRewardButton ();
			}
		}

		/// <summary>
		/// A shorter form of ShowSpecialEventsPanel that shows only the dungeon button, when
		/// enabled, and the panel.
		/// </summary>
		public void ShowDailyDungeonEvent(int stageNumber, bool dungeonEnabled){
			if (specialEventHUDScript != null) {
				if (dungeonEnabled) {
					specialEventHUDScript.ShowDailyDungeonButton ();
				}
				specialEventHUDScript.ShowSpecialEventsPanel ();
			}
		}

		public void ShowVideoGoldPanel(){
			if (specialEventHUDScript != null) {
				specialEventHUDScript.ShowVideoGoldPanel ();
				specialEventHUDScript.ShowSpecialEventsPanel ();
			}
		}
				
		public void HideRewardButton(){
			if(specialEventHUDScript != null){
				specialEventHUDScript.HideClaimRewardButton();
			}		
		}
		
		public void HideIngredientRewardButton(){
			if(specialEventHUDScript != null){
				specialEventHUDScript.HideIngredientRewardButton();
			}		
		}

		public void HideDailyDungeonButton(){
			if(specialEventHUDScript != null){
				specialEventHUDScript.HideDailyDungeonButton();
			}			
		}	
		
		/// <summary>
		/// The panel text hides after five seconds. The reward popup is queued whether or not a
		/// present panel is assigned.
		/// </summary>
		public void ShowDiamondPresentPanel(string presentMessage){			
			if(presentPanelScript != null){
				presentPanelScript.ShowDiamondPresentText(presentMessage);
				StartCoroutine(WaitAndHidePresentPanel(5f));
			}
			ShowRewardPopup (presentMessage, ResourceLoader.instance.GetDiamondRewardSprite());
		}

		public void ShowPerkPresentPanel(string presentMessage){		
			if(presentPanelScript != null){
				presentPanelScript.ShowGiftPresentText(presentMessage);			
				StartCoroutine(WaitAndHidePresentPanel(5f));
			}	
			ShowRewardPopup (presentMessage, ResourceLoader.instance.GetKillEnemySprite());
		}

		public void ShowItemPresentPanel(string presentMessage, Sprite presentSprite){		
			if(presentPanelScript != null){
				presentPanelScript.ShowGiftPresentText(presentMessage);			
				StartCoroutine(WaitAndHidePresentPanel(5f));
			}	
			ShowRewardPopup (presentMessage, presentSprite);
		}

		/// <summary>
		/// Unlike the other present methods, this uses a three-second delay and queues no reward
		/// popup.
		/// </summary>
		public void ShowIngredientPresentPanel(string presentMessage){
			if(presentPanelScript != null){
				presentPanelScript.ShowIngredientPresentText(presentMessage);
				StartCoroutine(WaitAndHidePresentPanel(3f));
			}		
		}
		
		/// <summary>
		/// Each call starts its own coroutine. WaitForSeconds counts scaled game time, so a paused
		/// time scale delays the hide.
		/// </summary>
		IEnumerator WaitAndHidePresentPanel(float waitTime){
			yield return new WaitForSeconds (waitTime);
			HidePresentPanel ();
		}
		
		private void HidePresentPanel(){
			if(presentPanelScript != null){
				presentPanelScript.HidePresentPanel();
			}		
		}
					
		public SpecialEventsHUD SpecialEventHUDScript{
			get { return this.specialEventHUDScript; }
		}

		/// <summary>
		/// Unity calls this each time the HUD becomes active, so the labels follow any change of
		/// language made while it was hidden.
		/// </summary>
		void OnEnable(){
			UpdateLabels ();
		}

		public void UpdateLabels(){	
			if (figthButtonLabel != null) {
				figthButtonLabel.text = LanguajeManager.Instance.GetText ("figth.panel.button.figth");
			}
			if (retreatButtonLabel != null) {
				retreatButtonLabel.text = LanguajeManager.Instance.GetText ("figth.panel.button.retreat");
			}
		}

		/// <summary>
		/// Adds the message to the popup and then asks it to display.
		/// </summary>
		private void ShowRewardPopup(string message, Sprite sprite){
			if (rewardPopup != null) {
				rewardPopup.AddMessage (message, sprite);
				rewardPopup.ShowMessage ();
			}
		}
			
	}
}
