/*
 * Reads stored achievements through StorageManager's achievement DAO and feeds them into an
 * AchievementManager, counting them along the way. LoadAchievements walks the regular list once:
 * it registers locked entries, passes unlocked entries with unclaimed rewards on, and keeps totals
 * plus a per-type count. LoadSocialAchievements does the same registering for the social list
 * without counting. The save methods write a property's model back, and GetAchievementById loads a
 * single entry.
 */
using System.Collections.Generic;
using com.zentedor.commons.model.achievements;
using UnityEngine;
using com.garlator.storage;

namespace com.zentedor.commons.model.achievements
{
    public class AchievementLoader
    {
        int totalAchievements;
        int totalAchievementsUnlocked;
        Dictionary<AchievementProperty.AchievementPropertyType, int> achievementCountByType;
        
        void Awake()
        {
            totalAchievements = 0;
            totalAchievementsUnlocked = 0;
            achievementCountByType = new Dictionary<AchievementProperty.AchievementPropertyType, int>();
        }

        public void LoadAchievements(AchievementManager theAchievementManager)
        {
            List<AchievementModel> achievements = null;
            // A failed read is caught and leaves the list null, so nothing is loaded and the
            // counters stay as they were.
            try
            {
                achievements = GetAchievements();
            }
            catch (System.Exception e)
            {
            }

            if (achievements != null)
            {
                // Counters are not reset here, so each call adds to the earlier totals. Example:
                // three entries of one type, two locked and then one unlocked with its reward
                // unclaimed, none IsAllUnlocked. totalAchievements grows by 3, both locked entries
                // register their IDs, totalAchievementsUnlocked grows by 1, the third entry goes
                // to DefineUncliamed, and the type's count reaches 3.
                foreach (AchievementModel achievementModel in achievements)
                {
                    AchievementProperty ap = CreateAchievementProperty(achievementModel);

                    if (!ap.IsAllUnlocked())
                    {
                        totalAchievements++;
                    }

                    if (!ap.Unlocked)
                    {
                        // A property is defined only while the manager reports none for this type;
                        // every locked entry still registers its ID.
                        if (!theAchievementManager.HasAchievementOfTheType(ap.AchievementType))
                        {
                            theAchievementManager.DefineProperty(ap);
                        }
                        theAchievementManager.DefinePropertyID(ap.AchievementType, ap.AchievementId);
                    }
                    else
                    {
                        totalAchievementsUnlocked++;
                    }

                    if (ap.Unlocked && !ap.RewardClaimed)
                    {
                        theAchievementManager.DefineUncliamed(ap);
                    }

                    // Counted for every entry, including those left out of totalAchievements by
                    // IsAllUnlocked.
                    UpdateAchievementCount(ap.AchievementType);
                }
            }            
        }

        public void LoadSocialAchievements(AchievementManager theAchievementManager)
        {
            List<AchievementModel> achievements = null;
            try
            {
                achievements = GetSocialAchievements();
            }
            catch (System.Exception e)
            {
            }

            if (achievements != null)
            {
                foreach (AchievementModel achievementModel in achievements)
                {
                    AchievementProperty ap = CreateAchievementProperty(achievementModel);

                    // Unlocked social entries whose reward is already claimed are not passed to
                    // the manager.
                    if (!ap.Unlocked)
                    {
                        if (!theAchievementManager.HasSocialAchievementOfTheType(ap.AchievementType))
                        {
                            theAchievementManager.DefineSocialProperty(ap);
                        }
                    }
                    else if (!ap.RewardClaimed)
                    {
                        theAchievementManager.AddToSocialUnclaimedList(ap);
                    }                    
                }
            }            
        }

        AchievementProperty CreateAchievementProperty(AchievementModel achievementModel)
        {
            AchievementProperty ap = new AchievementProperty(achievementModel);

            return ap;
        }

        List<AchievementModel> GetAchievements()
        {
            List<AchievementModel> achievements = new List<AchievementModel>();
            achievements = StorageManager.Instance.DaoManager.AchievementDao.LoadAll();           

            return achievements;
        }

        List<AchievementModel> GetSocialAchievements()
        {
            List<AchievementModel> achievements = new List<AchievementModel>();
            achievements = StorageManager.Instance.DaoManager.AchievementDao.LoadAllSocial();

            return achievements;
        }

        public void SaveAchievement(AchievementProperty theAchievementProperty)
        {
            if(theAchievementProperty == null)
            {
                return;
            }

            // Entries for which IsAllUnlocked is true are never written back; the social save has
            // no such check.
            if (theAchievementProperty.IsAllUnlocked())
            {
                return;
            }

            StorageManager.Instance.DaoManager.AchievementDao.Update(theAchievementProperty.AchievementModel);
        }

        public void SaveSocialAchievement(AchievementProperty theAchievementProperty)
        {
            if (theAchievementProperty == null)
            {
                return;
            }

            StorageManager.Instance.DaoManager.AchievementDao.UpdateSocial(theAchievementProperty.AchievementModel);
        }

        public AchievementProperty GetAchievementById(int theAchievementID)
        {
            AchievementProperty ap = null;

            AchievementModel achievementModel = StorageManager.Instance.DaoManager.AchievementDao.LoadById(theAchievementID);
            // Returns null when the DAO finds no model for the ID.
            if (achievementModel != null)
            {
                ap = new AchievementProperty(achievementModel);
            }

            return ap;
        }

        #region AchievementTypeCount By type

        void UpdateAchievementCount(AchievementProperty.AchievementPropertyType theType)
        {
            // Created here when missing, so counting works even if the field was never
            // initialised.
            if (achievementCountByType == null)
            {
                achievementCountByType = new Dictionary<AchievementProperty.AchievementPropertyType, int>();
            }

            int count = 0;

            // TryGetValue gives the current count, or 0 for a new type; the old entry is removed
            // so that Add does not hit a duplicate key. A stored 2 becomes 3.
            if (achievementCountByType.TryGetValue(theType, out count))
            {
                achievementCountByType.Remove(theType);
            }

            count++;

            achievementCountByType.Add(theType, count);
        }

        #endregion

        public int TotalAchievements {
            get {
                return totalAchievements;
            }
            set {
                totalAchievements = value;
            }
        }

        public int TotalAchievementsUnlocked {
            get {
                return totalAchievementsUnlocked;
            }
            set {
                totalAchievementsUnlocked = value;
            }
        }

        public Dictionary<AchievementProperty.AchievementPropertyType, int> AchievementCountByType {
            get {
                return achievementCountByType;
            }
            set {
                achievementCountByType = value;
            }
        }

        public int GetAchievementCount(AchievementProperty.AchievementPropertyType theType)
        {
            int count = 0;
            // A type that was never counted, or a null dictionary, gives 0.
            if(achievementCountByType != null)
            {
                achievementCountByType.TryGetValue(theType, out count);
            }
            return count;
        }
    }
}
