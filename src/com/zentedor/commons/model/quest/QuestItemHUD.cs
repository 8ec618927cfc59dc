using com.zentedor.commons.model.achievements;
using com.garlator;
using com.garlator.util.languaje;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace com.zentedor.commons.model.quest
{
    /// <summary>
    /// Delegates through which a recycled cell reports clicks to its owner, keyed by quest type.
    /// </summary>
    public delegate void OnClaimQuestButtonClicked(AchievementProperty.AchievementPropertyType achievementType);
    public delegate void OnEndQuestButtonClicked(AchievementProperty.AchievementPropertyType achievementType);

	/// <summary>
	/// Quest item HUD.
	/// </summary>
    public class QuestItemHUD : EnhancedScrollerCellView
    {
        /// <summary>
        /// The quest image.
        /// </summary>
        public Image questImage;

        /// <summary>
        /// The name of the quest.
        /// </summary>
        public Text questName;

        /// <summary>
        /// The quest description.
        /// </summary>
        public Text questDescription;

        /// <summary>
        /// The quest progres panel.
        /// </summary>
        public GameObject questProgresPanel;

        /// <summary>
        /// The text that shows the current progress of the quest.
        /// </summary>
        public Text questCurrentProgressText;

        /// <summary>
        /// The progress bar of the quest.
        /// </summary>
        public Image questProgressBar;

        /// <summary>
        /// The text that shows the reward for completing the quest.
        /// </summary>
        public Text questRewardText;

        /// <summary>
        /// The text that shows if a new quest of type has been unlocked.
        /// </summary>
        public Text questOfTypeUnlockedText;

        /// <summary>
        /// The image of the currency to use as the reward of the quest.
        /// </summary>
        public Image currencyImage;

        /// <summary>
        /// The reward panel.
        /// </summary>
        public GameObject rewardPanel;

        /// <summary>
        /// The reward panel canvas group.
        /// </summary>
        private CanvasGroup rewardPanelCanvasGroup;

        /// <summary>
        /// The collect reward button.
        /// </summary>
        public Button collectRewardButton;

        /// <summary>
        /// The collect reward button label.
        /// </summary>
        public Text collectRewardButtonLabel;

        /// <summary>
        /// The end quest button.
        /// </summary>
        public Button endQuestButton;

        /// <summary>
        /// The end quest button label.
        /// </summary>
        public Text endQuestButtonLabel;

        /// <summary>
		/// The reward value.
		/// </summary>
        private double rewardValue;

        /// <summary>
        /// Kept so that RefreshCellView can redraw with the flag given when the data was bound.
        /// </summary>
        private bool hasUnclaimedRewards;

        /// <summary>
        /// The quest data.
        /// </summary>
		private AchievementProperty questData;

        /// <summary>
        /// The end quest button clicked.
        /// </summary>
        public OnEndQuestButtonClicked endQuestButtonClicked;

        /// <summary>
        /// The claim quest button clicked.
        /// </summary>
        public OnClaimQuestButtonClicked claimQuestButtonClicked;

        void Awake()
        {
            if (rewardPanel != null)
            {
                rewardPanelCanvasGroup = rewardPanel.GetComponent<CanvasGroup>();
            }
        }

        /// <summary>
        /// Updates the quest item.
        /// </summary>
        /// <param name="theAchievement">The achievement.</param>
        void UpdateQuestItem(AchievementProperty theAchievement, bool unclaimedReward)
        {
            // A fully unlocked quest type shows only its unlocked text and, if a reward is
            // pending, the claim button.
            if (theAchievement.IsAllUnlocked())
            {
				questDescription.text = string.Empty;
				questOfTypeUnlockedText.text = LanguajeManager.Instance.GetQuestText(theAchievement.AchievementDescription);
				questCurrentProgressText.enabled = false;
				questProgresPanel.gameObject.SetActive (false);
				questRewardText.enabled = false;
				currencyImage.enabled = false;
				// The claim button stays available even when every quest of the type is done.
				collectRewardButton.gameObject.SetActive(unclaimedReward);
				endQuestButton.gameObject.SetActive(false);
                HideRewardPanel();
            }
            else
            {
                questDescription.text = string.Format(LanguajeManager.Instance.GetQuestText(theAchievement.AchievementDescription), CurrencyHelper.instance.ConvertCurrency(theAchievement.ActivationValue, false));
                questOfTypeUnlockedText.text = string.Empty;
				// The progress panel is only activated if it is inactive, to avoid a redundant
				// SetActive call.
				if (!questProgresPanel.activeInHierarchy) {
					questProgresPanel.gameObject.SetActive (true);
				}
                questCurrentProgressText.text = string.Format("{0}/{1}",
                    CurrencyHelper.instance.ConvertCurrency(theAchievement.AchievementCurrentValue, false), CurrencyHelper.instance.ConvertCurrency(theAchievement.ActivationValue, false));
                // Progress is current divided by the activation value. For example, 30 of 120
                // fills 0.25. An activation value of zero divides a double by zero, giving
                // Infinity or NaN.
                questProgressBar.fillAmount = (float)(theAchievement.AchievementCurrentValue / theAchievement.ActivationValue);
                questRewardText.text = string.Format(LanguajeManager.Instance.GetQuestText("quest.item.reward"), theAchievement.AchievementReward);
                currencyImage.enabled = true;
                questCurrentProgressText.enabled = true;
                questRewardText.enabled = true;
                // When a reward is pending, the reward panel is hidden and the claim button is
                // shown. Otherwise the panel and the end-quest button are shown.
                if (unclaimedReward)
                {
                    HideRewardPanel();
                }
                else {

                    ShowRewardPanel();
                }
                collectRewardButton.gameObject.SetActive(unclaimedReward);
                collectRewardButtonLabel.text = LanguajeManager.Instance.GetQuestText("quest.item.reward.claim");
                // The claim and end buttons are mutually exclusive for unfinished quests.
                endQuestButton.gameObject.SetActive(!unclaimedReward);
                endQuestButtonLabel.text = LanguajeManager.Instance.GetQuestText("quest.item.end.quest");
            }
            hasUnclaimedRewards = unclaimedReward;
        }

        /// <summary>
        /// Updates the quest item.
        /// </summary>
        public void UpdateQuestItem()
        {
            UpdateQuestItem(questData, hasUnclaimedRewards);
        }

        /// <summary>
        /// Raises the claim reward button clicked event.
        /// </summary>
        public void OnClaimRewardButtonClicked()
        {
            if (claimQuestButtonClicked != null)
            {
                claimQuestButtonClicked(questData.AchievementType);
            }
        }

        /// <summary>
        /// Raises the end quest button clicked event.
        /// </summary>
        public void OnEndQuestButtonClicked()
        {
            if (endQuestButtonClicked != null)
            {
                endQuestButtonClicked(questData.AchievementType);
            }
        }

        /// <summary>
        /// Shows the reward panel.
        /// </summary>
        void ShowRewardPanel()
        {
            // Only alpha is changed. Raycast and interactable settings on the group are left
            // untouched.
            if (rewardPanelCanvasGroup != null && rewardPanelCanvasGroup.alpha == 0)
            {
                rewardPanelCanvasGroup.alpha = 1;
            }
        }

        /// <summary>
        /// Hides the reward panel.
        /// </summary>
        void HideRewardPanel()
        {
            if (rewardPanelCanvasGroup != null && rewardPanelCanvasGroup.alpha == 1)
            {
                rewardPanelCanvasGroup.alpha = 0;
            }
        }

        /// <summary>
        /// Refreshs the cell view.
        /// </summary>
        public override void RefreshCellView()
        {
            // Calls the parameterless UpdateQuestItem, which reads questData and would throw if no
            // data has been bound.
            UpdateQuestItem();
        }

        /// <summary>
        /// Gets or sets the information of the quest.
        /// </summary>
        public AchievementProperty QuestData
        {
            get
            {
                return questData;
            }
            set
            {
                questData = value;
                // Only non-null data is rendered. Null clears the field but leaves the old visuals
                // on screen.
                if (questData != null)
                {
                    UpdateQuestItem();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Quest rewards is claimed or not.
        /// </summary>
        /// <value><c>true</c> if has unclaimed rewards; otherwise, <c>false</c>.</value>
        public bool HasUnclaimedRewards
        {
            get
            {
                return hasUnclaimedRewards;
            }
            // Setting this does not redraw the cell. The QuestData setter or RefreshCellView must
            // run afterwards.
            set
            {
                hasUnclaimedRewards = value;
            }
        }
    }
}
