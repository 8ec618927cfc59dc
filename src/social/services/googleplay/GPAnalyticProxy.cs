/*
 * Holds a scene-wide analytics hook found through Instance, with one method per game event
 * (screens, stages, restarts, level-ups, purchases, chests, dungeon results, hires, skills,
 * logins, strategies, helpers, buttons). Init only writes a log line.
 */
using UnityEngine;

namespace com.garlator.social.services.googleplay
{
    public class GPAnalyticProxy : MonoBehaviour
    {
        /// <summary>
        /// Cached reference, filled the first time Instance finds the object in the scene.
        /// </summary>
        static GPAnalyticProxy instance;

        /// <summary>
        /// Searches the scene only while the cache is null, so a missing object is searched for
        /// again on every access and null is returned.
        /// </summary>
        public static GPAnalyticProxy Instance
        {
            get
            {
                if (instance == null)
                    instance = FindObjectOfType(typeof(GPAnalyticProxy)) as GPAnalyticProxy;
                return instance;
            }
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Writes a debug log line on every call and changes no state.
        /// </summary>
        public void Init()
        {
            Debug.Log("GPAnalyticProyx::Init())");
        }

        public void StopSession()
        {
        }

        public void LogScreenEvent(string screen)
        {
        }

        public void LogStageEvent(long stageNumber)
        {
        }

        public void LogRestartEvent(long restartNumber)
        {
        }

        public void LogPlayerLevelUpEvent(long times)
        {
        }

        public void LogMiniHeroeLevelUpEvent(long times)
        {
        }

        public void LogArtifactBuyed(long artifactCount)
        {
        }

        public void LogChestOpened(long chestCount)
        {
        }

        public void LogDailyDungeonBossKilled(long killCount)
        {
        }

        public void LogDailyDungeonFailed(long fail)
        {
        }

        public void LogHeroeHired(long heroeId)
        {
        }

        public void LogSkillUsed(long skillId)
        {
        }

        public void LogLoginRewards(long loginsInARow)
        {
        }

        public void LogStrategyUsed(long strategyId)
        {
        }

        public void LogHelperUsed(long helperId)
        {
        }

        public void LogButtonPressed(string buttonName)
        {
        }

        public  void Dispatch()
        {
        }

        void Dispose()
        {
        }
    }
}
