/*
 * Draws one scroller row for a mini hero and turns its button presses into callbacks. The scroller
 * calls RefreshCellView, which copies the id and unlock flag from Data and passes Data to
 * UpdateInfoPanel. That method picks one of three layouts from the hero's state (dead, normal or
 * locked) and sets labels, icons, skill slots, the progress bar, and which buttons the player's
 * coins allow. Click handlers forward the hero id through the public delegates, play a sound and
 * count presses. After enough presses the x10 and x100 buttons appear, and Update hides them again
 * when a short timer runs out. Data must be set before any refresh or click, because both read it.
 */
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using UnityEngine;
using com.garlator.model.miniheroe;
using com.garlator.model.manager;
using com.garlator.model.player;

namespace com.garlator
{
    /// <summary>
    /// A reusable cell view. The same instance is redrawn for different heroes, so every branch of
    /// UpdateInfoPanel sets its own icons and panels explicitly rather than relying on what a
    /// previous hero left behind.
    /// </summary>
    public class MinHeroeInfoPanel : EnhancedScrollerCellView
    {
        /// <summary>
        /// Captions for the bulk-upgrade buttons. UpdateInfoPanel shows them only for unlocked
        /// heroes and leaves them empty otherwise.
        /// </summary>
        private const string TEN_TIMES = "x10";
        private const string HUNDRED_TIMES = "x100";
        /// <summary>
        /// Shown in place of the formatted share whenever the hero's share of total damage is under
        /// 1 percent, so tiny shares never appear as "(0%)".
        /// </summary>
        private const string ONE_PERCENT = "(<1%)";
        private const string MAX = "MAX";
        private const string QUESTIONS = "???";

        /// <summary>
        /// Opaque white leaves a skill sprite untinted. The half-alpha black below darkens and
        /// fades skills that are not active.
        /// </summary>
        Color skillNormalColor = new Color(1f, 1f, 1f, 1f);
        Color skillTrasnparentColor = new Color(0f, 0f, 0f, 0.5f);

        public Text miniHeroeNameText;
        public Text miniHeroeLabelLevelText;
        public Text miniHeroeLevelText;

        public Text miniHeroeLabelDamageText;
        public Text miniHeroeDamageText;
        public Text miniHeroeReviveLabelText;

        public GameObject attibutesPanel;
        public GameObject actionButtonPanel;
        public Button miniHeroeActionButton;
        public Image actionButtonCurrency;

        public Text actionButtonLabelNextLevelCostText;
        public Text actionButtonNextLevelCostText;
        public Text actionButtonLabelText;
        public Text actionButtonLabelNextDamage1Text;
        public Text actionButtonLabelNextDamage2Text;
        public Text actionButtonNextDamageText;

        public Button miniHeroeReviveButton;
        public Text reviveButtonCostText;
        public Text reviveButtonLabel;

        /// <summary>
        /// Mirrors Data's id after each RefreshCellView. The click handlers send data.MiniHeroeId
        /// instead, so this copy serves only readers of the MiniHeroeId property.
        /// </summary>
        private int miniHeroeId;
        /// <summary>
        /// The cost of the next level as of the last normal or locked refresh. In the evolve and
        /// max layouts it is not written, so it keeps its previous value.
        /// </summary>
        private double upgradeCost;
        private bool isUnlocked;

        public GameObject skillPanel;
        public Image[] skillImages;

        public GameObject nextLevelSkillPanel;
        public Text nextLevelSkillText;

        public GameObject deadPanel;
        public Image deadImage;

        public Text miniHeroeOffLineTimerText;
        /// <summary>
        /// Holds the dead hero's offline time. It is rebuilt from the hero's offline seconds on
        /// every refresh of the dead layout.
        /// </summary>
        private TimeSpan offLineTimeSpan;

        private Image backgroundImage;
        public Color normalColor;
        public Color deadColor;

        public Image newImage;
        /// <summary>
        /// The "new" marker is toggled by this group's alpha rather than by activating its object.
        /// It stays null when newImage or its CanvasGroup is missing, and then the show and hide
        /// calls do nothing.
        /// </summary>
        private CanvasGroup newImageCanvasGroup;

