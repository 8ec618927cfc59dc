/*
 * Computes game-balance numbers as pure static formulas: artifact purchase, upgrade and sell costs
 * and bonus factors, prestige amulet count, offline gold reward, hero and mini-hero level costs
 * and damage, enemy and boss HP per stage, player skill costs and strengths, and per-second hero
 * death chances in boss fights. The methods keep no mutable state of their own and need no call
 * order; they share the public ceiling constants used as fallbacks and the boss multiplier table
 * read by both boss HP methods. Most results grow exponentially with level or stage, so they are
 * doubles. Only Reward calls out, passing its result to CurrencyHelper.instance.Round.
 */
using System;
using System.Collections.Generic;

namespace com.garlator
{
    public static class Calculator
    {
        #region constants

        /// <summary>
        /// These ceilings are public, writable and set to double.MaxValue; a formula's catch block
        /// returns the matching one, and Reward compares gold against STAGE_MAX_BASE_CURRENCY.
        /// </summary>
        public static double STAGE_MAX_BASE_CURRENCY = double.MaxValue;
        public static double MINI_HEROE_MAX_LEVEL_COST = double.MaxValue;
        public static double MINI_HEROE_MAX_BASE_DAMAGE = double.MaxValue;
        public static double PLAYER_MAX_LEVEL_COST = double.MaxValue;
        public static double PLAYER_MAX_BASE_DAMAGE = double.MaxValue;
        public static double ENEMY_MAX_HP = double.MaxValue;
        public static double MAX_DAMAGE = double.MaxValue;
        /// <summary>
        /// Each kill probability factor serves as both the amplitude and the decay rate in the
        /// early death chance, and as the per-second slope in the late one.
        /// </summary>
        private static float MEGA_BOSS_KILL_PROBABILITY_BASE_FACTOR = 0.5f;
        private static float MINI_BOSS_KILL_PROBABILITY_BASE_FACTOR = 0.9f;

        #endregion

        //stage boss multiplayer
        static int[] bossMultiplier = new int[] { 2, 4, 6, 7, 10 };

        //calculate (owned+1) * 1.35^(owned+1)
        public static double ArtifactCost(int ownedArtifacts)
        {
            // Cost grows as n·1.35^n with n = owned + 1, then is floored; owned 0 gives
            // floor(1.35) = 1, and owned 2 gives floor(3·2.460375) = 7.
            return Math.Floor((ownedArtifacts + 1) * Math.Pow(1.35, ownedArtifacts + 1));
        }

        //calculate cost for next level
        public static double ArtifactNextLevelCost(int artifactID, int artifactLevel)
        {
            // Every known ID from 1 to 30 overwrites both values, and the default branch catches
            // any other ID, so these initial values are never returned.
            double baseCost = 1;
            double factor = 1;

            // Each ID picks a base cost and an exponent, and the exponent controls how steeply
            // later levels grow.
            switch (artifactID)
            {
                case 1:
                    baseCost = 0.7;
                    factor = 1.5;
                    break;
                case 2:
                    baseCost = 0.7;
                    factor = 2;
                    break;
                case 3:
                    baseCost = 0.5;
                    factor = 2;
                    break;
                case 4:
                    baseCost = 0.5;
                    factor = 2;
                    break;
                case 5:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 6:
                    baseCost = 0.4;
                    factor = 1.5;
                    break;
                case 7:
                    baseCost = 0.4;
                    factor = 1.5;
                    break;
                case 8:
                    baseCost = 0.4;
                    factor = 1.5;
                    break;
                case 9:
                    baseCost = 0.7;
                    factor = 1.5;
                    break;
                case 10:
                    baseCost = 0.4;
                    factor = 1.5;
                    break;
                case 11:
                    baseCost = 0.3;
                    factor = 1.5;
                    break;
                case 12:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 13:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 14:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 15:
                    baseCost = 0.7;
                    factor = 1.7;
                    break;
                case 16:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 17:
                    baseCost = 0.7;
                    factor = 1.7;
                    break;
                case 18:
                    baseCost = 1;
                    factor = 1.5;
                    break;
                case 19:
                    baseCost = 1;
                    factor = 1.5;
                    break;
                case 20:
                    baseCost = 0.7;
                    factor = 2;
                    break;
                case 21:
                    baseCost = 0.7;
                    factor = 1.7;
                    break;
                case 22:
                    baseCost = 0.7;
                    factor = 2;
                    break;
                case 23:
                    baseCost = 1;
                    factor = 2.2;
                    break;
                case 24:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 25:
                    baseCost = 0.6;
                    factor = 3;
                    break;
                case 26:
                    baseCost = 0.6;
                    factor = 2.5;
                    break;
                case 27:
                    baseCost = 0.5;
                    factor = 1.8;
                    break;
                case 28:
                    baseCost = 1;
                    factor = 2.2;
                    break;
                case 29:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
                case 30:
                    baseCost = 1;
                    factor = 1.5;
                    break;
                // IDs outside 1–30, including 0 and negative ones, cost the same as IDs 12–14.
                default:
                    baseCost = 0.5;
                    factor = 1.7;
                    break;
            }

            // Cost is baseCost·(level + 1)^factor, rounded. For ID 1 at level 3 this gives
            // 0.7·4^1.5 = 5.6, which rounds to 6. At level 0 the cost is baseCost alone, and
            // Math.Round's default to-even rule turns 0.5 into 0 and 0.7 into 1.
            return Math.Round(baseCost * Math.Pow(artifactLevel + 1, factor));
        }

