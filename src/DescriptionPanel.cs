/*
 * Acts as the one place that shows and hides the game's detail panels and popups: skill, mini
 * hero, dead mini hero, revived mini heroes, artifact, player inventory and the restart popup and
 * screen. Awake looks up each assigned panel's script, runs Init where the panel has one, and
 * hides the panel; Start then hides the shared background button. Each Show method fills its panel
 * from the model it is given before making it visible, and most also turn on the background
 * button. Revive and buy clicks from the dead-hero panel come back here and go either to
 * MiniHeroesManager or, through the DiamondBank assigned later by property, to the buy-diamonds
 * popup. The restart screen is shown on OnRestartGame and hidden 5 seconds after
 * OnGameRestartCompleted.
 */
using System.Collections;
using System.Collections.Generic;
using com.garlator.clicker.tutorial;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.bank;
using com.garlator.model.skill.player;
using com.garlator.model.miniheroe;
using com.garlator.model.artifact;
using com.garlator.model.player;
using com.garlator.model.manager;
using com.garlator.model.shop;
using com.garlator.util.languaje;

namespace com.garlator
{
    /// <summary>
    /// Implements three listener interfaces so game, item and dead-panel events reach it; of their
    /// callbacks, only the restart, revive and diamond ones act.
    /// </summary>
    public class DescriptionPanel : MonoBehaviour, IGameManager, IItemManager, IDeadPanel
    {
        /// <summary>
        /// Background button shared by all panels: showing the skill, mini hero, artifact or player
        /// panel turns it on, and hiding any of them turns it off again.
        /// </summary>
        public Button background;
        public GameObject playerSkillInfoPanel;
        public GameObject miniHeroeFullInfoPanel;
        public GameObject miniHeroeDeadInfoPanel;
        public GameObject artifactInfoPanel;
        public GameObject restartGamePopup;
        public GameObject playerFullInfoPanel;
        public GameObject miniHeroesRevivedPanel;
        public GameObject weaponFullInfoPanel;
        public GameObject recipeFullInfoPanel;

        //Panels
        private PlayerSkillDescription playerSkillDescriptionScript;
        private MiniHeroeFullInfoPanel miniHeroeFullInfoPanelScript;
        private MiniHeroeDeadDescriptionPanel miniHeroeDeadInfoPanelScript;
        private ArtifactFullInfoPanel artifactFullInfoPanelScript;
        private RestartGamePopup restartGamePopupScript;
        private PlayerFullInfoPanel playerFullInfoPanelScript;
        private DiamondBank diamondBankScript;
        private MiniHeroesRevivedDescriptionPanel miniheroesRevivedScript;
        private WeaponFullInfoPanel weaponFullInfoPanelScript;
        private RecipeFullInfoPanel recipeFullInfoPanelScript;

        /// <summary>
        /// Stored by the ItemManagerScript setter, which also hands it on to the player inventory
        /// panel.
        /// </summary>
        private ItemManager itemManagerScript;

