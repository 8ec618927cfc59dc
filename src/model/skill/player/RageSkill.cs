/*
 * Drives a timed damage buff. Using the skill adds the current level factor to every listener's
 * damage multiplier, and the end of the active period removes the same amount. Timing comes from
 * the base class CheckState, which calls SkillExecutionEnd when the scaled duration runs out and
 * then counts down the scaled recharge. Level-ups recompute cost and factor through Calculator,
 * and artifact callbacks change this skill's cooldown, duration and upgrade discount.
 */
using UnityEngine;
using com.garlator.model.skill.player;

namespace com.garlator.model.skill.player
{
	public class RageSkill : PlayerSkill, IArtifactListener 
	{
		// Factor added to the damage multiplier at the last use.
		private double appliedFactor;

		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update () 
		{
			// Pausing stops both the timers and the HUD refresh, so the buff keeps its remaining
			// time while the game is paused.
			if(paused)
			{
				return;
			}

			CheckState();
			UpdateHUD();
		}

		public override void UpgradeSkill()
		{
			// Ignored until the skill is unlocked, since unlocking grants the first level.
			if(SkillUnlocked)
			{
				LevelUp();
			}

		}
		
		public override void UpdateHUD()
		{
			if(skillInfoButton != null)
			{
				skillInfoButton.UpdateSkillButtonInfo(this);
			}
		}
		
		public override void UnlockSkill()
		{
			// Only the first call has any effect, taking the skill from level 0 to 1 and leaving
			// it IDLE.
			if(SkillUnlocked)
			{
				return;
			}
			
			SkillUnlocked = true;
			LevelUp();
			skillState = PlayerSkillState.IDLE;
		}
		
		private void LevelUp()
		{
			// Stops at PLAYER_SKILL_MAX_LEVEL (20) without touching the cost or the factors.
			if(SkillLevel + 1 > PLAYER_SKILL_MAX_LEVEL)
			{
				//No se puede levelear mas
				return;
			}
			
			SkillLevel = SkillLevel +1;
			CalculateNextLevelCost();
			CalculateCurrentLevelFactor();
			CalculateNextLevelFactor();
			hudUpdated = false;
		}
		
		public override void UseSkill()
		{
			// Only IDLE can start the buff; a BLOQUED skill also does nothing, because the next
			// check fails.
			if(skillState == PlayerSkillState.ACTIVE || skillState == PlayerSkillState.RELOADING)
			{
				return;
			}
			
			if(skillState == PlayerSkillState.IDLE )
			{
				skillState = PlayerSkillState.ACTIVE;
				// GetDurationTime applies durationFactor, so for example a base of 20 s with a
				// factor of 0.5 lasts 30 s.
				SkillDurationTimeInternal = GetDurationTime();
				appliedFactor = skillCurrentFactor;
				
				//Notify All listener
				if(skillListeners != null)
				{
					foreach(IPlayerSkillListener skillListener in skillListeners)
					{
						// Raised at use and lowered by the same appliedFactor at the end, even if
						// the level changes while active.
						skillListener.IncreaseDamageMultiplier(appliedFactor);
					}
				}

				// The effect stays visible for the whole active period and is hidden in
				// SkillExecutionEnd.
				PlayVFX();
			}
		}
		
		public override void SkillExecutionEnd()
		{
			//Notify All listener
			if(skillListeners != null)
			{
				foreach(IPlayerSkillListener skillListener in skillListeners)
				{
					// The stored appliedFactor is used here instead of skillCurrentFactor, so each
					// use removes exactly what it added.
					skillListener.DecreaseDamageMultiplier(appliedFactor);
				}
			}

			if(skillListeners != null)
			{
				foreach(IPlayerSkillListener skillListener in skillListeners)
				{
					// The reload notice follows the decrease; the state is already RELOADING,
					// since ResetTimers set it.
					skillListener.OnPlayerSkillReloading(skillId);
				}
			}

			StopVFX();
		}
		
		public override void SkillReady()
		{
			if(skillListeners != null)
			{
				foreach(IPlayerSkillListener skillListener in skillListeners)
				{
					skillListener.OnPlayerSkillReady();
				}
			}
		}
		
