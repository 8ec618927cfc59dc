using UnityEngine;
using com.garlator.model.options;
using com.zentedor.commons.model.quest;
using com.garlator.model.player;
using com.garlator.utils.logger;
using UnityEngine.UI;
using com.zentedor.commons.model.achievements;

namespace com.garlator
{
    /// <summary>
    /// Clase que nos ayuda en los distintos test del juego
    /// </summary>
    public class QuestTestUtils : MonoBehaviour, IQuestListener
    {
        public Options options;
        public QuestManager questManager;
		public Player player;
        public double clickCount;
		public double playerSkillCount;
        public double enemyCount;
        public double bossCount;
        public double ddbossCount;
		public double fairyCount;

        public Text consoleText;
        public Image questAlert;

        // Use this for initialization
        void Start()
        {
            HideQuestAlert();
        }

        public void Init()
        {
            if (options != null)
            {
                options.Init();
            }

            if (questManager != null)
            {
                // 7200f is passed as is to QuestManager.Init; its meaning is defined there. The
                // listener is registered only after Init.
                questManager.Init(7200f);
                questManager.AddQuestListener(this);
            }

			if (player != null) {
				player.Init (); 
			}

            // These counters only total what this helper added in the current run; they are never
            // loaded from the quest manager.
            clickCount = 0;
            bossCount = 0;
            playerSkillCount = 0;
            enemyCount = 0;
            ddbossCount = 0;
            fairyCount = 0;
        }

        // Update is called once per frame
        void Update()
        {

        }

        #region QUEST_FEATURE
        public void ShowQuests()
        {
            if (questManager != null)
            {
                questManager.ShowQuests();
            }
        }


        public void ShowQuestsRaw()
        {
            if (questManager != null)
            {
                LoggerUtils.Instance.LogDebug(questManager.GetQuestRawData());
            }
        }


        public void ShowQuestsIdsRaw()
        {
            if (questManager != null)
            {
                LoggerUtils.Instance.LogDebug(questManager.GetIdsByTypeRaw());
            }
        }
        #endregion

        #region QUEST_ALERT       
        public void ShowQuestAlert()
        {
            // The alert is only turned on while it is not already active and enabled; repeat quest
            // events leave it as it is.
            if (questAlert != null && !questAlert.isActiveAndEnabled)
            {
                questAlert.enabled = true;
            }
        }

        public void HideQuestAlert()
        {
            if (questAlert != null)
            {
                questAlert.enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// muestra un mensaje el la consola
        /// </summary>
        /// <param name="message">string con mensaje a mostrar en la consola</param>
        private void ShowMessage(string message)
        {
            if (consoleText != null)
            {
                consoleText.text = message;
            }
        }

        #region IQUESTLISTENER
        public void OnQuestUnlocked(AchievementProperty theAchievementProperty)
        {
            ShowQuestAlert();
        }

        public void OnAllQuestOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType)
        {
            ShowQuestAlert();                
        }

        public void OnAllQuestsUnlocked()
        {
            Debug.Log("Todos los quest estan completos");
        }

        public void OnQuestRewardUnclaimed()
        {            
            ShowQuestAlert();
        }

        public void OnQuestRewardClaimed(double rewardValue)
        {
            HideQuestAlert();
			if (Player.instance != null) {
				// Quest rewards are paid in amulets to the global Player.instance, not to the
				// player field; with no instance the reward is dropped.
				Player.instance.AddAmulets (rewardValue);
			}
        }

        public void OnQuestRestarted()
        {
            ShowQuestAlert();
        }

        public void OnQuestPanelActive()
        {
            
        }
        #endregion

        #region TEST
		/// <summary>
		/// Agrega joyas al jugador actual
		/// </summary>
		/// <param name="amuletCount">cantidad de joyas a agregar</param>
		public void AddJewels(int amuletCount)
		{
			if (Player.instance != null) {
				Player.instance.AddJewels(amuletCount);
			}
		}


        /// <summary>
        /// Le agrega valor al QuestManager de ClickAchievement
        /// </summary>
        /// <param name="count">valor que se le agrega al MissionProperty de Click Mission</param>
        public void AddValueToClickQuest(int count)
        {
            // The quest manager gets this run's count, but the log prints the running total. After
            // calls of 5 and 3 it reads "Adding 8".
            questManager.AddValue(AchievementProperty.AchievementPropertyType.CLICKS, count);
            clickCount += count;

            LoggerUtils.Instance.LogDebug(string.Format("Adding {0} to Click Quest", clickCount));
        }
        
		public void AddValueToPlayerSkillQuest(int count)
		{
			questManager.AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL, count);
			playerSkillCount += count;

			LoggerUtils.Instance.LogDebug(string.Format("Adding {0} to PlayerSkill Quest", playerSkillCount));
		}

