/*
 * Drives a player skill's action button from a PlayerSkill's state. Awake hides every part of the
 * button. Each UpdateSkillButtonInfo call then shows or hides the name, timers, socket and button,
 * and sets the image's fill, tint and interactable flag. The choice depends on whether the skill
 * is unlocked and whether it is ACTIVE, RELOADING, IDLE or BLOQUED. Timers are shown as mm:ss,
 * converted from seconds through the shared rechargeTime field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.skill.player;

namespace com.garlator
{
    public class PlayerSkillButtonInfo : MonoBehaviour
    {
        /// <summary>
        /// Scratch value reused for both the active duration and the recharge countdown, rebuilt
        /// from seconds before each mm:ss format.
        /// </summary>
        TimeSpan rechargeTime;

        public Button skillActionButton;

        public Text skillName;
        public Text skillDurationTime;
        public Text skillRechargeTime;

        public Image socketImage;

        Image skillImage;

        Color skillNormalColor = new Color(1, 1, 1, 1);
        Color skillTrasnparentColor = new Color(1, 1, 1, 1);

        void Awake()
        {
            // The skill image is the Image on this same GameObject. Every serialized reference
            // below is disabled without a check, so all of them must be assigned before Awake
            // runs.
            skillImage = GetComponent<Image>();
            skillImage.fillAmount = 1;
            skillName.enabled = false;
            skillRechargeTime.enabled = false;
            skillDurationTime.enabled = false;
            skillActionButton.enabled = false;
            skillImage.enabled = false;
            socketImage.enabled = false;
        }

        public void UpdateSkillButtonInfo(PlayerSkill playerSkillScript)
        {
            if (playerSkillScript.SkillUnlocked)
            {
                // The name text is filled but stays disabled in every branch of this method.
                skillName.enabled = false;
                skillName.text = playerSkillScript.SkillName;
                skillActionButton.enabled = true;
                skillImage.enabled = true;
                socketImage.enabled = true;

                if (playerSkillScript.SkillState == PlayerSkill.PlayerSkillState.ACTIVE)
                {
                    skillRechargeTime.enabled = false;
                    skillDurationTime.enabled = true;
                    rechargeTime = TimeSpan.FromSeconds(playerSkillScript.SkillDurationTimeInternal);
                    // Minutes and Seconds are TimeSpan components, so 75 seconds shows as 01:15.
                    skillDurationTime.text = string.Format("{0:00}:{1:00}", rechargeTime.Minutes, rechargeTime.Seconds);
                    // Fill is the ratio of SkillDurationTimeInternal to GetDurationTime(), so 15
                    // over 30 gives 0.5. The float cast keeps this from being integer division.
                    skillImage.fillAmount = playerSkillScript.SkillDurationTimeInternal / ((float)playerSkillScript.GetDurationTime());
                    skillImage.color = skillNormalColor;
                    skillActionButton.interactable = false;
                }
                else if (playerSkillScript.SkillState == PlayerSkill.PlayerSkillState.RELOADING)
                {
                    skillRechargeTime.enabled = true;
                    skillDurationTime.enabled = false;
                    rechargeTime = TimeSpan.FromSeconds(playerSkillScript.SkillCurrentRechargeTime);
                    skillRechargeTime.text = string.Format("{0:00}:{1:00}", rechargeTime.Minutes, rechargeTime.Seconds);
                    // Fill grows as the recharge runs down. With 20 of 80 seconds left, 1 - 20/80
                    // gives 0.75.
                    skillImage.fillAmount = (1.0f - (playerSkillScript.SkillCurrentRechargeTime / ((float)playerSkillScript.GetRechargeTime())));
                    skillActionButton.interactable = false;
                    skillImage.color = skillTrasnparentColor;
                }
                else if (playerSkillScript.SkillState == PlayerSkill.PlayerSkillState.IDLE)
                {
                    skillRechargeTime.enabled = false;
                    skillDurationTime.enabled = false;
                    skillImage.fillAmount = 1;
                    skillActionButton.interactable = true;
                    skillImage.color = skillNormalColor;
                }
                else if (playerSkillScript.SkillState == PlayerSkill.PlayerSkillState.BLOQUED)
                {
                    rechargeTime = TimeSpan.FromSeconds(playerSkillScript.SkillCurrentRechargeTime);

                    // A remaining recharge under one second has Minutes and Seconds both 0, so 0.5
                    // seconds hides the timer and resets the fill to full. While time remains, the
                    // fill keeps its previous value; the else-if below matches every case the
                    // first test rejects.
                    if (rechargeTime.Minutes > 0 || rechargeTime.Seconds > 0)
                    {
                        skillRechargeTime.text = string.Format("{0:00}:{1:00}", rechargeTime.Minutes, rechargeTime.Seconds);
                        skillRechargeTime.enabled = true;
                    }
                    else if (rechargeTime.Minutes <= 0 && rechargeTime.Seconds <= 0)
                    {
                        skillRechargeTime.enabled = false;
                        skillImage.fillAmount = 1;
                    }
                    skillDurationTime.enabled = false;
                    skillActionButton.interactable = false;
                    skillImage.color = skillTrasnparentColor;
                }
            }
            else
            {
                // Locked skills hide every part of the button and reset the tint to normal.
                skillName.enabled = false;
                skillRechargeTime.enabled = false;
                skillDurationTime.enabled = false;
                skillActionButton.enabled = false;
                socketImage.enabled = false;
                skillImage.enabled = false;
                skillImage.color = skillNormalColor;
            }
        }

        /// <summary>
        /// Exposes the cached image so other code can read or replace the Image this class fills
        /// and tints.
        /// </summary>
        public Image SkillImage { get { return skillImage; } set { skillImage = value; } }
    }
}