		public override double GetSkillFactor()
		{
			// Reported only while the buff is running, and 0 otherwise.
			if(skillState == PlayerSkillState.ACTIVE)
			{
				return skillCurrentFactor;
			}
			return 0;
		}
		
		public override void CalculateNextLevelCost()
		{
			if(SkillLevel > 0)
			{
				// Above level 0 the cost is scaled by (1 + discountFactor); at level 0 the raw
				// formula is used.
				skillNextLevelCost = Calculator.PlayerSkillRageLevelCost(SkillBaseCost, SkillLevel) * (1 + discountFactor);
			}
			else
			{
				skillNextLevelCost = Calculator.PlayerSkillRageLevelCost(SkillBaseCost, SkillLevel);
			}
		
			
		}
		
		public override void CalculateNextLevelFactor()
		{
			// At level 20 the next factor keeps its last value.
			if(SkillLevel + 1 <= PlayerSkill.PLAYER_SKILL_MAX_LEVEL)
			{
				skillNextFactor = Calculator.PlayerSkillRageFactor(SkillFactor, SkillLevel + 1);
			}
		}
		
		public override void CalculateCurrentLevelFactor()
		{
			skillCurrentFactor = Calculator.PlayerSkillRageFactor(SkillFactor, SkillLevel);
		}
		
		public override double GetSkillFactorToShow()
		{
			// Shown as a percentage: a factor of 0.35 displays as 35.
			return skillCurrentFactor * 100; 
		}
		
		public override double GetSkillFactorDiferenceToShow()
		{
			return (skillNextFactor - skillCurrentFactor) * 100;
		}		
		
		/// <summary>
		/// Among the artifact callbacks, only the Rage cooldown, Rage duration and discount ones
		/// change this skill; the rest are empty here.
		/// </summary>
		public void IncreaseAllDamage(double factor)
		{
			
		}
		
		public void DecreaseAllDamage(double factor)
		{
			
		}
		
		public void IncreaseBossHPFactor(double factor)
		{
			
		}
		
		public void DecreaseBossHPFactor(double factor)
		{
			
		}
		
		public void IncreasePlayerCriticalChance(double factor)
		{
			
		}
		
		public void DecreasePlayerCriticalChance(double factor)
		{
			
		}
		public void IncreasePlayerCriticalHit(double factor)
		{
			
		}
		
		public void DecreasePlayerCriticalHit(double factor)
		{
			
		}
		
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
			// GetRechargeTime reads this factor only when a reload starts, so a cooldown already
			// running keeps its length.
			coolDownFactor += factor;
		}
		
		public void DecreaseRageSkillCoolDown(double factor)
		{
			coolDownFactor -= factor;

			// Decreases stop at 0, which leaves at least the base recharge time.
			if(coolDownFactor <= 0)
			{
				coolDownFactor = 0;
			}
		}
		
		public void IncreaseRageSkillDuration(double factor)
		{
			// Takes effect on the next use or timer refill; a countdown already running keeps its
			// length.
			durationFactor += factor;
		}
		
		public void DecreaseRageSkillDuration(double factor)
		{
			durationFactor -= factor;

			if(durationFactor <= 0)
			{
				durationFactor = 0;
			}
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
			
		}
		
		public void DecreaseMiniHeroeReviveTime(double factor)
		{
			
		}
		
		public void IncreaseChanceOfTenTimesGold(double factor)
		{
			
		}
		
		public void DecreaseChanceOfTenTimesGold(double factor)
		{
			
		}
		
		public void IncreaseChanceOfDropAmulet(double factor)
		{
			
		}
		
		public void DecreaseChanceOfDropAmulet(double factor)
		{
			
		}
		
		public void IncreaseSubStageCount(double factor)
		{
			
		}
		
		public void DecreaseSubStageCount(double factor)
		{
			
		}	

		public void IncreaseDiscount(double factor)
		{
			discountFactor += factor;
			// The cost is recomputed immediately, so the shown price follows the artifact change.
			CalculateNextLevelCost();
		}

		public void DecreaseDiscount(double factor)
		{
			discountFactor -= factor;
			// Never left below 0, however much is removed.
			if(discountFactor <= 0)
			{
				discountFactor = 0; 	
			}
			CalculateNextLevelCost();
		}
	}
}
