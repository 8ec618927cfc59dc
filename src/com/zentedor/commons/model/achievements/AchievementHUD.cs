/*
 * Drives the achievements popup: a scrolling list with one row per achievement type, a live
 * currency counter, reward claims and a button for the social services achievement view. Start
 * makes this object the scroller's delegate. ShowAchievementList rebuilds the data from
 * AchievementManagerScript, reloads the scroller and registers with PopupManager, and hiding
 * undoes both and clears the data. The scroller pulls row count, size and recycled AchievementItem
 * views through the delegate methods. A claim in a row calls back into OnClaimRewardButtonClicked,
 * which claims through the manager, updates that row's flag and refreshes the visible cells.
 */
using System.Collections.Generic;
using com.zentedor.commons.model.achievements;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.storage;
using com.garlator.model.player;
using com.garlator;
using com.garlator.util;
using com.garlator.util.languaje;
using EnhancedUI.EnhancedScroller;

namespace com.zentedor.commons.model.achievements
{
	public class AchievementHUD : MonoBehaviour, IEnhancedScrollerDelegate, IAchievementItem, com.garlator.ui.IPopup
    {
        AchievementManager achievementManagerScript;

		public GameObject achievementListPanel;

		public GameObject socialAchievementPanel;

        public GameObject currencyPanel;

        public GameObject infoPanel;

		public Text totalAchievementText;

		public Button megaRewardButton;
        
        public Text currencyText;

        public Button socialAchievementsButton;

        public Animator currencyAnimator;

        public Text loadingText;

        public Image alertIcon;

        /// <summary>
        /// Shared by the scroller delegate methods: row i is data[i], and each shown
        /// AchievementItem holds a reference to the same AchievementCellModel, so changing an entry
        /// here shows up on the next refresh.
        /// </summary>
        private List<AchievementCellModel> data;
        public EnhancedScrollerCellView cellViewPrefab;
        public EnhancedScroller scroller;
        /// <summary>
        /// Row height handed to the scroller; zero or negative values fall back to 150.
        /// </summary>
        public float cellViewSize = 150f;

        void Start()
        {
            // Must be in place before the scroller asks for cells, since it queries
            // GetNumberOfCells, GetCellViewSize and GetCellView through this delegate.
            scroller.Delegate = this;
        }

        void Update()
        {
			// Re-reads the player's jewel total every frame, so the counter follows changes
			// without any event; it is skipped while no Player instance exists.
			if(Player.instance != null)
			{
				SetCurrencyText(Player.instance.Jewels);
			}
        }

        public void Init()
        {
            // Init builds the list once, then HideAchievementList at the end deactivates the panel
            // and empties the data again, leaving the popup closed until ShowAchievementList
            // rebuilds it.
            LoadItemList();

            HideLoading();

            ShowSocialAchievementButton();

            HideAchievementList();
        }

        void LoadItemList()
        {
            UpdateAchievementList();            
        }

        List<AchievementProperty> GetAchivementsForList()
        {
            List<AchievementProperty> temp = new List<AchievementProperty>();
            if (achievementManagerScript != null)
            {
                temp = achievementManagerScript.GetFirstAchievementOfEachType();
            }
            return temp;
        }

        public void ShowAchievementList()
        {
			if(achievementListPanel != null)
			{
                UpdateAchievementList();

				achievementListPanel.gameObject.SetActive(true);

                // Paired with RemovePopup in HideAchievementList; OnHidePopup, this object's
                // IPopup hook, also leads back to HideAchievementList.
                com.garlator.ui.PopupManager.Instance.AddPopup(this);
            }
        }

        public void HideAchievementList()
        {
			if(achievementListPanel != null)
			{
				achievementListPanel.SetActive(false);
                com.garlator.ui.PopupManager.Instance.RemovePopup(this);
                ClearAchievemenList();
            }
        }

		void HideMegaRewardButton()
		{
			if(megaRewardButton != null)
			{
				megaRewardButton.gameObject.SetActive(false);
			}
		}

		void ShowMegaRewardButton()
		{
			if(megaRewardButton != null)
			{
				megaRewardButton.gameObject.SetActive(true);
			}
		}

		void HideSocialAchievementPanel()
		{
			if(socialAchievementPanel != null)
			{
				socialAchievementPanel.gameObject.SetActive(false);
			}
		}

		void ShowSocialAchievementPanel()
		{
			if(socialAchievementPanel != null)
			{
				socialAchievementPanel.gameObject.SetActive(true);
			}
		}

        void ShowInfoPanel()
        {
            if(infoPanel != null)
            {
                infoPanel.SetActive(true);
            }
        }

        void HideInfoPanel()
        {
            if (infoPanel != null)
            {
                infoPanel.SetActive(false);
            }
        }

        void ShowLoading()
        {
            if(loadingText != null)
            {
                loadingText.gameObject.SetActive(true);
            }
        }

        void HideLoading()
        {
            if (loadingText != null)
            {
                loadingText.gameObject.SetActive(false);
            }
        }

        void UpdateAchievementList()
        {
            // Needs AchievementManagerScript and totalAchievementText assigned before Init or
            // ShowAchievementList, as neither is checked here. The summary fills {0} with the
            // unlocked count and {1} with the total count.
            totalAchievementText.text = string.Format(LanguajeManager.Instance.GetText("achievement.panel.resumen"), achievementManagerScript.GetAchievementUnlockedCount(), achievementManagerScript.GetAchievementCount());

            if (data != null && data.Count > 0)
            {
                data.Clear();
            }
            // A new list replaces the old one on every rebuild, with one row per
            // AchievementProperty the manager returns as the first of its type.
            data = new List<AchievementCellModel>();

            List<AchievementProperty> achvList = GetAchivementsForList();
            foreach (AchievementProperty ap in achvList)
            {
                data.Add(CreateCellModel(ap));
            }

            // tell the scroller to reload now that we have the data
            scroller.ReloadData();
        }

