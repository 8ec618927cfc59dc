/*
 * Debug panel whose public methods, meant to be wired to UI buttons, push game state into many
 * scene scripts and the Player singleton. They shift session and daily dungeon dates, grant
 * currencies, helpers, ingredients and weapons, reset quests, force the daily dungeon or a login
 * reward, and show ads. Most actions check that their target reference is assigned and do nothing
 * otherwise; the Player and AdManager singletons are used without such checks. Update copies the
 * session date and the last dungeon date into two labels every frame. The video-present callbacks
 * it implements only write log lines.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.zentedor.commons.model.quest;
using com.zentedor.commons.model.reward;
using com.garlator.clicker.model.craft.potion.ingredient;
using com.garlator.advertisement;
using com.garlator.model.chest;
using com.garlator.model.dailydungeon;
using com.garlator.model.fairy;
using System;
using com.garlator.model.item;
using com.garlator.model.ladder;
using com.garlator.model.manager;
using com.garlator.model.manager.ingredient;
using com.garlator.model.options;
using com.garlator.model.perk;
using com.garlator.model.perkreward;
using com.garlator.model.player;
using com.garlator.model.session;
using com.garlator.model.slayer;
using com.garlator.model.stage;
using com.garlator.model.titandungeon;
using com.garlator.model.tutorial;
using com.garlator.notifications;
using com.garlator.net;
using com.garlator.purchases;
using com.garlator.storage;
using com.garlator.test;
using com.garlator.util.languaje;
using com.garlator.utils;
using com.garlator.utils.control.scenecontrol;
using com.garlator.utils.logger;

namespace com.garlator.clicker.test.ui
{
    public class IngameTestPanel : MonoBehaviour, IVideoPresent
    {

        public GameObject testPanel;

        public GameObject tutorialPanel;
        public DailyDungeon dailyDungeonScript;
        public GameSessionData sessionScript;
        public Stage stageScript; 
        public SpecialEventsHUD specialEventHUD;
        public QuestManager questManagerScript;
        public GameManager gameManagerScript;
        public ConsecutiveLoginRewards consecutiveLoginRewardScript;
        public MiniHeroesWeaponManager weaponManager;
        public IngredientManager ingredientManager;
        public Text sessionDateText;
        public Text dailyDungeonDateText;
        public Text consecutiveRewardsText;
        public Chest chestScript;
        public Fairy fairyScript;

        public Text logText;
        
        /// <summary>
        /// Kept in the range 1 to 5 by AddDayToRewardToClaim. NextLoginReward does not use it and
        /// takes the session's LoginsInARow instead.
        /// </summary>
        public int rewardDayToClaim;

        void Start()
        {

        }

        void Update()
        {
            // Each label is refreshed only when it is assigned, and shows an empty value when its
            // source script is missing, so the panel still works in partly wired scenes.
            if (sessionDateText != null)
            {
                sessionDateText.text = string.Format("Session Date {0}", sessionScript != null ? sessionScript.CurrentDate.ToString() : string.Empty);
            }
            if (dailyDungeonDateText != null)
            {
                dailyDungeonDateText.text = string.Format("Last Dungeon Date {0}", dailyDungeonScript != null ? dailyDungeonScript.LastPlayDate.ToString() : string.Empty);
            }
        }

        public void ShowPanel()
        {
            if (testPanel != null)
            {
                testPanel.gameObject.SetActive(true);
            }
        }
        public void HidePanel()
        {
            if (testPanel != null)
            {
                testPanel.gameObject.SetActive(false);
            }
        }
        public void AddDaysToSessionDate(int days)
        {
            // The session and the daily dungeon both get the same shifted date, so their idea of
            // today stays aligned. Neither reference is null-checked here.
            DateTime newDate = sessionScript.CurrentDate.AddDays(days);
            sessionScript.CurrentDate = newDate;
            dailyDungeonScript.SessionCurrentDate = newDate;
        }
        public void AddDaysToDailyDungeonDate(int days)
        {
            // The result is cut to midnight: a last play time of 14:30 moved by -1 day becomes
            // 00:00 of the previous day.
            DateTime newDate = dailyDungeonScript.LastPlayDate.AddDays(days);
            dailyDungeonScript.LastPlayDate = newDate.Date;
        }
        public void AddDayToRewardToClaim()
        {
            this.rewardDayToClaim++;
            // Wraps: 5 becomes 6, which is reset to 1.
            if (this.rewardDayToClaim > 5)
            {
                this.rewardDayToClaim = 1;
            }
        }
        public void InitDailyDungeon()
        {
            // Resets restart points and puts the dungeon at stage 100 before verifying the date
            // against the local clock, so the date check runs with these values in place.
            dailyDungeonScript.SessionRestartPoints = 0;
            dailyDungeonScript.CurrentStage = 100;
            dailyDungeonScript.OnDateVerified(DateTime.Now);
        }
        public void NextStage()
        {
            if (stageScript != null)
            {
                stageScript.NextStage();
            }
        }
        public void SetDDForFight()
        {
            if (dailyDungeonScript != null)
            {
                // Marks the dungeon as not cleared and enabled, sets it waiting for the player,
                // then has the HUD show the dungeon button and the events panel. specialEventHUD
                // itself is not null-checked.
                dailyDungeonScript.DungeonClearedToday = false;
                dailyDungeonScript.DungeonEnabled = true;
                dailyDungeonScript.SetWaitingForPlayer();
                specialEventHUD.ShowDailyDungeonButton();
                specialEventHUD.ShowSpecialEventsPanel();
            }
        }
        public void ReleaseFairy()
        {
            // The chest takes precedence: the fairy is released only when no chest script is
            // assigned.
            if (chestScript != null)
            {
                chestScript.ShowChest();
            }
            else if (fairyScript != null)
            {
                fairyScript.ReleaseFairy();
            }
        }
        public void AddCoins()
        {
            // Grants the maximum currency amount and, when a session script exists, reports the
            // same amount to it as spawned coins.
            Player.instance.AddCoins(Player.PLAYER_CURRENCY_MAX_VALUE);
            if (sessionScript != null)
            {
                sessionScript.OnCoinsSpawned(Player.PLAYER_CURRENCY_MAX_VALUE);
            }
        }
        public void AddPlatinumCoins()
        {
            Player.instance.AddPlatinumCoins(1000000);
        }
        public void AddDiamonds()
        {
            // Diamonds and amulets are granted at one million below the maximum currency value.
            Player.instance.AddJewels(Player.PLAYER_CURRENCY_MAX_VALUE - 1000000);
        }
        public void AddAmulets()
        {
            Player.instance.AddAmulets(Player.PLAYER_CURRENCY_MAX_VALUE - 1000000);
        }
        public void ResetCurrencies()
        {
            Player.instance.ResetCurrencies();
        }
        public void ResetQuests()
        {
            if (questManagerScript != null)
            {
                // Resets all quests with the flag set to true, then re-enables the quest system.
                questManagerScript.ResetAllQuests(true);
                questManagerScript.QuestsEnabled = true;
            }
        }
        public void SpawnPlatinumCoins(int coinCount)
        {
            if (gameManagerScript != null)
            {
                gameManagerScript.SpawnPlatinumCoins(coinCount);
            }
        }
        public void SpawnDiamonds(int count)
        {
            if (gameManagerScript != null)
            {
                gameManagerScript.SpawnFairyDiamonds(count);
            }
        }
        public void SpawnAmulets(int count)
        {
            if (gameManagerScript != null)
            {
                gameManagerScript.SpawnAmulets(count);
            }
        }

        public void ShowTutorialButtonPanel()
        {
            if(tutorialPanel != null)
            {
                tutorialPanel.SetActive(true);
            }
        }

        public void NextLoginReward()
        {
            if (sessionScript != null && consecutiveLoginRewardScript != null)
            {
                // Reinitializes the login reward script with the session's current streak, shows
                // that streak, and clears the session's LoginRewardUpdated flag.
                // consecutiveRewardsText is not null-checked.
                int loginsInARow = sessionScript.LoginsInARow;
                consecutiveLoginRewardScript.Init(loginsInARow);
                consecutiveRewardsText.text = string.Format("Consecutive rewards: {0}", loginsInARow);
                sessionScript.LoginRewardUpdated = false;
            }
        }

        public void ClearLog()
        {
            if (logText != null)
            {
                logText.text = string.Empty;
            }
        }
        public void AddHelpers()
        {
            // Grants one of each of the three helpers named by HelperManager.
            Player.instance.AddHelper(HelperManager.KILL_ENEMY_HELPER_NAME, 1);
            Player.instance.AddHelper(HelperManager.RESET_SKILL_HELPER_NAME, 1);
            Player.instance.AddHelper(HelperManager.SHIELD_HELPER_NAME, 1);
        }
        public void UnlockAWeapon()
        {
            if (weaponManager != null)
            {
                weaponManager.UnlockAWeapon();
            }
        }
        public void AddIngredients(int ingredientCount) {
            if (ingredientManager != null)
            {
                // Adds ingredientCount to every ingredient the manager lists; an empty list adds
                // nothing.
                List<IngredientPair> ingredients = ingredientManager.GetIngredients();
                for (int i = 0; i < ingredients.Count; i++)
                {
                    ingredientManager.AddIngredient(ingredients[i].Ingredient, ingredientCount);
                }
            }
        }

        public void SpawnIngredients()
        {
            if (ingredientManager != null)
            {
                ingredientManager.SpawnIngredients();
            }
        }

        public void ShowSimpleAd()
        {
            AdManager.Instance.ShowAd();
        }
        public void ShowPresentAd() {
            // Opens the video-present popup with a caption. The outcome comes back through the
            // IVideoPresent callbacks below, which only log.
            AdManager.Instance.ShowVideoPresentAdPopup("Ver el video");
        }
        public void OnVideoPresentFinished() {
            Debug.Log("Termino de ver el video");
        }

        public void OnVideoPresentSkipped() {
            Debug.Log("Paso de largo el video");
        }

        public void OnVideoPresentCanceled() {
            Debug.Log("Cancelo el video");
        }

        public void OnVideoPresentError() {
            Debug.Log("Error en el video");
        }

        /// <summary>
        /// Both bodies are empty, so these callbacks do nothing in this panel.
        /// </summary>
        public void OnGoldMultiplierVideoFinished()
        {
        }

        public void OnDiamondVideoFinished()
        {
        }
    }
}
