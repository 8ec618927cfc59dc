using System.Collections.Generic;
using UnityEngine;
using com.garlator.model.player;
using com.garlator.util.languaje;
using UnityEngine.UI;
using com.zentedor.commons.model.achievements;
using com.garlator;
using System;
using com.garlator.ui;
using EnhancedUI.EnhancedScroller;

namespace com.zentedor.commons.model.quest
{
    /// <summary>
    /// Quest HUD.
    /// </summary>
    public class QuestHUD : MonoBehaviour, IEnhancedScrollerDelegate, IAchievementItem, IPopup
    {

        private QuestManager questManagerScript;

        /// <summary>
        ///  the quest list panel
        /// </summary>
        public GameObject questListPanel;

        /// <summary>
		/// The currency panel.
		/// </summary>
        public GameObject currencyPanel;

        /// <summary>
        /// The info panel.
        /// </summary>
        public GameObject infoPanel;

        /// <summary>
        /// The quests.
        /// </summary>
        private List<AchievementProperty> quests;

        /// <summary>
        /// The diamond currency text.
        /// </summary>
        public Text diamondCurrencyText;

        /// <summary>
        /// the amulet currency text.
        /// </summary>
        public Text amuletCurrencyText;

        public Animator diamonAnimator;
        public Animator amuletAnimator;

        /// <summary>
        /// The loading text.
        /// </summary>
        public Text loadingText;

        /// <summary>
        /// The alert icon.
        /// </summary>
        public Image alertIcon;

        /// <summary>
		/// The timer text.
		/// </summary>
        public Text timerText;

        /// <summary>
		/// The time left.
		/// </summary>
        private TimeSpan timeLeft;

        /// <summary>
        /// The cell view prefab.
        /// </summary>
        public EnhancedScrollerCellView cellViewPrefab;

        /// <summary>
        /// The enhanced scroller.
        /// </summary>
        public EnhancedScroller scroller;

        /// <summary>
        /// The size of the cell view.
        /// </summary>
        public float cellViewSize;

        private int showAnimation;

        /// <summary>
        /// The scroller delegate is set in Start, so no cells are requested before this runs.
        /// </summary>
        void Start()
        {
            UpdateCurrencies();
            scroller.Delegate = this;
        }

        void Update()
        {
            if (questManagerScript != null)
            {
                // The quest timer is read as seconds and shown as hours, minutes and seconds.
                // Because Days is dropped, 90000 seconds shows as 1:00:00.
                timeLeft = TimeSpan.FromSeconds(QuestManagerScript.QuestCurrentTimer);
                // At zero or below, the text is left as it was, so the last value stays on screen.
                if (timeLeft.TotalSeconds > 0)
                {
                    timerText.text = string.Format(LanguajeManager.Instance.GetQuestText("quest.panel.timeLeft"), timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
                }
            }
            // Runs every frame, so balance changes show without any explicit refresh.
            UpdateCurrencies();
        }

        /// <summary>
        /// Updates the currency values of the player.
        /// </summary>
        private void UpdateCurrencies()
        {
            if (Player.instance != null)
            {
                diamondCurrencyText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Jewels, false);
                amuletCurrencyText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Amulets, false);
            }
        }

        #region AchievementStuff

        /// <summary>
        /// Initialize the Quest HUD.
        /// </summary>
        public void Init()
        {
            // Quests load before the list is hidden, so the data is ready for the first
            // ShowQuestList.
            LoadQuests();
            HideQuestList();
            HideLoading();
            HideAlertIcon();
            // The trigger hash is set here rather than in Start. The animation methods need Init
            // to have run first, or they trigger hash 0.
            showAnimation = Animator.StringToHash("Show");
        }

        public void LoadQuests()
        {
            quests = GetQuestsForList();
        }

        /// <summary>
        /// Gets the quests for the QuestList.
        /// </summary>
        /// <returns>The quests for list.</returns>
        List<AchievementProperty> GetQuestsForList()
        {
            // Returns an empty list rather than null when no manager is set, so the cell count is
            // 0.
            List<AchievementProperty> quests = new List<AchievementProperty>();
            if (QuestManagerScript != null)
            {
                quests = QuestManagerScript.GetFirstQuestOfEachType();
            }
            return quests;
        }

        /// <summary>
        /// Show the Quest List.
        /// </summary>
        public void ShowQuestList()
        {
            if (questListPanel != null)
            {
                // The data is refreshed before the panel is activated, so the scroller never shows
                // stale rows.
                UpdateQuestList();
                questListPanel.SetActive(true);
                PopupManager.Instance.AddPopup(this);
            }
        }

        /// <summary>
        /// Hide the quest List.
        /// </summary>
        public void HideQuestList()
        {
            if (questListPanel != null)
            {
                questListPanel.SetActive(false);
                // Init calls this too, so it runs even if the panel was never shown and
                // PopupManager never received this popup.
                PopupManager.Instance.RemovePopup(this);
            }
        }

        /// <summary>
        /// Shows the info panel.
        /// </summary>
        void ShowInfoPanel()
        {

            if (infoPanel != null)
            {
                infoPanel.SetActive(true);
            }
        }

