/*
 * Shows a popup describing one player skill. ShowPanel activates the panel and its background and
 * registers the popup with PopupManager, and HidePanel undoes all three steps. OnHidePopup, the
 * IPopup member, closes the popup through HidePanel. UpdateSkillInfoPanel fills the texts with the
 * localized name, description, unlock-stage hint or next-level bonus, level, duration and
 * cooldown, and picks the enabled or disabled sprite. For RESET skills it blanks the timing texts
 * and fades the detail section out through a CanvasGroup fetched in Awake.
 */
using UnityEngine;
using com.garlator.ui;
using com.garlator.model.skill.player;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator
{
    public class PlayerSkillDescription : MonoBehaviour, IPopup
    {
        public GameObject descriptionPanel;
        public Button backgound;
        public Text skillNameText;
        public Text skillDescriptionText;
        public Text skillLevelText;

        public Text skillUnlockedAtLevel;

        public Text skillNextLevelValueText;

        public Text skillDurationTimeText;
        public Text skillRechargeTimeText;

        public Image skillImage;

        public GameObject skillDescriptionPanel;

        /// <summary>
        /// Fetched from skillDescriptionPanel in Awake. It stays null when that panel is
        /// unassigned, which makes ShowSkillDescription and HideSkillDescription do nothing.
        /// </summary>
        CanvasGroup skillDescriptionCanvas;

        void Awake()
        {
            if(skillDescriptionPanel != null)
            {
                skillDescriptionCanvas = skillDescriptionPanel.GetComponent<CanvasGroup>();
            }
        }


        /// <summary>
        /// A null skill leaves every field as it was.
        /// </summary>
        public void UpdateSkillInfoPanel(PlayerSkill skillScript)
        {
            if (skillScript != null)
            {
                skillNameText.text = LanguajeManager.Instance.GetPlayerSkillText(skillScript.SkillName);
                skillDescriptionText.text = LanguajeManager.Instance.GetPlayerSkillText(skillScript.SkillFullDescription);

                // Locked skills get the unlock stage filled into the localized pattern; unlocked
                // skills get an empty string.
                skillUnlockedAtLevel.text = (!skillScript.SkillUnlocked) ? string.Format(LanguajeManager.Instance.GetText("player.panel.skill.unlocked.stage"), skillScript.SkillUnlockedLevel) : string.Empty;

                // The next-level bonus, formatted through CurrencyHelper, appears only for
                // unlocked skills below max level. Locked or maxed skills get an empty string.
                if (!skillScript.IsAtMaxLevel())
                {
                    skillNextLevelValueText.text = (!skillScript.SkillUnlocked) ? string.Empty : string.Format(LanguajeManager.Instance.GetText("player.panel.skill.unlocked.next.level"),
                       CurrencyHelper.instance.ConvertCurrency(skillScript.GetSkillFactorDiferenceToShow(),false));
                }
                else
                {
                    skillNextLevelValueText.text = string.Empty;
                }

                // Exactly one of the two lines is active: the unlock hint for locked skills, or
                // the next-level line for unlocked ones, even when that line is empty at max
                // level.
                if (skillScript.SkillUnlocked)
                {
                    skillUnlockedAtLevel.gameObject.SetActive(false);
                    skillNextLevelValueText.gameObject.SetActive(true);
                }
                else
                {
                    skillUnlockedAtLevel.gameObject.SetActive(true);
                    skillNextLevelValueText.gameObject.SetActive(false);
                }

                

                if (skillImage != null)
                {
                    skillImage.sprite = (!skillScript.SkillUnlocked) ? skillScript.skillDisabledImage : skillScript.skillEnabledImage;
                }

                // RESET skills blank the level and timing texts and fade out the detail section.
                // The level text's active state is left as it was.
                if (skillScript.SkillType == PlayerSkill.PlayerSkillType.RESET)
                {
                    skillLevelText.text = string.Empty;
                    skillDurationTimeText.text = string.Empty;
                    skillRechargeTimeText.text = string.Empty;
                    HideSkillDescription();
                }
                else
                {

                    // Level 0 hides the level line instead of showing it.
                    if (skillScript.SkillLevel > 0)
                    {
                        skillLevelText.gameObject.SetActive(true);
                        skillLevelText.text = string.Format("{0} {1}", LanguajeManager.Instance.GetText("commons.level.full"), skillScript.SkillLevel);
                    }
                    else
                    {
                        skillLevelText.gameObject.SetActive(false);
                    }

                    // The localized patterns receive the raw numbers from GetDurationTime and
                    // GetRechargeTime as argument 0.
                    skillDurationTimeText.text = string.Format(LanguajeManager.Instance.GetText("player.panel.skill.duration"), skillScript.GetDurationTime());
                    skillRechargeTimeText.text = string.Format(LanguajeManager.Instance.GetText("player.panel.skill.coolDown"), skillScript.GetRechargeTime());
                    ShowSkillDescription();
                }


            }

        }

        public void ShowPanel()
        {
            if (descriptionPanel != null)
            {
                descriptionPanel.SetActive(true);
            }
            // HidePanel removes this same registration with RemovePopup.
            PopupManager.Instance.AddPopup(this);
            ShowBackground();
        }

        public void HidePanel()
        {
            if (descriptionPanel != null)
            {
                descriptionPanel.SetActive(false);
            }
            PopupManager.Instance.RemovePopup(this);
            HideBackground();
        }

        private void ShowBackground()
        {
            if (backgound != null)
            {
                backgound.gameObject.SetActive(true);
            }
        }

        private void HideBackground()
        {
            if (backgound != null)
            {
                backgound.gameObject.SetActive(false);
            }
        }

        private void ShowSkillDescription()
        {
            // Alpha is only switched when it is exactly 0 or 1, so a group left at another alpha,
            // such as 0.5, is not changed.
            if (skillDescriptionCanvas != null && skillDescriptionCanvas.alpha == 0.0f)
            {
                skillDescriptionCanvas.alpha = 1.0f;
            }
        }

        private void HideSkillDescription()
        {
            if (skillDescriptionCanvas != null && skillDescriptionCanvas.alpha == 1.0f)
            {
                skillDescriptionCanvas.alpha = 0.0f;
            }
        }

        /// <summary>
        /// Close request from the IPopup contract; runs the same steps as HidePanel.
        /// </summary>
        public void OnHidePopup()
        {
            HidePanel();
        }


    }
}
