/*
 * Runs a tap-driven bonus meter for stage play. Taps raise a fill factor from 0 toward 1, and each
 * full bar raises bonificationMultiplier by one, while idle decay in Update drains the bar and
 * steps the multiplier back down. Reaching maxBonificationMultiplier starts a timed ACTIVE phase
 * that counts bonificationTime down and then resets to level 1. The meter stays off until stage
 * 26, and the maximum grows at later stage thresholds, either when a threshold stage is cleared
 * (which also notifies IBonification listeners) or when CurrentStage is assigned. Init should run
 * first, since it sets the starting values and prepares the HUD.
 */
using UnityEngine;
using com.garlator.model.controller.input;
using com.garlator.model.controller.tap;
using com.garlator.model.options;
using com.garlator.model.player;
using System.Collections.Generic;
using com.garlator.model.stage;

namespace com.garlator
{
		public class BonificationManager : MonoBehaviour, IHandInput, ITapControl, IStage, IOptionListener, IPausable
		{
				/// <summary>
				/// In IDLE, taps fill the bar and idle time drains it; in ACTIVE, the bar shows the
				/// remaining time of the timed phase and taps are ignored.
				/// </summary>
				private enum BonificationState
				{
						IDLE,
						ACTIVE
				}

				private const int BONIFICATION_MULTIPLIER_MAX = 10;

				private const float RESET_BONIFICATION_TIME = 3.0f;

				private const float BONIFICATION_TIME_DEFAULT = 15.0f;

				/// <summary>
				/// Each multiplier level adds this much to the payout factor, and it also cuts the
				/// per-tap gain by the same fraction of increaseFactor.
				/// </summary>
				public const float BONIFICATION_FACTOR = 0.1f;

    /// <summary>
    /// BONIFICACIONES
    /// </summary>
    public const int STAGE_TO_BONIFICATION_LEVEL_1 = 26;

    /// <summary>
    /// Stage thresholds: clearing exactly one of these stages raises the maximum multiplier, and
    /// the ranges between them decide the maximum when CurrentStage is set directly.
    /// </summary>
    private const int STAGE_TO_BONIFICATION_LEVEL_2 = 51;

    private const int STAGE_TO_BONIFICATION_LEVEL_3 = 101;

    private const int STAGE_TO_BONIFICATION_LEVEL_4 = 201;

    private const int STAGE_TO_BONIFICATION_LEVEL_5 = 401;

    private const int STAGE_TO_BONIFICATION_LEVEL_6 = 801;

    private const int STAGE_TO_BONIFICATION_LEVEL_7 = 1001;

    private const int STAGE_TO_BONIFICATION_LEVEL_8 = 1501;

    private const int STAGE_TO_BONIFICATION_LEVEL_9 = 2001;

    private const int STAGE_TO_BONIFICATION_LEVEL_10 = 3001;

    /// <summary>
    /// Cached by Instance after the first scene lookup.
    /// </summary>
    private static BonificationManager instance;

    public BonificationHUD bonificationHUD;

    /// <summary>
    /// Current level. While the meter runs it stays between 1 and maxBonificationMultiplier - 1,
    /// because reaching the maximum is turned into the ACTIVE phase. It is 0 below stage 26 once
    /// CurrentStage has been set.
    /// </summary>
    [SerializeField]
    private int bonificationMultiplier;

    /// <summary>
    /// Level that triggers the ACTIVE phase. It is 0 until stage 26, and it rises from 3 up to 12
    /// through the thresholds.
    /// </summary>
    private int maxBonificationMultiplier;

    /// <summary>
    /// Bar fill lost per second while idle, scaled by Time.deltaTime in Update.
    /// </summary>
    [SerializeField]
    private float decreaseFactor = 0.1f;

    /// <summary>
    /// Base bar fill added per tap, before the reduction for the current multiplier.
    /// </summary>
    [SerializeField]
    private float increaseFactor = 0.025f;

    /// <summary>
    /// Length in seconds of the ACTIVE phase; Init sets it to 15.
    /// </summary>
    [SerializeField]
    private float bonificationTime;