        AchievementCellModel CreateCellModel(AchievementProperty ap)
        {
            int totalAchievement = 0;
            int totalLocked = 0;
            bool unclaimedReward = false;

            totalAchievement = achievementManagerScript.GetAchievementCount(ap.AchievementType);
            totalLocked = achievementManagerScript.GetAchievementLockedCount(ap.AchievementType);
            unclaimedReward = achievementManagerScript.HasUnclaimedReward(ap.AchievementType);           

            return new AchievementCellModel(ap.AchievementModel, ap.AchievementType, totalAchievement, totalLocked, unclaimedReward);
        }

        void ClearAchievemenList()
        {
            if(data != null)
            {
                data.Clear();
            }
        }

        void RefreshViewedCells()
        {
            scroller.RefreshActiveCellViews();
        }

        #region Properties

        public AchievementManager AchievementManagerScript
        {
            get
            {
                return achievementManagerScript;
            }

            set
            {
                achievementManagerScript = value;
            }
        }

        #endregion

        public void SetCurrencyText(double currency)
        {
			if(currencyText != null)
			{
				currencyText.text = com.garlator.CurrencyHelper.instance.ConvertCurrency(currency, false);
			}
        }

        public void OnClaimRewardButtonClicked(AchievementProperty.AchievementPropertyType achievementType)
		{
            // Claims first so the manager's state is current, then plays the animation and sound,
            // then re-reads the unclaimed flag for just that type and redraws the visible rows.
            // The reward amount is passed on, but ShowRewardClaimedAnimation only fires the
            // currency animator.
            double reward = AchievementManagerScript.ClaimAchievementReward(achievementType);
                
			ShowRewardClaimedAnimation(reward);

            SoundManager.instance.PlayRewardPanelSFX();

            UpdateAchivementCellModel(achievementType);

            RefreshViewedCells();
        }

        void UpdateAchivementCellModel(AchievementProperty.AchievementPropertyType achievementType)
        {
            bool found = false;
            // Stops at the first row with the matching type; other fields of that row, such as its
            // totals, are not re-read.
            for (int i = 0; i < data.Count && !found; i++)
            {
                if (data[i].AchievementType == achievementType)
                {
                    // Re-queries the manager rather than setting false, so the row shows whatever
                    // the manager reports after the claim.
                    data[i].UnclaimedRewards = AchievementManagerScript.HasUnclaimedReward(achievementType);
                    found = true;
                }
            }
        }

        public void OnEndButtonClicked(AchievementProperty.AchievementPropertyType achievementType)
        {
            
        }

        void ShowRewardClaimedAnimation(double rewardValue)
        {
            ShowCurrencyAnimation();
        }

        void ShowCurrencyAnimation()
        {
            if(currencyAnimator != null)
            {
                currencyAnimator.SetTrigger("Show");
            }
        }

        void CheckForUnclaimedRewardInItemList(int startIndex)
        {
            Debug.Log(string.Format("CheckForUnclaimedRewardInItemList({0})", startIndex));
        }

        void ShowAlertIcon()
        {
            if(alertIcon != null)
            {
                alertIcon.enabled = true;
            }
        }

        void HideAlertIcon()
        {
            if (alertIcon != null)
            {
                alertIcon.enabled = false;
            }
        }

        public void ShowSocialAchievements()
        {
            // Any exception from the social services call is caught and dropped, so a failure
            // leaves the popup as it is.
            try
            {
                com.garlator.social.services.SocialServices.Instance.ProxyImpl.ShowAchivements();
            }
            catch (System.Exception e)
            {
                
            }
        }

        void ShowSocialAchievementButton()
        {
            if(socialAchievementsButton != null)
            {
                socialAchievementsButton.gameObject.SetActive(true);
            }
        }

        void HideSocialAchievementButton()
        {
            if (socialAchievementsButton != null)
            {
                socialAchievementsButton.gameObject.SetActive(false);
            }
        }

        #region IEnhancedScrollerDelegate implementation

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (data != null)
            {
                return data.Count;
            }
            return 0;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // For example, 0 or -20 returns 150, while 200 returns 200.
            if(cellViewSize <= 0)
            {
                return 150f;
            }
            else
            {
                return cellViewSize;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Recycles or creates a view from cellViewPrefab; the prefab must carry an
            // AchievementItem, because the cast gives null otherwise.
            AchievementItem cellView = scroller.GetCellView(cellViewPrefab) as AchievementItem;
            cellView.name = "Cell " + dataIndex.ToString();
            // Set on every call because a recycled view may have served another row; each view
            // then reports claims with its own type.
            cellView.actionButtonClicked = OnClaimRewardButtonClicked;
            // Stored so RefreshCellView can redraw from it when RefreshActiveCellViews runs after
            // a claim.
            cellView.Data = data[dataIndex];
            cellView.UpdateAchievementItem(data[dataIndex]);
            return cellView;
        }

        #endregion

        #region CanvasPopup
        public void OnHidePopup()
        {
            HideAchievementList();
        }
        #endregion
    }
}