        // Use this for initialization
        void Awake()
        {
            // Each block below runs only when the panel is assigned in the inspector, so a scene
            // may leave any of them out and the matching Show and Hide calls just do nothing.
            if (playerSkillInfoPanel != null)
            {
                playerSkillDescriptionScript = playerSkillInfoPanel.GetComponent<PlayerSkillDescription>();
                playerSkillInfoPanel.gameObject.SetActive(false);
            }

            if (miniHeroeFullInfoPanel != null)
            {
                miniHeroeFullInfoPanelScript = miniHeroeFullInfoPanel.GetComponent<MiniHeroeFullInfoPanel>();
                // Init runs before the object is deactivated, so it happens while the panel is
                // still active.
                miniHeroeFullInfoPanelScript.Init();
                miniHeroeFullInfoPanel.gameObject.SetActive(false);
            }

            if (miniHeroeDeadInfoPanel != null)
            {
                miniHeroeDeadInfoPanelScript = miniHeroeDeadInfoPanel.GetComponent<MiniHeroeDeadDescriptionPanel>();
                miniHeroeDeadInfoPanel.gameObject.SetActive(false);
            }

            if (artifactInfoPanel != null)
            {
                artifactFullInfoPanelScript = artifactInfoPanel.GetComponent<ArtifactFullInfoPanel>();
                artifactInfoPanel.gameObject.SetActive(false);
            }

            if (restartGamePopup != null)
            {
                restartGamePopupScript = restartGamePopup.GetComponent<RestartGamePopup>();
                restartGamePopupScript.Init();
                restartGamePopup.gameObject.SetActive(false);
            }

            if (playerFullInfoPanel != null)
            {
                playerFullInfoPanelScript = playerFullInfoPanel.GetComponent<PlayerFullInfoPanel>();
                playerFullInfoPanelScript.Init();
                playerFullInfoPanel.gameObject.SetActive(false);
            }

            if (miniHeroesRevivedPanel != null)
            {
                miniheroesRevivedScript = miniHeroesRevivedPanel.GetComponent<MiniHeroesRevivedDescriptionPanel>();
                // This panel is hidden through its own script instead of by deactivating its
                // GameObject, and its Show and Hide below do the same.
                miniheroesRevivedScript.HidePanel();
            }

            if(weaponFullInfoPanel != null)
            {
                weaponFullInfoPanelScript = weaponFullInfoPanel.GetComponent<WeaponFullInfoPanel>();
                weaponFullInfoPanelScript.Init();
                // The weapon panel is also hidden through its script after Init.
                weaponFullInfoPanelScript.HideInfoPanel();
            }

            if(recipeFullInfoPanel != null)
            {
                recipeFullInfoPanelScript = recipeFullInfoPanel.GetComponent<RecipeFullInfoPanel>();
                if(recipeFullInfoPanelScript != null)
                {
                    
                }
            }
        }

        void Start()
        {
            // Runs after every Awake, so the scene opens with every panel and the background
            // hidden.
            HideBackgroundButton();
        }

        private void ShowBackgroundButton()
        {
            if (background != null)
            {
                background.gameObject.SetActive(true);
            }
        }

        private void HideBackgroundButton()
        {
            if (background != null)
            {
                background.gameObject.SetActive(false);
            }
        }

        #region PlayerSkillInfoPanel
        public void ShowPlayerSkillInfoPanel(PlayerSkill playerSkillScript)
        {
            if (playerSkillInfoPanel != null && playerSkillDescriptionScript != null)
            {
                // Content is filled in before the panel is activated, so it never appears with the
                // previous skill's data.
                playerSkillDescriptionScript.UpdateSkillInfoPanel(playerSkillScript);
                playerSkillInfoPanel.gameObject.SetActive(true);
                ShowBackgroundButton();
            }
        }

        public void HidePlayerSkillInfoPanel()
        {
            if (playerSkillInfoPanel != null)
            {
                playerSkillInfoPanel.gameObject.SetActive(false);
                HideBackgroundButton();
            }
        }

        #endregion

        #region miniheroeFullInfoPanel

        public void ShowMiniHeroeFullInfoPanel(MiniHeroe miniHeroeScript)
        {
            if (miniHeroeFullInfoPanel != null && miniHeroeFullInfoPanelScript != null && miniHeroeScript != null)
            {
                miniHeroeFullInfoPanelScript.UpdatePanel(miniHeroeScript);
                miniHeroeFullInfoPanel.gameObject.SetActive(true);
                ShowBackgroundButton();

                // On the first opening, the help for this panel is shown and the flag on the panel
                // script is set, so later openings skip it while the flag stays true.
                if(miniHeroeFullInfoPanelScript.TutorialViewed == false)
                {
                    ScreenHelperManager.Instance.ShowMiniHeroeFullInfoPanel();
                    miniHeroeFullInfoPanelScript.TutorialViewed = true;
                }
            }
        }

        public void HideMiniHeroeFullInfoPanel()
        {
            if (miniHeroeFullInfoPanel != null)
            {
                miniHeroeFullInfoPanel.gameObject.SetActive(false);
                HideBackgroundButton();
            }
        }

