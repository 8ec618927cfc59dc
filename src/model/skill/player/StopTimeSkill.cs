/*
 * Implements a player skill that, when used from IDLE, becomes ACTIVE and tells every registered
 * listener to stop time. The stop lasts as long as the current level factor. Each frame, unless
 * paused, Update runs CheckState and refreshes the skill button. Unlocking and upgrading both go
 * through LevelUp, which raises the level up to PLAYER_SKILL_MAX_LEVEL and recomputes the next
 * cost and both factors through Calculator. Of the artifact callbacks, only the discount pair has
 * an effect: it changes discountFactor and reprices the next level.
 */
using UnityEngine;
using com.garlator.tap;
using com.garlator.fx;
using com.garlator.analytics;

namespace com.garlator.model.skill.player
{
    public class StopTimeSkill : PlayerSkill, IArtifactListener
    {
        public StopTimeSkill()
        {

        }

        private void Start()
        {
            
        }

        private void Update()
        {
            // While paused, no state check or HUD refresh happens until the pause ends.
            if(paused)
            {
                return;
            }

            CheckState();

            UpdateHUD();
        }

        //----------------------------------------
        // USER METHODS
        //----------------------------------------
        override public void UpgradeSkill()
        {
            // Upgrades are ignored until the skill is unlocked, and LevelUp itself stops at the
            // maximum level.
            if(SkillUnlocked)
            {
                LevelUp();
            }
        }

        override public void UpdateHUD()
        {
            if(skillInfoButton != null)
            {
                skillInfoButton.UpdateSkillButtonInfo(this);
            }
        }

        override public void UnlockSkill()
        {
            // A second unlock returns here before LevelUp, so the level is not raised twice.
            if(SkillUnlocked)
            {
                return;
            }

            SkillUnlocked = true;

            // Unlocking raises SkillLevel by one and computes its cost and factors before the
            // state is set to IDLE, so the skill is usable straight away.
            LevelUp();
            
            skillState = PlayerSkillState.IDLE;
        }

        private void LevelUp()
        {
            // At the maximum level this returns early and nothing is recomputed. One level below
            // the maximum, the skill still rises to the maximum.
            if(SkillLevel + 1 > PLAYER_SKILL_MAX_LEVEL)
            {
                return;
            }

            SkillLevel += 1;
            // These run after the increment because each reads the new SkillLevel.
            CalculateNextLevelCost();
            CalculateCurrentLevelFactor();
            CalculateNextLevelFactor();

            hudUpdated = false;
        }

        //----------------------------------------
        // PLAYERSKILL METHODS
        //----------------------------------------
        override public void UseSkill()
        {
            //First State Assertion.
            if((skillState == PlayerSkillState.ACTIVE) || (skillState == PlayerSkillState.RELOADING))
            {
                return;
            }
            
            // Only IDLE starts the skill. Any other state that is not ACTIVE or RELOADING also
            // passes through without effect.
            if(skillState == PlayerSkillState.IDLE)
            {
                skillState = PlayerSkillState.ACTIVE;
                // Both duration fields come from the current factor, so the length of the time
                // stop grows with the level through Calculator.PlayerSkillTimeStopFactor.
                SkillDurationTime = (float)SkillCurrentFactor;
                SkillDurationTimeInternal = (float)SkillCurrentFactor;

                // The null check lets the skill still turn ACTIVE and play its VFX when no
                // listener list exists.
                if(skillListeners != null)
                {
                    foreach(IPlayerSkillListener listener in skillListeners)
                    {
                        // Listeners get the level duration, so time stops for as long as the
                        // skill is active.
                        listener.StopTime(SkillDurationTime);
                    }
                }
                                            
                //Play first vfx itreration
                PlayVFX();
            }
        }     
     
        /// <summary>
        /// Tells listeners, with this skill's id, that it is reloading, then stops the VFX. The
        /// state itself is not changed here.
        /// </summary>
        override public void SkillExecutionEnd()
        {
            if(skillListeners != null)
            {
                foreach(IPlayerSkillListener listener in skillListeners)
                {
                    listener.OnPlayerSkillReloading(skillId);
                }
            }

            StopVFX();
        }

        /// <summary>
        /// Only notifies listeners; unlike SkillExecutionEnd, no skill id is passed.
        /// </summary>
        override public void SkillReady()
        {
            if(skillListeners != null)
            {
                foreach(IPlayerSkillListener listener in skillListeners)
                {
                    listener.OnPlayerSkillReady();
                }
            }
        }

        /// <summary>
        /// Returns the cached current factor, which is the length of the time stop. It changes only
        /// when CalculateCurrentLevelFactor runs.
        /// </summary>
        override public double GetSkillFactor()
        {
            return skillCurrentFactor;
        }