    /// <summary>
    /// Seconds left in the ACTIVE phase; Update counts it down.
    /// </summary>
    private float bonificationTimerInternal;

    [SerializeField]
    private int currentStage;

    /// <summary>
    /// Indexed by multiplier - 1 for the bar colour, so it needs at least maxBonificationMultiplier
    /// - 1 entries (11 at the top threshold).
    /// </summary>
    [SerializeField]
    private Color[] bonificationColors;

    /// <summary>
    /// Gain from the latest tap; only ScreenTapped computes and reads it.
    /// </summary>
    private float deltaIncreaseFactor;

    /// <summary>
    /// Bar fill. Taps push it toward 1 while idle; in ACTIVE it is the remaining fraction of the
    /// timer.
    /// </summary>
    [SerializeField]
    private float currentFactor;

    [SerializeField]
    private BonificationState currentState;

    /// <summary>
    /// Created on the first AddBoniticationListener call and null before that; the notifiers check
    /// for null.
    /// </summary>
    private List<IBonification> bonificationListeners;

    /// <summary>
    /// Only Update reads this flag, so decay and the ACTIVE countdown stop while it is set.
    /// </summary>
    private bool paused;

    /// <summary>
    /// Gate for Update and ScreenTapped. It becomes true once the stage reaches 26 and is only
    /// cleared again by Init.
    /// </summary>
    private bool bonificationActive;

    /// <summary>
    /// Finds the manager in the scene on first use and caches it. Unity's bool conversion makes a
    /// destroyed instance trigger a fresh lookup, and the result is null if the scene has no
    /// manager.
    /// </summary>
    public static BonificationManager Instance
    {
        get
        {
            if (!instance)
            {
                instance = FindObjectOfType(typeof(BonificationManager)) as BonificationManager;
            }
            return instance;
        }
    }

