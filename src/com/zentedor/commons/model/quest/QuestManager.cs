/*
 * A Unity component that runs timed quests. Each quest type has one active AchievementProperty,
 * and gameplay events (clicks, kills, fairies, skills, combo hits) advance it through AddValue.
 * When a quest becomes active, listeners are told, it is saved, its reward is queued as unclaimed,
 * and the next queued ID of that type is fetched through QuestLoader. Init must run before events
 * arrive, because it builds the maps and loads the quests. Update counts the timer down while
 * quests are enabled and the game is not paused, and reloads everything when it reaches zero.
 * Quests stay off until a stage at or above QUESTS_START_STAGE is cleared.
 */
using com.zentedor.commons.model.achievements;
using com.garlator;
using com.garlator.clicker.space.model.combo;
using com.garlator.clicker.tutorial;
using com.garlator.model.bank;
using com.garlator.model.player;
using com.garlator.utils.logger;
using com.garlator.util.languaje;
using com.garlator.utils;
using System.Collections.Generic;
using UnityEngine;

namespace com.zentedor.commons.model.quest
{
    public class QuestManager : MonoBehaviour, IComboHelper, IGameManager, IBank, IPausable
    {
        /// <summary>
        /// Quest period in seconds: 14400 s is 4 hours, matching the 4:00:00 note.
        /// </summary>
        private const float QUEST_DEFAULT_TIMER = 14400;//4:00:00
        public static int QUESTS_START_STAGE = 100;//base 100

        /// <summary>
        /// Jewel cost EndQuest checks and deducts to finish a quest at once.
        /// </summary>
        private static double END_QUEST_VALUE = 20;


        public const string ACTIVE_IF_GREATER_THAN = ">";
        public const string ACTIVE_IF_LESS_THAN = "<";
        public const string ACTIVE_IF_EQUALS_TO = "==";

        private QuestLoader questLoader;

        /// <summary>
        /// The single active quest per type; events for a type with no entry here are ignored by
        /// AddValue and SetValue.
        /// </summary>
        private Dictionary<AchievementProperty.AchievementPropertyType, AchievementProperty> questsPropertiesByType;
        /// <summary>
        /// Ordered IDs of not-yet-unlocked quests per type; the head is the active quest, and
        /// completing it pops the head.
        /// </summary>
        private Dictionary<AchievementProperty.AchievementPropertyType, List<int>> questsIdsByType;
        /// <summary>
        /// First-in, first-out lists of completed quests awaiting reward per type; a key is removed
        /// once its list is emptied by claiming.
        /// </summary>
        private Dictionary<AchievementProperty.AchievementPropertyType, List<AchievementProperty>> unclaimedRewards;

        private List<IQuestListener> listeners;

        //hud
        public QuestHUD questHUDScript;

        private bool paused;

        [SerializeField]
        private bool questsEnabled;
        /// <summary>
        /// Full period used when the countdown restarts; questCurrentTimer holds the seconds left.
        /// </summary>
        private float questTimer;
        [SerializeField]
        private float questCurrentTimer;

        DiamondBank diamonBankScript;

        private bool tutorialViewed;

        /// <summary>
        /// Gives the timer a valid value before Init; quests stay disabled until OnStageCleared
        /// enables them.
        /// </summary>
        void Awake()
        {
            this.questsEnabled = false;
            this.questTimer = QUEST_DEFAULT_TIMER;
            this.questCurrentTimer = this.questTimer;
        }

        // Use this for initialization
        void Start()
        {

        }

        /// <summary>
        /// inits the quest manager and calls the custom quest load
        /// </summary>
        /// <param name="questRemainTimer"></param>
        public void Init(float questRemainTimer)
        {
            questTimer = QUEST_DEFAULT_TIMER;
            // The countdown resumes from the passed remaining time, while the full period is reset
            // to the default.
            questCurrentTimer = questRemainTimer;

            // These maps must exist before LoadQuests, because the loader calls back into
            // DefineProperty, DefinePropertyID and DefineUncliamed, which use them.
            this.questsPropertiesByType = new Dictionary<AchievementProperty.AchievementPropertyType, AchievementProperty>();
            this.questsIdsByType = new Dictionary<AchievementProperty.AchievementPropertyType, List<int>>();
            this.listeners = new List<IQuestListener>();
            this.unclaimedRewards = new Dictionary<AchievementProperty.AchievementPropertyType, List<AchievementProperty>>();

            this.questLoader = new QuestLoader();
            this.questLoader.LoadQuests(this);


            if (this.questHUDScript != null)
            {
                this.questHUDScript.QuestManagerScript = this;
                this.questHUDScript.Init();
            }

            // Without a ScreenHelperManager the tutorial counts as seen, so ShowQuests never calls
            // into a missing instance.
            if (ScreenHelperManager.Instance != null)
            {
                this.tutorialViewed = ScreenHelperManager.Instance.QuestTutorialViewed();
            }
            else
            {
                this.tutorialViewed = true;
            }
        }