        public Image shieldImage;
        public Image itemImage;
        public Image newSkillIcon;
        public Image evolvedIcon;
        public Image lockIcon;

        public Image heroeImage;

        /// <summary>
        /// The hero this cell currently shows. UpdateInfoPanel reads it for coin checks even though
        /// it also receives a hero argument, so it must be assigned before any refresh.
        /// </summary>
        private MiniHeroe data;

        /// <summary>
        /// Each delegate is invoked with the hero id when its button is clicked. A null delegate
        /// means no listener, and the click then only plays a sound.
        /// </summary>
        public OnMiniHeroeActionButtonClicked actionButtonClicked;
        public OnMiniHeroeInfoButtonClicked infoButtonClicked;
        public OnMiniHeroeReviveButtonClicked reviveButtonClicked;
        public OnMiniHeroeTenTimesButtonClicked tenTimesButtonClicked;
        public OnMiniHeroeHundredTimesButtonClicked hundredTimesButtonClicked;

        /// <summary>
        /// Counts action and bulk clicks since the extra buttons were last hidden. At five clicks
        /// the x10 and x100 buttons are revealed.
        /// </summary>
        private int actionButtonTimesClicked = 0;

        public Button tenTimesButton;
        public Button oneHundredTimesButton;

        public Text tenTimesButtonNextLevelCostText;
        public Text tenTimesButtonNextDamageText;
        public Text tenTimesButtonLabelText;

        public Text hundredTimesButtonNextLevelCostText;
        public Text hundredTimesButtonNextDamageText;
        public Text hundredTimesButtonLabelText;

        /// <summary>
        /// buttonTimer counts down in seconds while showButtons is set. When it drops below zero,
        /// Update hides the extra buttons.
        /// </summary>
        private float buttonTimer;
        private bool showButtons;

        public Image progressBar;
        public Text miniHeroePercentDamageText;

        /// <summary>
        /// Caches the CanvasGroup once so the show and hide calls for the new icon only compare
        /// alpha values.
        /// </summary>
        void Awake()
        {
            if (newImage != null)
            {
                newImageCanvasGroup = newImage.GetComponent<CanvasGroup>();
            }
        }

        /// <summary>
        /// Starts each cell with the new-skill badge and the bulk buttons hidden. The background
        /// image is fetched here as well as in OnEnable.
        /// </summary>
        void Start()
        {
            backgroundImage = GetComponent<Image>();
            HideNewSkillIcon();
            HideExtraActionButtons();
        }

        /// <summary>
        /// OnEnable runs before Start on the first activation and again on every re-enable. This
        /// means backgroundImage is already set before any refresh can colour it.
        /// </summary>
        void OnEnable()
        {
            backgroundImage = GetComponent<Image>();
        }

        /// <summary>
        /// Hiding here also resets the click counter and timer, so a cell that is disabled and
        /// reused later does not start with the bulk buttons showing.
        /// </summary>
        void OnDisable()
        {
            HideExtraActionButtons();
        }

        /// <summary>
        /// Counts down the visibility window for the extra buttons. With buttonTimer at 2.0, the
        /// buttons stay visible until the timer goes negative, about two seconds later, and are
        /// then hidden in that same frame.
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

