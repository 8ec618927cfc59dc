/*
 * Reads every quest record from the storage DAO, wraps each in an AchievementProperty and feeds a
 * QuestManager with three things: the first open quest of each type, the ordered IDs of open
 * quests per type, and completed quests whose reward is still unclaimed. While loading it also
 * counts quests not yet all unlocked, unlocked quests and records per type, resetting those counts
 * on each load. It also writes single quests back, fetches one quest by ID, and resets unlocked
 * quests in storage. Storage exceptions are caught and logged at debug level, so callers get null
 * or no change instead of an exception.
 */
using com.zentedor.commons.model.achievements;
using com.garlator.storage;
using com.garlator.utils.logger;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.zentedor.commons.model.quest
{
    public class QuestLoader
    {
        /// <summary>
        /// Counts loaded properties whose IsAllUnlocked is false; set to zero at the start of each
        /// LoadQuests.
        /// </summary>
        private int totalQuests;
        private int totalQuestsUnlocked;
        /// <summary>
        /// Number of loaded records per quest type, unlocked ones included; rebuilt from scratch on
        /// each LoadQuests.
        /// </summary>
        private Dictionary<AchievementProperty.AchievementPropertyType, int> questsCountByType;

        public QuestLoader()
        {
        }

        void Awake()
        {

        }

        /// <summary>
        /// Record order from the DAO decides which quest is active: DefineProperty runs only when
        /// the manager has no quest of that type yet, so the first locked record of each type wins.
        /// Every locked record's ID is queued, the first one included, so each queue's head matches
        /// its type's active quest. QuestManager.AddValue relies on this when it drops index 0.
        /// </summary>
        public void LoadQuests(QuestManager theQuestManager)
        {
            totalQuests = 0;
            totalQuestsUnlocked = 0;

            questsCountByType = new Dictionary<AchievementProperty.AchievementPropertyType, int>();

            List<AchievementModel> questList = null;
            questList = this.LoadAllQuests();
            // A null list means the DAO threw, so nothing is defined and all counters stay zero.
            if (questList != null)
            {
                for (int i = 0; i < questList.Count; i++)
                {
                    AchievementModel currentModel = questList[i];                    

                    AchievementProperty property = this.CreateQuestProperty(currentModel);
                    if (!property.IsAllUnlocked())
                    {
                        totalQuests++;
                    }
                    if (!property.Unlocked)
                    {
                        if (!theQuestManager.HasQuestOfTheType(property.AchievementType))
                        {
                            theQuestManager.DefineProperty(property);
                        }
                        theQuestManager.DefinePropertyID(property.AchievementType, property.AchievementId);
                    } else
                    {
                        totalQuestsUnlocked++;
                    }
                    // Unlocked quests with unpaid rewards are queued for claiming in load order,
                    // so they survive a reload.
                    if (property.Unlocked && !property.RewardClaimed)
                    {
                        theQuestManager.DefineUncliamed(property);
                    }
                    UpdateQuestCount(property.AchievementType);
                }
            }
        }

        private AchievementProperty CreateQuestProperty(AchievementModel achievementModel)
        {
            AchievementProperty property = new AchievementProperty(achievementModel);
            return property;
        }

        /// <summary>
        /// Returns null instead of throwing when storage fails.
        /// </summary>
        private List<AchievementModel> LoadAllQuests()
        {
            List<AchievementModel> questList = null;

            try
            {
                questList = StorageManager.Instance.DaoManager.QuestDao.LoadAll();
            }
            catch (Exception ex)
            {
                LoggerUtils.Instance.LogDebug(ex.ToString());
            }
            return questList;
        }

        public void SaveQuest(AchievementProperty theAchievementProperty)
        {
            if (theAchievementProperty == null)
            {
                return;
            }


            // A property whose IsAllUnlocked is true is not written.
            if (theAchievementProperty.IsAllUnlocked())
            {
                return;
            }

            try
            {
                StorageManager.Instance.DaoManager.QuestDao.Update(theAchievementProperty.AchievementModel);
            }
            catch (Exception ex)
            {
                LoggerUtils.Instance.LogDebug(ex.ToString());
            }
        }

        public void SaveTimeLeft(float timeLeft)
        {
            if (timeLeft <= 0)
            {
                return;
            }
        }

        /// <summary>
        /// Returns null if the DAO throws or finds no record for the ID.
        /// </summary>
        public AchievementProperty GetQuestById(int theAchievementID)
        {
            AchievementProperty property = null;

            AchievementModel theModel = null;

            try
            {
                theModel = StorageManager.Instance.DaoManager.QuestDao.LoadById(theAchievementID);
            }
            catch (Exception ex)
            {
                LoggerUtils.Instance.LogDebug(ex.ToString());
            }

            if (theModel != null)
            {
                property = this.CreateQuestProperty(theModel);
            }

            return property;
        }

        /// <summary>
        /// Created lazily so a call before LoadQuests still works. The entry is removed and added
        /// again with count + 1. For example, a type seen twice goes 0→1, then TryGetValue yields 1
        /// and it is stored as 2.
        /// </summary>
        private void UpdateQuestCount(AchievementProperty.AchievementPropertyType theType)
        {
            if (this.questsCountByType == null)
            {
                this.questsCountByType = new Dictionary<AchievementProperty.AchievementPropertyType, int>();
            }

            int count = 0;
            if (this.questsCountByType.TryGetValue(theType, out count))
            {
                this.questsCountByType.Remove(theType);
            }

            count = count + 1;
            this.questsCountByType.Add(theType, count);
        }

        #region getters and setters

        public int TotalQuests
        {
            get { return totalQuests; }
            set { totalQuests = value; }
        }

        public int TotalQuestsUnlocked
        {
            get { return totalQuestsUnlocked; }
            set { totalQuestsUnlocked = value; }
        }
        
        public Dictionary<AchievementProperty.AchievementPropertyType, int> AchievementCountByType
        {
            get { return questsCountByType; }
            set { questsCountByType = value; }
        }

        public int GetQuestsCount(AchievementProperty.AchievementPropertyType theType)
        {
            int count = 0;

            if (this.questsCountByType != null)
            {
                this.questsCountByType.TryGetValue(theType, out count);
            }

            return count;
        }

        #endregion

        #region reset quests
        /// <summary>
        /// Only records flagged unlocked are Reset and written back. Counters and the manager's
        /// maps are left unchanged, so callers reload with LoadQuests afterwards.
        /// </summary>
        public void ResetQuests()
        {
            List<AchievementModel> questList = LoadAllQuests();
            List<AchievementModel> unlockedQuests = new List<AchievementModel>();

            for (int i = 0; i < questList.Count; i++)
            {
                if (questList[i].unlocked)
                {
                    unlockedQuests.Add(questList[i]);
                }
            }

            for (int i=0; i < unlockedQuests.Count; i++)
            {
                unlockedQuests[i].Reset();
            }

            UpdateAllQuests(unlockedQuests);
        }

        /// <summary>
        /// Each update has its own try block, so one failed write does not stop the others.
        /// </summary>
        private static void UpdateAllQuests(List<AchievementModel> questList)
        {
            for (int i = 0; i < questList.Count; i++)
            {
                try
                {
                    StorageManager.Instance.DaoManager.QuestDao.Update(questList[i]);
                }
                catch (Exception ex)
                {
                    LoggerUtils.Instance.LogDebug(ex.ToString());
                }
            }
        }
        #endregion
    }
}