        /// <summary>
        /// Le agrega valor al QuestManager de EnemyQuest
        /// </summary>
        /// <param name="count">valor que se le agrega al MissionProperty de Enemy Mission</param>
        public void AddValueToEnemyQuest(int count)
        {
            questManager.AddValue(AchievementProperty.AchievementPropertyType.ENEMY, count);
            enemyCount += count;

            LoggerUtils.Instance.LogDebug(string.Format("Adding {0} to Enemy Quest", enemyCount));
        }

        /// <summary>
        /// Le agrega valor al QuestManager de Boss
        /// </summary>
        /// <param name="count">valor que se le agrega al MissionProperty de Boss Mission</param>
        public void AddValueToBossQuest(int count)
        {
            // Boss and DDBoss progress are sent as ENEMY, the same type as AddValueToEnemyQuest;
            // only the local counters tell them apart.
            questManager.AddValue(AchievementProperty.AchievementPropertyType.ENEMY, count);
            bossCount += count;

            LoggerUtils.Instance.LogDebug(string.Format("Adding {0} to Stage Boss Quest", bossCount));
        }

        /// <summary>
        /// Le agrega valor al QuestManager de DDBoss
        /// </summary>
        /// <param name="count">valor que se le agrega al MissionProperty de DDBoss Mission</param>
        public void AddValueToDDBossQuest(int count)
        {
            questManager.AddValue(AchievementProperty.AchievementPropertyType.ENEMY, count);
            ddbossCount += count;

            LoggerUtils.Instance.LogDebug(string.Format("Adding {0} to DDBoss Quest", ddbossCount));
        }

        /// <summary>
        /// Le agrega valor al QuestManager de FairyQuest
        /// </summary>
        /// <param name="count"> valor que se le agrega al MissionProperty de Fairy Mission</param>
        public void AddValueToFairyQuest(int count)
        {
            questManager.AddValue(AchievementProperty.AchievementPropertyType.FAIRY, count);
            fairyCount += count;

            LoggerUtils.Instance.LogDebug(string.Format("Adding {0} to Fairy Quest", fairyCount));
        }
        #endregion

        #region RESET_QUEST
        /// <summary>
        /// Resetea los quests.
        /// </summary>
        public void ResetQuests()
        {
			// The true flag is passed through unchanged; its effect is defined in
			// QuestManager.ResetAllQuests.
			questManager.ResetAllQuests (true);
        }
        #endregion

        #region DATA_BASE_QUEST
        public void SaveQuests()
        {
            // The methods below use questManager with no null check.
            questManager.SaveQuest();
        }
        #endregion

        public void EnableQuests()
        {
            questManager.QuestsEnabled = true;
        }
        #region LOG
        /// <summary>
        /// Limpia la consola
        /// </summary>
        public void ClearLog()
        {
            // Unlike ShowMessage, this writes consoleText directly and throws when it is not
            // wired.
            consoleText.text = string.Empty;
        }

        #endregion
    }
}