        /// <summary>
        /// Rebuilds the whole row from the hero's state. It always fills in the name, level,
        /// damage, damage share and sprite, and it sets the "new" marker from unlock status. Then
        /// exactly one of three branches runs: DEATH, NORMAL or LOCKED. Any other state leaves the
        /// rest of the row as the previous refresh left it.
        /// </summary>
        public void UpdateInfoPanel(MiniHeroe miniHeroeScript)
        {
            miniHeroeNameText.text = com.garlator.util.languaje.LanguajeManager.Instance.GetMiniHeroeText(miniHeroeScript.MiniHeroeName);
            miniHeroeLevelText.text = miniHeroeScript.Level.ToString();
            miniHeroeDamageText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.GetDamageForShop(), true);
            // The share is this hero's shop damage over the total shop damage of all mini heroes,
            // times 100. For example, 250 out of 1000 gives 25.
            var percentDamage = (miniHeroeScript.GetDamageForShop() / MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroesForShop()) * 100;
            // The "0.#" format keeps at most one decimal and drops a trailing zero: 12.34 shows as
            // "(12.3%)", 25 shows as "(25%)", and 0.6 shows as "(<1%)".
            miniHeroePercentDamageText.text = percentDamage < 1 ? ONE_PERCENT : string.Format("({0:0.#}%)", percentDamage); 
            miniHeroeLabelDamageText.text = com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.damage.heroes.short");
            miniHeroeLabelLevelText.text = com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.level.full");

            SetMiniHeroeSprite(miniHeroeScript.heroeSprite);

            // Cached so the IsUnlocked property reflects the most recent refresh. An unlocked hero
            // hides the "new" marker, and the LOCKED branch below may show it again.
            isUnlocked = miniHeroeScript.IsUnlocked();

            if (isUnlocked)
            {
                HideNewIcon();
            }
            else
            {
                ShowNewIcon();
            }

            // The dead layout swaps the upgrade button for the revive button, shows the revive
            // cost and the offline countdown, and hides the skill and attribute panels as well as
            // every status icon except the dead image.
            if (miniHeroeScript.State == MiniHeroe.MiniHeroeState.DEATH)
            {
                this.backgroundImage.color = deadColor;
                this.deadImage.gameObject.SetActive(true);
                this.shieldImage.gameObject.SetActive(false);
                this.itemImage.gameObject.SetActive(false);
                this.evolvedIcon.gameObject.SetActive(false);
                this.lockIcon.gameObject.SetActive(false);

                this.miniHeroeActionButton.gameObject.SetActive(false);
                this.miniHeroeReviveButton.gameObject.SetActive(true);
                if (reviveButtonCostText != null)
                {
                    reviveButtonCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.GetReviveCost(), false);
                }
                reviveButtonLabel.text = com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.revive");
                skillPanel.SetActive(false);
                deadPanel.SetActive(true);

