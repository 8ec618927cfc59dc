/*
 * A component that steps through a list of PlayerSkill objects, keeping only the selected one
 * active, and runs unlock, upgrade, use and save on it. Init initializes every skill and
 * deactivates all of them, so none is visible until NextSkill or PrevSkill selects one. Selecting
 * a skill hides the previous one, hands the new one the shared button info and shows the skill's
 * text in the console.
 */
using com.garlator.model.options;
using com.garlator.model.skill.player;
using com.garlator.storage;
using com.garlator.utils.logger;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.test
{
    /// <summary>
    /// Clase que nos ayuda en los distintos test del juego
    /// </summary>
    public class PlayerSkillTestUtils : MonoBehaviour
    {
        public Text consoleText;
        public Options optionScript;
        public PlayerSkill currenPlayerSkill;
        public PlayerSkillInfoPanel infoPanel;
        public PlayerSkillButtonInfo buttonInfo;
        public List<PlayerSkill> playerSkills;
        /// <summary>
        /// Starts at the int default 0. The first NextSkill therefore selects index 1, not 0.
        /// </summary>
        private int skillIndex;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Init()
        {
            LoggerUtils.Instance.LogDebug("Iniciando test");

            if (optionScript != null)
            {
                optionScript.Init();
            }

            // The loop is skipped when the list is null or empty.
            if (playerSkills != null && playerSkills.Count > 0)
            {
                foreach(PlayerSkill skill in playerSkills)
                {
                    skill.Init();
                    skill.gameObject.SetActive(false);
                }
            }
        }

        public void SavePlayerSkill()
        {
            if (currenPlayerSkill != null)
            {
                currenPlayerSkill.SaveSkill();
                ShowMessage(string.Format("Skill {0} Saved", currenPlayerSkill.SkillName));
            }
        }

        private void ShowMessage(string message)
        {
            if (consoleText != null)
            {
                consoleText.text = message;
            }
        }

        public void ClearLog()
        {
            ShowMessage(string.Empty);
        }

        public void CloseDatabase()
        {
            StorageManager.Instance.DatabaseManager.CloseConnection();
        }

        /// <summary>
        /// The index wraps forward. With three skills, repeated calls give 1, 2, 0, 1. With an
        /// empty list the index resets to 0 and playerSkills[0] throws ArgumentOutOfRangeException.
        /// </summary>
        public void NextSkill()
        {
            skillIndex++;
            if (skillIndex >= playerSkills.Count)
            {
                skillIndex = 0;
            }


            if (currenPlayerSkill != null)
            {
                currenPlayerSkill.gameObject.SetActive(false);
            }
            currenPlayerSkill = playerSkills[skillIndex];
            // Each selected skill is given the same shared button info before it is shown.
            currenPlayerSkill.skillInfoButton = buttonInfo;
            currenPlayerSkill.gameObject.SetActive(true);

            ShowMessage(string.Format("Current Skill {0}", currenPlayerSkill));
        }

        /// <summary>
        /// The index wraps backward. From 0 with three skills the next index is 2.
        /// </summary>
        public void PrevSkill()
        {
            skillIndex--;
            if (skillIndex < 0)
            {
                skillIndex = playerSkills.Count - 1;
            }

            if (currenPlayerSkill != null)
            {
                currenPlayerSkill.gameObject.SetActive(false);
            }

            currenPlayerSkill = playerSkills[skillIndex];
            currenPlayerSkill.skillInfoButton = buttonInfo;
            currenPlayerSkill.gameObject.SetActive(true);
            ShowMessage(string.Format("Current Skill {0}", currenPlayerSkill));
        }
    
        public void UnlockSkill()
        {
            if (currenPlayerSkill != null)
            {
                currenPlayerSkill.UnlockSkill();
                // ClearLog is followed at once by the skill's current state, so only that text
                // remains in the console.
                ClearLog();
                ShowMessage(currenPlayerSkill.ToString());
            }
        }

        public void LevelUp()
        {
            if (currenPlayerSkill != null)
            {
                currenPlayerSkill.UpgradeSkill();
                ClearLog();
                ShowMessage(currenPlayerSkill.ToString());
            }
        }

        public void UseSkill()
        {
            if (currenPlayerSkill != null)
            {
                currenPlayerSkill.UseSkill();
                ClearLog();
                ShowMessage(currenPlayerSkill.ToString());
            }
        }
    }
}
