/*
 * Keeps the player's saved state (level, currencies, hired mini-heroes, skills, artifacts, helper
 * counts) and turns it into damage figures and level-up prices. Init loads the model from storage,
 * rebuilds the helper dictionary and runs Compute, so Init must run before anything that reads the
 * model; only the currency getters guard against a null model. Compute caches base damage and
 * costs, and must rerun whenever level, levelMultiplier or discount changes. Tap damage is built
 * at call time from the cached base damage and factors read from other managers' singletons.
 * Artifact, potion and item callbacks either adjust local factors or forward to the optional
 * controller for visuals, and SavePlayer flattens helper counts back into the model before writing
 * it.
 */
namespace com.garlator.model.player
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using com.garlator.model.helper;
    using com.garlator.model.manager;
    using com.garlator.model.controller.inscription;
    using com.garlator.model.manager.potion;
    using com.garlator.model.craft;
    using System.Xml.Serialization;
    using com.garlator.model.artifact;
    using com.garlator.model.game;
    using com.garlator.model.player.skill;
    using com.garlator.clicker.model.craft.potion;
    using com.garlator.littleheroes.model.controller.character;
    using com.garlator.model.item;
    using com.garlator.multiplatform;
    using com.garlator.model.currency;
    using com.garlator.storage;

    public class Player : GameEntity, IArtifactListener, IPotionExecutor, IPlayerItem, IItemManager, IPausable
    {
        /// <summary>
        /// Set by the first Awake to run; any later duplicate destroys itself, so this keeps
        /// pointing at the first component.
        /// </summary>
        public static Player instance;

        /// <summary>
        /// Assigned only in Init from the storage DAO; SavePlayer writes this same object back.
        /// </summary>
        private PlayerModel playerModel;

        /// <summary>
        /// Cached by ComputeDamage and ComputeLevelCost; stale until Compute runs after a level,
        /// multiplier or discount change.
        /// </summary>
        private double currentDamage;
        private double nextLevelDamage;
        private double currentLevelCost;
        private double nextLevelCost;
        /// <summary>
        /// Probability in the 0 to 1 scale that IsCriticalHit compares against Random.value;
        /// DecreaseCriticalHitChance never lets it fall below 0.05.
        /// </summary>
        private double criticalHitChance;
        private double criticalHitMultiplier;

        /// <summary>
        /// Maps a helper class to its owned count; rebuilt from the model's parallel name and count
        /// lists by LoadHelpers, and kept within 0 and Int32.MaxValue - 1000 by AddHelper.
        /// </summary>
        private Dictionary<Type, int> playerHelpers;

        [SerializeField]
        private int levelMultiplier;

        [SerializeField]
        private double allDamageFactor;

        [SerializeField]
        private double allDamageFromArtifacts;

        [SerializeField]
        private double discountFactor;

        public CurrencyHUD coinCurrencyHUD;
        public CurrencyHUD diamondCurrencyHUD;
        public CurrencyHUD amuletCurrencyHUD;
        public CurrencyHUD platinumCurrencyHUD;
        public DpsHUD dpsHUD;

        private bool paused;

        public PlayerController playerControllerInterface;

        private static double PLAYER_MIN_CRITICAL_HIT_CHANCE = 0.05;

        private static double PLAYER_MIN_CRITICAL_DAMAGE_MULTIPLIER = 2d;

        /// <summary>
        /// Level cap: LevelUp clamps to it and the cost loops skip any level above it.
        /// </summary>
        private static int PLAYER_MAX_LEVEL = 7500;

        /// <summary>
        /// Upper bound applied by the Add currency methods and tested by the Is...BagFull checks.
        /// </summary>
        public static double PLAYER_CURRENCY_MAX_VALUE = double.MaxValue;

        /// <summary>
        /// Verify if has new content from the item store.
        /// If true, then the update button must appear one the UI.
        /// </summary>
        private bool hasNewContent;


        private double megaShotMultiplier = 5;

        public Sprite playerSprite;

        /// <summary>
        /// Keeps one Player alive; a second instance destroys its whole GameObject, not just this
        /// component.
        /// </summary>
        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Critical chance and multiplier start at their floors; artifact and skill hooks then move
        /// them through the Increase and Decrease methods.
        /// </summary>
        void Start()
        {
            criticalHitChance = PLAYER_MIN_CRITICAL_HIT_CHANCE;
            criticalHitMultiplier = PLAYER_MIN_CRITICAL_DAMAGE_MULTIPLIER;

            paused = false;
            hasNewContent = false;
        }

        /// <summary>
        /// Per-frame HUD refresh, skipped entirely while paused.
        /// </summary>
        void Update()
        {
            if (paused)
            {
                return;
            }

            UpdateHUD();
        }

        /// <summary>
        /// Coin and DPS displays only need to exist, while jewel, amulet and platinum displays must
        /// also be active and enabled before their text is rebuilt.
        /// </summary>
        private void UpdateHUD()
        {
            if (coinCurrencyHUD != null)
            { 
                string coinText = CurrencyHelper.instance.ConvertCurrency(playerModel.coins);
                coinCurrencyHUD.UpdateCurrencyText(coinText);
            }

            if (diamondCurrencyHUD != null && diamondCurrencyHUD.isActiveAndEnabled)
            { 
                string jewelText = CurrencyHelper.instance.ConvertCurrency(playerModel.jewels, false);
                diamondCurrencyHUD.UpdateCurrencyText(jewelText);
            }

            if (amuletCurrencyHUD != null  && amuletCurrencyHUD.isActiveAndEnabled)
            { 
                string amuletText = CurrencyHelper.instance.ConvertCurrency(playerModel.amulets, false);
                amuletCurrencyHUD.UpdateCurrencyText(amuletText);
            }

            if (platinumCurrencyHUD != null && platinumCurrencyHUD.isActiveAndEnabled)
            { 
                string platinumText = CurrencyHelper.instance.ConvertCurrency(playerModel.platinumCoins, false);
                platinumCurrencyHUD.UpdateCurrencyText(platinumText);
            }

            if (dpsHUD != null)
            {
                // Shows the factor-scaled player damage from GetCurrentDamage, not the per-tap
                // value GetTotalDamage rolls.
                dpsHUD.UpdatePlayerDPS(CurrencyHelper.instance.ConvertCurrency(GetCurrentDamage(), false));
                dpsHUD.UpdateMiniHeroesDPS(CurrencyHelper.instance.ConvertCurrency(MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroesForShop(), false));
            }
        }

        /// <summary>
        /// Order matters: levelMultiplier is reset before Compute so cached prices cover one level,
        /// the model is loaded before LoadHelpers reads its helper lists, and the controller is
        /// initialized last.
        /// </summary>
        public void Init()
        {
            levelMultiplier = 1;

            playerModel = StorageManager.Instance.DaoManager.PlayerDao.Load();

            LoadHelpers();

            Compute();

            if (this.playerControllerInterface != null)
            {
                playerControllerInterface.Init();
            }
        }

        private void Compute()
        {
            ComputeDamage();
            ComputeLevelCost();
        }

        /// <summary>
        /// Helper counts live in the dictionary at runtime, so they are flattened into the model's
        /// list first; otherwise the stored counts would be those loaded at Init.
        /// </summary>
        public void SavePlayer()
        {
            HelperDicctionaryToLists();

            StorageManager.Instance.DaoManager.PlayerDao.Update(playerModel);
        }

        /// <summary>
        /// Buys levelMultiplier levels at the cached nextLevelCost; with too few coins nothing
        /// changes and no animation plays. Example: level 7498 with multiplier 10 pays only for
        /// levels 7499 and 7500, because the cost loop skips higher levels, and ends at 7500.
        /// </summary>
        public void LevelUp()
        {
            if ((playerModel.coins - nextLevelCost) >= 0)
            {
                playerModel.coins -= nextLevelCost;

                if (playerModel.level + levelMultiplier >= PLAYER_MAX_LEVEL)
                {
                    playerModel.level = PLAYER_MAX_LEVEL;
                }
                else
                {
                    playerModel.level += levelMultiplier;
                }

                // Refreshes damage and the price of the next purchase for the new level.
                Compute();

                PlayLevelUpAnimation();
            }
        }

        private void PlayLevelUpAnimation()
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.LevelUp();
            }
        }

        /// <summary>
        /// Buys an explicit number of levels priced fresh by ComputeCostForNextLevels, independent
        /// of levelMultiplier; the Compute afterwards still caches prices for levelMultiplier
        /// levels.
        /// </summary>
        public void LevelUp(int levels)
        {
            double gold = ComputeCostForNextLevels(levels);

            if ((playerModel.coins - gold) >= 0)
            {
                playerModel.coins -= gold;

                if (playerModel.level + levels >= PLAYER_MAX_LEVEL)
                {
                    playerModel.level = PLAYER_MAX_LEVEL;
                }
                else
                {
                    playerModel.level += levels;
                }

                Compute();

                PlayLevelUpAnimation();
            }
        }

        /// <summary>
        /// currentLevelCost is the undiscounted price of the current level; nextLevelCost sums the
        /// prices of levels level+1 through level+levelMultiplier and then applies the discount
        /// factor. Example: level 10, multiplier 3 sums the costs of levels 11, 12 and 13. At the
        /// level cap the loop adds nothing, so nextLevelCost is 0.
        /// </summary>
        private void ComputeLevelCost()
        {
            currentLevelCost = Calculator.HeroeLevelCost(playerModel.baseCost, playerModel.level);

            nextLevelCost = 0;

            for (int i = playerModel.level + 1; i <= playerModel.level + levelMultiplier; i++)
            {
                if (i <= PLAYER_MAX_LEVEL)
                {
                    nextLevelCost += Calculator.HeroeLevelCost(playerModel.baseCost, i);
                }
            }

            nextLevelCost *= (1 + discountFactor);
        }

        /// <summary>
        /// Same summation as ComputeLevelCost for any count; zero or negative counts run no
        /// iterations and return 0.
        /// </summary>
        public double ComputeCostForNextLevels(int levels)
        {
            double theNextlevelCost = 0;

            for (int i = playerModel.level + 1; i <= playerModel.level + levels; i++)
            {
                if (i <= PLAYER_MAX_LEVEL)
                {
                    theNextlevelCost += Calculator.HeroeLevelCost(playerModel.baseCost, i);
                }
            }

            theNextlevelCost *= (1 + discountFactor);

            return theNextlevelCost;
        }

        /// <summary>
        /// Caches the damage at the current level and a preview after levelMultiplier more levels,
        /// with the preview capped at the level cap.
        /// </summary>
        private void ComputeDamage()
        {
            currentDamage = Calculator.HeroeBaseDamage(playerModel.level);

            // Once base damage has reached its ceiling the preview equals the current value, so
            // the UI shows no gain.
            if (currentDamage >= Calculator.PLAYER_MAX_BASE_DAMAGE)
            {
                nextLevelDamage = currentDamage;

                return;
            }

            if (playerModel.level + levelMultiplier > PLAYER_MAX_LEVEL)
            {
                // level + (PLAYER_MAX_LEVEL - level) is the level cap itself, so the preview is
                // the damage at the cap.
                nextLevelDamage = Calculator.HeroeBaseDamage(playerModel.level + (PLAYER_MAX_LEVEL - playerModel.level));
            }
            else
            {
                nextLevelDamage = Calculator.HeroeBaseDamage(playerModel.level + levelMultiplier);
            }
        }

        /// <summary>
        /// Recomputed on every call, so changes to the damage factors take effect without rerunning
        /// Compute.
        /// </summary>
        public double GetCurrentDamage()
        {
            return currentDamage * (1 + GetDamageFromFactors());
        }

        /// <summary>
        /// Twenty percent of current damage; the float literal is widened to double.
        /// </summary>
        public double GetWispDamage()
        {
            return GetCurrentDamage() * 0.2f;
        }

        /// <summary>
        /// Returns one tap's damage and reports through isCritical whether the roll hit, rolling
        /// the critical chance once per call. Example: damage 100, no mini-hero damage and
        /// DpsToTapDamageFactor 0.1 give dpsWithBonus 10, so 110 is then scaled by the tap factors
        /// and, on a critical, by the critical multiplier.
        /// </summary>
        public double GetTotalDamage(out bool isCritical)
        {
            var damage = GetCurrentDamage();

            // Mini-hero damage is scaled by their all-damage, item and potion factors, added to
            // player damage, and the sum converted into tap damage by DpsToTapDamageFactor.
            var dpsWithBonus = ((damage + (MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroes * (1 + MiniHeroesManager.Instance.AllDamageFactor) * (1 + MiniHeroesManager.Instance.ItemAllDamageFactor) * (1 + PotionManager.Instance.AllDamageFactor))) * MiniHeroesManager.Instance.DpsToTapDamageFactor);

            if (IsCriticalHit())
            {
                // Same product as the normal branch, multiplied first by the critical multiplier,
                // which is never below 2 when lowered through DecreaseCriticalDamage.
                damage = GetCriticalHitMultiplier() * (damage + dpsWithBonus) * (1 + MiniHeroesManager.Instance.TapDamageFactor) * (1 + MiniHeroesManager.Instance.ItemTapDamageFactor) * (1 + PlayerSkillManager.Instance.PlayerTapDamageMultiplier + PlayerSkillManager.Instance.TapDamagePresentFactor) * (1 + ArtifactManager.Instance.tapDamageMultiplier) * (1 + PotionManager.Instance.TapDamageFactor);

                isCritical = true;
            }
            else
            {
                damage = (damage + dpsWithBonus) * (1 + MiniHeroesManager.Instance.TapDamageFactor) * (1 + MiniHeroesManager.Instance.ItemTapDamageFactor) * (1 + PlayerSkillManager.Instance.PlayerTapDamageMultiplier + PlayerSkillManager.Instance.TapDamagePresentFactor) * (1 + ArtifactManager.Instance.tapDamageMultiplier) * (1 + PotionManager.Instance.TapDamageFactor);

                isCritical = false;
            }

            // Without a BonificationManager the multiplier is treated as 1.
            damage *= (BonificationManager.Instance == null)? 1 : BonificationManager.Instance.BonificationMultiplier;

            return damage;
        }

        /// <summary>
        /// Random.value lies in 0 to 1, so a chance of 0.05 plus a skill bonus of 0.10 crits about
        /// 15 percent of the time, and a total of 1 or more crits on almost every roll.
        /// </summary>
        private bool IsCriticalHit()
        {
            bool isACriticalHit = false;

            if (UnityEngine.Random.value < (GetCriticalHitChance() + PlayerSkillManager.Instance.CriticalChancePresentFactor))
            {
                isACriticalHit = true;
            }

            return isACriticalHit;
        }

        /// <summary>
        /// Scaled by the same all-damage factors as GetCurrentDamage, so the preview and the
        /// current value compare like for like.
        /// </summary>
        public double GetNextLevelDamage()
        {
            return nextLevelDamage * (1 + GetDamageFromFactors());
        }

        private double GetDamageFromFactors()
        {
            return allDamageFactor + allDamageFromArtifacts;
        }

        /// <summary>
        /// No upper bound here; the chance may exceed 1.
        /// </summary>
        public void IncreaseCriticalHitChance(double value)
        {
            criticalHitChance += value;
        }

        public void DecreaseCriticalHitChance(double value)
        {
            criticalHitChance -= value;

            if (criticalHitChance < PLAYER_MIN_CRITICAL_HIT_CHANCE)
            {
                criticalHitChance = PLAYER_MIN_CRITICAL_HIT_CHANCE;
            }
        }

        public void IncreaseCriticalDamage(double value)
        {
            criticalHitMultiplier += value;
        }

        public void DecreaseCriticalDamage(double value)
        {
            criticalHitMultiplier -= value;

            if (criticalHitMultiplier < PLAYER_MIN_CRITICAL_DAMAGE_MULTIPLIER)
            {
                criticalHitMultiplier = PLAYER_MIN_CRITICAL_DAMAGE_MULTIPLIER;
            }
        }

        /// <summary>
        /// Replaces rather than adds to the factor; negative input is stored as 0.
        /// </summary>
        public void SetAllDamageFactor(double factor)
        {
            allDamageFactor = factor;

            if (allDamageFactor < 0)
            {
                allDamageFactor = 0;
            }
        }

        /// <summary>
        /// Overwrites the sum that IncreaseAllDamage and DecreaseAllDamage accumulate.
        /// </summary>
        public void SetAllDamageFromArtifact(double factor)
        {
            allDamageFromArtifacts = factor;

            if (allDamageFromArtifacts < 0)
            {
                allDamageFromArtifacts = 0;
            }
        }

        /// <summary>
        /// Duplicates are not checked, so the same id can be stored more than once.
        /// </summary>
        public void AddMiniHeroeId(int miniHeroeId)
        {
            playerModel.miniHeroesHired.Add(miniHeroeId);
        }

        /// <summary>
        /// Each entry goes through Int32.Parse, so a non-numeric string throws partway through and
        /// ids added before it stay in the list.
        /// </summary>
        public void AddMiniHeroesIds(string[] miniHeroesIds)
        {
            for (int i = 0; i < miniHeroesIds.Length; i++)
            {
                AddMiniHeroeId(Int32.Parse(miniHeroesIds[i]));
            }
        }

        public bool HasHiredMiniHeroe(int miniHeroeId)
        {
            return playerModel.miniHeroesHired.Contains(miniHeroeId);
        }

        /// <summary>
        /// Returns the model's own list, so changes made by the caller are saved with the model.
        /// </summary>
        public List<int> GetMiniHeroesHiredIds()
        {
            return playerModel.miniHeroesHired;
        }

        public List<int> GetArtifactBuyedIds()
        {
            return playerModel.artifactsBuyed;
        }

        public void AddArtifactId(int artifactId)
        {
            playerModel.artifactsBuyed.Add(artifactId);
        }

        public int GetArtifactCount()
        {
            return playerModel.artifactsBuyed.Count;
        }

        /// <summary>
        /// List.Remove drops only the first matching id.
        /// </summary>
        public void RemoveArtifactId(int artifactId)
        {
            playerModel.artifactsBuyed.Remove(artifactId);
        }

        /// <summary>
        /// Unlike the LevelMultiplier property setter, this recomputes so the cached price and
        /// damage preview match the new step.
        /// </summary>
        public void SetLevelMultiplier(int theMultiplier)
        {
            this.levelMultiplier = theMultiplier;

            Compute();
        }

        public void AddSkill(int skillId)
        {
            playerModel.playerSkills.Add(skillId);
        }

        public bool HasSKill(int skillId)
        {
            return playerModel.playerSkills.Contains(skillId);
        }

        public List<int> GetPlayerSkillsIds()
        {
            return playerModel.playerSkills;
        }

        public void AddSkillsIds(string[] skillsIds)
        {
            for (int i = 0; i < skillsIds.Length; i++)
            {
                AddSkill(Int32.Parse(skillsIds[i]));
            }
        }

        public void AddArtifactsIds(string[] artifactsIds)
        {
            for (int i = 0; i < artifactsIds.Length; i++)
            {
                AddArtifactId(Int32.Parse(artifactsIds[i]));
            }
        }

        /// <summary>
        /// Only plays visuals on the controller: id 1 is the mega hit, 2 the auto-fire effect, 3
        /// and above a generic spell; 0 and negatives do nothing. Nothing happens without a
        /// controller.
        /// </summary>
        public void UseSkill(int skillId)
        {
            if (playerControllerInterface != null)
            {
                switch (skillId)
                {
                    case 1:
                        // Play The Mega Hit Skill Animation Here!
                        playerControllerInterface.MegaHitAttack();
                        break;

                    case 2:
                        playerControllerInterface.ShowAufoFireSpellVFX();
                        break;

                    default:
                        if (skillId >= 3)
                            playerControllerInterface.CastSimpleSpell();
                        break;
                }
            }
        }

        public bool IsAtMaxDamage()
        {
            return currentDamage >= Calculator.PLAYER_MAX_BASE_DAMAGE;
        }

        public bool IsAtMaxLevel()
        {
            // Exact comparison; the LevelUp paths clamp to the cap, but the Level setter can store
            // any value.
            return playerModel.level == PLAYER_MAX_LEVEL;
        }

        public bool IsCoinBagFull()
        {
            // With the cap at double.MaxValue this is true only when the balance equals it or is
            // infinite.
            return playerModel.coins >= PLAYER_CURRENCY_MAX_VALUE;
        }

        public bool IsJewelBagFull()
        {
            return playerModel.jewels >= PLAYER_CURRENCY_MAX_VALUE;
        }

        public bool IsAmuletBagFull()
        {
            return playerModel.amulets >= PLAYER_CURRENCY_MAX_VALUE;
        }

        #region IArtifactListener implementation

        /// <summary>
        /// Artifact bonuses accumulate additively into allDamageFromArtifacts; DecreaseAllDamage
        /// floors the sum at 0.
        /// </summary>
        public void IncreaseAllDamage(double factor)
        {
            allDamageFromArtifacts += factor;
        }

        public void DecreaseAllDamage(double factor)
        {
            allDamageFromArtifacts -= factor;

            if (allDamageFromArtifacts <= 0)
                allDamageFromArtifacts = 0;
        }

        public void IncreaseBossHPFactor(double factor)
        {
        }

        public void DecreaseBossHPFactor(double factor)
        {
        }

        public void IncreasePlayerCriticalChance(double factor)
        {
            IncreaseCriticalHitChance(factor);
        }

        public void DecreasePlayerCriticalChance(double factor)
        {
            DecreaseCriticalHitChance(factor);
        }

        public void IncreasePlayerCriticalHit(double factor)
        {
            IncreaseCriticalDamage(factor);
        }

        public void DecreasePlayerCriticalHit(double factor)
        {
            DecreaseCriticalDamage(factor);
        }

        public void IncreaseClonSkillCoolDown(double factor)
        {
            // N/A
        }

        public void DecreaseClonSkillCoolDown(double factor)
        {
            // N/A
        }

        public void IncreaseClonSkillDuration(double factor)
        {
            // N/A
        }

        public void DecreaseClonSkillDuration(double factor)
        {
            // N/A
        }

        public void IncreaseCriticalHitSkillCoolDown(double factor)
        {
        }

        public void DecreaseCriticalHitSkillCoolDown(double factor)
        {
        }

        public void IncreaseCriticalHitSkillDuration(double factor)
        {
        }

        public void DecreaseCriticalHitSkillDuration(double factor)
        {
        }

        public void IncreaseBattleCrySkillCoolDown(double factor)
        {
        }

        public void DecreaseBattleCrySkillCoolDown(double factor)
        {
        }

        public void IncreaseBattleCrySkillDuration(double factor)
        {
        }

        public void DecreaseBattleCrySkillDuration(double factor)
        {
        }

        public void IncreaseRageSkillCoolDown(double factor)
        {
            // N/A
        }

        public void DecreaseRageSkillCoolDown(double factor)
        {
            // N/A
        }

        public void IncreaseRageSkillDuration(double factor)
        {
            // N/A
        }

        public void DecreaseRageSkillDuration(double factor)
        {
            // N/A
        }

        public void IncreaseGoldenTimeSkillCoolDown(double factor)
        {
        }

        public void DecreaseGoldenTimeSkillCoolDown(double factor)
        {
        }

        public void IncreaseGoldenTimeSkillDuration(double factor)
        {
        }

        public void DecreaseGoldenTimeSkillDuration(double factor)
        {
        }

        public void IncreaseMegaHitSkillCoolDown(double factor)
        {
        }

        public void DecreaseMegaHitSkillCoolDown(double factor)
        {
        }

        public void IncreaseMiniHeroeReviveTime(double factor)
        {
            // N/A
        }

        public void DecreaseMiniHeroeReviveTime(double factor)
        {
            // N/A
        }

        public void IncreaseChanceOfTenTimesGold(double factor)
        {
            // N/A
        }

        public void DecreaseChanceOfTenTimesGold(double factor)
        {
            // N/A
        }

        public void IncreaseChanceOfDropAmulet(double factor)
        {
        }

        public void DecreaseChanceOfDropAmulet(double factor)
        {
        }

        public void IncreaseSubStageCount(double factor)
        {
            // N/A
        }

        public void DecreaseSubStageCount(double factor)
        {
            // N/A
        }

        /// <summary>
        /// Only prices depend on the discount, so only ComputeLevelCost is rerun. Example:
        /// discountFactor 0.1 makes nextLevelCost 1.1 times the raw sum.
        /// </summary>
        public void IncreaseDiscount(double factor)
        {
            discountFactor += factor;

            ComputeLevelCost();
        }

        public void DecreaseDiscount(double factor)
        {
            discountFactor -= factor;

            if (discountFactor <= 0)
            {
                discountFactor = 0;
            }

            ComputeLevelCost();
        }

        #endregion



        /// <summary>
        /// Clears level, coins, multiplier, hired mini-heroes, skills and allDamageFactor, but
        /// keeps jewels, amulets, platinum, artifacts, artifact damage, discount, critical stats
        /// and helpers. The final Compute rebuilds the zeroed caches for level 1. Nothing is
        /// written to storage here.
        /// </summary>
        public void RestartPlayer()
        {
            playerModel.level = 1;
            currentDamage = 0;
            nextLevelDamage = 0;
            playerModel.coins = 0;
            currentLevelCost = 0;
            nextLevelCost = 0;
            levelMultiplier = 1;

            playerModel.miniHeroesHired.Clear();
            playerModel.playerSkills.Clear();

            allDamageFactor = 0;

            Compute();
        }

        /// <summary>
        /// Pausing only stops the HUD refresh in Update; damage and currency methods keep working.
        /// </summary>
        public void OnPauseGame()
        {
            paused = true;
        }

        public void OnResumeGame()
        {
            paused = false;
        }

        //---------------Player Model Methods-----------

        public double Coins
        {
            // The currency getters return 0 before Init has loaded the model.
            get
            {
                if (playerModel != null)
                    return this.playerModel.coins;

                return 0;
            }
        }

        public double PlatinumCoins
        {
            get
            {
                if (playerModel != null)
                    return this.playerModel.platinumCoins;

                return 0;
            }
        }

        public double Jewels
        {
            get
            {
                if (playerModel != null)
                    return playerModel.jewels;

                return 0;
            }
        }

        public double Amulets
        {
            get
            {
                if (playerModel != null)
                    return playerModel.amulets;

                return 0;
            }
        }

        public int LevelMultiplier
        {
            get { return this.levelMultiplier; }
            // Stores without recomputing; call SetLevelMultiplier or Compute to refresh cached
            // prices.
            set { this.levelMultiplier = value; }
        }

        public int Level
        {
            get { return playerModel.level; }
            // Raw write: no clamp to the level cap and no recompute.
            set { this.playerModel.level = value; }
        }

        public string PlayerName
        {
            get { return this.playerModel.playerName; }
            set { this.playerModel.playerName = value; }
        }

        public double CriticalHitChance
        {
            get { return this.criticalHitChance; }
        }

        public double CurrentLevelCost
        {
            get { return this.currentLevelCost; }
            // Overwrites the cache until the next Compute replaces it.
            set { this.currentLevelCost = value; }
        }

        public double NextLevelCost
        {
            get { return this.nextLevelCost; }
            set { this.nextLevelCost = value; }
        }

        public double BaseDamage
        {
            get { return this.playerModel.baseDamage; }
            set { this.playerModel.baseDamage = value; }
        }

        public double CurrentDamage
        {
            get { return this.currentDamage; }
            set { this.currentDamage = value; }
        }

        public double NextLevelDamage
        {
            get { return this.nextLevelDamage; }
            set { this.nextLevelDamage = value; }
        }

        public double BaseCost
        {
            get { return this.playerModel.baseCost; }
            set { this.playerModel.baseCost = value; }
        }

        public string Description
        {
            get { return this.playerModel.description; }
            set { this.playerModel.description = value; }
        }

        public List<int> GetMiniHeroesHired()
        {
            return this.playerModel.miniHeroesHired;
        }

        public List<int> GetArtifactsBuyed()
        {
            return this.playerModel.artifactsBuyed;
        }

        public List<int> GetPlayerSkills()
        {
            return this.playerModel.playerSkills;
        }

        /**
     * Method to add gold to player account.
     * */
        public void AddCoins(double coinsEarned)
        {
            // Zero and negative amounts are ignored.
            if (coinsEarned <= 0)
                return;
            
            try
            {
                // A sum past the cap, including one that overflows to infinity, fails this test
                // and the balance is pinned at the cap.
                if (this.playerModel.coins + coinsEarned <= PLAYER_CURRENCY_MAX_VALUE)
                {
                    this.playerModel.coins += coinsEarned;
                }
                else
                {
                   this.playerModel.coins = PLAYER_CURRENCY_MAX_VALUE;
                }
            }
            catch (Exception)
            {
               this.playerModel.coins = PLAYER_CURRENCY_MAX_VALUE;
            }
        }

        /**
     * Method to remove gold to player account.
     * */
        public void RemoveCoins(double coinsExpended)
        {
            // No check that the balance covers the cost; a shortfall simply leaves the balance at
            // 0.
            this.playerModel.coins -= coinsExpended;

            if (this.playerModel.coins < 0)
                this.playerModel.coins = 0;
        }

        /**
     * Method to add jewels to player account.
     * */
        public void AddJewels(double jewelsEarned)
        {
            try
            {
                if (this.playerModel.jewels + jewelsEarned <= PLAYER_CURRENCY_MAX_VALUE)
                {
                    this.playerModel.jewels += jewelsEarned;
                }
                else
                {
                    this.playerModel.jewels = PLAYER_CURRENCY_MAX_VALUE;
                }

            }
            catch (Exception)
            {
                this.playerModel.jewels = PLAYER_CURRENCY_MAX_VALUE;
            }
        }

        /**
     * Method to remove Jewels to player account.
     * */
        public void RemoveJewels(double jewlesExpended)
        {
            this.playerModel.jewels -= jewlesExpended;

            if (this.playerModel.jewels < 0)
                this.playerModel.jewels = 0;
        }

        public double GetJewels()
        {
            if (this.playerModel != null)
                return this.playerModel.jewels;

            return 0;
        }

        public void AddAmulets(double count)
        {
            try
            {
                if (this.playerModel.amulets + count <= PLAYER_CURRENCY_MAX_VALUE)
                {
                    this.playerModel.amulets += count;
                }
                else
                {
                    this.playerModel.amulets = PLAYER_CURRENCY_MAX_VALUE;
                }
            }
            catch (Exception)
            {
                this.playerModel.amulets = PLAYER_CURRENCY_MAX_VALUE;
            }
        }

        public void RemoveAmulets(double count)
        {
            this.playerModel.amulets -= count;

            if (this.playerModel.amulets < 0)
                this.playerModel.amulets = 0;
        }

        public void AddPlatinumCoins(double coinsEarned)
        {
            if (coinsEarned <= 0)
                return;
            try
            {
                if (this.playerModel.platinumCoins + coinsEarned <= PLAYER_CURRENCY_MAX_VALUE)
                {
                    this.playerModel.platinumCoins += coinsEarned;
                }
                else
                {
                    this.playerModel.platinumCoins = PLAYER_CURRENCY_MAX_VALUE;
                }
            }
            catch (Exception)
            {
                this.playerModel.platinumCoins = PLAYER_CURRENCY_MAX_VALUE;
            }
        }

        /**
     * Method to remove platinum coins to player account.
     * */
        public void RemovePlatinumCoins(double coinsExpended)
        {
            this.playerModel.platinumCoins -= coinsExpended;

            if (this.playerModel.platinumCoins < 0)
                this.playerModel.platinumCoins = 0;
        }

        public double GetAmulets()
        {
            return this.playerModel.amulets;
        }

        public double GetCriticalHitChance()
        {
            return criticalHitChance;
        }

        public double GetCriticalHitMultiplier()
        {
            return criticalHitMultiplier;
        }

        /// <summary>
        /// Falls back to an empty string if reading the description throws a UnityException.
        /// </summary>
        public string GetPlayerBiography()
        {
            string biography = string.Empty;

            try
            {
                biography = this.playerModel.description;
            }
            catch (UnityException)
            {
            }

            return biography;
        }

        /// <summary>
        /// Zeroes all four balances in memory only; SavePlayer must run for the reset to persist.
        /// </summary>
        public void ResetCurrencies()
        {
            playerModel.coins = 0;
            playerModel.jewels = 0;
            playerModel.amulets = 0;
            playerModel.platinumCoins = 0;
        }

        public bool HasNewContent 
        {
            // Raised by the OnNew...ItemAvailable callbacks; only Start or this setter clear it.
            get { return hasNewContent; }
            set { hasNewContent = value; }
        }

        public double MegaShotMultiplier
        {
            get { return megaShotMultiplier; }
            set { megaShotMultiplier = value; }
        }

        //---------------Taping Animation------------------

        public void Attack()
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.Attack();
            }
        }

        /// <summary>
        /// Locking the attack turns the controller's auto-fire on, and UnlockAttack turns it off.
        /// </summary>
        public void LockAttack()
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.AutoFireOn();
            }
        }

        public void UnlockAttack()
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.AutoFireOff();
            }
        }

        //-------------------Drink the potion--------------
        /// <summary>
        /// Returns true if it is transformed, of false if not.
        /// </summary>
        public bool IsTransformed()
        {
            // Without a controller the player counts as not transformed.
            bool retVal = false;

            if (playerControllerInterface != null)
            { 
                retVal = playerControllerInterface.Transformed;
            }            

            return retVal;
        }

        public void DrinkPotion()
        {
            // A second potion is refused while the transformation from the first is active.
            if (this.IsTransformed()) { return; }

            if (playerControllerInterface != null)
            {
                playerControllerInterface.DrinkAPotion();
            }
        }

        /// <summary>
        /// Pairs helperType[f] with helperCount[f]; an unknown name maps to a null type and is
        /// skipped by AddHelper, and a missing count throws and is swallowed for that entry only.
        /// Repeated names add up, because AddHelper adds to any existing count.
        /// </summary>
        private void  LoadHelpers() {
            playerHelpers = new Dictionary<Type, int>();

            if (playerModel.helperType != null && playerModel.helperType.Count > 0) {

                for (int f = 0; f < playerModel.helperType.Count; f++) {

                    try {
                        AddHelper(playerModel.helperType[f], playerModel.helperCount[f]);
                    } catch (Exception) {
                    }
                }
            }
        }

        public void AddHelper(string helperType, int helperCount) {
            var theType = StringToHelperType(helperType);

            AddHelper(theType, helperCount);
        }

        /// <summary>
        /// Adds a signed delta to any existing count and stores the result within 0 and
        /// Int32.MaxValue - 1000. Example: owning 3 and adding -5 leaves 0. A null type is ignored.
        /// </summary>
        public void AddHelper(Type theType, int helperCount) {
            
            int count = 0;

            if (theType != null) {
                // Removing before Add avoids the duplicate-key exception Dictionary.Add would
                // throw.
                if (playerHelpers.ContainsKey(theType)) {
                    playerHelpers.TryGetValue(theType, out count);
                    playerHelpers.Remove(theType);
                }

                count += helperCount;

                if (count <= 0)
                    count = 0;
                else if (count >= Int32.MaxValue - 1000)
                    count = Int32.MaxValue - 1000;

                playerHelpers.Add(theType, count);
            }
        }

        /// <summary>
        /// Names are matched exactly against the HelperManager constants; anything else yields
        /// null.
        /// </summary>
        private Type StringToHelperType(string helperType) {
            if (helperType.Equals(HelperManager.GOLD_HELPER_NAME)) {
                return typeof(GoldHelper);
            } else if (helperType.Equals(HelperManager.KILL_ENEMY_HELPER_NAME)) {
                return typeof(KillEnemyHelper);
            }else if (helperType.Equals(HelperManager.RESET_SKILL_HELPER_NAME)) {
                return typeof(ResetSkillHelper);
            }else if (helperType.Equals(HelperManager.SHIELD_HELPER_NAME)) {
                return typeof(ShieldHelper);
            }

            return null;
        }

        public int GetPlayerHelperCount(Type theType) {
            int count = 0;

            if (playerHelpers != null && playerHelpers.Count > 0 && playerHelpers.ContainsKey(theType)) {
                playerHelpers.TryGetValue(theType, out count);
            }

            return count;
        }

        /// <summary>
        /// Rebuilds helperCount in helperType order so the indices line up again for LoadHelpers.
        /// Only names in the model's helperType list are written, and each must be one of the four
        /// literal names to get a count, or later counts shift to the wrong index. With an empty
        /// dictionary the loaded lists are kept unchanged.
        /// </summary>
        private void HelperDicctionaryToLists() {
            if (playerHelpers.Count > 0) {

                try {
                    playerModel.helperCount.Clear();

                    foreach (string helperType in playerModel.helperType) {
                        if (helperType.Equals("helper.gold.name")) {
                            playerModel.helperCount.Add(GetPlayerHelperCount(typeof(GoldHelper)));
                            continue;
                        }

                        if (helperType.Equals("helper.kill.name")) {
                            playerModel.helperCount.Add(GetPlayerHelperCount(typeof(KillEnemyHelper)));
                            continue;
                        }

                        if (helperType.Equals("helper.reset.skill.name")) {
                            playerModel.helperCount.Add(GetPlayerHelperCount(typeof(ResetSkillHelper)));
                            continue;
                        }

                        if (helperType.Equals("helper.shield.name")) {
                            playerModel.helperCount.Add(GetPlayerHelperCount(typeof(ShieldHelper)));
                            continue;
                        }
                    }

               
                } catch (Exception) {
                }
            }
        }

        #region IItemManager implementation

        public void OnNoDiamondsForItem()
        {
        }

        public void OnItemBuyed(double value)
        {
        }

        #endregion

        #region Player Item Listener Methods

        /// <summary>
        /// Each equip callback forwards the item id to the matching controller visual and does
        /// nothing without a controller.
        /// </summary>
        public void OnHeadItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeHelmet(itemId);
            }
        }
        /// <summary>
        /// Eye items reuse the armor visual.
        /// </summary>
        public void OnEyeItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeArmor(itemId);
            }
        }

        /// <summary>
        /// Neck items reuse the wisp visual, as spirit items do.
        /// </summary>
        public void OnNeckItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeWisp(itemId);
            }
        }

        public void OnPawItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeWand(itemId);
            }
        }

        public void OnAuraItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeAura(itemId);
            }
        }

        public void OnSpiritItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeWisp(itemId);
            }
        }

        public void OnArmorItemEquipped(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.ChangeArmor(itemId);
            }
        }



        /// <summary>
        /// Removal callbacks clear the matching visual; eye and neck removal do nothing.
        /// </summary>
        public void OnHeadItemRemoved(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.RemoveHelmet();
            }
        }

        public void OnEyeItemRemoved(int itemId)
        {
        }

        public void OnNeckItemRemoved(int itemId)
        {
        }

        public void OnPawItemRemoved(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.RemoveWand();
            }
        }

        public void OnAuraItemRemoved(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.RemoveAura();
            }
        }

        public void OnSpiritItemRemoved(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.RemoveWisp();
            }
        }

        public void OnArmorItemRemoved(int itemId)
        {
            if (playerControllerInterface != null)
            {
                playerControllerInterface.RemoveArmor();
            }
        }

        /// <summary>
        /// Any newly available item sets the flag the UI reads through HasNewContent.
        /// </summary>
        public void OnNewHeadItemAvailable()
        {
            this.hasNewContent = true;
        }

        public void OnNewEyeItemAvailable()
        {
            this.hasNewContent = true;
        }

        public void OnNewNeckItemAvailable()
        {
            this.hasNewContent = true;
        }

        public void OnNewPawItemAvailable()
        {
            this.hasNewContent = true;
        }

        public void OnNewAuraItemAvailable()
        {
            this.hasNewContent = true;
        }

        #endregion

        #region Item consolidation strategy implementation

        public void OnAddItemFactor(Item.ItemFactorType type, double factor)
        {
        }

        public void OnRemoveItemFactor(Item.ItemFactorType type, double factor)
        {
        }

        #endregion
        #region IPotionExecutor
        /// <summary>
        /// Starts the potion's visual by id; OnPotionExecutionEnds restores the normal look.
        /// </summary>
        public void OnPotionExecutionBegins(Potion aPotion) {
            if (playerControllerInterface != null) {
                playerControllerInterface.UsePotion(aPotion.PotionId);
            }
        }

        public void OnPotionExecutionEnds(Potion aPotion) {
            if (playerControllerInterface != null) {
                playerControllerInterface.ChangeBackToNormal();
            }
        }
        #endregion
    }
}