    /// <summary>
    /// Restores the starting state: level 1, maximum 0, meter inactive, stage 0. If a HUD is
    /// assigned, it is initialised with the first colour and its panel is hidden until a stage
    /// unlocks the meter.
    /// </summary>
    public void Init()
    {
        this.currentFactor = 0;
        this.bonificationMultiplier = 1;
        this.maxBonificationMultiplier = 0;
        this.currentState = BonificationState.IDLE;
        this.bonificationActive = false;
        this.paused = false;
        this.currentStage = 0;
        this.bonificationTime = 15;
        if (bonificationHUD != null)
        {
            this.bonificationHUD.Init();
            this.bonificationHUD.BonificationMaxValue = this.maxBonificationMultiplier;
            this.bonificationHUD.BonificationMultiplier = this.bonificationMultiplier;
            this.bonificationHUD.ImageBarColor = this.bonificationColors[0];
            this.bonificationHUD.HideBonificationPanel();
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Paused or inactive: the bar neither drains nor counts down.
        if (this.paused)
        {
            return;
        }
        if (!this.bonificationActive)
        {
            return;
        }
        if (this.currentState == BonificationState.IDLE)
        {
            // Decays until the factor drops below zero. Example: at 0.1 per second, a full bar
            // empties in about 10 seconds.
            if (this.currentFactor >= 0)
            {
                this.currentFactor -= Time.deltaTime * this.decreaseFactor;
            }
            else
            {
                // Once the bar is spent, the level drops by one and UpdateBonificationMultiplier
                // refills the bar to 1, so each level drains before the next drop. At level 1 the
                // factor is left below zero, and decay stops.
                if (this.bonificationMultiplier > 1)
                {
                    this.UpdateBonificationMultiplier(-1);
                }
            }
        }
        if (this.currentState == BonificationState.ACTIVE)
        {
            // The fraction is taken before this frame's decrement, so the bar lags the timer by
            // one frame. Example: 15 s time with 7.5 s left gives 0.5.
            this.currentFactor = this.bonificationTimerInternal / this.bonificationTime;
            this.bonificationTimerInternal -= Time.deltaTime;
            if (this.bonificationTimerInternal <= 0)
            {
                // When the timer runs out, the level returns to 1 and the state to IDLE.
                this.ResetBonification();
            }
        }
        // Runs on every unpaused frame of an active meter, including the frame that reset it.
        UpdateHUD();
    }

    /// <summary>
    /// Pushes the bar fill to the HUD every frame; the countdown value is sent only during the
    /// ACTIVE phase.
    /// </summary>
    private void UpdateHUD()
    {
        this.bonificationHUD.CurrentFactor = this.currentFactor;
        if (this.currentState == BonificationState.ACTIVE)
        {
            this.bonificationHUD.CurrentTimer = this.bonificationTimerInternal;
        }
    }

    /// <summary>
    /// Common target of every tap callback. It only changes anything while the meter is active and
    /// IDLE, so taps during the timed phase are ignored.
    /// </summary>
    public void ScreenTapped()
    {
        if (!this.bonificationActive)
        {
            return;
        }
        if (this.currentState == BonificationState.IDLE)
        {
            if (this.currentFactor <= 1)
            {
                // Gain = increaseFactor * (1 - multiplier * 0.1). Example: 0.025 at level 1 gives
                // 0.0225, and at level 5 it gives 0.0125. At level 10 or more the gain is zero or
                // negative, and the line below falls back to 0.01.
                this.deltaIncreaseFactor = (float)(this.increaseFactor - (this.increaseFactor * (this.bonificationMultiplier * BONIFICATION_FACTOR)));
                this.currentFactor += this.deltaIncreaseFactor > 0 ? this.deltaIncreaseFactor : .01f;
            }
            // Checked after the add, so the tap that fills the bar also raises the level.
            if (this.currentFactor >= 1)
            {
                this.UpdateBonificationMultiplier(1);
            }
        }
    }

    /// <summary>
    /// Applies a +1 or -1 step, then clamps and sets the state. Reaching the maximum enters ACTIVE
    /// with the level held one below it; going under 1 clamps to 1 with an empty bar. Otherwise the
    /// bar restarts at 0.05 after a rise or at 1 after a drop. The HUD is then refreshed.
    /// </summary>
    private void UpdateBonificationMultiplier(int value)
    {
        this.bonificationMultiplier += value;
        // Example: with maximum 3, a full bar at level 2 makes 3, so the level is set back to 2
        // and the timed phase starts.
        if (this.bonificationMultiplier == this.maxBonificationMultiplier)
        {
            this.bonificationMultiplier = this.maxBonificationMultiplier - 1;
            this.SetBonificationTimer();
            this.currentState = BonificationState.ACTIVE;
            this.currentFactor = 1;
        }
        else if (this.bonificationMultiplier < 1)
        {
            this.bonificationMultiplier = 1;
            this.currentFactor = 0;
        }
        else
        {
            if (value > 0)
            {
                this.currentFactor = 0.05f;
            }
            else
            {
                this.currentFactor = 1;
            }
        }
        if (this.bonificationHUD != null)
        {
            this.bonificationHUD.BonificationMaxValue = this.maxBonificationMultiplier;
            this.bonificationHUD.BonificationMultiplier = this.bonificationMultiplier;
            // Colour index is level - 1, or maximum - 2 in the other case; both give index 1 for
            // level 2 of 3.
            this.bonificationHUD.ImageBarColor = bonificationMultiplier < maxBonificationMultiplier ? bonificationColors[bonificationMultiplier-1] : bonificationColors[maxBonificationMultiplier-2];
        }
    }

    /// <summary>
    /// Fills the timer to the full phase length and switches the HUD to its max panel.
    /// </summary>
    private void SetBonificationTimer()
    {
        this.bonificationTimerInternal = bonificationTime;
        this.bonificationHUD.MaxTimer = this.bonificationTimerInternal;
        this.bonificationHUD.ShowMaxPanel();
    }

    /// <summary>
    /// Ends any phase: level 1, empty bar, IDLE, first colour, max panel hidden. The maximum and
    /// the active flag are kept.
    /// </summary>
    public void ResetBonification()
    {
        this.bonificationMultiplier = 1;
        this.currentFactor = 0;
        this.currentState = BonificationState.IDLE;
        if (bonificationHUD != null)
        {
            this.bonificationHUD.ImageBarColor = this.bonificationColors[0];
            this.bonificationHUD.BonificationMultiplier = this.bonificationMultiplier;
            this.bonificationHUD.HideMaxPanel();
        }
    }

    /// <summary>
    /// Payout factor 1 + level * 0.1. Example: level 1 gives 1.1, level 4 gives 1.4, and level 0
    /// (below stage 26) gives 1.0.
    /// </summary>
    public float BonificationMultiplier
    {
        get
        {
            return 1 + (this.bonificationMultiplier * BONIFICATION_FACTOR);
        }
    }

    /// <summary>
    /// Setting the stage recomputes the maximum from the range table without notifying listeners;
    /// OnStageCleared is the path that fires the events.
    /// </summary>
    public int CurrentStage
    {
        get
        {
            return this.currentStage;
        }
        set
        {
            this.currentStage = value;
            this.SetBonificationMultiplier();
        }
    }

    /// <summary>
    /// Reacts only when the cleared stage is exactly one of the thresholds. Other stages only store
    /// the number.
    /// </summary>
    public void OnStageCleared(int currentStage)
    {
        this.currentStage = currentStage;
        this.UpdateBonification();
    }

    public void OnZoneChanged(int newZoneId)
    {
    }

    public void OnEnteredDailyDungeon()
    {
    }

    public void OnExitedDailyDungeon()
    {
    }

    /// <summary>
    /// Matches the exact threshold stage. The first threshold (26) turns the meter on with a
    /// maximum of 3, and each later one raises the maximum by one, up to 12 at 3001, and announces
    /// the level-up.
    /// </summary>
    private void UpdateBonification()
    {
        switch (this.currentStage)
        {
            case STAGE_TO_BONIFICATION_LEVEL_1:
                this.maxBonificationMultiplier = 3;
                OnBonificationActive();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_2:
                this.maxBonificationMultiplier = 4;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_3:
                this.maxBonificationMultiplier = 5;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_4:
                this.maxBonificationMultiplier = 6;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_5:
                this.maxBonificationMultiplier = 7;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_6:
                this.maxBonificationMultiplier = 8;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_7:
                this.maxBonificationMultiplier = 9;
                OnBonificationLevelUp();	
                break;

            case STAGE_TO_BONIFICATION_LEVEL_8:
                this.maxBonificationMultiplier = BONIFICATION_MULTIPLIER_MAX;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_9:
                this.maxBonificationMultiplier = 11;
                OnBonificationLevelUp();
                break;

            case STAGE_TO_BONIFICATION_LEVEL_10:
                this.maxBonificationMultiplier = 12;
                OnBonificationLevelUp();
                break;
        }
    }

    /// <summary>
    /// Maps a stage range to its maximum. Example: stage 120 lies between 101 and 200, so the
    /// maximum is 5. Stage 3001 or higher gives 12.
    /// </summary>
    private void SetBonificationMultiplier()
    {
        if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_1 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_2 - 1)
        {
            this.maxBonificationMultiplier = 3;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_2 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_3 - 1)
        {
            this.maxBonificationMultiplier = 4;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_3 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_4 - 1)
        {
            this.maxBonificationMultiplier = 5;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_4 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_5 - 1)
        {
            this.maxBonificationMultiplier = 6;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_5 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_6 - 1)
        {
            this.maxBonificationMultiplier = 7;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_6 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_7 - 1)
        {
            this.maxBonificationMultiplier = 8;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_7 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_8 - 1)
        {
            this.maxBonificationMultiplier = 9;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_8 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_9 - 1)
        {
            this.maxBonificationMultiplier = BONIFICATION_MULTIPLIER_MAX;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_9 && this.currentStage <= STAGE_TO_BONIFICATION_LEVEL_10 - 1)
        {
            this.maxBonificationMultiplier = 11;
        }
        else if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_10)
        {
            this.maxBonificationMultiplier = 12;
        }
        // At 26 or above, the meter is switched on and the HUD panel is shown. Unlike
        // OnBonificationActive, it does not show the unlock image or notify listeners.
        if (this.currentStage >= STAGE_TO_BONIFICATION_LEVEL_1)
        {
            this.bonificationActive = true;
            if (this.bonificationHUD != null)
            {
                this.bonificationHUD.BonificationMaxValue = this.maxBonificationMultiplier;
                this.bonificationHUD.ShowBonificationPanel();
            }
        }
        else
        {
            // Below the first threshold, both values drop to 0, so BonificationMultiplier reports
            // 1.0.
            this.maxBonificationMultiplier = 0;
            this.bonificationMultiplier = 0;
        }
    }

