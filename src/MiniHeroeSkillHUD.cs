/*
 * Shows one mini-hero skill as a cell in an EnhancedScroller list, redrawn from the skill stored
 * through Data whenever the scroller calls RefreshCellView. UpdateInfoPanel sets the name,
 * description, sprite, tint, lock icon, localized buy label and cost text. It also sets the buy
 * button's visibility and interactable flag from the skill's evolve, unlocked and active flags and
 * from the player's coins. The buy button's handler passes the stored skill's id and cost to the
 * miniHeroeSkillClicked delegate, so Data must be set before the button is pressed.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using com.garlator.model.skill.miniheroe;
using com.garlator.util.languaje;
using com.garlator.model.player;

namespace com.garlator
{
    public class MiniHeroeSkillHUD : EnhancedScrollerCellView
    {
        /// <summary>
        /// Skill this cell displays. It is set through Data and read by RefreshCellView and
        /// OnBuySkillButtonPressed, so it must be assigned before either runs.
        /// </summary>
        MiniHeroeSkill data;

        public Image skillImage;

        public Text skillName;
        public Text skillDescription;

        public Button buySkillButton;
        public Text buySkillButtonLabel;
        public Text skillCostText;

        public Image lockImage;

        /// <summary>
        /// Overwritten in Awake by the CanvasGroup on buySkillButton whenever the button is
        /// assigned. HideActionButton and ShowActionButton only change its alpha, so a hidden
        /// button keeps whatever interactable state UpdateInfoPanel gives it.
        /// </summary>
        public CanvasGroup buySkillButtonCanvasGroup;

        public OnMiniHeroeSkillClicked miniHeroeSkillClicked;

        /// <summary>
        /// Half-alpha tint that dims the skill image for locked skills and for unlocked skills that
        /// are neither active nor evolve skills.
        /// </summary>
        Color transparentColor = new Color(1, 1, 1, 0.5f);
        Color normalColor = new Color(1, 1, 1, 1f);

        void Awake()
        {
            if(buySkillButton != null)
            {
                buySkillButtonCanvasGroup = buySkillButton.GetComponent<CanvasGroup>();
            }
        }


        // Update is called once per frame
        void Update()
        {

        }

        public void UpdateInfoPanel(MiniHeroeSkill mhSkill)
        {
            // Evolve skills show the bare name and start with the button hidden. A locked evolve
            // skill gets the button shown again further down, because the locked branch calls
            // ShowActionButton.
            if (mhSkill.IsEvolveSkill())
            {
                skillName.text = mhSkill.SkillName;
                HideActionButton();
            }
            else
            {
                // The localized pattern receives UnlockedAtLevel as argument 0 and SkillName as
                // argument 1.
                skillName.text = string.Format(LanguajeManager.Instance.GetText("miniheroe.panel.full.skills.name"),mhSkill.UnlockedAtLevel,mhSkill.SkillName);
                ShowActionButton();
            }
            skillDescription.text = mhSkill.SkillDescription;

            

            

            if (mhSkill.IsUnlocked)
            {
                if (lockImage != null && lockImage.enabled)
                {
                    lockImage.enabled = false;
                }


                // Among unlocked skills, an active skill also hides the buy button, and an active
                // or evolve skill shows SkillLockedSprite at full alpha.
                if (mhSkill.SkillActive)
                {
                    skillImage.color = normalColor;
                    skillImage.sprite = mhSkill.SkillLockedSprite;
                    HideActionButton();
                }
                else if (mhSkill.IsEvolveSkill())
                {
                    skillImage.sprite = mhSkill.SkillLockedSprite;
                    skillImage.color = normalColor;
                }
                else
                {
                    skillImage.sprite = mhSkill.SkillUnlockedSprite;
                    skillImage.color = transparentColor;
                }
            }
            else
            {
                
                skillImage.sprite = mhSkill.SkillUnlockedSprite;
                skillImage.color = transparentColor;
                if (lockImage != null && !lockImage.enabled)
                {
                    lockImage.enabled = true;
                }
                ShowActionButton();
            }

            buySkillButtonLabel.text = LanguajeManager.Instance.GetText("bank.item.button.buy");
            skillCostText.text = CurrencyHelper.instance.ConvertCurrency(mhSkill.SkillCost,false);

            

            // Interactable is only touched when a Player instance exists. An unlocked, affordable
            // skill enables the button unless the skill is active, in which case the button keeps
            // its previous value; any other case disables it. For example, 100 coins against a
            // cost of 150 fails the check, so the button is disabled.
            if (Player.instance != null)
            {
                if (mhSkill.IsUnlocked && Player.instance.Coins >= mhSkill.SkillCost)
                {
                    if(!mhSkill.SkillActive)
                    {
                        buySkillButton.interactable = true;
                    }
                    
                }
                else
                {
                    buySkillButton.interactable = false;
                }
            }
        }

        /// <summary>
        /// Invokes the delegate only if one is attached, using the stored data rather than the last
        /// skill passed to UpdateInfoPanel.
        /// </summary>
        public void OnBuySkillButtonPressed()
        {
            if (miniHeroeSkillClicked != null)
            {
                miniHeroeSkillClicked(data.SkillId,data.SkillCost);
            }
        }


        public override void RefreshCellView()
        {

            UpdateInfoPanel(data);
        }

        public MiniHeroeSkill Data { get { return data; } set { data = value; } }

        public void HideActionButton()
        {
            if(buySkillButtonCanvasGroup != null)
            {
                buySkillButtonCanvasGroup.alpha = 0.0f;
            }
        }

        public void ShowActionButton()
        {
            if (buySkillButtonCanvasGroup != null)
            {
                buySkillButtonCanvasGroup.alpha = 1.0f;
            }
        }
    }
}