        //calculate next level factor
        public static List<double> ArtifactNextLevelFactors(int artifactID, int artifactLevel)
        {
            // Returns exactly two entries, level·factor1 then level·factor2, always in that order,
            // so callers read them by index.
            List<double> result = new List<double>();

            double factor1 = 1;
            double factor2 = 1;

            // factor1 is negative for several IDs, such as 3, 6–11, 23, 24 and 28, so the first
            // entry shrinks as the level grows. For IDs 1–30, factor2 equals the factor that
            // GetArtifactSellCost uses.
            switch (artifactID)
            {
                case 1:
                    factor1 = 0.1;
                    factor2 = 0.3;
                    break;
                case 2:
                    factor1 = 0.1;
                    factor2 = 0.25;
                    break;
                case 3:
                    factor1 = -0.02;
                    factor2 = 0.15;
                    break;
                case 4:
                    factor1 = 0.02;
                    factor2 = 0.15;
                    break;
                case 5:
                    factor1 = 0.1;
                    factor2 = 0.15;
                    break;
                case 6:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 7:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 8:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 9:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 10:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 11:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 12:
                    factor1 = 0.1;
                    factor2 = 0.35;
                    break;
                case 13:
                    factor1 = 0.1;
                    factor2 = 0.35;
                    break;
                case 14:
                    factor1 = 0.1;
                    factor2 = 0.35;
                    break;
                case 15:
                    factor1 = 0.1;
                    factor2 = 0.35;
                    break;
                case 16:
                    factor1 = 0.1;
                    factor2 = 0.35;
                    break;
                case 17:
                    factor1 = 0.2;
                    factor2 = 0.15;
                    break;
                case 18:
                    factor1 = 0.2;
                    factor2 = 0.2;
                    break;
                case 19:
                    factor1 = 0.2;
                    factor2 = 0.2;
                    break;
                case 20:
                    factor1 = 0.05;
                    factor2 = 0.15;
                    break;
                case 21:
                    factor1 = 0.005;
                    factor2 = 0.15;
                    break;
                case 22:
                    factor1 = 0.05;
                    factor2 = 0.15;
                    break;
                case 23:
                    factor1 = -0.05;
                    factor2 = 0.3;
                    break;
                case 24:
                    factor1 = -0.02;
                    factor2 = 0.15;
                    break;
                case 25:
                    factor1 = 0.1;
                    factor2 = 1;
                    break;
                case 26:
                    factor1 = 0.05;
                    factor2 = 0.05;
                    break;
                case 27:
                    factor1 = 0.15;
                    factor2 = 0.2;
                    break;
                case 28:
                    factor1 = -0.05;
                    factor2 = 0.35;
                    break;
                case 29:
                    factor1 = 0.02;
                    factor2 = 0.3;
                    break;
                case 30:
                    factor1 = 0.2;
                    factor2 = 0.15;
                    break;
                // The default factor2 (0.2) differs from the sell-cost default (1), so the two
                // tables only agree for known IDs.
                default:
                    factor1 = 0.2;
                    factor2 = 0.2;
                    break;
            }

            // Level 0 yields [0, 0] for every ID. ID 3 at level 10 yields [-0.2, 1.5].
            result.Add(artifactLevel * factor1);
            result.Add(artifactLevel * factor2);

            return result;
        }

