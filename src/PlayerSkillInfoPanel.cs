/*
 * Scroller cell that draws either a buyable player skill or the player's own level-up entry,
 * chosen by whichever SetData overload ran last. RefreshCellView passes that data to the matching
 * UpdateInfoPanel, which reads costs and levels from it and from the Player, LanguajeManager and
 * CurrencyHelper singletons to fill labels and set button states. Click handlers raise whichever
 * callback delegate is assigned, skill delegates first, and play a sound. For the player entry,
 * repeated upgrade clicks reveal x10 and x100 buttons on a timer that Update counts down and
 * HideExtraActionButtons clears.
 */
using EnhancedUI.EnhancedScroller;
using com.garlator.model;
using com.garlator.model.player;
using com.garlator.model.skill.player;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class PlayerSkillInfoPanel : EnhancedScrollerCellView
    {
        private const string TEN_TIMES = "x10";
        private const string HUNDRED_TIMES = "x100";
        private PlayerSkill playerSkillData;
        private Player playerData;

        #region Skill_Player
        public Text skillNameText;
        public Text skillDescriptionText;
        public Text skillLevelText;
        public Text skillUnlockLevelText;
        public Button actionButton;
        public Image currencyImage;
        public Text actionButtonLabelText;
        public Text actionButtonNextLevelCostText;
        public Text actionButtonNextFactorText;

        /// <summary>
        /// Cached by the skill overload of UpdateInfoPanel and compared with Player.instance to
        /// decide the lock icon and whether the action button is interactable.
        /// </summary>
        private int unlockedAtLevel;
        private double upgradeCost;
        private bool unlocked;
        public Image lockIcon;
        public Image newIcon;
        public Image avatarIcon;

        public Button skillDescriptionButton;
        public Image skillDescriptionButtonImage;

        public OnPlayerSkillActionButtonClicked playerSkillActionButtonClicked;
        public OnPlayerSkillInfoButtonClicked playerSkillInfoButtonClicked;

        public OnPlayerActionButtonClicked playerActionButtonClicked;
        public OnPlayerInfoButtonClicked playerInfoButtonClicked;
        public OnPlayerTenTimesButtonClicked tenTimesButtonClicked;
        public OnPlayerHundredTimesButtonClicked hundredTimesButtonClicked;

        //Internals
        private int actionButtonTimesClicked;
        /// <summary>
        /// Show and hide null-check these buttons, but UpdateInfoPanel for the player sets their
        /// interactable state and cost texts directly, so player cells need them assigned.
        /// </summary>
        public Button tenTimesButton;
        public Button oneHundredTimesButton;
        public Text tenTimesButtonNextLevelCostText;
        public Text tenTimesButtonNextDamageText;
        public Text tenTimesButtonLabelText;
        public Text hundredTimesButtonNextLevelCostText;
        public Text hundredTimesButtonNextDamageText;
        public Text hundredTimesButtonLabelText;
        /// <summary>
        /// Seconds left before the extra buttons hide again, counted down in Update only while
        /// showButtons is true; the private click counter above is reset together with both by
        /// HideExtraActionButtons.
        /// </summary>
        private float buttonTimer;
        private bool showButtons;
        #endregion

        public Image pricePanelImage;

        /// <summary>
        /// A cell turned off mid-countdown comes back with the extra buttons hidden and the click
        /// count at zero, since Update does not run while disabled and could not hide them itself.
        /// </summary>
        void OnDisable()
        {
            HideExtraActionButtons();
        }

        void Awake()
        {

        }

        /// <summary>
        /// The check is &gt;= 0, so the buttons hide on the first frame the timer goes negative;
        /// starting from 3 that is just over three seconds.
        /// </summary>
        void Update()
        {
            if (showButtons)
            {
                if (buttonTimer >= 0)
                {
                    buttonTimer -= Time.deltaTime;
                }
                else
                {
                    showButtons = false;
                    HideExtraActionButtons();
                }
            }
        }

        #region Skill_Player
        public void UpdateInfoPanel(PlayerSkill skillScript)
        {
            //Set panel information
            upgradeCost = (!skillScript.SkillUnlocked) ? skillScript.SkillBaseCost : skillScript.SkillNextLevelCost;
            // These cached values, with upgradeCost just above (base cost while locked, next-level
            // cost once unlocked), drive the lock icon and action button state further down.
            unlockedAtLevel = skillScript.SkillUnlockedLevel;
            unlocked = skillScript.SkillUnlocked;
            skillNameText.text = LanguajeManager.Instance.GetPlayerSkillText(skillScript.SkillName);
            // The localized description is a format template whose {0} receives the skill factor
            // as converted by CurrencyHelper.
            skillDescriptionText.text = string.Format(LanguajeManager.Instance.GetPlayerSkillText(skillScript.SkillDescription), CurrencyHelper.instance.ConvertCurrency(skillScript.GetSkillFactorToShow(), false));
            // RESET skills have no level, cost or factor to show: those labels are cleared, the
            // button reads restart and the currency icon is hidden; the unlock-stage hint still
            // appears only while the level is 0 or less and the skill is not unlocked.
            if (skillScript.SkillType == PlayerSkill.PlayerSkillType.RESET)
            {
                if (skillScript.SkillLevel <= 0 && !skillScript.SkillUnlocked)
                {
                    skillUnlockLevelText.gameObject.SetActive(true);
                    skillUnlockLevelText.text = string.Format(LanguajeManager.Instance.GetText("player.panel.skill.unlocked.stage"), skillScript.SkillUnlockedLevel);
                }
                else
                {
                    skillUnlockLevelText.gameObject.SetActive(false);
                }

                skillLevelText.text = string.Empty;
                actionButtonNextLevelCostText.text = string.Empty;
                actionButtonNextFactorText.text = string.Empty;
                actionButtonLabelText.text = LanguajeManager.Instance.GetText("player.panel.skill.button.restart");
                currencyImage.enabled = false;
            }
            else
            {
                currencyImage.enabled = true;
                // Other skills show the unlock-stage hint under the same condition; otherwise the
                // hint hides and the level line reads the localized level word followed by the
                // number.
                if (skillScript.SkillLevel <= 0 && !skillScript.SkillUnlocked)
                {
                    skillLevelText.text = string.Empty;
                    skillUnlockLevelText.gameObject.SetActive(true);
                    skillUnlockLevelText.text = string.Format(LanguajeManager.Instance.GetText("player.panel.skill.unlocked.stage"), skillScript.SkillUnlockedLevel);
                }
                else
                {
                    skillUnlockLevelText.gameObject.SetActive(false);
                    skillLevelText.text = string.Format("{0} {1}", LanguajeManager.Instance.GetText("commons.level.full"), skillScript.SkillLevel);
                }

                // Below max level the cost text mirrors upgradeCost, and the +difference factor
                // and next-level label appear only once unlocked, the buy label before that; at
                // max level cost and factor are cleared and the label reads MAX.
                if (!skillScript.IsAtMaxLevel())
                {
                    currencyImage.enabled = true;
                    actionButtonNextLevelCostText.text = (skillScript.SkillUnlocked) ? CurrencyHelper.instance.ConvertCurrency(skillScript.SkillNextLevelCost, true) : CurrencyHelper.instance.ConvertCurrency(skillScript.SkillBaseCost, true);
                    actionButtonNextFactorText.text = 
                        (skillScript.SkillUnlocked) ? string.Format("+{0}", CurrencyHelper.instance.ConvertCurrency(skillScript.GetSkillFactorDiferenceToShow(), false)) : string.Empty;
                    actionButtonLabelText.text = (skillScript.SkillUnlocked) ? LanguajeManager.Instance.GetText("commons.next.level") : LanguajeManager.Instance.GetText("commons.buy");
                }
                else
                {
                    currencyImage.enabled = false;
                    actionButtonNextLevelCostText.text = string.Empty;
                    actionButtonNextFactorText.text = string.Empty;
                    actionButtonLabelText.text = "MAX";
                }
            }

            //Set buyButton state based on criteria
            if (unlockedAtLevel <= Player.instance.Level)
            {
                //Disable lock if we can buy it
                lockIcon.enabled = false;
                // Reached only when Player.instance.Level is at least unlockedAtLevel; the button
                // is then interactable only if coins cover upgradeCost and the skill is not maxed.
                // With unlock level 5, player level 7 and 100 coins, a cost of 80 enables it and
                // 120 does not.
                if (upgradeCost <= Player.instance.Coins)
                {
                    if (!skillScript.IsAtMaxLevel())
                    {
                        actionButton.interactable = true;
                    }
                    else
                    {
                        actionButton.interactable = false;
                    }
                }
                else
                {
                    actionButton.interactable = false;
                }

                // The new icon marks skills whose level requirement is met but which are not yet
                // unlocked.
                if (!unlocked)
                {
                    newIcon.enabled = true;
                }
                else
                {
                    newIcon.enabled = false;
                }

            }
            else
            {
                // Below the unlock level the lock shows, the new icon hides and the button stays
                // off whatever the coins.
                lockIcon.enabled = true;
                newIcon.enabled = false;
                actionButton.interactable = false;
            }

            //Check for custom game object
            if (skillDescriptionButton != null)
            {
                // The avatar sprite is swapped only in cells with a description button assigned:
                // the enabled image once the skill is unlocked, the disabled one before.
                if (skillScript.SkillUnlocked)
                {
                    avatarIcon.sprite = skillScript.skillEnabledImage;
                }
                else
                {
                    avatarIcon.sprite = skillScript.skillDisabledImage;
                }
            }

            // Every skill refresh hides the extra buttons and zeroes the click counter, since they
            // belong only to the player entry.
            HideExtraActionButtons();
        }

        #endregion

        /// <summary>
        /// Fills the cell for the player entry: the unlock-level label is reused for level and
        /// current damage, and the lock never shows. The non-max path does not call
        /// HideExtraActionButtons, so a refresh leaves revealed x10 and x100 buttons, their
        /// countdown and the click count as they were.
        /// </summary>
        public void UpdateInfoPanel(Player playerScript)
        {
            skillNameText.text = playerScript.PlayerName;
            skillLevelText.text = string.Empty;
            skillUnlockLevelText.gameObject.SetActive(true);
            // Four parts joined by spaces: level word, level number, short damage word and
            // converted current damage.
            skillUnlockLevelText.text = string.Format("{0} {1} {2} {3}",
                                                      LanguajeManager.Instance.GetText("commons.level.full"),
                                                      playerScript.Level, LanguajeManager.Instance.GetText("commons.damage.short"),
                                                      CurrencyHelper.instance.ConvertCurrency(playerScript.GetCurrentDamage(), true));
            skillDescriptionText.text = string.Empty;
            avatarIcon.sprite = playerScript.playerSprite;

            lockIcon.enabled = false;
            newIcon.enabled = playerScript.HasNewContent;

            if (!playerScript.IsAtMaxLevel())
            {
                actionButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(playerScript.NextLevelCost, true);
                // The gain is damage at the next level minus current damage, e.g. 150 next and 120
                // now gives 30 in the localized template.
                actionButtonNextFactorText.text = string.Format(LanguajeManager.Instance.GetText("commons.gpt.label"), CurrencyHelper.instance.ConvertCurrency(playerScript.GetNextLevelDamage() - playerScript.GetCurrentDamage(), true));
                // Totals for buying the next 10 and 100 levels, shown on the extra buttons and
                // compared with coins below.
                double tenTimesCost = playerScript.ComputeCostForNextLevels(10);
                double hundredTimesCost = playerScript.ComputeCostForNextLevels(100);
                tenTimesButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(tenTimesCost, true);
                hundredTimesButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(hundredTimesCost, true);
                // If coins cannot pay even one level, all three buttons are off; otherwise each
                // multi-level button is enabled only when coins cover its own total. With next
                // cost 50, ten-level cost 700, hundred-level cost 90000 and 1000 coins, upgrade
                // and x10 are enabled and x100 is not.
                if (playerScript.Coins < playerScript.NextLevelCost)
                {
                    actionButton.interactable = false;
                    tenTimesButton.interactable = false;
                    oneHundredTimesButton.interactable = false;
                }
                else
                {
                    actionButton.interactable = true;
                    if (playerScript.Coins < tenTimesCost)
                    {
                        tenTimesButton.interactable = false;
                    }
                    else
                    {
                        tenTimesButton.interactable = true;
                    }

                    if (playerScript.Coins < hundredTimesCost)
                    {
                        oneHundredTimesButton.interactable = false;
                    }
                    else
                    {
                        oneHundredTimesButton.interactable = true;
                    }
                }

                actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.upgrade");
            }
            else
            {
                actionButtonNextLevelCostText.text = string.Empty;
                actionButtonNextFactorText.text = string.Empty;
                currencyImage.enabled = false;
                actionButton.interactable = false;
                actionButtonLabelText.text = "MAX";
                // Hiding here also resets the click counter and timer, so a maxed player cannot
                // reveal the extra buttons from this refresh.
                HideExtraActionButtons();
            }
        }

        public void SetButtonClickListener(IShopButton theButtonListener)
        {
        }

        /// <summary>
        /// The skill delegate wins when both kinds are assigned, and its branch reads
        /// playerSkillData.SkillId, so it needs SetData(PlayerSkill) first. The player branch
        /// invokes with 0 and then counts the click toward revealing the extra buttons. The
        /// level-up sound plays even when no delegate is assigned.
        /// </summary>
        public void OnActionButtonClick()
        {
            if (playerSkillActionButtonClicked != null)
            {
                playerSkillActionButtonClicked.Invoke(playerSkillData.SkillId);
            }
            else if (playerActionButtonClicked != null)
            {
                playerActionButtonClicked.Invoke(0);
                UpdateExtraActionButtons();
            }

            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayLevelUpSFX();
            }
        }

        /// <summary>
        /// Same delegate precedence and SkillId requirement as the action button, but without click
        /// counting and with the plain button sound.
        /// </summary>
        public void OnInfoButtonClick()
        {
            if (playerSkillInfoButtonClicked != null)
            {
                playerSkillInfoButtonClicked.Invoke(playerSkillData.SkillId);
            }
            else if (playerInfoButtonClicked != null)
            {
                playerInfoButtonClicked.Invoke(0);
            }

            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayButtonSFX();
            }
        }

        /// <summary>
        /// The callback fires only when the cell holds a player, yet the sound and click counting
        /// run regardless; clicks here count too, so each one after the fifth restarts the
        /// three-second window and keeps the buttons visible.
        /// </summary>
        public void OnTenTimesButtonClick()
        {
            if (playerData != null)
            {
                if (tenTimesButtonClicked != null)
                {
                    tenTimesButtonClicked.Invoke(0);
                }
            }

            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayLevelUpSFX();
            }

            UpdateExtraActionButtons();
        }

        /// <summary>
        /// Same flow as the ten-times handler, raising the hundred-times callback instead.
        /// </summary>
        public void OnHundredTimesButtonClick()
        {
            if (playerData != null)
            {
                if (hundredTimesButtonClicked != null)
                {
                    hundredTimesButtonClicked.Invoke(0);
                }
            }

            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayLevelUpSFX();
            }

            UpdateExtraActionButtons();
        }

        /// <summary>
        /// Each overload clears the other reference, so RefreshCellView and the extra-button logic
        /// see exactly one kind of data.
        /// </summary>
        public void SetData(PlayerSkill entityData)
        {
            playerSkillData = entityData;
            playerData = null;
        }

        public void SetData(Player entityData)
        {
            playerSkillData = null;
            playerData = entityData;
        }

        /// <summary>
        /// Skill data takes precedence; with neither set, nothing is redrawn.
        /// </summary>
        public override void RefreshCellView()
        {
            if (playerSkillData != null)
            {
                UpdateInfoPanel(playerSkillData);
            }
            else if (playerData != null)
            {
                UpdateInfoPanel(playerData);
            }
        }

        /// <summary>
        /// Shows the extra buttons only for a player below max level; the timer is started by
        /// UpdateExtraActionButtons, not here.
        /// </summary>
        public void ShowExtraActionButtons()
        {
            if (playerData != null)
            {
                if (!playerData.IsAtMaxLevel())
                {
                    if (tenTimesButton != null)
                    {
                        tenTimesButton.gameObject.SetActive(true);
                    }

                    if (oneHundredTimesButton != null)
                    {
                        oneHundredTimesButton.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Also zeroes the click counter and timer and clears showButtons, so Update stops counting
        /// down and the next reveal needs five fresh clicks.
        /// </summary>
        public void HideExtraActionButtons()
        {
            if (tenTimesButton != null)
            {
                tenTimesButton.gameObject.SetActive(false);
            }

            if (oneHundredTimesButton != null)
            {
                oneHundredTimesButton.gameObject.SetActive(false);
            }

            actionButtonTimesClicked = 0;
            buttonTimer = 0;
            showButtons = false;
        }

        /// <summary>
        /// Counts clicks only for the player entry, and the counter is not reset on reveal: clicks
        /// at 0, 1, 2, 3 and 4 seconds show the buttons at 4 s with a 3 second timer, and a sixth
        /// click at 6 s resets it so they hide at about 9 s.
        /// </summary>
        private void UpdateExtraActionButtons()
        {
            if (playerData != null)
            {
                actionButtonTimesClicked++;
                if (actionButtonTimesClicked >= 5)
                {
                    ShowExtraActionButtons();
                    buttonTimer = 3;
                    showButtons = true;
                }
            }
        }
    }
}
