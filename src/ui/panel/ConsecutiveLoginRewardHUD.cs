/*
 * Builds and runs the consecutive-login reward panel. Init creates five day panels per week, for
 * one to three weeks depending on how many rewards arrive, and fills each panel from the reward
 * that has the same day number. The claim and close buttons pass their clicks to every registered
 * IReward listener. Reset destroys the created panels so that Init can build them again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.garlator.ui.panel.label;
using com.zentedor.commons.model.reward;
using System;

namespace com.garlator.ui.panel
{
	public class ConsecutiveLoginRewardHUD : MonoBehaviour {

		public GameObject consecutiveLoginRewardPanel;
		public Button background;
		public Text timeLeftText;
		/// <summary>
		/// Created by the first AddListener call; the button handlers expect at least one listener
		/// to have been added.
		/// </summary>
		private List<IReward> rewardListeners;

		private List<DayRewardPanelHUD> week1Rewards;
		private List<DayRewardPanelHUD> week2Rewards;
		private List<DayRewardPanelHUD> week3Rewards;

		public GameObject dayRewardPanelPrefab;
		public Transform rewardListPanel01;
		public Transform rewardListPanel02;
		public Transform rewardListPanel03;

		void Start(){
		}

		void Update () {	
		}

		public void Init(int dayOfTheReward, List<LoginReward> rewards){
			week1Rewards = new List<DayRewardPanelHUD> ();
			week2Rewards = new List<DayRewardPanelHUD> ();
			week3Rewards = new List<DayRewardPanelHUD> ();

			// Only 5, 10 or 15 rewards produce panels; any other count leaves all three weeks
			// empty. Every panel is created before any is filled.
			switch (rewards.Count) {
			case 5:
				CreateRewardsForWeek (week1Rewards, 0, this.rewardListPanel01);
				ActivateRewardPanel (dayOfTheReward, week1Rewards, rewards);
				break;
		
			case 10:
				CreateRewardsForWeek (week1Rewards, 0, this.rewardListPanel01);
				CreateRewardsForWeek (week2Rewards, 1, this.rewardListPanel02);
				ActivateRewardPanel (dayOfTheReward, week1Rewards, rewards);
				ActivateRewardPanel (dayOfTheReward, week2Rewards, rewards);
				break;

			case 15:
				CreateRewardsForWeek (week1Rewards, 0, this.rewardListPanel01);
				CreateRewardsForWeek (week2Rewards, 1, this.rewardListPanel02);
				CreateRewardsForWeek (week3Rewards, 2, this.rewardListPanel03);
				ActivateRewardPanel (dayOfTheReward, week1Rewards, rewards);
				ActivateRewardPanel (dayOfTheReward, week2Rewards, rewards);
				ActivateRewardPanel (dayOfTheReward, week3Rewards, rewards);
				break;

			default:
				break;
			}
		}

		/// <summary>
		/// weekNumber starts at 0, so week 1 gets days 1 to 5 and a weekNumber of 2 gives days 11
		/// to 15.
		/// </summary>
		private void CreateRewardsForWeek(List<DayRewardPanelHUD> week, int weekNumber, Transform itemContainer){
			for (int day = 1; day <= 5; day++) {
				GameObject go = CreateItemList (itemContainer);
				DayRewardPanelHUD rewardPanel = go.GetComponent<DayRewardPanelHUD> ();
				rewardPanel.Day = (5 * weekNumber) + day;
				week.Add (rewardPanel);
			}
		}

		private void ActivateRewardPanel(int dayOfTheReward, List<DayRewardPanelHUD> rewardList, List<LoginReward> rewards){
			foreach (DayRewardPanelHUD rewardPanel in rewardList) {
				if (rewardPanel != null) {
					// A day with no matching reward keeps its prefab defaults, because Init is not
					// called for it.
					LoginReward reward = GetRewardForDay (rewards, rewardPanel.Day);

					if (reward != null) {
						rewardPanel.Init (dayOfTheReward, reward.RewardValue, reward.rewardSprite);
					}
				}
			}
		}

		private GameObject CreateItemList(Transform theParent){
			GameObject go = Instantiate (dayRewardPanelPrefab) as GameObject;

			// SetParent keeps the world transform by default, so the scale is set back to 1 to
			// stop the parent's scale from resizing the panel.
			go.transform.SetParent (theParent);
			go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			return go;
		}

		/// <summary>
		/// Returns the first reward whose day matches, or null when none does.
		/// </summary>
		private LoginReward GetRewardForDay(List<LoginReward> rewards, int day){
			bool found = false;
			LoginReward result = null;
			for(int i = 0; i < rewards.Count && !found; i++){
				if(rewards[i].DayOfTheReward == day){
					result = rewards[i];
					found = true;
				}
			}

			return result;
		}

		public void ShowConsecutiveLoginRewardPanel(){
			if(consecutiveLoginRewardPanel != null){
				consecutiveLoginRewardPanel.SetActive (true);
			}
			ShowBackground ();
		}

		public void HideConsecutiveLoginRewardPanel(){
			if (consecutiveLoginRewardPanel != null) {
				consecutiveLoginRewardPanel.SetActive (false);
			}
			HideBackground ();
		}

		private void ShowBackground(){
			if (background != null) {
				background.gameObject.SetActive (true);
			}
		}

		private void HideBackground(){	
			if (background != null) {
				background.gameObject.SetActive (false);
			}		
		}


		public void OnClaimRewardButtonPressed(){
			foreach(IReward rewardListener in rewardListeners){
				rewardListener.OnConsecutiveLoginRewardButtonPressed ();	
			}		
		}

		public void OnCloseButtonPressed(){
			foreach(IReward rewardListener in rewardListeners){
				rewardListener.OnConsecutiveLoginCloseButtonPressed ();	
			}		
		}

		/// <summary>
		/// Shows only the hour, minute and seconds parts, so 1 h 5 min 9 s reads "01:05:09" and any
		/// whole days are not shown.
		/// </summary>
		public void SetTimeLeft(TimeSpan timeLeft){
			timeLeftText.text = string.Format("{0:00}:{1:00}:{2:00}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
		}

		public void AddListener(IReward rewardListener){
			if (rewardListener != null) { 
				if (rewardListeners == null) {
					rewardListeners = new List<IReward>();
				}

				if (!rewardListeners.Contains (rewardListener)) {
					rewardListeners.Add(rewardListener);
				}
			}
		}

		/// <summary>
		/// The lists still hold the destroyed panels afterwards; the next Init replaces them with
		/// new lists.
		/// </summary>
		public void Reset(){
			ClearRewardList (week1Rewards);
			ClearRewardList (week2Rewards);
			ClearRewardList (week3Rewards);
		}

		private void ClearRewardList(List<DayRewardPanelHUD> rewards){
			if (rewards != null) {
				foreach (DayRewardPanelHUD rewardPanel in rewards) {
					Destroy (rewardPanel.gameObject);
				}
			}
		}
					
	}
}
