/*
 * Tracks progress through numbered stages and substages in a StageModel loaded from and saved
 * through the storage DAO, and drives the stage HUD, boss alert, black fade panel and zone visuals
 * from it. Init loads the model, then SetStageData computes base coins, zone id and labels, hides
 * panels and shows the matching zone. Navigation methods edit the model and clear hudUpdated so
 * the next unpaused Update redraws the HUD once. Artifact callbacks tune revive time, gold and
 * amulet chances and the substage count, and stage listeners hear of cleared stages, zone changes
 * and daily dungeon entry and exit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.garlator.storage;
using com.garlator.util.languaje;
using com.garlator.controller;
using System.Collections.Generic;
using com.garlator.model.zone;
using com.garlator.service;
using com.garlator.service.stage;

namespace com.garlator.model.stage
{

    public class Stage : MonoBehaviour, IArtifactListener, IPausable
    {

        /// <summary>
        /// Upper bound that NextStage clamps the stage number to.
        /// </summary>
        public static int MAX_STAGE = 10000;
        /// <summary>
        /// Base substage count per stage; GetMaxSubStage subtracts subStageCount from it, and the
        /// boss checks use it as a modulus so stage numbers divisible by 10 are boss stages.
        /// </summary>
        public static int MAX_SUBSTAGES = 10;
        /// <summary>
        /// HasAmulet returns false below this stage number.
        /// </summary>
        public static int START_DROP_AMULET_STAGE = 80;
        /// <summary>
        /// Live persisted progress; null until Init runs LoadStage, and most public members
        /// dereference it without a check.
        /// </summary>
        private StageModel stageModel;
        private int stageName;
        /// <summary>
        /// Coin value cached for the current stage number, refreshed by UpdateBaseCoins from
        /// NextStage, PrexStage and SetStageData.
        /// </summary>
        private double baseCoins;

        public StageHUD stageHUD;
        public StageBossPanel stageBossAlertPanel;

        /// <summary>
        /// Extra fraction added to revive time by artifacts; GetReviveTime multiplies by 1 + this
        /// value, and decreases clamp it at 0.
        /// </summary>
        private double reviveTimeFactor;
        /// <summary>
        /// Probability compared with Random.value on each BaseCoins read; 0 or less turns the roll
        /// off.
        /// </summary>
        private double chanceOfTenTimeGold;
        private double chanceOfDropAmulet;
        /// <summary>
        /// Number of substages removed from every stage, kept in 0..5 by the artifact callbacks, so
        /// the last substage is between 5 and 10.
        /// </summary>
        private int subStageCount;
        private bool paused;

        private bool isDailyDungeonZone;

        /// <summary>
        /// Dirty flag: state changes set it false, and the next unpaused Update redraws the HUD
        /// once and sets it true.
        /// </summary>
        private bool hudUpdated;

        public GameObject blackBackground;
        private Animator blackBackgroundAnimator;

        /// <summary>
        /// Created by the first AddStageListener call, so null means nobody is listening.
        /// </summary>
        private List<IStage> stageListeners;

        /// <summary>
        /// Regular zone index 0..9 derived from the stage number by UpdateZoneId; it is left
        /// unchanged while the daily dungeon is shown, which lets LoadPreviousZone return to it.
        /// </summary>
        [SerializeField]
        private int zoneId;

        /// <summary>
        /// Hundred-block of the stage number plus one, e.g. 1 for stages 1–99 and 3 for 200–299;
        /// shown after the zone name when a zone unlocks.
        /// </summary>
        [SerializeField]
        private int zoneLevel;

        /// <summary>
        /// Each entry must carry a Zone component; InitZones builds zoneScripts in the same order
        /// and SetZone relies on the matching indexes.
        /// </summary>
        public List<GameObject> zones;

        private List<Zone> zoneScripts;
        /// <summary>
        /// Displayed zone, swapped together with currentZoneScript; both stay null until a zone is
        /// first shown.
        /// </summary>
        private GameObject currentZone;
        private Zone currentZoneScript;
        public Transform currentZoneContainer;
        public GameObject unlockZonePanel;
        private UnlockZonePanel unlockZonePanelScript;
        public GameObject dailyDungeonZone;

        /// <summary>
        /// Localized format string taking the stage number as {0}; empty until UpdateLabels runs.
        /// </summary>
        private string stageString;
        private string dungeonString;

        /// <summary>
        /// If Init ran before Awake, the reset of stageString here would blank the stage label
        /// again.
        /// </summary>
        void Awake()
        {
            paused = false;
            isDailyDungeonZone = false;
            hudUpdated = false;
            stageString = string.Empty;
            if (unlockZonePanel != null)
            {
                unlockZonePanelScript = unlockZonePanel.GetComponent<UnlockZonePanel>();
                unlockZonePanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Loading must come first because SetStageData reads stageModel for coins and zone id.
        /// </summary>
        public void Init()
        {
            LoadStage();
            SetStageData();
        }

        private void SetStageData()
        {
            UpdateBaseCoins();
            if (stageBossAlertPanel != null)
            {
                HideStageBossAlert();
            }

            if (blackBackground != null)
            {
                blackBackgroundAnimator = blackBackground.GetComponent<Animator>();
                blackBackground.gameObject.SetActive(false);
            }

            // Zone id is computed before InitZones hides every zone, so SetZone then shows the
            // zone that matches the loaded stage.
            UpdateZoneId();
            InitZones();
            SetZone();
            UpdateLabels();
            hudUpdated = false;
        }

        private void UpdateLabels()
        {
            stageString = LanguajeManager.Instance.GetText("stage.panel.label");
            dungeonString = LanguajeManager.Instance.GetText("dailydungeon.panel.name");
        }

        private void LoadStage()
        {
            stageModel = StorageManager.Instance.DaoManager.StageDao.Load();
        }

        /// <summary>
        /// Being on the last substage is saved as substage 1 with the boss fight unlocked, so after
        /// a reload the stage restarts with the boss available; e.g. with a maximum of 8, substage
        /// 8 is stored as 1. This changes the live model too, not only the stored copy.
        /// </summary>
        public void SaveStage()
        {
            if (stageModel.subStageNumber == GetMaxSubStage())
            {
                stageModel.subStageNumber = 1;
                stageModel.allowToFightStageBoss = true;
            }
            StorageManager.Instance.DaoManager.StageDao.Update(stageModel);
        }

        void Start()
        {
            UpdateBaseCoins();
        }

        /// <summary>
        /// Advances one stage, clamped at MAX_STAGE, restarts at substage 1, passes the new number
        /// to listeners and then checks whether it lies in another zone; allowToFightStageBoss is
        /// left as it was.
        /// </summary>
        public void NextStage()
        {
            stageModel.stageNumber++;
            if (stageModel.stageNumber >= MAX_STAGE)
            {
                stageModel.stageNumber = MAX_STAGE;
            }
            stageModel.subStageNumber = 1;
            UpdateBaseCoins();

            if (stageListeners != null)
            {
                foreach (IStage listener in stageListeners)
                {
                    listener.OnStageCleared(stageModel.stageNumber);
                }
            }
            CheckAndGotoNextZone();
            hudUpdated = false;
        }

        /// <summary>
        /// Compares the zone id before and after recomputing it; e.g. moving from stage 10 to 11
        /// changes zone 0 to 1. SetZone must run before ShowUnlockedZoneAnimation, which reads the
        /// name from currentZoneScript.
        /// </summary>
        private void CheckAndGotoNextZone()
        {
            int currentZone = zoneId;
            UpdateZoneId(); //regular zone
            if (zoneId != currentZone)
            {
                ShowUnlockedZonePanel();
                SetZone();
                ShowUnlockedZoneAnimation();
                if (stageListeners != null)
                {
                    foreach (IStage listener in stageListeners)
                    {
                        listener.OnZoneChanged(zoneId);
                    }
                }
            }
            hudUpdated = false;
        }

        IEnumerator HandleZoneChange()
        {
            yield return new WaitForSeconds(1.0f);
        }

        /// <summary>
        /// Always ends at substage 1 whatever the earlier value; the stage number is not changed.
        /// </summary>
        public void PrexStage()
        {
            stageModel.subStageNumber--;
            stageModel.subStageNumber = 1;
            UpdateBaseCoins();
            hudUpdated = false;
        }

        /// <summary>
        /// Wraps past the maximum back to 1; e.g. with a maximum of 10, substage 10 becomes 1.
        /// </summary>
        public void NextSubStage()
        {
            stageModel.subStageNumber++;
            if (stageModel.subStageNumber > GetMaxSubStage())
            {
                stageModel.subStageNumber = 1;
            }
            hudUpdated = false;
        }

        /// <summary>
        /// Wraps below 1 to the current maximum; e.g. substage 1 becomes 10 when no artifact
        /// reduces the count.
        /// </summary>
        public void PrexSubStage()
        {
            stageModel.subStageNumber--;
            if (stageModel.subStageNumber == 0)
            {
                stageModel.subStageNumber = GetMaxSubStage();
            }
            hudUpdated = false;
        }

        /// <summary>
        /// Between 10 and 5, since subStageCount is clamped to 0..5.
        /// </summary>
        private int GetMaxSubStage()
        {
            return MAX_SUBSTAGES - subStageCount;
        }

        /// <summary>
        /// Exact comparison, so a substage number left above a maximum that has since shrunk never
        /// counts as the last one.
        /// </summary>
        public bool IsMaxSubStage()
        {
            return stageModel.subStageNumber == GetMaxSubStage();
        }

        public void ResetStage()
        {
            stageModel.subStageNumber = 1;
            hudUpdated = false;
        }

        public void GotoLastSubStage()
        {
            stageModel.subStageNumber = GetMaxSubStage();
            hudUpdated = false;
        }

        public int GetSubStageNumber()
        {
            return stageModel.subStageNumber;
        }

        public bool AllowToFightStageBoss()
        {
            return stageModel.allowToFightStageBoss;
        }

        public void SetAllowToFightStageBoss(bool allow)
        {
            stageModel.allowToFightStageBoss = allow;
        }

        /// <summary>
        /// Skipped while stageModel is null, so the call from Start does nothing if Init has not
        /// run yet.
        /// </summary>
        private void UpdateBaseCoins()
        {
            if (stageModel != null)
            {
                baseCoins = Calculator.StageBaseCoins(stageModel.stageNumber);
            }
        }

        /// <summary>
        /// While paused the HUD is not redrawn, but hudUpdated keeps pending changes until play
        /// resumes.
        /// </summary>
        void Update()
        {
            if (paused)
            {
                return;
            }

            UpdateHUD();
        }

        /// <summary>
        /// Marks the HUD as updated even when stageHUD or stageModel is missing; SetStageData
        /// clears the flag again after Init.
        /// </summary>
        private void UpdateHUD()
        {
            if (!hudUpdated)
            {
                if (stageHUD != null && stageModel != null)
                {
                    if (!isDailyDungeonZone)
                    {
                        stageHUD.SetStageText(string.Format(stageString, stageModel.stageNumber));
                    }
                    else
                    {
                        stageHUD.SetStageText(dungeonString);                        
                    }

                    // PATCH to disable subsatge when allow to fight boss
                    if (stageModel.allowToFightStageBoss || IsMaxSubStage() || isDailyDungeonZone)
                    {
                        stageHUD.HideSubStagePanel();
                    }
                    else
                    {
                        // Shown as e.g. "3 / 10" only on a normal substage outside the dungeon
                        // while the boss is still locked.
                        stageHUD.SetSubStageText(string.Format("{0} / {1}", stageModel.subStageNumber, GetMaxSubStage()));
                        stageHUD.ShowSubStagePanel();
                    }
                }
                hudUpdated = true;
            }
        }

        /// <summary>
        /// Last substage of a stage whose number is not a multiple of 10; e.g. stage 45 at its last
        /// substage is a mini boss, stage 50 a full boss.
        /// </summary>
        public bool IsMiniBossStage()
        {
            return IsMaxSubStage() && (stageModel.stageNumber % MAX_SUBSTAGES != 0);
        }

        public bool IsBossStage()
        {
            return IsMaxSubStage() && (stageModel.stageNumber % MAX_SUBSTAGES == 0);
        }

        /// <summary>
        /// From stage 80 on, boss stages always give an amulet and mini boss stages roll
        /// chanceOfDropAmulet; the roll repeats on each call, so two calls can disagree.
        /// </summary>
        public bool HasAmulet()
        {
            if (stageModel.stageNumber >= START_DROP_AMULET_STAGE)
            {
                if (IsBossStage())
                {
                    return true;
                }

                return IsMiniBossStage() && CheckForChanceOfAmulet();                
            }
            return false;
        }

        /// <summary>
        /// Random.value lies in 0..1, so the chance works as a probability, and 0 or less never
        /// drops.
        /// </summary>
        private bool CheckForChanceOfAmulet()
        {
            if (chanceOfDropAmulet <= 0)
            {
                return false;
            }
            if (UnityEngine.Random.value < chanceOfDropAmulet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the cached value, not a rolled BaseCoins result.
        /// </summary>
        public bool IsStageBaseCoinAtMax()
        {
            return baseCoins >= Calculator.STAGE_MAX_BASE_CURRENCY;
        }

        /// <summary>
        /// Picks a base value by 10-stage band: 0 for stages 0–50, then mostly 3600 more per band,
        /// reaching 86400 at stage 281 and staying there. Negative stage numbers match no band and
        /// give 0. The artifact factor scales the result, e.g. stage 75 with factor 0.5 gives 10800
        /// × 1.5 = 16200.
        /// </summary>
        public float GetReviveTime()
        {
            float reviveTime = 0;
            if (stageModel.stageNumber >= 0 && stageModel.stageNumber <= 50)
            {
                reviveTime = 0;
            } else if (stageModel.stageNumber >= 51 && stageModel.stageNumber <= 60)
            {
                reviveTime = 3600;
            }
            else if (stageModel.stageNumber >= 61 && stageModel.stageNumber <= 70)
            {
                reviveTime = 7200;
            }
            else if (stageModel.stageNumber >= 71 && stageModel.stageNumber <= 80)
            {
                reviveTime = 10800;
            }
            else if (stageModel.stageNumber >= 81 && stageModel.stageNumber <= 90)
            {
                reviveTime = 14400;
            }
            else if (stageModel.stageNumber >= 91 && stageModel.stageNumber <= 100)
            {
                reviveTime = 18000;
            }
            else if (stageModel.stageNumber >= 101 && stageModel.stageNumber <= 110)
            {
                reviveTime = 21600;
            }
            else if (stageModel.stageNumber >= 111 && stageModel.stageNumber <= 120)
            {
                reviveTime = 25200;
            }
            else if (stageModel.stageNumber >= 121 && stageModel.stageNumber <= 130)
            {
                reviveTime = 28000;
            }
            else if (stageModel.stageNumber >= 131 && stageModel.stageNumber <= 140)
            {
                reviveTime = 32400;
            }
            else if (stageModel.stageNumber >= 141 && stageModel.stageNumber <= 150)
            {
                reviveTime = 36000;
            }
            else if (stageModel.stageNumber >= 151 && stageModel.stageNumber <= 160)
            {
                reviveTime = 39600;
            }
            else if (stageModel.stageNumber >= 161 && stageModel.stageNumber <= 170)
            {
                reviveTime = 43200;
            }
            else if (stageModel.stageNumber >= 171 && stageModel.stageNumber <= 180)
            {
                reviveTime = 46800;
            }
            else if (stageModel.stageNumber >= 181 && stageModel.stageNumber <= 190)
            {
                reviveTime = 50400;
            }
            else if (stageModel.stageNumber >= 191 && stageModel.stageNumber <= 200)
            {
                reviveTime = 54000;
            }
            else if (stageModel.stageNumber >= 201 && stageModel.stageNumber <= 210)
            {
                reviveTime = 57600;
            }
            else if (stageModel.stageNumber >= 211 && stageModel.stageNumber <= 220)
            {
                reviveTime = 61200;
            }
            else if (stageModel.stageNumber >= 221 && stageModel.stageNumber <= 230)
            {
                reviveTime = 64800;
            }
            else if (stageModel.stageNumber >= 231 && stageModel.stageNumber <= 240)
            {
                reviveTime = 68400;
            }
            else if (stageModel.stageNumber >= 241 && stageModel.stageNumber <= 250)
            {
                reviveTime = 72000;
            }
            else if (stageModel.stageNumber >= 251 && stageModel.stageNumber <= 260)
            {
                reviveTime = 75600;
            }
            else if (stageModel.stageNumber >= 261 && stageModel.stageNumber <= 270)
            {
                reviveTime = 79200;
            }
            else if (stageModel.stageNumber >= 271 && stageModel.stageNumber <= 280)
            {
                reviveTime = 82800;
            }
            else if (stageModel.stageNumber >= 281 && stageModel.stageNumber <= 290)
            {
                reviveTime = 86400;
            }
            else if (stageModel.stageNumber >= 291)
            {
                reviveTime = 86400;
            }
            return reviveTime * (1 + (float)reviveTimeFactor);
        }

        /// <summary>
        /// Labels the alert by stage type and hides it again after two seconds through a coroutine
        /// on this component.
        /// </summary>
        public void ShowStageBossAlert()
        {
            if (stageBossAlertPanel != null)
            {
                stageBossAlertPanel.stageText.text = IsBossStage() ? "- mega -" : "- mini -";
                stageBossAlertPanel.gameObject.SetActive(true);
                StartCoroutine(WaitAndHideStageBossAlert(2f));
            }
        }

        public void HideStageBossAlert()
        {
            if (stageBossAlertPanel != null)
            {
                stageBossAlertPanel.gameObject.SetActive(false);
            }
        }

        private IEnumerator WaitAndHideStageBossAlert(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            HideStageBossAlert();
        }

        /// <summary>
        /// E.g. "Stage 12-3" for stage 12, substage 3.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Stage {0}-{1}", stageModel.stageNumber, stageModel.subStageNumber);
        }

        #region Getters/Setters

        /// <summary>
        /// The getter rolls on every read: with probability chanceOfTenTimeGold it returns ten
        /// times the cached value, unless that would reach STAGE_MAX_BASE_CURRENCY, when the plain
        /// value comes back. E.g. if the cap were 300, a base of 20 could yield 200, but a base of
        /// 40 always yields 40. The setter overwrites the cache until the next UpdateBaseCoins.
        /// </summary>
        public double BaseCoins
        {
            get
            {
                if (chanceOfTenTimeGold <= 0)
                {
                    return baseCoins;
                }

                if (UnityEngine.Random.value <= chanceOfTenTimeGold)
                {
                    return (baseCoins * 10 >= Calculator.STAGE_MAX_BASE_CURRENCY) ? baseCoins : baseCoins * 10;
                }
                return baseCoins;
            }
            set
            {
                baseCoins = value;
            }
        }

        /// <summary>
        /// Setting the number refreshes neither base coins, zone nor HUD.
        /// </summary>
        public int StageNumber
        {
            get
            {
                return stageModel.stageNumber;
            }
            set
            {
                stageModel.stageNumber = value;
            }
        }

        public int SubStageNumber
        {
            get
            {
                return stageModel.subStageNumber;
            }
            set
            {
                stageModel.subStageNumber = value;
            }
        }

        public int StageName
        {
            get
            {
                return stageName;
            }
            set
            {
                stageName = value;
            }
        }

        public bool IsDailyDungeonZone
        {
            get
            {
                return isDailyDungeonZone;
            }
        }

        public int ZoneId
        {
            get
            {
                return zoneId;
            }
        }


        #endregion

        #region IArtifactListener implementation

        /// <summary>
        /// Only revive time, ten-times gold, amulet chance and substage count change state in this
        /// region; the damage, boss HP, critical, skill and discount callbacks are empty.
        /// </summary>
        public void IncreaseAllDamage(double factor)
        {

        }

        public void DecreaseAllDamage(double factor)
        {

        }

        public void IncreaseBossHPFactor(double factor)
        {

        }

        public void DecreaseBossHPFactor(double factor)
        {

        }

        public void IncreasePlayerCriticalChance(double factor)
        {

        }

        public void DecreasePlayerCriticalChance(double factor)
        {

        }

        public void IncreasePlayerCriticalHit(double factor)
        {

        }

        public void DecreasePlayerCriticalHit(double factor)
        {

        }

        public void IncreaseClonSkillCoolDown(double factor)
        {

        }

        public void DecreaseClonSkillCoolDown(double factor)
        {

        }

        public void IncreaseClonSkillDuration(double factor)
        {

        }

        public void DecreaseClonSkillDuration(double factor)
        {

        }

        public void IncreaseCriticalHitSkillCoolDown(double factor)
        {

        }

        public void DecreaseCriticalHitSkillCoolDown(double factor)
        {

        }

        public void IncreaseCriticalHitSkillDuration(double factor)
        {

        }

        public void DecreaseCriticalHitSkillDuration(double factor)
        {

        }

        public void IncreaseBattleCrySkillCoolDown(double factor)
        {

        }

        public void DecreaseBattleCrySkillCoolDown(double factor)
        {

        }

        public void IncreaseBattleCrySkillDuration(double factor)
        {

        }

        public void DecreaseBattleCrySkillDuration(double factor)
        {

        }

        public void IncreaseRageSkillCoolDown(double factor)
        {

        }

        public void DecreaseRageSkillCoolDown(double factor)
        {

        }

        public void IncreaseRageSkillDuration(double factor)
        {

        }

        public void DecreaseRageSkillDuration(double factor)
        {

        }

        public void IncreaseGoldenTimeSkillCoolDown(double factor)
        {

        }

        public void DecreaseGoldenTimeSkillCoolDown(double factor)
        {

        }

        public void IncreaseGoldenTimeSkillDuration(double factor)
        {

        }

        public void DecreaseGoldenTimeSkillDuration(double factor)
        {

        }

        public void IncreaseMegaHitSkillCoolDown(double factor)
        {

        }

        public void DecreaseMegaHitSkillCoolDown(double factor)
        {

        }

        /// <summary>
        /// Increases are not capped; decreases stop at 0.
        /// </summary>
        public void IncreaseMiniHeroeReviveTime(double factor)
        {
            reviveTimeFactor += factor;
        }

        public void DecreaseMiniHeroeReviveTime(double factor)
        {
            reviveTimeFactor -= factor;
            if (reviveTimeFactor <= 0)
            {
                reviveTimeFactor = 0;
            }
        }

        /// <summary>
        /// Not capped, so a value of 1 or more makes every BaseCoins roll succeed, since
        /// Random.value never exceeds 1.
        /// </summary>
        public void IncreaseChanceOfTenTimesGold(double factor)
        {
            chanceOfTenTimeGold += factor;
        }

        public void DecreaseChanceOfTenTimesGold(double factor)
        {
            chanceOfTenTimeGold -= factor;
            if (chanceOfTenTimeGold <= 0)
            {
                chanceOfTenTimeGold = 0;
            }
        }

        /// <summary>
        /// Not capped; CheckForChanceOfAmulet compares it with Random.value.
        /// </summary>
        public void IncreaseChanceOfDropAmulet(double factor)
        {
            chanceOfDropAmulet += factor;
        }

        public void DecreaseChanceOfDropAmulet(double factor)
        {
            chanceOfDropAmulet -= factor;
            if (chanceOfDropAmulet <= 0)
            {
                chanceOfDropAmulet = 0;
            }
        }

        /// <summary>
        /// factor × 10 is truncated, e.g. 0.25 removes 2 substages, and the total stops at 5.
        /// Because of that cap an increase and a matching decrease need not cancel: 3 + 3 is held
        /// at 5, then −3 leaves 2. The HUD is not marked dirty here.
        /// </summary>
        public void IncreaseSubStageCount(double factor)
        {
            subStageCount += (int)(factor * 10);
            if (subStageCount >= MAX_SUBSTAGES / 2)
            {
                subStageCount = MAX_SUBSTAGES / 2;
            }
        }

        /// <summary>
        /// Stops at 0, which restores all 10 substages.
        /// </summary>
        public void DecreaseSubStageCount(double factor)
        {
            subStageCount -= (int)(factor * 10);
            if (subStageCount <= 0)
            {
                subStageCount = 0;
            }
        }

        public void IncreaseDiscount(double factor)
        {

        }

        public void DecreaseDiscount(double factor)
        {

        }
        #endregion

        #region IMenuListener
        /// <summary>
        /// Returns to stage 1, substage 1 with the boss locked and the dungeon flag off, then
        /// reruns SetStageData to recompute coins, rebuild the zone list and show zone 0. It
        /// neither saves nor notifies stage listeners.
        /// </summary>
        public void RestartStage()
        {
            stageModel.stageNumber = 1;
            stageModel.subStageNumber = 1;
            stageModel.allowToFightStageBoss = false;
            isDailyDungeonZone = false;
            SetStageData();
            HideStageBossAlert();
            hudUpdated = false;
        }
        #endregion

        #region IPausable implementation
        public void OnPauseGame()
        {
            paused = true;
        }
        public void OnResumeGame()
        {
            paused = false;
        }
        #endregion

        #region BlackBackground
        /// <summary>
        /// Triggers the "fade" animation and hides the panel after 1.25 seconds; without an
        /// Animator the panel stays active until HideBlackBackground is called.
        /// </summary>
        public void ShowBlackBackground()
        {
            if (blackBackground != null)
            {
                blackBackground.gameObject.SetActive(true);
                if (blackBackgroundAnimator != null)
                {
                    blackBackgroundAnimator.SetTrigger("fade");
                    StartCoroutine(WaitAndHideBlackBackground(1.25f));
                } 
            }
        }

        private IEnumerator WaitAndHideBlackBackground(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            HideBlackBackground();
        }

        public void HideBlackBackground()
        {
            if (blackBackground != null)
            {
                blackBackground.gameObject.SetActive(false);
            }
        }
        #endregion

        #region IStage listeners

        /// <summary>
        /// Duplicates are kept, so a listener added twice is notified twice.
        /// </summary>
        public void AddStageListener(IStage oneListener)
        {
            if (stageListeners == null)
            {
                stageListeners = new List<IStage>();
            }
            stageListeners.Add(oneListener);
        }

        #endregion

        #region Zone management
        /// <summary>
        /// Rebuilds zoneScripts from zones on every call, in the same order, and hides every zone
        /// plus the daily dungeon zone, so nothing is visible until SetZone runs.
        /// </summary>
        private void InitZones()
        {
            if (zones != null)
            {
                if (zoneScripts == null)
                {
                    zoneScripts = new List<Zone>();
                }
                else
                {
                    zoneScripts.Clear();
                }
                int count = zones.Count;
                for (int i = 0; i < count; i++)
                {
                    zoneScripts.Add(zones[i].GetComponent<Zone>());
                }
                for (int i = 0; i < count; i++)
                {
                    zoneScripts[i].HideZone();
                }
            }
            if (dailyDungeonZone != null)
            {
                dailyDungeonZone.GetComponent<Zone>().HideZone();
            }
        }

        /// <summary>
        /// Uses the stage number's remainder by 100: 1–10 and whole hundreds give zone 0, 11–20
        /// zone 1, up to 91–99 zone 9. E.g. stage 235 gives 2.35, remainder 35, zone 3 and
        /// zoneLevel 3; RoundToInt turns a float remainder such as 34.9999 into 35.
        /// </summary>
        private void UpdateZoneId()
        {
            float stageZone = stageModel.stageNumber * 0.01f;
            float decimalPart = stageZone - Mathf.Floor(stageZone);

            int intPart = Mathf.RoundToInt(decimalPart * 100);
            zoneLevel = (int)Mathf.Floor((float)stageModel.stageNumber * 0.01f) + 1;
            if (intPart >= 0 && intPart <= 10)
            {
                zoneId = 0;
            }
            else if (intPart >= 11 && intPart <= 20)
            {
                zoneId = 1;
            }
            else if (intPart >= 21 && intPart <= 30)
            {
                zoneId = 2;
            }
            else if (intPart >= 31 && intPart <= 40)
            {
                zoneId = 3;
            }
            else if (intPart >= 41 && intPart <= 50)
            {
                zoneId = 4;
            }
            else if (intPart >= 51 && intPart <= 60)
            {
                zoneId = 5;
            }
            else if (intPart >= 61 && intPart <= 70)
            {
                zoneId = 6;
            }
            else if (intPart >= 71 && intPart <= 80)
            {
                zoneId = 7;
            }
            else if (intPart >= 81 && intPart <= 90)
            {
                zoneId = 8;
            }
            else if (intPart >= 91 && intPart <= 100)
            {
                // A remainder that rounds up to 100 also lands here as zone 9.
                zoneId = 9;
            }
        }

        /// <summary>
        /// Shows the first zone whose ZoneId equals zoneId and hides the previous one; if none
        /// matches, currentZone keeps its old value.
        /// </summary>
        private void SetZone()
        {
            bool found = false;
            if (zoneScripts != null)
            {
                for (int i = 0; i < zoneScripts.Count && !found; i++)
                {
                    if (zoneScripts[i].ZoneId == zoneId)
                    {
                        if (currentZone != null)
                        {
                            currentZoneScript.HideZone();
                        }
                        currentZone = zones[i];
                        currentZoneScript = zoneScripts[i];
                        currentZoneScript.ShowZone();
                        found = true;
                    }
                }
            }
            hudUpdated = false;
        }

        /// <summary>
        /// Returns the first component with the given id, or null when none matches or the list was
        /// never built.
        /// </summary>
        private Zone GetZone(int zoneId)
        {
            bool found = false;
            Zone zone = null;
            if (zoneScripts != null)
            {
                for (int i = 0; i < zoneScripts.Count && !found; i++)
                {
                    if (zoneScripts[i].ZoneId == zoneId)
                    {
                        zone = zoneScripts[i];
                        found = true;
                    }
                }
            }
            return zone;
        }

        /// <summary>
        /// Requires dailyDungeonZone to be assigned. zoneId is kept so LoadPreviousZone can restore
        /// the regular zone, and listeners are told after the dungeon is shown.
        /// </summary>
        public void LoadDailyDungeonZone()
        {
            if (currentZone != null)
            {
                currentZoneScript.HideZone();
            }
            currentZone = dailyDungeonZone;
            currentZoneScript = currentZone.GetComponent<Zone>();
            currentZoneScript.ShowZone();
            isDailyDungeonZone = true;
            hudUpdated = false;
            BroadCastEnterDungeonZone();
        }

        private void BroadCastEnterDungeonZone()
        {
            if (stageListeners != null)
            {
                for (int i = 0; i < stageListeners.Count; i++)
                {
                    stageListeners[i].OnEnteredDailyDungeon();
                }
                
            }
        }

        private void BroadCastExitDungeonZone()
        {
            if (stageListeners != null)
            {
                for (int i = 0; i < stageListeners.Count; i++)
                {
                    stageListeners[i].OnExitedDailyDungeon();
                }
            }
        }

        /// <summary>
        /// Hides the dungeon, shows the regular zone for the unchanged zoneId, clears the dungeon
        /// flag and notifies listeners; zoneScripts must already exist from Init.
        /// </summary>
        public void LoadPreviousZone()
        {
            if (currentZone != null)
            {
                currentZoneScript.HideZone();
            }
            
            bool found = false;
            for (int i = 0; i < zoneScripts.Count && !found; i++)
            {
                if (zoneScripts[i].ZoneId == zoneId)
                {
                    if (currentZone != null)
                    {
                        currentZoneScript.HideZone();
                    }
                    currentZone = zones[i];
                    currentZoneScript = zoneScripts[i];
                    currentZoneScript.ShowZone();
                    found = true;
                }
            }
            isDailyDungeonZone = false;
            hudUpdated = false;
            BroadCastExitDungeonZone();
        }

        private void ShowUnlockedZonePanel()
        {
            if (unlockZonePanel != null)
            {
                unlockZonePanel.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the zone name followed by zoneLevel, e.g. the name and 2 for stages 100–199, then
        /// hides the panel after two seconds.
        /// </summary>
        private void ShowUnlockedZoneAnimation()
        {
            if (unlockZonePanelScript != null)
            {
                unlockZonePanelScript.zoneNameText.text = string.Format("{0} {1}", currentZoneScript.ZoneName, zoneLevel);
                unlockZonePanelScript.unlockedText.text = LanguajeManager.Instance.GetText("zone.unlocked");
                unlockZonePanel.gameObject.SetActive(true);
                StartCoroutine(WaitAndHideUnlockedZonePanel(2f));
            }
        }

        private IEnumerator WaitAndHideUnlockedZonePanel(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            if (unlockZonePanel != null)
            {
                unlockZonePanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Constant point three units along negative z.
        /// </summary>
        private Vector3 GetZonePosition()
        {
            return Vector3.back * 3f;
        }

        /// <summary>
        /// Stateless form of the mapping in UpdateZoneId for any stage number; returns 0 when no
        /// band matches.
        /// </summary>
        public static int GetZoneId(int theStageNumber)
        {
            float stageZone = (float)theStageNumber * 0.01f;
            float decimalPart = stageZone - Mathf.Floor(stageZone);

            int intPart = Mathf.RoundToInt(decimalPart * 100);
            if (intPart >= 0 && intPart <= 10)
            {
                return 0;
            }
            else if (intPart >= 11 && intPart <= 20)
            {
                return 1;
            }
            else if (intPart >= 21 && intPart <= 30)
            {
                return 2;
            }
            else if (intPart >= 31 && intPart <= 40)
            {
                return 3;
            }
            else if (intPart >= 41 && intPart <= 50)
            {
                return 4;
            }
            else if (intPart >= 51 && intPart <= 60)
            {
                return 5;
            }
            else if (intPart >= 61 && intPart <= 70)
            {
                return 6;
            }
            else if (intPart >= 71 && intPart <= 80)
            {
                return 7;
            }
            else if (intPart >= 81 && intPart <= 90)
            {
                return 8;
            }
            else if (intPart >= 91 && intPart <= 100)
            {
                return 9;
            }
            return 0;
        }


        #endregion
    }

    /// <summary>
    /// Serializable record of stage progress that StageDao loads and updates; Stage keeps one
    /// instance and edits its fields directly.
    /// </summary>
    [System.Serializable]
    public class StageModel
    {
        public int id;
        public int stageNumber;
        public int subStageNumber;
        public bool allowToFightStageBoss;

        public StageModel()
        {

        }

        public StageModel(int id, int stageNumber, int subStageNumber, bool allowToFightStageBoss) : base()
        {
            this.id = id;
            this.stageNumber = stageNumber;
            this.subStageNumber = subStageNumber;
            this.allowToFightStageBoss = allowToFightStageBoss;
        }


    }
}
