/*
 * Renders one achievement-list row from an AchievementCellModel and reports clicks on its claim
 * button. Awake caches the CanvasGroups of the reward panel, the claim button and the progress
 * panel, and the update shows or hides those parts through their alpha. UpdateAchievementItem
 * flattens the model into one private method with two layouts: a finished one without progress or
 * reward, and an in-progress one with a bar and texts. RefreshCellView redraws from Data, and a
 * claim click sends the type stored at the last update to whichever listener and delegate are set.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator;
using com.garlator.storage;
using com.garlator.util;
using com.garlator.util.languaje;
using EnhancedUI.EnhancedScroller;

namespace com.zentedor.commons.model.achievements
{
    public class AchievementItem : EnhancedScrollerCellView
    {
        private AchievementCellModel data;

        //Elementos de la vista
        public Image achievementImage;
        public Text achievementName;
        public Text achievementDescription;
        public GameObject achievementProgresPanel;
        private CanvasGroup achievementProgresPanelCG;
        public Text achievementCurrentProgressText;
        public Image achievementProgressBar;
        public Text achievementRewardText;
        public Text achievementOfTypeUnlockedText;
        public Image currencyImage;
        public GameObject rewardPanel;
        private CanvasGroup rewardPanelCanvasGroup;
        public Button collectRewardButton;
        public Text collectRewardButtonLabel;
        private CanvasGroup collectRewardButtonCanvasGroup;
        //fin elementos de la vista

        private double rewardValue;
        /// <summary>
        /// Remembered from the last update so the claim button reports this row's type without
        /// reading Data.
        /// </summary>
        private AchievementProperty.AchievementPropertyType achievementType;
        private bool hasUnclaimedRewards = false;

        private IAchievementItem achievementItemListener;

        /// <summary>
        /// AchievementHUD sets this for each row; it runs with this row's type after
        /// achievementItemListener when both are set.
        /// </summary>
        public OnAchievementActionButtonClicked actionButtonClicked;

        /// <summary>
        /// The groups are cached only when their objects are assigned, but the update writes their
        /// alpha without a check, so the prefab must have these panels and their CanvasGroups.
        /// </summary>
        void Awake()
        {            
            if(rewardPanel != null)
            {
                rewardPanelCanvasGroup = rewardPanel.GetComponent<CanvasGroup>();
            }

            if (collectRewardButton != null)
            {
                collectRewardButtonCanvasGroup = collectRewardButton.GetComponent<CanvasGroup>();
            }

            if (achievementProgresPanel != null)
            {
                achievementProgresPanelCG = achievementProgresPanel.GetComponent<CanvasGroup>();
            }
        }

        public void UpdateAchievementItem(AchievementCellModel cellModel)
        {
            UpdateAchievementItem(  cellModel.AchievementName,
                                    cellModel.IsAllUnlocked(),
                                    cellModel.AchievementDescription,
                                    cellModel.ActivationValue,
                                    cellModel.AchievementCurrentValue,
                                    cellModel.AchievementType,
                                    cellModel.AchievementReward,
                                    cellModel.TotalAchievementsOfType, 
                                    cellModel.TotalAchievementsOfTypeLocked,
                                    cellModel.UnclaimedRewards);
        }

        private void UpdateAchievementItem(string name, bool isAllUnlocked, string description, double activationValue, double currentValue, AchievementProperty.AchievementPropertyType aType, double reward, int totalAchievementOfTheType, int totalAchievementOfTheTypeLocked, bool unclaimedReward)
        {
            achievementName.text = LanguajeManager.Instance.GetAchievementText(name);
            if (isAllUnlocked)
            {
                // Finished layout: the description has no threshold filled in, the progress and
                // reward panels are faded to alpha 0, and only the claim button can stay visible,
                // when a reward is unclaimed.
                achievementDescription.text = LanguajeManager.Instance.GetAchievementText(description);
                achievementCurrentProgressText.enabled = false;
                achievementProgresPanelCG.alpha = 0;
                achievementRewardText.enabled = false;
                // {0} is total minus locked and {1} is total minus one; for 5 of a type with 2
                // locked, it fills 3 and 4. The other branch uses the same formula.
                achievementOfTypeUnlockedText.text = string.Format(LanguajeManager.Instance.GetAchievementText("achievement.item.unlocked"), totalAchievementOfTheType - totalAchievementOfTheTypeLocked, totalAchievementOfTheType - 1);
                currencyImage.enabled = false;
                collectRewardButtonCanvasGroup.alpha = unclaimedReward ? 1 : 0;
                collectRewardButtonLabel.text = LanguajeManager.Instance.GetAchievementText("achievement.item.reward.claim");
                rewardPanelCanvasGroup.alpha = 0;
            }
            else
			{                
                achievementCurrentProgressText.enabled = true;
                achievementRewardText.enabled = true;
                currencyImage.enabled = true;

                // The description text is a format string whose {0} receives the threshold
                // formatted by CurrencyHelper.
                achievementDescription.text = string.Format(LanguajeManager.Instance.GetAchievementText(description), CurrencyHelper.instance.ConvertCurrency(activationValue, false));
                achievementProgresPanelCG.alpha = 1;
                achievementCurrentProgressText.text = string.Format("{0}/{1}", CurrencyHelper.instance.ConvertCurrency(currentValue, false), CurrencyHelper.instance.ConvertCurrency(activationValue, false));
                // Ratio of current value to threshold; 250 of 1000 fills the bar to 0.25. Unity
                // clamps fillAmount to 0..1, so values past the threshold show a full bar.
                achievementProgressBar.fillAmount = (float)(currentValue / activationValue);

                // The reward goes into the text raw, not through CurrencyHelper.
                achievementRewardText.text = string.Format(LanguajeManager.Instance.GetAchievementText("achievement.item.reward"), reward);
				achievementOfTypeUnlockedText.text = string.Format(LanguajeManager.Instance.GetAchievementText("achievement.item.unlocked"), totalAchievementOfTheType - totalAchievementOfTheTypeLocked, totalAchievementOfTheType - 1);

				currencyImage.enabled = true;
				rewardPanelCanvasGroup.alpha = 1;
				collectRewardButtonCanvasGroup.alpha = unclaimedReward ? 1 : 0;
                collectRewardButtonLabel.text = LanguajeManager.Instance.GetAchievementText("achievement.item.reward.claim");
            }

            // Stored after drawing so that later clicks and HasUnclaimedRewards reflect this
            // update.
            achievementType = aType;
            hasUnclaimedRewards = unclaimedReward;
            
        }

        public void OnClaimRewardButtonClicked()
        {
            // Both callbacks run independently of each other; with neither set, the click does
            // nothing.
            if(achievementItemListener != null)
            {
                achievementItemListener.OnClaimRewardButtonClicked(achievementType);
            }

            if(actionButtonClicked != null)
            {
                actionButtonClicked(achievementType);
            }
        }

        #region Properties

        public IAchievementItem AchievementItemListener {
            get {
                return achievementItemListener;
            }
            set {
                achievementItemListener = value;
            }
        }

        public bool HasUnclaimedRewards
        {
            get
            {
                return hasUnclaimedRewards;
            }
        }

        #endregion


        public override void RefreshCellView()
        {
            // Called by the scroller's RefreshActiveCellViews; Data must already be set, as
            // GetCellView does.
            UpdateAchievementItem(data);
        }

        public AchievementCellModel Data
        {
            get
            {
                return data;
            }

            set
            {
                data = value;
            }
        }

    }
}