        /// <summary>
        /// Sell value is a floor of 50 plus a small per-level increment that depends on the ID.
        /// </summary>
        public static double GetArtifactSellCost(int artifactID, int artifactLevel)
        {
            double factor = 1;
            switch (artifactID)
            {
                case 1:
                    factor = 0.3;
                    break;
                case 2:
                    factor = 0.25;
                    break;
                case 3:
                    factor = 0.15;
                    break;
                case 4:
                    factor = 0.15;
                    break;
                case 5:
                    factor = 0.15;
                    break;
                case 6:
                    factor = 0.35;
                    break;
                case 7:
                    factor = 0.35;
                    break;
                case 8:
                    factor = 0.35;
                    break;
                case 9:
                    factor = 0.35;
                    break;
                case 10:
                    factor = 0.35;
                    break;
                case 11:
                    factor = 0.35;
                    break;
                case 12:
                    factor = 0.35;
                    break;
                case 13:
                    factor = 0.35;
                    break;
                case 14:
                    factor = 0.35;
                    break;
                case 15:
                    factor = 0.35;
                    break;
                case 16:
                    factor = 0.35;
                    break;
                case 17:
                    factor = 0.15;
                    break;
                case 18:
                    factor = 0.2;
                    break;
                case 19:
                    factor = 0.2;
                    break;
                case 20:
                    factor = 0.15;
                    break;
                case 21:
                    factor = 0.15;
                    break;
                case 22:
                    factor = 0.15;
                    break;
                case 23:
                    factor = 0.3;
                    break;
                case 24:
                    factor = 0.15;
                    break;
                case 25:
                    factor = 1;
                    break;
                case 26:
                    factor = 0.05;
                    break;
                case 27:
                    factor = 0.2;
                    break;
                case 28:
                    factor = 0.35;
                    break;
                case 29:
                    factor = 0.3;
                    break;
                case 30:
                    factor = 0.15;
                    break;
                // Unknown IDs add one full point per level, the largest rate in the table, matched
                // only by ID 25.
                default:
                    factor = 1;
                    break;
            }

            // The result is rounded up, and level 0 always gives 50. ID 1 at level 10 gives
            // ceil(50 + 3) = 53, and ID 26 at level 10 gives ceil(50.5) = 51.
            return Math.Ceiling(50 + artifactLevel * factor);
        }

        //calculate amuletsCount using the following formula based in actual GameObject values
        public static double RestartGameAmuletCount(int heroeLevels, int stage, double artifactBonus)
        {
            // The result is the sum of three terms, rounded. Hero levels add 0.002 each. Only
            // stages past 75 count, because Math.Max clamps them to 0 before the 1.7 power, so
            // stage 75 and below add nothing. The artifact bonus is added unscaled. For example,
            // 1000 levels at stage 85 with bonus 0 gives 2 + 10^1.7·0.06 ≈ 2 + 3.007, which rounds
            // to 5.
            return Math.Round((heroeLevels * 0.002) + (Math.Pow(Math.Max(0, stage - 75), 1.7) * 0.06) + (1 * artifactBonus));
        }

        static public double Reward(double miniheroesDPS, double goldAtCurrentStage,
            double enemyHPAtCurrentStage, double elapsedOffLineTime)
        {
            // The kill multiplier is capped at 1000. maxOfflineHours is used only in the overflow
            // check below, not in the reward itself.
            double maxOfflineMultiplier = 1000;
            double maxOfflineHours = 10;
            try
            {
                // If the stage gold, or the gold scaled by 10 or by the 1000 cap, reaches
                // STAGE_MAX_BASE_CURRENCY, the method pays nothing rather than compute a larger
                // reward.
                bool isMaxCoins = goldAtCurrentStage >= STAGE_MAX_BASE_CURRENCY ||
                                  goldAtCurrentStage * maxOfflineHours >= STAGE_MAX_BASE_CURRENCY ||
                                  goldAtCurrentStage * maxOfflineMultiplier >= STAGE_MAX_BASE_CURRENCY;

                if (isMaxCoins)
                    return 0;
            }
            catch (System.Exception)
            {
                return 0;
            }

            // A DPS of zero gives an infinite kill time under double division. The multiplier then
            // becomes 0, and so does the reward.
            double timeToKillACreep = enemyHPAtCurrentStage / miniheroesDPS;

            // This is the number of creeps killed while offline; elapsed time must use the same
            // time unit as DPS. For example, HP 100 and DPS 10 give 10 per kill, so 50 elapsed
            // gives a multiplier of 5 and a reward of 5 times the stage gold.
            double effectiveMultiplier = elapsedOffLineTime / timeToKillACreep;

            double totalStageReward;
            // A multiplier of 1 or less pays its share of one creep's gold.
            if (effectiveMultiplier <= 1)
                totalStageReward = goldAtCurrentStage * effectiveMultiplier;
            else if (effectiveMultiplier > 1 && effectiveMultiplier < maxOfflineMultiplier)
                totalStageReward = goldAtCurrentStage * effectiveMultiplier;
            else
                totalStageReward = goldAtCurrentStage * maxOfflineMultiplier;

            // Once the multiplier reaches 1000, the payout stays at 1000 times the stage gold
            // however long the player was away.
            return CurrencyHelper.instance.Round(totalStageReward);
        }