        /// <summary>
        /// Hides the info panel.
        /// </summary>
        void HideInfoPanel()
        {
            if (infoPanel != null)
            {
                infoPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Show loading title.
        /// </summary>
        void ShowLoading()
        {
            if (loadingText != null)
            {
                loadingText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Hide loading title.
        /// </summary>
        void HideLoading()
        {
            if (loadingText != null)
            {
                loadingText.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Update the quests in the list.
        /// </summary>
        public void UpdateQuestList()
        {
            quests = GetQuestsForList();
            scroller.ReloadData();
        }

        /// <summary>
        /// Gets or sets the quest manager script.
        /// </summary>
        /// <value>The quest manager script.</value>
        public QuestManager QuestManagerScript
        {
            get
            {
                return questManagerScript;
            }
            set
            {
                questManagerScript = value;
            }
        }

        /// <summary>
        /// Shows the reward claimed animation.
        /// </summary>
        void ShowRewardClaimedAnimation(double rewardValue)
        {
            if (amuletAnimator != null)
            {
                amuletAnimator.SetTrigger(showAnimation);
            }
        }

        /// <summary>
        /// Shows the diamond animation.
        /// </summary>
        /// <param name="rewardValue">Reward value.</param>
        public void ShowDiamondAnimation(double rewardValue)
        {
            if (diamonAnimator != null)
            {
                diamonAnimator.SetTrigger(showAnimation);
            }
        }

        /// <summary>
        /// Shows the remove diamond animation.
        /// </summary>
        /// <param name="value">Value.</param>
        public void ShowRemoveDiamondAnimation(double value)
        {
            this.ShowDiamondAnimation(value);
        }

        /// <summary>
        /// Shows the alert icon.
        /// </summary>
        void ShowAlertIcon()
        {
            if (alertIcon != null)
            {
                alertIcon.enabled = true;
            }

        }

        /// <summary>
        /// Hides the alert icon.
        /// </summary>
        void HideAlertIcon()
        {
            if (alertIcon != null)
            {
                alertIcon.enabled = false;
            }
        }

        /// <summary>
        /// Raises the claim reward button clicked event.
        /// </summary>
        /// <param name="achievementType">Achievement type.</param>
        public void OnClaimRewardButtonClicked(AchievementProperty.AchievementPropertyType achievementType)
        {
            // Throws if no QuestManager has been assigned.
            double rewardValue = QuestManagerScript.ClaimQuestReward(achievementType);
            ShowRewardClaimedAnimation(rewardValue);
            SoundManager.instance.PlayRewardPanelSFX();
            // Reloading fetches fresh quests, so the claimed quest is replaced by whatever the
            // manager returns next.
            UpdateQuestList();
        }

        /// <summary>
        /// Raises the end quest button clicked event.
        /// </summary>
        /// <param name="achievementType">Achievement type.</param>
        public void OnEndButtonClicked(AchievementProperty.AchievementPropertyType achievementType)
        {
            QuestManagerScript.EndQuest(achievementType);
            UpdateQuestList();
        }

        public void OnHidePopup()
        {
            HideQuestList();
        }

        #endregion // AchievementStuff

        #region ListView

        /// <summary>
        /// Gets the number of cells.
        /// </summary>
        /// <returns>The number of cells.</returns>
        /// <param name="scroller">Scroller.</param>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (quests != null)
            {
                return quests.Count;
            }
            return 0;
        }

        /// <summary>
        /// Gets the cell view size.
        /// </summary>
        /// <returns>The cell view size.</returns>
        /// <param name="scroller">Scroller.</param>
        /// <param name="dataIndex">Data index.</param>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // A zero or negative inspector value falls back to a height of 200.
            if (cellViewSize <= 0)
            {
                return 200;
            }
            return cellViewSize;
        }

        /// <summary>
        /// Gets the cell view.
        /// </summary>
        /// <returns>The cell view.</returns>
        /// <param name="scroller">Scroller.</param>
        /// <param name="dataIndex">Data index.</param>
        /// <param name="cellIndex">Cell index.</param>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            QuestItemHUD cellView = scroller.GetCellView(cellViewPrefab) as QuestItemHUD;
            cellView.name = "Cell " + dataIndex.ToString();
            // Cells are recycled, so the callbacks are reassigned on every fetch.
            cellView.claimQuestButtonClicked = OnClaimRewardButtonClicked;
            cellView.endQuestButtonClicked = OnEndButtonClicked;
            // HasUnclaimedRewards must be set before QuestData, because the QuestData setter
            // renders the cell using the current flag.
            cellView.HasUnclaimedRewards = questManagerScript.HasUnclaimedReward(quests[dataIndex].AchievementType);
            cellView.QuestData = quests[dataIndex];
            return cellView;
        }

        /// <summary>
        /// Refreshs the viewed cells.
        /// </summary>
        void RefreshViewedCells()
        {
            scroller.RefreshActiveCellViews();
        }
        #endregion // ListView
    }
}