        public void UpdateCurrencyValue(double currencyValue)
        {
            if (this.questHUDScript != null)
            {
            }
        }

        // Update is called once per frame
        void Update()
        {
            if(paused)
            {
                return;
            }
            
            
            if (!this.questsEnabled)
            {
                return;
            }

            // When the countdown reaches zero it restarts at the full period and all quests
            // reload.
            this.questCurrentTimer -= Time.deltaTime;
            if (this.questCurrentTimer <= 0)
            {
                this.questCurrentTimer = this.questTimer;
                this.ResetAllQuests(true);
            }

            // Runs every frame, so listeners get OnQuestRewardUnclaimed each frame while any
            // reward waits.
            this.CheckForUncliamedQuests();
        }

        private void CheckForUncliamedQuests()
        {
            if (this.unclaimedRewards != null && this.unclaimedRewards.Count > 0)
            {
                foreach (IQuestListener listener in this.listeners)
                {
                    listener.OnQuestRewardUnclaimed();
                }
            }
        }

        public void ShowQuests()
        {
            if (questHUDScript != null)
            {
                this.questHUDScript.ShowQuestList();
            }

            // The tutorial panel opens only on the first ShowQuests; the flag is not persisted
            // here.
            if (!tutorialViewed)
            {
                ScreenHelperManager.Instance.ShowQuestPanel();

                tutorialViewed = true;

            }
        }