        public static double HeroeLevelCost(double baseCost, int level)
        {
            double result = 0;
            try
            {
                // Each level multiplies the cost by 1.075, so level 0 costs exactly baseCost, and
                // ten levels raise it about 2.06 times. If the calculation throws,
                // PLAYER_MAX_LEVEL_COST is returned.
                result = baseCost * Math.Pow(1.075, level);
            }
            catch (Exception)
            {
                result = PLAYER_MAX_LEVEL_COST;
            }

            return result;
        }

        public static double HeroeBaseDamage(int heroeLevel)
        {
            double result = 0;
            try
            {
                // Damage is level·1.05^level, so level 0 deals 0 and level 10 deals about 16.29.
                result = heroeLevel * Math.Pow(1.05, heroeLevel);
            }
            catch (Exception)
            {
                result = PLAYER_MAX_BASE_DAMAGE;
            }
            return result;
        }

        public static double StageBaseCoins(int stage)
        {
            double result = 0;
            try
            {
                // Coins grow 1.54 times per stage; stage 0 gives 0.7 and stage 1 gives 1.078.
                result = 0.7 * Math.Pow(1.54, stage);
            }
            catch (Exception)
            {
                result = STAGE_MAX_BASE_CURRENCY;
            }
            return result;
        }

        public static double EnemyStageHP(int stage)
        {
            double result = 0;
            try
            {
                // HP grows 1.57 times per stage up to stage 150. Past 150 the first power stays at
                // 1.57^150, and each extra stage multiplies by only 1.17. Stage 1 gives 18.5·1.57
                // = 29.045.
                result = (18.5 * Math.Pow(1.57, Math.Min(stage, 150))) * Math.Pow(1.17, Math.Max(stage - 150, 0));
            }
            catch (Exception)
            {
                result = ENEMY_MAX_HP;
            }
            return result;
        }

        public static double StageBossHP(int stage)
        {
            double result = 0;
            try
            {
                // Bosses use flatter rates than regular enemies: 1.53 per stage up to 150 and 1.13
                // after.
                result = (18.5 * Math.Pow(1.53, Math.Min(stage, 150))) * Math.Pow(1.13, Math.Max(stage - 150, 0));
                // The multiplier cycles every five stages: stage 1 is ×2, stage 5 is ×10 and stage
                // 6 is ×2 again. Stage 0 or below gives a negative index under C#'s remainder,
                // which throws, and the catch then returns ENEMY_MAX_HP.
                result = result * bossMultiplier[(stage - 1) % 5];
            }
            catch (Exception)
            {
                result = ENEMY_MAX_HP;
            }
            return result;
        }

        public static double DailyDungeonBossHP(int stage, int dailyDungeonLevel)
        {
            // The dungeon level shifts the effective stage; stage 10 at dungeon level 1 is
            // computed as stage 8.
            int actualStage = stage - 3 + dailyDungeonLevel;
            // Dungeon bosses always take the last and largest multiplier, ×10, whatever the stage.
            int modifierIndex = bossMultiplier.Length - 1;
            double result = 0;
            try
            {
                result = (18.5 * Math.Pow(1.53, Math.Min(actualStage, 150))) * Math.Pow(1.13, Math.Max(actualStage - 150, 0));
                result = result * bossMultiplier[modifierIndex];
            }
            catch (Exception)
            {
                result = ENEMY_MAX_HP;
            }
            return result;
        }