    /// <summary>
    /// The list is created on first use; the same listener can be added more than once and is then
    /// notified once per entry.
    /// </summary>
    public void AddBoniticationListener(IBonification aListener)
    {
        if (this.bonificationListeners == null)
        {
            this.bonificationListeners = new List<IBonification>();
        }
        this.bonificationListeners.Add(aListener);
    }

    /// <summary>
    /// Enables the meter, shows the panel and the unlock image, and tells every registered
    /// listener.
    /// </summary>
    private void OnBonificationActive()
    {
        this.bonificationActive = true;
        if (this.bonificationHUD != null)
        {
            this.bonificationHUD.BonificationMaxValue = this.maxBonificationMultiplier;
            this.bonificationHUD.ShowBonificationPanel();
            this.bonificationHUD.ShowUnlockedImage();
        }
        if (this.bonificationListeners != null)
        {
            foreach (IBonification each in this.bonificationListeners)
            {
                each.OnBonificationActive();
            }
        }
    }

    /// <summary>
    /// Sends the new maximum to the HUD and to every listener; the current level and state are left
    /// unchanged.
    /// </summary>
    private void OnBonificationLevelUp()
    {
        if (this.bonificationHUD != null)
        {
            this.bonificationHUD.BonificationMaxValue = this.maxBonificationMultiplier;
        }
        if (this.bonificationListeners != null)
        {
            foreach (IBonification each in this.bonificationListeners)
            {
                each.OnBonificationLevelUp(this.maxBonificationMultiplier);
            }
        }
    }