                // The offline value is taken as seconds. For example, 3725 is formatted from the
                // Hours, Minutes and Seconds components as "01:02:05". Days are not part of the
                // output, so 90000 seconds shows "01:00:00".
                offLineTimeSpan = TimeSpan.FromSeconds((double)miniHeroeScript.OffLineTimeInternal);
                miniHeroeOffLineTimerText.text = string.Format("{0:00}:{1:00}:{2:00}",
                                                   offLineTimeSpan.Hours,
                                                    offLineTimeSpan.Minutes,
                                                    offLineTimeSpan.Seconds);
                miniHeroeReviveLabelText.text = com.garlator.util.languaje.LanguajeManager.Instance.GetText("miniheroe.panel.revives"); ;
                attibutesPanel.SetActive(false);
            }
            else if (miniHeroeScript.State == MiniHeroe.MiniHeroeState.NORMAL)
            {
                this.deadImage.gameObject.SetActive(false);
                attibutesPanel.SetActive(true);

                // The shield appears whenever the hero cannot take damage or has an item shield
                // active. It is hidden only when both of those conditions are clear.
                if (miniHeroeScript.CanTakeDamage && !miniHeroeScript.ItemShieldActive)
                {
                    this.shieldImage.gameObject.SetActive(false);
                }
                else
                {
                    this.shieldImage.gameObject.SetActive(true);
                }

                if (miniHeroeScript.IsWearingAnyItem())
                {
                    this.itemImage.gameObject.SetActive(true);
                }
                else
                {
                    this.itemImage.gameObject.SetActive(false);
                }

                if (miniHeroeScript.IsEvolved())
                {
                    this.evolvedIcon.gameObject.SetActive(true);
                }
                else
                {
                    this.evolvedIcon.gameObject.SetActive(false);
                }

                this.lockIcon.gameObject.SetActive(false);

                this.miniHeroeActionButton.gameObject.SetActive(true);

                // Decides what can be pressed. A hero at max level that has not evolved is checked
                // against the evolution cost. Otherwise the coins are checked against the next
                // level cost, then against the cost of 10 levels, then 100. A failed check
                // disables that button and every larger one.
                if (miniHeroeScript.IsAtMaxLevel() && !miniHeroeScript.Evolved)
                {
                    if(com.garlator.model.player.Player.instance.Coins < miniHeroeScript.ComputeEvolutionCost())
                    {
                        miniHeroeActionButton.interactable = false;
                    }
                    else
                    {
                        miniHeroeActionButton.interactable = true;
                    }
                }
                else if (com.garlator.model.player.Player.instance.Coins < data.NextLevelCost)
                {
                    this.miniHeroeActionButton.interactable = false;
                    this.tenTimesButton.interactable = false;
                    this.oneHundredTimesButton.interactable = false;
                }
                else
                {
                    this.miniHeroeActionButton.interactable = true;
                    // For example, with 500 coins, a next level costing 100 and 10 levels costing
                    // 1200, the main button is enabled while x10 and x100 are disabled. The x100
                    // cost is only checked once x10 is affordable.
                    if (com.garlator.model.player.Player.instance.Coins < data.ComputeCostForNextLevels(10))
                    {
                        this.tenTimesButton.interactable = false;
                        this.oneHundredTimesButton.interactable = false;
                    }
                    else
                    {
                        this.tenTimesButton.interactable = true;
                        if (com.garlator.model.player.Player.instance.Coins < data.ComputeCostForNextLevels(100))
                        {
                            this.oneHundredTimesButton.interactable = false;
                        }
                        else
                        {
                            this.oneHundredTimesButton.interactable = true;
                        }
                    }
                }

                this.miniHeroeReviveButton.gameObject.SetActive(false);
                this.skillPanel.gameObject.SetActive(true);

                // Sets each skill slot's sprite and tint. Only skills that are both unlocked and
                // active get the full-colour tint. Inactive or locked skills are darkened. Whether
                // a slot is visible is decided separately below.
                for (int i = 0; i < miniHeroeScript.Skills.Count - 1; i++)
                {
                    if (miniHeroeScript.Skills[i].IsUnlocked)
                    {
                        if (miniHeroeScript.Skills[i].SkillActive)
                        {
                            this.skillImages[i].sprite = miniHeroeScript.Skills[i].SkillLockedSprite;
                            this.skillImages[i].color = skillNormalColor;
                        }
                        else
                        {
                            this.skillImages[i].sprite = miniHeroeScript.Skills[i].SkillUnlockedSprite;
                            this.skillImages[i].color = skillTrasnparentColor;
                        }
                    }
                    else
                    {
                        this.skillImages[i].sprite = miniHeroeScript.Skills[i].SkillUnlockedSprite;
                        this.skillImages[i].color = skillTrasnparentColor;
                    }
                }

                // The seven slots appear as the level reaches each threshold. Heroes that are not
                // evolved use the thresholds from LEVEL_10 up to LEVEL_800, and evolved heroes use
                // LEVEL_1010 up to LEVEL_1800. skillImages must therefore hold at least seven
                // images.
                if (!miniHeroeScript.IsEvolved())
                {
                    this.skillImages[0].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_10);
                    this.skillImages[1].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_25);
                    this.skillImages[2].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_50);
                    this.skillImages[3].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_100);
                    this.skillImages[4].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_200);
                    this.skillImages[5].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_400);
                    this.skillImages[6].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_800);                    
                }
                else
                {
                    this.skillImages[0].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1010);
                    this.skillImages[1].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1025);
                    this.skillImages[2].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1050);
                    this.skillImages[3].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1100);
                    this.skillImages[4].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1200);
                    this.skillImages[5].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1400);
                    this.skillImages[6].gameObject.SetActive(miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1800);                    
                }

                this.deadPanel.gameObject.SetActive(false);
                this.backgroundImage.color = normalColor;

                // Three cases for the action button: below max level it upgrades, at max level
                // without evolution it evolves, and once evolved it is disabled and shows "MAX"
                // with no cost or currency icon.
                if (!miniHeroeScript.IsAtMaxLevel())
                {
                    this.actionButtonCurrency.enabled = true;
                    this.actionButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.NextLevelCost, true);
                    // Shows only the damage gained by the next level, meaning the next level's
                    // damage minus the current damage, inserted into the localized label's first
                    // placeholder.
                    actionButtonNextDamageText.text = string.Format(com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.dps.label"), CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.GetNextLevelDamage() - miniHeroeScript.GetDamage(), true));
                    actionButtonLabelText.text = miniHeroeScript.IsUnlocked() ? com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.next.level") : com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.hire");
                    this.upgradeCost = miniHeroeScript.NextLevelCost;

                    tenTimesButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.ComputeCostForNextLevels(10), true);
                    // A hero that is not unlocked gets empty captions on the bulk buttons, while
                    // their costs are still written.
                    tenTimesButtonLabelText.text = miniHeroeScript.IsUnlocked() ? TEN_TIMES : string.Empty;

                    hundredTimesButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.ComputeCostForNextLevels(100), true);
                    hundredTimesButtonLabelText.text = miniHeroeScript.IsUnlocked() ? HUNDRED_TIMES : string.Empty;
                }
                else if(!miniHeroeScript.Evolved)
                {
                    // In the evolve layout the cost text shows the evolution cost and the damage
                    // gain is blanked. The bulk buttons keep whatever state the checks above gave
                    // them.
                    this.actionButtonCurrency.enabled = true;
                    this.actionButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.ComputeEvolutionCost(), true);
                    actionButtonNextDamageText.text = string.Empty;
                    actionButtonLabelText.text = com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.evolve");
                }
                else
                {
                    this.actionButtonCurrency.enabled = false;
                    this.actionButtonNextLevelCostText.text = string.Empty;
                    actionButtonNextDamageText.text = string.Empty;
                    actionButtonLabelText.text = MAX;
                    miniHeroeActionButton.interactable = false;
                    // Also resets the click counter, so the bulk buttons cannot reappear for a
                    // hero with nothing left to buy.
                    HideExtraActionButtons();
                }

                // These are the bounds of the skill band the hero is currently in. They feed the
                // "next skill" label and the progress bar.
                var nextSkillLevel = GetNextSkillUnlockLevel(miniHeroeScript);
                var currentSkillLevel = GetSkillUnlockLevel(miniHeroeScript);

                // After the last skill threshold of the current tier there is no next skill to
                // announce, so the panel is hidden. Otherwise it shows the localized level label
                // above the next threshold.
                if ((miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_800 && !miniHeroeScript.IsEvolved()) ||
                    (miniHeroeScript.Level >= MiniHeroeSkillHelper.LEVEL_1800 && miniHeroeScript.IsEvolved()))
                {
                    this.nextLevelSkillPanel.gameObject.SetActive(false);
                }
                else
                {
                    this.nextLevelSkillPanel.gameObject.SetActive(true);
                    this.nextLevelSkillText.text = string.Format("{0}\n{1}", com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.level.short"), nextSkillLevel);
                }

                // When any skill is still inactive, the new-skill badge follows whether some skill
                // can be bought, and the bar shows progress through the current band. When all
                // skills are active, the bar is full and the badge is hidden.
                if (!data.HasAllSkillsActive())
                {
                    if (data.HasSkillsToBuy())
                    {
                        ShowNewSkillIcon();
                    }
                    else
                    {
                        HideNewSkillIcon();
                    }
                    if (this.progressBar != null)
                    {
                        // The fraction is how far the level sits between the two thresholds. For
                        // instance, if the current threshold were 25 and the next 50, level 30
                        // would give (30 - 25) / (50 - 25) = 0.2.
                        progressBar.fillAmount = ((float)miniHeroeScript.Level - (float)currentSkillLevel) / ((float)nextSkillLevel - (float)currentSkillLevel);
                    }                    
                }
                else
                {
                    HideNewSkillIcon();
                    if (this.progressBar != null)
                    {
                        progressBar.fillAmount = 1.0f;
                    }
                }
            }
            else if (miniHeroeScript.State == MiniHeroe.MiniHeroeState.LOCKED)
            {
                // The locked layout offers hiring. The button and the "new" marker follow whether
                // the player can pay the first level's cost, the lock icon is the only status icon
                // shown, and the bar is empty.
                if (!this.miniHeroeActionButton.isActiveAndEnabled)
                {
                    this.miniHeroeActionButton.gameObject.SetActive(true);
                }

                // The "new" marker set earlier from unlock status is overridden here. It appears
                // only when the hero is affordable, so the marker signals a hire the player can
                // make right now.
                if (com.garlator.model.player.Player.instance.Coins < data.NextLevelCost)
                {
                    this.miniHeroeActionButton.interactable = false;
                    this.HideNewIcon();
                    this.actionButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.NextLevelCost, true);
                }
                else
                {
                    this.ShowNewIcon();
                    this.miniHeroeActionButton.interactable = true;
                    this.actionButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.NextLevelCost, true);
                }

                this.actionButtonCurrency.enabled = true;

                this.miniHeroeReviveButton.gameObject.SetActive(false);
                // The state checks skip the SetActive call when the panel is already in the wanted
                // state. They do not change the final result.
                if (attibutesPanel.activeInHierarchy)
                {
                    attibutesPanel.SetActive(false);
                }
                if (!skillPanel.activeInHierarchy)
                {
                    this.skillPanel.gameObject.SetActive(true);
                }
                // Activates the skill panel but hides all seven slots and the next-skill panel,
                // leaving an empty skill row for a hero that has not been hired.
                HideSkillsImages();

                HideNewSkillIcon();
                if (this.deadPanel.activeInHierarchy)
                {
                    this.deadPanel.gameObject.SetActive(false);
                }
                this.backgroundImage.color = normalColor;
                
                actionButtonNextDamageText.text = string.Empty;
                actionButtonLabelText.text = com.garlator.util.languaje.LanguajeManager.Instance.GetText("commons.hire");
                this.upgradeCost = miniHeroeScript.NextLevelCost;

                this.deadImage.gameObject.SetActive(false);
                this.shieldImage.gameObject.SetActive(false);
                this.itemImage.gameObject.SetActive(false);
                this.evolvedIcon.gameObject.SetActive(false);
                this.lockIcon.gameObject.SetActive(true);

                if (this.progressBar != null)
                {
                    this.progressBar.fillAmount = 0f;
                }
            }
        }

        /// <summary>
        /// Returns the first threshold of the hero's tier that the level is still below. The checks
        /// run in ascending threshold order, so the constants must increase for this to hold. A
        /// level at or above LEVEL_1000 (or LEVEL_2000 when evolved) matches no branch and keeps
        /// the starting value, LEVEL_10 (or LEVEL_1010).
        /// </summary>
        static int GetNextSkillUnlockLevel(MiniHeroe miniHeroeScript)
        {
            int level = 0;
            if (!miniHeroeScript.IsEvolved())
            {
                level = MiniHeroeSkillHelper.LEVEL_10;
                if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_10)
                {
                    level = MiniHeroeSkillHelper.LEVEL_10;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_25)
                {
                    level = MiniHeroeSkillHelper.LEVEL_25;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_50)
                {
                    level = MiniHeroeSkillHelper.LEVEL_50;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_100)
                {
                    level = MiniHeroeSkillHelper.LEVEL_100;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_200)
                {
                    level = MiniHeroeSkillHelper.LEVEL_200;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_400)
                {
                    level = MiniHeroeSkillHelper.LEVEL_400;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_800)
                {
                    level = MiniHeroeSkillHelper.LEVEL_800;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1000)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1000;
                }
            }
            else
            {
                level = MiniHeroeSkillHelper.LEVEL_1010;
                if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1010)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1010;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1025)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1025;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1050)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1050;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1100)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1100;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1200)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1200;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1400)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1400;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1800)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1800;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_2000)
                {
                    level = MiniHeroeSkillHelper.LEVEL_2000;
                }
            }

            return level;
        }

        /// <summary>
        /// Returns the highest threshold of the hero's tier that the level has reached, which is
        /// the lower bound of the current band. Below LEVEL_10 the result is 0. For an evolved hero
        /// the floor is LEVEL_1000. A level past the last check keeps the starting value, 0 or
        /// LEVEL_1000.
        /// </summary>
        static int GetSkillUnlockLevel(MiniHeroe miniHeroeScript)
        {
            int level = 0;
            if (!miniHeroeScript.IsEvolved())
            {
                level = 0;
                if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_10)
                {
                    level = 0;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_25)
                {
                    level = MiniHeroeSkillHelper.LEVEL_10;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_50)
                {
                    level = MiniHeroeSkillHelper.LEVEL_25;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_100)
                {
                    level = MiniHeroeSkillHelper.LEVEL_50;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_200)
                {
                    level = MiniHeroeSkillHelper.LEVEL_100;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_400)
                {
                    level = MiniHeroeSkillHelper.LEVEL_200;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_800)
                {
                    level = MiniHeroeSkillHelper.LEVEL_400;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1000)
                {
                    level = MiniHeroeSkillHelper.LEVEL_800;
                }
            }
            else
            {
                level = MiniHeroeSkillHelper.LEVEL_1000;
                if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1010)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1000;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1025)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1010;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1050)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1025;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1100)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1050;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1200)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1100;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1400)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1200;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1800)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1400;
                }
                else if (miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_2000)
                {
                    level = MiniHeroeSkillHelper.LEVEL_1800;
                }
            }

            return level;
        }

        /// <summary>
        /// Forwards Data's id to the listener. The level-up sound plays even when no listener is
        /// attached. The press then counts toward revealing the bulk buttons.
        /// </summary>
        public void OnActionButtonClick()
        {
            if (actionButtonClicked != null)
            {
                actionButtonClicked(data.MiniHeroeId);
            }
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayLevelUpSFX();
            }
            UpdateExtraActionButtons();
        }

        /// <summary>
        /// Only unlocked heroes count presses. From the fifth press on, each further press shows
        /// the buttons again and restarts the two-second window, because the counter is not reset
        /// until the buttons are hidden.
        /// </summary>
        private void UpdateExtraActionButtons()
        {
            if (data.IsUnlocked())
            {
                actionButtonTimesClicked++;

                if (actionButtonTimesClicked >= 5)
                {
                    ShowExtraActionButtons();
                    buttonTimer = 2.0f;
                    showButtons = true;
                }
            }
        }

        /// <summary>
        /// The new-skill badge is cleared only when a listener handled the click. Opening info
        /// always hides the bulk buttons and resets their counter.
        /// </summary>
        public void OnInfoButtonClick()
        {
            if (infoButtonClicked != null)
            {
                infoButtonClicked(data.MiniHeroeId);
                HideNewSkillIcon();
            }
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayButtonSFX();
            }
            HideExtraActionButtons();
        }

        /// <summary>
        /// Forwards the revive request. Unlike the upgrade handlers, it does not count toward the
        /// bulk buttons.
        /// </summary>
        public void OnReviveButtonClick()
        {
            if (reviveButtonClicked != null)
            {
                reviveButtonClicked(data.MiniHeroeId);
            }
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayButtonSFX();
            }
        }

        /// <summary>
        /// Behaves like the action click but sends the ten-level request. The press also keeps the
        /// bulk buttons visible by restarting their timer.
        /// </summary>
        public void OnTenTimesButtonClick()
        {
            if (tenTimesButtonClicked != null)
            {
                tenTimesButtonClicked(data.MiniHeroeId);
            }
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayLevelUpSFX();
            }
            UpdateExtraActionButtons();
        }

        /// <summary>
        /// Sends the hundred-level request, plays the level-up sound and restarts the bulk-button
        /// timer in the same way as the other upgrade clicks.
        /// </summary>
        public void OnHundredTimesButtonClick()
        {
            if (hundredTimesButtonClicked != null)
            {
                hundredTimesButtonClicked(data.MiniHeroeId);
            }
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayLevelUpSFX();
            }
            UpdateExtraActionButtons();
        }

        public void SetItemClickListener(IShopButton theButtonClickListener)
        {

        }

        /// <summary>
        /// Assumes skillImages holds at least seven images.
        /// </summary>
        public void HideSkillsImages()
        {
            this.skillPanel.gameObject.SetActive(true);
            this.skillImages[0].gameObject.SetActive(false);
            this.skillImages[1].gameObject.SetActive(false);
            this.skillImages[2].gameObject.SetActive(false);
            this.skillImages[3].gameObject.SetActive(false);
            this.skillImages[4].gameObject.SetActive(false);
            this.skillImages[5].gameObject.SetActive(false);
            this.skillImages[6].gameObject.SetActive(false);
            this.nextLevelSkillPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Changes alpha only when it is exactly 0, and HideNewIcon changes it only when it is
        /// exactly 1. An alpha between those values is left untouched by both calls.
        /// </summary>
        public void ShowNewIcon()
        {
            if (newImageCanvasGroup != null && newImageCanvasGroup.alpha == 0)
            {
                newImageCanvasGroup.alpha = 1;
            }
        }

        public void HideNewIcon()
        {
            if (newImageCanvasGroup != null && newImageCanvasGroup.alpha == 1)
            {
                newImageCanvasGroup.alpha = 0;
            }
        }

        /// <summary>
        /// Tolerates an unassigned badge, and so does HideNewSkillIcon, which Start calls.
        /// </summary>
        public void ShowNewSkillIcon()
        {
            if (newSkillIcon != null)
            {
                newSkillIcon.gameObject.SetActive(true);
            }
        }

        public void HideNewSkillIcon()
        {
            if (newSkillIcon != null)
            {
                newSkillIcon.gameObject.SetActive(false);
            }
        }

        public void ShowEvolvedIcon()
        {
            if (evolvedIcon != null)
            {
                evolvedIcon.gameObject.SetActive(true);
            }
        }

        public void HideEvolvedIcon()
        {
            if (evolvedIcon != null)
            {
                evolvedIcon.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The property pair below is filled by RefreshCellView. Writing to it changes neither Data
        /// nor the display.
        /// </summary>
        public int MiniHeroeId
        {
            get { return miniHeroeId; }
            set { miniHeroeId = value; }
        }

        /// <summary>
        /// Holds the next level cost captured by the last normal or locked refresh, for code
        /// outside this cell to read.
        /// </summary>
        public double UpgradeCost
        {
            get { return upgradeCost; }
            set { upgradeCost = value; }
        }

        public bool IsUnlocked
        {
            get { return isUnlocked; }
            set { isUnlocked = value; }
        }

        /// <summary>
        /// A null sprite keeps the previously shown hero image instead of clearing it.
        /// </summary>
        public void SetMiniHeroeSprite(Sprite miniHeroeSprite)
        {
            if (miniHeroeSprite == null)
            {
                return;
            }
            if (this.heroeImage != null)
            {
                heroeImage.sprite = miniHeroeSprite;
            }
        }

        public MiniHeroe Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// The scroller entry point. It copies the id and unlock flag from Data and then redraws.
        /// Data must be assigned before this runs.
        /// </summary>
        public override void RefreshCellView()
        {
            MiniHeroeId = data.MiniHeroeId;
            IsUnlocked = data.IsUnlocked();
            UpdateInfoPanel(data);
        }

        public void ShowExtraActionButtons()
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

        /// <summary>
        /// Hiding also clears the click counter, the timer and the visibility flag. Without that,
        /// the next single click could bring the buttons straight back.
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
            buttonTimer = 0f;
            showButtons = false;
        }
    }
}