        public static double MiniHeroeLevelCost(double baseCost, int level)
        {
            double result = 0;
            try
            {
                // The exponent is level − 1, so level 1 costs exactly baseCost; the plain hero
                // formula starts at baseCost for level 0 instead.
                result = baseCost * Math.Pow(1.075, level - 1);
            }
            catch (Exception)
            {
                result = MINI_HEROE_MAX_LEVEL_COST;
            }
            return result;
        }

        public static double MiniHeroeEvolvedLevelCost(double baseCost, int level)
        {
            double result = 0;
            try
            {
                // Evolved levels start from ten times the base cost and use the level itself as
                // the exponent.
                result = baseCost * 10 * Math.Pow(1.075, level);
            }
            catch (Exception)
            {
                result = MINI_HEROE_MAX_LEVEL_COST;
            }
            return result;
        }

        public static double MiniHeroeBaseDamage(double baseCost, int level, int heroeID)
        {
            double result = 0;
            try
            {
                // Damage is the product of the level cost (the same as MiniHeroeLevelCost), then
                // (1.075^level − 1), then a 0.904^(level−1) damping term, then an ID penalty, all
                // divided by 0.75. The ID penalty is (1 − 0.019·min(ID,15))^ID; its base stops
                // falling at ID 15, but the exponent keeps growing. Level 1 with ID 0 gives
                // baseCost·0.075/0.75 = 0.1·baseCost, and level 0 gives 0.
                result = ((baseCost * Math.Pow(1.075, level - 1)) * (Math.Pow(1.075, level) - 1) * (Math.Pow(0.904, level - 1)) * (Math.Pow(1 - 0.019 * (Math.Min(heroeID, 15)), heroeID)) / 0.750);
            }
            catch (Exception)
            {
                result = MINI_HEROE_MAX_BASE_DAMAGE;
            }
            return result;
        }

        public static double MiniHeroeEvolvedBaseDamage(double evolvedBaseCost, int level, int heroeID)
        {
            double result = 0;
            try
            {
                // This is the same formula with the level shifted down by 1000, so level 1001 with
                // evolvedBaseCost matches level 1 of the plain formula.
                result = ((evolvedBaseCost * Math.Pow(1.075, level - 1000 - 1)) * (Math.Pow(1.075, level - 1000) - 1) * (Math.Pow(0.904, level - 1000 - 1)) * (Math.Pow(1 - 0.019 * (Math.Min(heroeID, 15)), heroeID)) / 0.750);
            }
            catch (Exception)
            {
                result = MINI_HEROE_MAX_BASE_DAMAGE;
            }
            return result;
        }

        public static double MiniHeroeSkillCost(double baseCost, int level)
        {
            double result = 0;
            try
            {
                // A skill costs five times the matching level cost, so level 1 costs 5·baseCost.
                result = 5 * baseCost * Math.Pow(1.075, level - 1);
            }
            catch (Exception)
            {
                result = MINI_HEROE_MAX_LEVEL_COST;
            }
            return result;
        }

        public static double MiniHeroeEvolvedSkillCost(double baseCost, int level)
        {
            double result = 0;
            try
            {
                // The combined factor is 50 times the base cost, with the level itself as the
                // exponent, matching MiniHeroeEvolvedLevelCost times 5.
                result = 5 * baseCost * 10 * Math.Pow(1.075, level);
            }
            catch (Exception)
            {
                result = MINI_HEROE_MAX_LEVEL_COST;
            }
            return result;
        }

        public static double PlayerSkillMegaStrikeFactor(double baseFactor, int skillLevel)
        {
            // The strength factors are either (level + k)·base, as here and in WarCry, or
            // level·step + base, as in the others.
            return (skillLevel + 1) * baseFactor;
        }

        public static double PlayerSkillMegaStrikeLevelCost(double baseCost, int skillLevel)
        {
            // Each LevelCost wrapper differs only in the required level and the curve it passes to
            // PlayerSkillCost.
            return PlayerSkillCost(skillLevel, 50, 100);
        }

        public static double PlayerSkillClonLevelCost(double baseCost, int skillLevel)
        {
            return PlayerSkillCost(skillLevel, 100, 100);
        }

        public static double PlayerSkillClonFactor(double baseFactor, int skillLevel)
        {
            return (skillLevel * 3) + baseFactor;
        }

        public static double PlayerCriticalHitLevelCost(double baseCost, int skillLevel)
        {
            return PlayerSkillCost(skillLevel, 200, 140);
        }

        public static double PlayerCriticalHitFactor(double baseFactor, int skillLevel)
        {
            return (skillLevel * 0.03) + baseFactor;
        }