    #region IOptionListener implementation

    /// <summary>
    /// Only affects Update; taps are still counted while paused.
    /// </summary>
    public void OnPauseGame()
    {
        this.paused = true;
    }

    public void OnResumeGame()
    {
        this.paused = false;
    }

    public void OnSFXOn()
    {
    }

    public void OnSFXOff()
    {
    }

    public void OnBGMOn()
    {
    }

    public void OnBGMOff()
    {
    }

    public void OnLanguajeChanged()
    {
    }

    public void OnLanguajeLoaded()
    {
    }

    #endregion

    #region ITapControl implementation

    /// <summary>
    /// Every tap overload and OnTapped lead to ScreenTapped, so each tap raises the bar once.
    /// </summary>
    public void OnTap()
    {
        this.ScreenTapped();
    }

    #endregion

    #region ITapControl implementation

    public void OnTap(Vector3 tapPosition)
    {
        this.ScreenTapped();
    }

    public void OnTapOverCurrency()
    {
    }
    #endregion

    #region IHandInput implementation

    public void OnSwipe(Vector3 fingerPosition)
    {
    }

    public void OnFingerDown()
    {
    }

    public void OnFingerUp()
    {
    }

    public void OnTapped()
    {
        ScreenTapped();
    }

    public void OnPresing()
    {
    }

    public void OnReleased()
    {
    }

    public void OnSwipeLeft()
    {
    }

    public void OnSwipeRight()
    {
    }

    public void OnSwipeEnded()
    {
    }

    #endregion
}
}
