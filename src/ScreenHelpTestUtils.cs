/*
 * A component that forwards calls to a ScreenHelperManager to show each tutorial help screen on
 * demand, and opens or closes a panel of tutorial buttons. Init prepares the options before the
 * screen helper. Each Show method does nothing when the manager is unassigned. Releasing Space
 * reopens the button panel, and ClosePanel hides it again.
 */
using UnityEngine;
using com.garlator.model.options;
using UnityEngine.UI;
using com.garlator.util.languaje;
using com.garlator.clicker.tutorial;

namespace com.garlator
{
    /// <summary>
    /// Clase que nos ayuda en los distintos test del juego
    /// </summary>
    public class ScreenHelpTestUtils : MonoBehaviour
    {
		/// <summary>
		/// Panel of tutorial buttons, shown by Update on Space and hidden by ClosePanel.
		/// </summary>
		public GameObject tutorialButtonPanel;
        public Options option;
        public LanguajeManager languajeManager;
        public ScreenHelperManager screenHelperManager;
		public HelpScreenHUD helpScreenHud;
        

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

			// GetKeyUp is true only in the frame the key is released, so the panel is activated
			// once per press. tutorialButtonPanel must be assigned here, because this path has no
			// null check, unlike ClosePanel.
			if (Input.GetKeyUp(KeyCode.Space))
			{
				tutorialButtonPanel.SetActive(true);
			}
        }

        #region INIT_TEST
		public void Init()
		{
			if (option != null)
			{
				option.Init();
			}

			// Runs after the options so the screen helper starts with options already initialized.
			InitScreenHelper();
		}

        public void InitScreenHelper()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.Init();
            }
        }
        #endregion

        #region  SCREEN_HELPERS
        public void ShowIntro()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowIntro();
            }
        }

        public void ShowPlayerShop()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowPlayerShop();
            }
        }

        public void ShowPlayerInventory()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowPlayerInventory();
            }
        }

        public void ShowMiniHeroeShop()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowMiniHeroeShop();
            }
        }

        public void ShowMiniHeroeFullInfoPanel()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowMiniHeroeFullInfoPanel();
            }
        }

        /// <summary>
        /// The names here do not match the manager calls: this one opens the helper shop. Likewise,
        /// ShowFirstArtifact opens the artifact shop and ShowRestartPanel opens the platinum coin
        /// panel.
        /// </summary>
        public void ShowDiamondPanel()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowHelperShop();
            }
        }

        public void ShowFirstArtifact()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowArtifactShop();
            }
        }

        public void ShowTapDamageMultiplier()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowTapDamageMultiplier();
            }
        }

        public void ShowStrategyPanel()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowStrategyPanel();
            }
        }

        public void ShowQuestPanel()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowQuestPanel();
            }
        }

        public void ShowRestartPanel()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowPlatinumCoinPanel();
            }
        }

        public void ShowPotionPanel()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.ShowPotionShop();
            }
        }

        /// <summary>
        /// Forwards to the manager's own save; nothing is stored in this class.
        /// </summary>
        public void SaveTutorial()
        {
            if (screenHelperManager != null)
            {
                screenHelperManager.SaveTutorial();
            }
        }
        #endregion
		public void ClosePanel()
		{
		    if (tutorialButtonPanel != null)
		    {
		        tutorialButtonPanel.SetActive(false);
		    }
		}
    }
}