        /// <summary>
        /// Adds progress to the type's active quest and, once isActive reports true, completes it.
        /// For example, with CLICKS active as ID 5 and queue [5, 8], completion saves 5, queues its
        /// reward, pops the queue to [8], loads quest 8 and defines it as the new CLICKS quest. If
        /// the head is not this ID or nothing follows, property still refers to the completed quest
        /// and is defined again for the type. If GetQuestById returns null, the type has no active
        /// quest.
        /// </summary>
        public void AddValue(AchievementProperty.AchievementPropertyType keyType, double valueToAdd)
        {
            AchievementProperty property = null;
            this.questsPropertiesByType.TryGetValue(keyType, out property);

            if (property != null)
            {
                if (property.IsAllUnlocked())
                {
                    return;
                }
                property.AchievementCurrentValue = property.AchievementCurrentValue + valueToAdd;

                if (property.isActive())
                {
                    foreach (IQuestListener listener in this.listeners)
                    {
                        listener.OnQuestUnlocked(property);
                    }

                    if (this.questLoader != null)
                    {
                        this.questLoader.SaveQuest(property);
                    }

                    this.AddToUnclaimed(property);

                    // Removed before DefineProperty so the next quest can take the slot, since
                    // DefineProperty never replaces an existing entry.
                    questsPropertiesByType.Remove(keyType);

                    //if there are more quest we let it proceed                    
                    List<int> propertyIds = null;
                    int nextPropertyId = -1;
                    if (questsIdsByType.TryGetValue(keyType, out propertyIds))
                    {
                        if (propertyIds != null && propertyIds.Count > 0)
                        {
                            if (propertyIds[0] == property.AchievementId)
                            {
                                propertyIds.RemoveAt(0);
                                if (propertyIds.Count > 0)
                                {
                                    nextPropertyId = propertyIds[0];
                                }
                            }
                        }
                    }

                    // IDs are taken to be positive; -1 means no next quest.
                    if (nextPropertyId > 0 && this.questLoader != null)
                    {
                        property = this.questLoader.GetQuestById(nextPropertyId);
                    }


                    if (property != null)
                    {
                        this.DefineProperty(property);

                        if (property.IsAllUnlocked())
                        {
                            foreach (IQuestListener listener in this.listeners)
                            {
                                listener.OnAllQuestOfTypeUnlocked(keyType);
                            }

                            this.CheckForAllQuestsCompleted();
                        }
                    }

                    // Incremented on every completion, on top of the count set at load.
                    if (this.questLoader != null)
                    {
                        this.questLoader.TotalQuestsUnlocked = this.questLoader.TotalQuestsUnlocked + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites progress without checking isActive, so only AddValue can complete a quest.
        /// OnRestartCombo uses it to zero combo progress.
        /// </summary>
        public void SetValue(AchievementProperty.AchievementPropertyType keyType, double value)
        {
            AchievementProperty property = null;

            if (this.questsPropertiesByType != null)
            {                
                this.questsPropertiesByType.TryGetValue(keyType, out property);
                if (property != null)
                {
                    if (property.IsAllUnlocked())
                    {
                        return;
                    }
                    property.AchievementCurrentValue = value;
                }
            }
        }

        /// <summary>
        /// The first property defined for a type wins; later calls for that type are ignored.
        /// </summary>
        public void DefineProperty(AchievementProperty newProperty)
        {
            if (!questsPropertiesByType.ContainsKey(newProperty.AchievementType))
            {
                questsPropertiesByType.Add(newProperty.AchievementType, newProperty);                                
            }
        }

        /// <summary>
        /// Appends IDs in call order, creating the type's list on the first ID.
        /// </summary>
        public void DefinePropertyID(AchievementProperty.AchievementPropertyType questType, int questID)
        {
            List<int> questIds = null;

            this.questsIdsByType.TryGetValue(questType, out questIds);

            if (questIds != null && questIds.Count > 0)
            {
                questIds.Add(questID);
            }
            else
            {
                questIds = new List<int>();
                questIds.Add(questID);
                questsIdsByType.Add(questType, questIds);
            }


        }

        public void DefineUncliamed(AchievementProperty newProperty)
        {
            this.AddToUnclaimed(newProperty);
        }

        /// <summary>
        /// Null listeners are dropped; duplicates are not checked, so a listener added twice hears
        /// each event twice.
        /// </summary>
        public void AddQuestListener(IQuestListener theListener)
        {
            if (theListener != null)
            {
                if (this.listeners == null)
                {
                    this.listeners = new List<IQuestListener>();
                }

                listeners.Add(theListener);
            }
        }

        /// <summary>
        /// Writes each active quest through the loader, which skips properties whose IsAllUnlocked
        /// is true. Needs Init to have created questLoader.
        /// </summary>
        public void SaveQuest()
        {
            if (this.questsPropertiesByType != null && this.questsPropertiesByType.Count > 0)
            {
                foreach (AchievementProperty.AchievementPropertyType currentKey in this.questsPropertiesByType.Keys)
                {
                    AchievementProperty property = null;
                    if (this.questsPropertiesByType.TryGetValue(currentKey, out property))
                    {
                        if (property != null)
                        {
                            this.questLoader.SaveQuest(property);
                        }
                    }
                }
            }

            if (this.questCurrentTimer > 0)
            {
                this.questLoader.SaveTimeLeft(this.questCurrentTimer);
            }
        }

        public void ResetAllQuests(bool resetTimer)
        {
            if (questLoader != null)
            {

                // Cleared first so that LoadQuests defines fresh active quests, because
                // DefineProperty keeps existing entries.
                questsPropertiesByType.Clear();
                questsIdsByType.Clear();
                unclaimedRewards.Clear();

                // Storage is reset before reloading, so unlocked quests come back in their reset
                // state.
                this.questLoader.ResetQuests();

                this.questLoader.LoadQuests(this);

                if (this.questHUDScript != null)
                {
                    this.questHUDScript.LoadQuests();

                    if(MessageTextPoolerScript.instance != null)
					{
						MessageTextPoolerScript.instance.ShowMessage(LanguajeManager.Instance.GetQuestText("quest.reset"));
					}
                }

                // With resetTimer false the current countdown keeps running.
                if (resetTimer)
                {
                    this.questCurrentTimer = this.questTimer;
                }

                for (int i = 0; i < this.listeners.Count; i++)
                {
                    this.listeners[i].OnQuestRestarted();
                }
            }

        }

        /// <summary>
        /// Resets only the stored quests; the in-memory maps keep their state until the next load.
        /// </summary>
        public void ResetQuestForRestartGame()
        {
            if (this.questLoader != null)
            {
                this.questLoader.ResetQuests();
            }
        }

        /// <summary>
        /// True when every active quest reports IsAllUnlocked, stopping at the first that does not.
        /// An empty map also yields true. Listeners get OnAllQuestsUnlocked whenever the result is
        /// true.
        /// </summary>
        public bool CheckForAllQuestsCompleted()
        {
            bool questCompleted = true;

            if (this.questsPropertiesByType != null && this.questsPropertiesByType.Count > 0)
            {
                foreach (AchievementProperty.AchievementPropertyType currentKey in this.questsPropertiesByType.Keys)
                {
                    AchievementProperty property = null;
                    if (this.questsPropertiesByType.TryGetValue(currentKey, out property))
                    {
                        if (property != null)
                        {
                            questCompleted = questCompleted && property.IsAllUnlocked();
                            if (!questCompleted)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            if (questCompleted && this.listeners != null)
            {
                foreach (IQuestListener listener in this.listeners)
                {
                    listener.OnAllQuestsUnlocked();
                }
            }

            return questCompleted;
        }

        /// <summary>
        /// One property per type, in dictionary enumeration order.
        /// </summary>
        public List<AchievementProperty> GetFirstQuestOfEachType()
        {
            List<AchievementProperty> returnList = new List<AchievementProperty>();

            if (this.questsPropertiesByType != null && this.questsPropertiesByType.Count > 0)
            {
                foreach (AchievementProperty.AchievementPropertyType currentKey in this.questsPropertiesByType.Keys)
                {
                    AchievementProperty property = null;
                    if (this.questsPropertiesByType.TryGetValue(currentKey, out property))
                    {
                        if (property != null)
                        {
                            returnList.Add(property);
                        }
                    }
                }
            }


            return returnList;
        }

        public int GetQuestsCount()
        {
            int count = 0;
            if (this.questLoader != null)
            {
                count = this.questLoader.TotalQuests;
            }

            return count;
        }

        /// <summary>
        /// Combines the count set by the last LoadQuests with the completions AddValue has added
        /// since.
        /// </summary>
        public int GetQuestsUnlockedCount()
        {
            int count = 0;
            if (this.questLoader != null)
            {
                count = this.questLoader.TotalQuestsUnlocked;
            }

            return count;
        }

        public int GetQuestsCount(AchievementProperty.AchievementPropertyType theType)
        {
            int count = 0;
            if (this.questLoader != null)
            {
                count = this.questLoader.GetQuestsCount(theType);
            }

            return count;
        }

        /// <summary>
        /// Size of the type's ID queue, which includes the active quest; zero if the type is
        /// unknown.
        /// </summary>
        public int GetQuestsLockedCount(AchievementProperty.AchievementPropertyType theType)
        {
            int count = 0;

            if (this.questsIdsByType != null)
            {
                List<int> qusetIds = null;
                if (this.questsIdsByType.TryGetValue(theType, out qusetIds))
                {
                    count = qusetIds.Count;
                }
            }

            return count;
        }

        /// <summary>
        /// Appends in completion order, so ClaimQuestReward pays the oldest reward first.
        /// </summary>
        private void AddToUnclaimed(AchievementProperty theAchievementProperty)
        {
            //Add to unclaimed
            if (this.unclaimedRewards != null)
            {
                List<AchievementProperty> theList = null;
                if (this.unclaimedRewards.TryGetValue(theAchievementProperty.AchievementType, out theList))
                {
                    if (theList != null)
                    {
                        theList.Add(theAchievementProperty);
                    }
                }
                else
                {
                    theList = new List<AchievementProperty>();
                    theList.Add(theAchievementProperty);
                    this.unclaimedRewards.Add(theAchievementProperty.AchievementType, theList);
                }
            }
        }

        /// <summary>
        /// Pays the oldest unclaimed reward of the type: it marks the reward claimed, saves it and
        /// removes it. For example, rewards 10 then 25 return 10, then 25, then 0. A return of 0
        /// also means nothing was waiting.
        /// </summary>
        public double ClaimQuestReward(AchievementProperty.AchievementPropertyType theQuestType)
        {
            double rewardValue = 0;

            if (this.unclaimedRewards != null)
            {
                List<AchievementProperty> theList = null;

                if (this.unclaimedRewards.TryGetValue(theQuestType, out theList))
                {
                    if (theList != null && theList.Count > 0)
                    {
                        rewardValue = theList[0].AchievementReward;

                        theList[0].RewardClaimed = true;
                        this.questLoader.SaveQuest(theList[0]);
                        theList.RemoveAt(0);


                        // Dropping the empty key makes HasUnclaimedReward false and stops Update's
                        // per-frame unclaimed notices for this type.
                        if (theList.Count == 0)
                        {
                            //Remove element from dictionary
                            unclaimedRewards.Remove(theQuestType);
                        }

                        if (this.listeners != null)
                        {
                            foreach (IQuestListener listener in this.listeners)
                            {
                                listener.OnQuestRewardClaimed(rewardValue);
                            }
                        }
                    }
                }
            }

            return rewardValue;
        }

        public bool HasUnclaimedReward(AchievementProperty.AchievementPropertyType theQuestType)
        {
            bool hasUnclaimedReward = false;


            if (this.unclaimedRewards != null)
            {
                List<AchievementProperty> theList = null;

                if (this.unclaimedRewards.TryGetValue(theQuestType, out theList))
                {
                    if (theList != null && theList.Count > 0)
                    {
                        hasUnclaimedReward = true;
                    }
                }
            }

            return hasUnclaimedReward;
        }

        public bool HasQuestOfTheType(AchievementProperty.AchievementPropertyType theQuestType)
        {
            bool hasQuest = false;

            if (this.questsPropertiesByType != null)
            {
                hasQuest = this.questsPropertiesByType.ContainsKey(theQuestType);
            }


            return hasQuest;
        }

        /// <summary>
        /// The quest is completed by adding the missing progress plus one, since a quest completes
        /// only once its value passes the target. Diamonds are taken only when something was
        /// added.
        /// </summary>
        public void EndQuest(AchievementProperty.AchievementPropertyType theQuestType)
        {
            // Does nothing without a Player instance; with fewer jewels than END_QUEST_VALUE it
            // opens the buy-diamonds popup instead.
            if (Player.instance != null)
            {
                if (Player.instance.Jewels >= END_QUEST_VALUE)
                {
                    if (this.questsPropertiesByType.ContainsKey(theQuestType))
                    {
                        AchievementProperty property = null;

                        if (this.questsPropertiesByType.TryGetValue(theQuestType, out property))
                        {
                            if (property != null)
                            {
                                // For example, activation 100 and current 40 give 61, bringing the
                                // value to 101.
                                double valueToAdd = property.ActivationValue - property.AchievementCurrentValue + 1;

                                if (valueToAdd > 0)
                                {
                                    this.AddValue(theQuestType, valueToAdd);


                                    if (this.questHUDScript != null)
                                    {
                                        this.questHUDScript.ShowRemoveDiamondAnimation(END_QUEST_VALUE);
                                    }

                                    Player.instance.RemoveJewels(END_QUEST_VALUE);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (this.DiamonBankScript != null)
                    {
                        this.DiamonBankScript.ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("message.no.diamonds"));
                    }
                }
            }
        }
        

        #region Pausable implementation

        /// <summary>
        /// Pausing stops only the timer and the per-frame checks in Update; event handlers still
        /// add progress.
        /// </summary>
        public void OnPauseGame()
        {
            paused = true;
        }

        public void OnResumeGame()
        {
            paused = false;
        }
        #endregion

        #region GameManager
        public void OnCoinsSpawned(double value) { }

        public void OnClick()
        {
            if (this.questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.CLICKS, 1);
            }
        }

        public void OnEnemyKilled()
        {
            if (this.questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.ENEMY, 1);
            }
        }

        /// <summary>
        /// Boss kills count toward ENEMY quests the same as ordinary kills.
        /// </summary>
        public void OnStageBossKilled()
        {
            if (this.questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.ENEMY, 1);
            }
        }

        public void OnDailyDungeonBossKilled()
        {
            if (this.questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.ENEMY, 1);
            }
        }

        /// <summary>
        /// Turns quests on once, at the first cleared stage of at least QUESTS_START_STAGE; for
        /// example, 99 does nothing and 100 enables them. Once enabled, later calls skip, so
        /// OnQuestPanelActive is broadcast only once.
        /// </summary>
        public void OnStageCleared(int stageNumber)
        {
            if (!this.questsEnabled)
            {
                if (stageNumber >= QUESTS_START_STAGE)
                {
                    this.questsEnabled = true;
                    this.BroadcastQuestActiveForFirstTime();
                }
            }
        }

        private void BroadcastQuestActiveForFirstTime()
        {
            if(this.listeners != null)
            {
                foreach(IQuestListener listener in this.listeners)
                {
                    listener.OnQuestPanelActive();
                }            
            }
        }
        

        public void OnRestartGame() { }
        public void OnPlayerLevelUp(int value) { }
        public void OnMiniHeroeLevelUp(int value) { }

        public void OnMiniHeroeHired(int miniheroeID) { }

        public void OnArtifactBuyed() { }

        public void OnFairyCatched()
        {
            if (this.questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.FAIRY, 1);
            }
        }

        public void OnAmuletSpawned() { }

        public void OnDiamondSpawned() { }

        public void OnCriticalHit() { }

        public void OnPlayerSkillUsed()
        {
            if (this.questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL, 1);
            }
        }

        public void OnPlatinumCoinsSpawned() { }

        public void OnGameRestartCompleted() { }


        public void OnPlayerMegaHitSkillUsed() { }
        public void OnPlayerClonSkillUsed() { }
        public void OnPlayerCriticalHitSkillUsed() { }
        public void OnPlayerWarCrySkillUsed() { }
        public void OnPlayerRageSkillUsed() { }
        public void OnMiniHeroeSkillUnlocked() { }
        public void OnMegaShootFired() { }
        public void OnWeaponUnlocked() { }
        public void OnKillEnemyPerkUsed() { }
        public void OnResetSkillsPerkUsed() { }

        
        #endregion


        #region getters and setters

        public float QuestTimer
        {
            get
            {
                return this.questTimer;
            }
            set
            {
                this.questTimer = value;
            }
        }

        public float QuestCurrentTimer
        {
            get
            {
                return this.questCurrentTimer;
            }
            set
            {
                this.questCurrentTimer = value;
            }
        }

        public bool QuestsEnabled
        {
            get
            {
                return this.questsEnabled;
            }
            set
            {
                this.questsEnabled = value;
            }
        }

        /// <summary>
        /// Setting the bank also registers this manager as its listener, so purchases reach
        /// OnDiamondBankItemPurchased.
        /// </summary>
        public DiamondBank DiamonBankScript
        {
            get
            {
                return this.diamonBankScript;
            }
            set
            {
                this.diamonBankScript = value;
                this.diamonBankScript.AddListener(this);
            }
        }

        /// <summary>
        /// The animation plays only while both this object and the HUD are active in the hierarchy.
        /// </summary>
        public void OnDiamondBankItemPurchased(double diamondCount)
        {
            if (gameObject.activeInHierarchy && this.questHUDScript != null && this.questHUDScript.gameObject.activeInHierarchy)
            {
                this.questHUDScript.ShowDiamondAnimation(diamondCount);
            }
        }

        public void OnDiamondBankItemNotExits()
        {
        }
        
        /// <summary>
        /// One line per active quest from its ToString; an empty string when there are none.
        /// </summary>
        public string GetQuestRawData()
        {
            string questListRAW = string.Empty;

            if (this.questsPropertiesByType != null)
            {
                AchievementProperty property = null;
                foreach (AchievementProperty.AchievementPropertyType currentType in this.questsPropertiesByType.Keys)
                {
                    this.questsPropertiesByType.TryGetValue(currentType, out property);

                    if (property != null)
                    {
                        questListRAW = questListRAW + property.ToString() + "\n";
                    }

                }
            }

            return questListRAW;
        }

        /// <summary>
        /// One text block per type, listing its queued IDs with a comma after each.
        /// </summary>
        public string GetIdsByTypeRaw()
        {
            string idListRAW = string.Empty;

            if (this.questsIdsByType != null)
            {
                List<int> idList = null;
                foreach (AchievementProperty.AchievementPropertyType currentType in this.questsIdsByType.Keys)
                {
                    this.questsIdsByType.TryGetValue(currentType, out idList);

                    if (idList != null)
                    {
                        idListRAW += "[key {0}, values={" + currentType;
                        foreach (int currentId in idList)
                        {
                            idListRAW += currentId + ",";
                        }
                    }

                    idListRAW += "}\n";
                }
            }

            return idListRAW;
        }
        #endregion

        #region IComboHelper implementation

        /// <summary>
        /// Each combo hit adds 1; OnRestartCombo sets it back to 0, so combo quests must be reached
        /// in one unbroken streak.
        /// </summary>
        public void OnComboHit()
        {
            if (questsEnabled)
            {
                this.AddValue(AchievementProperty.AchievementPropertyType.COMBO, 1);
            }
        }

        /// <summary>
        /// FADE-OUT ENDED OR GAMEOVER
        /// </summary>
        public void OnRestartCombo()
        {
            if (questsEnabled)
            {
                this.SetValue(AchievementProperty.AchievementPropertyType.COMBO, 0);
            }
        }
        #endregion
    }
}