        #endregion

        #region miniheroeDeadInfoPanel

        public void ShowMiniHeroeDeadInfoPanel(MiniHeroe miniHeroeScript)
        {
            if (miniHeroeDeadInfoPanel != null && miniHeroeScript != null)
            {
                miniHeroeDeadInfoPanelScript.UpdateInfoPanel(miniHeroeScript);
                // Registers this object as the panel's click listener, so its revive and buy
                // buttons call OnReviveButtonClick and OnBuyMoreDiamondsButtonClick below.
                miniHeroeDeadInfoPanelScript.SetButtonClickListener(this);
                miniHeroeDeadInfoPanel.gameObject.SetActive(true);
                miniHeroeDeadInfoPanelScript.ShowPanel();
            }
        }

        public void HideMiniHeroeDeadInfoPanel()
        {
            if (miniHeroeDeadInfoPanel != null)
            {
                // The GameObject is deactivated first and the panel's own HidePanel runs after;
                // the background is turned off separately by OnReviveButtonClick.
                miniHeroeDeadInfoPanel.gameObject.SetActive(false);
                miniHeroeDeadInfoPanelScript.HidePanel();
            }
        }

        #endregion

        #region miniheroesrevived
        public void ShowMiniHeroesRevivedDescriptionPanel(List<MiniHeroe> miniheroesRevived)
        {
            if (miniHeroesRevivedPanel != null && miniheroesRevivedScript != null)
            {
                // The list is passed on as given; this panel does not touch the background button.
                miniheroesRevivedScript.UpdateInfoPanel(miniheroesRevived);
                miniheroesRevivedScript.ShowPanel();
            }
        }

        public void HideMiniHeroesRevivedDescriptionPanel()
        {
            if (miniHeroesRevivedPanel != null && miniheroesRevivedScript != null)
            {
                miniheroesRevivedScript.HidePanel();
            }
        }

        #endregion

        #region yakuzaArtifactInfoPanel
        public void ShowArtifactFullInfoPanel(Artifact artifactScript)
        {
            if (artifactInfoPanel != null && artifactFullInfoPanelScript != null 
                && artifactScript != null)
            {
                // Fills the artifact panel before activating it, the same order as the other
                // panels.
                artifactFullInfoPanelScript.UpdateInfoPanel(artifactScript);
                artifactInfoPanel.gameObject.SetActive(true);
                ShowBackgroundButton();
            }
        }

        public void HideArtifactFullInfoPanel()
        {
            if (artifactInfoPanel != null)
            {
                artifactInfoPanel.gameObject.SetActive(false);
                HideBackgroundButton();
            }
        }

        #endregion

        #region IDeadPanel implementation

        /// <summary>
        /// Called by the dead-hero panel; itemID and itemValue are passed through unchanged to
        /// MiniHeroesManager for both the check and the revive.
        /// </summary>
        public void OnReviveButtonClick(int itemID, double itemValue)
        {
            
            // Revives only when the manager allows it; on success the dead panel and background
            // are closed, otherwise the localized "message.no.diamonds" text opens the
            // buy-diamonds popup.
            if (MiniHeroesManager.Instance.CanReviveMiniHeroe(itemID, itemValue))
            {
                MiniHeroesManager.Instance.ReviveMiniHeroe(itemID, itemValue);
                HideMiniHeroeDeadInfoPanel();
                HideBackgroundButton();
            }
            else
            {
                string message = LanguajeManager.Instance.GetText("message.no.diamonds");
                ShowBuyDiamondsPopup(message);
            }
        }

        public void OnBuyMoreDiamondsButtonClick()
        {
            // Same popup as a failed revive, but with the "message.buy.diamonds" text.
            ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("message.buy.diamonds"));
        }
        #endregion

        #region private