        public static double PlayerSkillWarCryLevelCost(double baseCost, int skillLevel)
        {
            return PlayerSkillCost(skillLevel, 300, 110);
        }

        public static double PlayerSkillWarCryFactor(double baseFactor, int skillLevel)
        {
            return (skillLevel + 2) * baseFactor;
        }

        public static double PlayerSkillRageLevelCost(double baseCost, int skillLevel)
        {
            return PlayerSkillCost(skillLevel, 400, 130);
        }

        public static double PlayerSkillRageFactor(double baseFactor, int skillLevel)
        {
            return (skillLevel * 0.3) + baseFactor;
        }

        public static double PlayerSkillTimeStopLevelCost(double baseCost, int skillLevel)
        {
            return PlayerSkillCost(skillLevel, 450, 100);
        }

        public static double PlayerSkillTimeStopFactor(double baseFactor, int skillLevel)
        {
            return (skillLevel * 0.25) + baseFactor;
        }

        public static double PlakerSkillGoldLevelCost(double baseCost, int skillLevel)
        {
            return PlayerSkillCost(skillLevel, 500, 130);
        }

        public static double PlayerSkillGoldFactor(double baseFactor, int skillLevel)
        {
            return (skillLevel * 0.05) + baseFactor;
        }

        static double PlayerSkillCost(double currentSkillLevel, double skillRequiredLevel, double augmentCostCurve)
        {
            // The cost is 48·1.075^(required + level·curve). MegaStrike at level 0 costs
            // 48·1.075^50 ≈ 1785, and each level with a curve of 100 multiplies that by about
            // 1383.
            return 16 * Math.Pow(1.075, skillRequiredLevel + (currentSkillLevel * augmentCostCurve)) * 3;
        }

        public static float HeroeDeathChanceEarlyForMegaBoss(float secondOfTheFight, float totalFightTime)
        {
            // The chance is nonzero only from second 5 through five seconds before the end, so a
            // fight shorter than 10 seconds never gets a nonzero chance. Inside that window the
            // chance decays as 0.5·e^(−0.5t); at t = 5 it is about 0.041.
            if (secondOfTheFight >= 5 && secondOfTheFight <= totalFightTime - 5)
                return MEGA_BOSS_KILL_PROBABILITY_BASE_FACTOR * (float)Math.Exp(-1 * MEGA_BOSS_KILL_PROBABILITY_BASE_FACTOR * secondOfTheFight);

            return 0;
        }

        public static float HeroeDeathChanceEarlyForMiniBoss(float secondOfTheFight, float totalFightTime)
        {
            // With the mini boss factor of 0.9, the chance decays faster. At t = 5 it is
            // 0.9·e^(−4.5), about 0.010.
            if (secondOfTheFight >= 5 && secondOfTheFight <= totalFightTime - 5)
                return MINI_BOSS_KILL_PROBABILITY_BASE_FACTOR * (float)Math.Exp(-1 * MINI_BOSS_KILL_PROBABILITY_BASE_FACTOR * secondOfTheFight);

            return 0;
        }

        public static float HeroeDeathChanceLateForMegaBoss(float secondOfTheFight)
        {
            // The late chance is zero before second 5 and after second 25.
            if (secondOfTheFight >= 0 && secondOfTheFight < 5)
                return 0;

            // Between seconds 5 and 25 the chance rises linearly from 0.001 by 0.5 each second, so
            // t = 6 gives 0.501.
            if (secondOfTheFight >= 5 && secondOfTheFight <= 25)
                return 0.001f + (MEGA_BOSS_KILL_PROBABILITY_BASE_FACTOR * (secondOfTheFight - 5));

            if (secondOfTheFight > 25)
                return 0;

            // This final return is reached only by negative seconds or NaN, and both yield 0.
            return 0;
        }

        public static float HeroeDeathChanceLateForMiniBoss(float secondOfTheFight)
        {
            if (secondOfTheFight >= 0 && secondOfTheFight < 5)
                return 0;

            // With the mini boss factor, the chance rises by 0.9 per second, so t = 6 gives 0.901.
            if (secondOfTheFight >= 5 && secondOfTheFight <= 25)
                return 0.001f + (MINI_BOSS_KILL_PROBABILITY_BASE_FACTOR * (secondOfTheFight - 5));

            if (secondOfTheFight > 25)
                return 0;

            return 0;
        }
    }
}
