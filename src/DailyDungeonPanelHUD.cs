/*
 * Popup that lists a daily dungeon's rewards and shows its countdown. ShowDailyDungeonPanel builds
 * one prefab row per reward, marks each row by its position against the dungeon id, opens the
 * panel and registers it with PopupManager. HideDailyDungeonPanel, which OnHidePopup also calls,
 * destroys the rows and unregisters the panel. UpdateHUD refreshes the timer, the enter button and
 * the enemy name from a DailyDungeon.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using com.garlator.ui;
using com.garlator.model.dailydungeon;
using com.garlator.util.languaje;
using com.garlator.model.reward;

namespace com.garlator{

	public class DailyDungeonPanelHUD : MonoBehaviour, IPopup {
		public GameObject thePanel;
		public Text dungeonTitle;
		public Text dungeonNameText;
		public Text timeLeftText;
		public Button enterDungeonButton;
		public Text enemyNameText;
		private TimeSpan timeLeft;

		private List<RewardItemInfoPanel> dungeonRewardList;
		public GameObject itemListPrefab;
		public Transform itemContainer;

		// Use this for initialization
		void Start () {
			dungeonTitle.text = LanguajeManager.Instance.GetText ("dailydungeon.panel.name");
		}

		public void UpdateHUD(DailyDungeon dailyDungeonScript) {
			// AcceptDungeonTimer is read as seconds. When it is zero or negative, the closed text
			// is shown in place of a countdown.
			timeLeft = TimeSpan.FromSeconds (dailyDungeonScript.AcceptDungeonTimer);
			if (timeLeft.TotalSeconds > 0) {
				timeLeftText.text = string.Format(LanguajeManager.Instance.GetText ("dailydungeon.panel.timeLeft"), timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
			} else {
				timeLeftText.text = LanguajeManager.Instance.GetText ("dailydungeon.panel.dungeon.closed");
			}

			// Only the CLOSED_FOR_TODAY state disables entry; every other state enables the
			// button.
			if (dailyDungeonScript.State == DailyDungeon.DailyDungeonState.CLOSED_FOR_TODAY) {
				enterDungeonButton.interactable = false;
			} else {
				enterDungeonButton.interactable = true;
			}

			// The enemy label is optional. When it is set, the enemy text is looked up under a key
			// ending in the dungeon id.
			if (enemyNameText != null) {
				enemyNameText.text = string.Format(LanguajeManager.Instance.GetText ("dailydungeon.panel.enemy.name"), LanguajeManager.Instance.GetEnemyText("daily.dungeon." + dailyDungeonScript.DailyDungeonId));
			}
		}

		/// <summary>
		/// Rows are built before the panel is activated, so it opens already filled.
		/// </summary>
		public void ShowDailyDungeonPanel(int dungeonID, List<Reward> dailyDungeonRewards) {
			LoadRewards (dungeonID, dailyDungeonRewards);
			if (thePanel != null) {
				thePanel.gameObject.SetActive (true);
				PopupManager.Instance.AddPopup (this);
			}
		}

		public void HideDailyDungeonPanel() {
			UnloadRewards ();
			if (thePanel != null) {
				thePanel.gameObject.SetActive (false);
				PopupManager.Instance.RemovePopup (this);
			}
		}

		/// <summary>
		/// Rows are appended to dungeonRewardList and never cleared here. Call UnloadRewards, or
		/// HideDailyDungeonPanel, before loading again so old rows do not pile up.
		/// </summary>
		public void LoadRewards(int dungeonID, List<Reward> dailyDungeonRewards) {
			if (dungeonRewardList == null) {
				dungeonRewardList = new List<RewardItemInfoPanel> ();
			}
			int rewardCount = dailyDungeonRewards.Count;
			GameObject itemList;
			for (int i = 0; i < rewardCount; i++) {
				itemList = CreateItemLists ();
				RewardItemInfoPanel itemScript = itemList.GetComponent<RewardItemInfoPanel>();
				itemScript.UpdateItem (dailyDungeonRewards[i]);
				// The dungeon id is compared with the 1-based row position. For example, id 3 with
				// five rewards gives rows 1–2 checked and faded, row 3 marked as current, and rows
				// 4–5 locked.
				if (((i+1) < dungeonID)) {
					itemScript.CheckRewardItem ();
					itemScript.HideRewardLockedImage ();
					itemScript.HideCurrentRewardImage ();
				}

				if (((i+1) == dungeonID)) {
					itemScript.UnCheckRewardItem ();
					itemScript.HideRewardLockedImage ();
					itemScript.ShowCurrentRewardImage ();
				}
				if (((i+1) > dungeonID)) {
					itemScript.UnCheckRewardItem ();
					itemScript.ShowRewardLockedImage ();
					itemScript.HideCurrentRewardImage ();
				}
				dungeonRewardList.Add (itemScript);
					
			}
		}

		public void UnloadRewards () {
			if (dungeonRewardList != null) {
				foreach (RewardItemInfoPanel item  in dungeonRewardList) {
					// Each stored row's GameObject was instantiated by CreateItemLists, so
					// destroying it removes it from the container.
					Destroy (item.gameObject);
				}
				dungeonRewardList.Clear ();
			}
		}

		private GameObject CreateItemLists() {
			// SetParent keeps the world transform by default, which can change the local scale
			// under a scaled canvas. Resetting localScale to 1 restores the prefab's size.
			GameObject list = GameObject.Instantiate (itemListPrefab) as GameObject;
			list.transform.SetParent (itemContainer);
			list.transform.localScale = new Vector3 (1f, 1f, 1f);
			return list;
		}
			
		#region IPopup implementation

		/// <summary>
		/// Called by PopupManager to close this popup; it goes through the full hide path.
		/// </summary>
		public void OnHidePopup ()
		{
			HideDailyDungeonPanel ();
		}

		#endregion
	}
}