        private void ShowBuyDiamondsPopup(string message)
        {
            // Nothing is shown until a DiamondBank has been assigned through DiamondBankScript.
            if (diamondBankScript != null)
            {
                diamondBankScript.ShowBuyDiamondsPopup(message);
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Uses the same "message.no.diamonds" text and popup as a failed revive.
        /// </summary>
        public void OnNoDiamondsForItem()
        {
            string message = LanguajeManager.Instance.GetText("message.no.diamonds");
            ShowBuyDiamondsPopup(message);
        }

        public void OnItemBuyed(double value)
        {
        }

        #region IItemManager implementation

        public void OnPawItemEquipped(int itemId)
        {
            
        }

        public void OnHeadItemEquipped(int itemId)
        {
            
        }

        public void OnEyeItemEquipped(int itemId)
        {
            
        }

        public void OnNeckItemEquipped(int itemId)
        {
            
        }

        public void OnAuraItemEquipped(int itemId)
        {
            
        }

        public void OnSpiritItemEquipped(int itemId)
        {
            
        }

        public void OnArmorItemEquipped(int itemId)
        {
            
        }

        public void OnHeadItemRemoved(int itemId)
        {
            
        }

        public void OnEyeItemRemoved(int itemId)
        {
            
        }

        public void OnNeckItemRemoved(int itemId)
        {
            
        }

        public void OnPawItemRemoved(int itemId)
        {
            
        }

        public void OnAuraItemRemoved(int itemId)
        {
            
        }

        public void OnSpiritItemRemoved(int itemId)
        {
            
        }

        public void OnArmorItemRemoved(int itemId)
        {
            
        }
        #endregion

        #region IRestardGamePopup

        public void ShowRestartGamePopup(double amuletCount)
        {
            if (restartGamePopup != null && restartGamePopupScript != null)
            {
                // The amulet count is formatted by CurrencyHelper before it reaches the popup;
                // unlike the other panels, showing it does not turn on the background button,
                // though hiding it turns the button off.
                restartGamePopupScript.ShowMessage(CurrencyHelper.instance.ConvertCurrency(amuletCount, false));
            }
        }

        public void HideRestartGamePopup()
        {
            if (restartGamePopup != null && restartGamePopupScript != null)
            {
                restartGamePopupScript.HidePopup();
                HideBackgroundButton();
            }
        }

        public void ShowRestartScreen()
        {
            if (restartGamePopupScript != null)
            {
                // The restart screen lives on the restart popup script, so it depends on that
                // popup being assigned.
                restartGamePopupScript.ShowRestartScreen();
            }
        }

        public void HideRestartScreen()
        {
            if (restartGamePopupScript != null)
            {
                restartGamePopupScript.HideRestartScreen();
            }
        }

        /// <summary>
        /// Replacing this script also changes which object the restart popup and screen methods
        /// below act on.
        /// </summary>
        public RestartGamePopup RestartGameScript
        {
            get
            {
                return restartGamePopupScript;
            }
            set
            {
                restartGamePopupScript = value;
            }
        }

        #endregion

        #region IPlayerFullInfoPanel

        public void ShowPlayerFullInfoPanel(Player playerScript)
        {
            if (playerFullInfoPanel != null && playerFullInfoPanelScript != null)
            {
                playerFullInfoPanelScript.UpdateInfoPanel();
                playerFullInfoPanel.gameObject.SetActive(true);
                ShowBackgroundButton();

                // First-opening help for the inventory, handled the same way as for the mini hero
                // panel.
                if (playerFullInfoPanelScript.TutorialViewed == false)
                {
                    ScreenHelperManager.Instance.ShowPlayerInventory();
                    playerFullInfoPanelScript.TutorialViewed = true;
                }
            }
        }

        public void HidePlayerFullInfoPanel()
        {
            if (playerFullInfoPanel != null)
            {
                playerFullInfoPanel.gameObject.SetActive(false);
                HideBackgroundButton();
            }
        }

        public DiamondBank DiamondBankScript
        {
            get
            {
                return diamondBankScript;
            }
            set
            {
                // The setter registers the dead-hero panel and player panel scripts found in Awake
                // as bank listeners, so the bank has to be assigned after Awake for them to be the
                // registered ones.
                diamondBankScript  = value;
                diamondBankScript.AddListener(miniHeroeDeadInfoPanelScript);
                diamondBankScript.AddListener(playerFullInfoPanelScript);
            }
        }

        public ItemManager ItemManagerScript
        {
            get
            {
                return itemManagerScript;
            }
            set
            {
                itemManagerScript = value;

                // The player inventory panel gets the same ItemManager, and this object then
                // registers itself as an item listener.
                if(playerFullInfoPanelScript != null)
                {
                    playerFullInfoPanelScript.ItemManagerScript = itemManagerScript;
                }

                itemManagerScript.AddItemManagerListener(this);
            }
        }

        public ArtifactFullInfoPanel ArtifactFullInfoPanelScript
        {
            get
            {
                return artifactFullInfoPanelScript;
            }
            set
            {
                artifactFullInfoPanelScript = value;
            }
        }

        /// <summary>
        /// Marks new items on the inventory panel by slot: 0 head, 1 eye, 2 neck, 3 paw, 4 aura;
        /// any other value does nothing.
        /// </summary>
        public void ShowItemsAlert(int itemType)
        {
            switch (itemType)
            {
                case 0:
                    {
                        playerFullInfoPanelScript.ShowNewHeadItemIcons();
                        break;
                    }
                case 1:
                    {
                        playerFullInfoPanelScript.ShowNewEyeItemIcons();
                        break;
                    }
                case 2:
                    {
                        playerFullInfoPanelScript.ShowNewNeckItemIcons();
                        break;
                    }
                case 3:
                    {
                        playerFullInfoPanelScript.ShowNewPawItemIcons();
                        break;
                    }
                case 4:
                    {
                        playerFullInfoPanelScript.ShowNewAuraItemIcons();
                        break;
                    }
            }
        }

        #endregion
        #endregion

        #region IGameManager implementation

        public void OnCoinsSpawned(double value)
        {
            
        }

        public void OnClick()
        {
            
        }

        public void OnEnemyKilled()
        {
            
        }

        public void OnStageBossKilled()
        {
           
        }

        public void OnDailyDungeonBossKilled()
        {
            
        }

        public void OnStageCleared(int stageNumber)
        {
            
        }

        public void OnRestartGame()
        {
            // A game restart shows the restart screen; it is hidden again by
            // OnGameRestartCompleted.
            ShowRestartScreen();
        }

        public void OnPlayerLevelUp(int value)
        {
            
        }

        public void OnMiniHeroeLevelUp(int value)
        {
            
        }

        public void OnMiniHeroeHired(int miniheroeID)
        {
            
        }

        public void OnArtifactBuyed()
        {
            
        }

        public void OnFairyCatched()
        {
            
        }

        public void OnAmuletSpawned()
        {
            
        }

        public void OnDiamondSpawned()
        {
            
        }

        public void OnPlatinumCoinsSpawned()
        {

        }

        public void OnCriticalHit()
        {
            
        }

        public void OnPlayerSkillUsed()
        {
            
        }

        public void OnGameRestartCompleted()
        {
           // The coroutine runs on this MonoBehaviour, so the delayed hide only happens while this
           // object stays active.
           this.StartCoroutine(WaitAndHideRestartScreen());
        }

        IEnumerator WaitAndHideRestartScreen()
        {
            // The restart screen stays up for 5 seconds of scaled game time after the restart
            // completes.
            yield return new WaitForSeconds(5);
            HideRestartScreen();
        }

        public void OnPlayerMegaHitSkillUsed()
        {
           
        }

        public void OnPlayerClonSkillUsed()
        {
            
        }

        public void OnPlayerCriticalHitSkillUsed()
        {
            
        }

        public void OnPlayerWarCrySkillUsed()
        {
            
        }

        public void OnPlayerRageSkillUsed()
        {
            
        }

        public void OnMiniHeroeSkillUnlocked()
        {
            
        }

        public void OnMegaShootFired()
        {
           
        }

        public void OnWeaponUnlocked()
        {
           
        }

        public void OnKillEnemyPerkUsed()
        {
            
        }

        public void OnResetSkillsPerkUsed()
        {
           
        }

        #endregion
    }
}
