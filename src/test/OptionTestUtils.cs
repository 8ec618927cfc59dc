/*
 * A component that inspects options, session data and the language manager's text tables. Init
 * initializes the options, hides the options panel and initializes the session data, each step
 * skipped when unassigned. Each language method reads a table or value from
 * LanguajeManager.Instance, builds one string from it and passes it to ShowMessage. ShowMessage
 * writes every message to the debug log and, when a console Text is assigned, also to that Text.
 */
using com.garlator.model.options;
using com.garlator.model.session;
using com.garlator.storage;
using com.garlator.util.languaje;
using com.garlator.utils.logger;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.test
{
    /// <summary>
    /// Clase que nos ayuda en los distintos test del juego
    /// </summary>
    public class OptionTestUtils : MonoBehaviour
    {
        public Text consoleText;
        public Options optionsScript;
        public GameObject optionPanel;
        public GameSessionData sessionData;

		public void Init()
		{
			if (optionsScript != null)
			{
				optionsScript.Init();
			}
			if (optionPanel != null)
			{
				// The panel starts hidden; ShowOptions is what activates it.
				optionPanel.SetActive(false);
			}
			if (sessionData != null)
			{
				sessionData.Init ();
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
        /// Initializes nothing; it only reports whether LanguajeManager.Instance exists. Run it
        /// before the dictionary methods, which use Instance without checking it.
        /// </summary>
        public void InitLanguajeManager()
        {
            if (LanguajeManager.Instance == null)
            {
                ShowMessage("Languaje Manager NULL");
            }
            else
            {
                ShowMessage("Languaje Manager not NULL");
            }
        }

        #region OPTIONS
        public void ShowOptions()
        {
            if (optionPanel != null)
            {
                optionPanel.SetActive(true);
            }

            // optionsScript is used here without a null check, even though the panel above is
            // checked.
            ShowMessage(optionsScript.ToString());
        }

        public void SaveOptions()
        {
            if (optionsScript != null)
            {
                optionsScript.SaveOptions();
            }
        }
        #endregion

        #region LANGUAJE_TEST
        /// <summary>
        /// Each dictionary method follows the same steps: fetch a raw list and append every entry
        /// plus a newline. For example, ["a","b"] gives "a\nb\n", so the last entry also ends with
        /// a newline. An empty list shows an empty message.
        /// </summary>
        public void ShowLabelDicctionary()
        {
            List<string> labels = LanguajeManager.Instance.GetLabelsRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

		public void ShowArtifactDicctionary()
		{
			List<string> labels = LanguajeManager.Instance.GetArtifactsRaw ();
			string labelString = string.Empty;

			foreach (string label in labels)
			{
				labelString += label + '\n';
			}

			ShowMessage(labelString);
		}

        public void ShowPlayerSkillDicctionary()
        {
            List<string> labels = LanguajeManager.Instance.GetPlayerSkillsRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

        public void ShowPlayerItemsDicctionary()
        {
            List<string> labels = LanguajeManager.Instance.GetPlayerItemsRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

		public void ShowAchievementDicctionary()
		{
			List<string> labels = LanguajeManager.Instance.GetAchievementsRaw();
			string labelString = string.Empty;

			foreach (string label in labels)
			{
				labelString += label + '\n';
			}

			ShowMessage(labelString);
		}

        public void ShowHeroesSkillsDicctionary()
        {
			List<string> labels = LanguajeManager.Instance.GetMiniheroesSkillsRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

		public void ShowHeroesItemsDicctionary()
		{
			List<string> labels = LanguajeManager.Instance.GetMiniheroesItemsRaw();
			string labelString = string.Empty;

			foreach (string label in labels)
			{
				labelString += label + '\n';
			}

			ShowMessage(labelString);
		} 

        public void ShowHeroesDicctionary()
        {
			List<string> labels = LanguajeManager.Instance.GetMiniheroesRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

		/// <summary>
		/// Shows a single help string instead of a list, so no joining is done.
		/// </summary>
		public void ShowHelp()
		{
			string helpString = LanguajeManager.Instance.GetObjectivesHelp ();

			ShowMessage (helpString);
		}

        public void ShowEnemyDicctionary()
        {
            List<string> labels = LanguajeManager.Instance.GetEnemyRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

        public void ShowQuestDicctionary()
        {
            List<string> labels = LanguajeManager.Instance.GetQuestsRaw();
            string labelString = string.Empty;

            foreach (string label in labels)
            {
                labelString += label + '\n';
            }

            ShowMessage(labelString);
        }

		public void ShowTutorialDicctionary()
		{
			List<string> labels = LanguajeManager.Instance.GetTutorialRaw();
			string labelString = string.Empty;

			foreach (string label in labels)
			{
				labelString += label + '\n';
			}

			ShowMessage(labelString);
		}

        /// <summary>
        /// Shows whatever GetText returns for the given key.
        /// </summary>
        public void ShowValue(string key)
        {
            ShowMessage(LanguajeManager.Instance.GetText(key));
        }

        public void ShowLanguaje()
        {
            // Prints the manager's current language value through its ToString.
            ShowMessage(LanguajeManager.Instance.Languaje.ToString());
        }
        #endregion

        /// <summary>
        /// The message is always logged, even when consoleText is unassigned and nothing appears on
        /// screen.
        /// </summary>
        private void ShowMessage(string message)
        {
            LoggerUtils.Instance.LogDebug(message);
            if (consoleText != null)
            {
                consoleText.text = message;
            }
        }

        #region LOG

        /// <summary>
        /// Clearing goes through ShowMessage, so it also writes an empty line to the debug log.
        /// </summary>
        public void ClearLog()
        {
            ShowMessage(string.Empty);
        }

        #endregion

        public void CloseDatabase()
        {
            StorageManager.Instance.DatabaseManager.CloseConnection();
        }
    }
}