        override public void CalculateNextLevelCost()
        {
            // Above level 0, the formula's result is multiplied by (1 + discountFactor). For
            // example, 100 with discountFactor 0.2 gives 120. At level 0, no discount term is
            // applied.
            if(SkillLevel > 0)
            {
                skillNextLevelCost = Calculator.PlayerSkillTimeStopLevelCost(SkillBaseCost, SkillLevel) * (1 + discountFactor);
            }
            else
            {
                skillNextLevelCost = Calculator.PlayerSkillTimeStopLevelCost(SkillBaseCost, SkillLevel);
            }
        }

        override public void CalculateNextLevelFactor()
        {
            // At the maximum level, skillNextFactor is left as it was. When that level was reached
            // through LevelUp, it still holds the maximum-level factor from the previous level-up.
            if(SkillLevel + 1 <= PLAYER_SKILL_MAX_LEVEL)
            {
                skillNextFactor = Calculator.PlayerSkillTimeStopFactor(SkillFactor, SkillLevel + 1);
            }
        }

        override public void CalculateCurrentLevelFactor()
        {
            skillCurrentFactor = Calculator.PlayerSkillTimeStopFactor(SkillFactor, SkillLevel);
        }

        override public double GetSkillFactorToShow()
        {
            return skillCurrentFactor;
        }

        override public double GetSkillFactorDiferenceToShow()
        {
            // For example, at the maximum level reached through LevelUp, both factors hold the
            // same value, so this shows 0.
            return skillNextFactor - skillCurrentFactor;
        }

        //------------------------------------------
        //IArtifactListener
        //------------------------------------------

        //All Damage
        public void IncreaseAllDamage(double factor)
        {
        }

        /// <summary>
        /// These empty handlers satisfy IArtifactListener. The damage, HP, critical, cooldown,
        /// duration and drop artifacts do not change this skill.
        /// </summary>
        public void DecreaseAllDamage(double factor)
        {
        }
        
        //Boss HP Factor
        public void IncreaseBossHPFactor(double factor)
        {
        }

        public void DecreaseBossHPFactor(double factor)
        {
        }

        //Player CriticalChance.
        public void IncreasePlayerCriticalChance(double factor)
        {
        }
        public void DecreasePlayerCriticalChance(double factor)
        {
        }

        //Player CriticalHit.
        public void IncreasePlayerCriticalHit(double factor)
        {
        }
        public void DecreasePlayerCriticalHit(double factor)
        {
        }

        //CLON
        public void IncreaseClonSkillCoolDown(double factor)
        {
        }
        
        public void DecreaseClonSkillCoolDown(double factor)
        {
        }

        public void IncreaseClonSkillDuration(double factor)
        {
        }
        
        public void DecreaseClonSkillDuration(double factor)
        {
        }


        //CRITICALHIT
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

        //BATTLECRY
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

        //RAGE
        public void IncreaseRageSkillCoolDown(double factor)
        {
        }
        
        public void DecreaseRageSkillCoolDown(double factor)
        {
        }

        public void IncreaseRageSkillDuration(double factor)
        {
        }
        
        public void DecreaseRageSkillDuration(double factor)
        {
        }

        //GOLDENTIME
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

        //MEGAHIT
        public void IncreaseMegaHitSkillCoolDown(double factor)
        {
        }
        
        public void DecreaseMegaHitSkillCoolDown(double factor)
        {
        }
        
        //MINI HEROE REVIVE TIME
        public void IncreaseMiniHeroeReviveTime(double factor)
        {
        }
        
        public void DecreaseMiniHeroeReviveTime(double factor)
        {
        }
        
        //ChanceOfTenTimesGold
        public void IncreaseChanceOfTenTimesGold(double factor)
        {
        }
        
        public void DecreaseChanceOfTenTimesGold(double factor)
        {
        }

        //ChanceOfDropAmulet
        public void IncreaseChanceOfDropAmulet(double factor)
        {
        }
        
        public void DecreaseChanceOfDropAmulet(double factor)
        {
        }

        //SubstageCount
        public void IncreaseSubStageCount(double factor)
        {
        }
        
        /// <summary>
        /// Sub-stage count changes likewise have no effect on this skill.
        /// </summary>
        public void DecreaseSubStageCount(double factor)
        {
        }

        public void IncreaseDiscount(double factor)
        {
            // Discounts add up, and the next cost is recomputed at once so the shown price
            // includes the new value.
            discountFactor += factor;
            CalculateNextLevelCost();
        }
        
        public void DecreaseDiscount(double factor)
        {
            discountFactor -= factor;
            // The clamp keeps the factor from going negative. With 0.1 left, removing 0.3 gives
            // -0.2, which becomes 0.
            if(discountFactor <= 0)
            {
                discountFactor = 0;
            }

            CalculateNextLevelCost();
        }
    }
}
