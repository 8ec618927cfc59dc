/*
 * Drives a timed player skill whose hit lands when its active period runs out, not when it is
 * used. Each unpaused frame the base class CheckState counts down the duration and recharge timers
 * kept in the shared PlayerSkillModel. When the duration expires, ResetTimers moves the skill to
 * RELOADING and calls SkillExecutionEnd here. That call shows the effect, sends the current level
 * factor to every listener through MegaHitAttack and announces the reload. Level-ups recompute
 * cost and factors through Calculator, and artifact callbacks change only the cooldown and the
 * upgrade discount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.model.skill.player
{
	public class MegaHitSkill : PlayerSkill, IArtifactListener 
	{
		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update () 
		{
			// While paused, neither the timers nor the HUD advance, so a pause keeps the remaining
			// duration and recharge exactly as they were.
			if(paused)
			{
				return;
			}

			CheckState();
			UpdateHUD();
		}

		/// <summary>
		/// Upgrades are ignored until UnlockSkill has run, since unlocking is what grants level 1.
		/// </summary>
		public override void UpgradeSkill()
		{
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
			// Only the first call has any effect, so a second unlock cannot grant a second free
			// level; the skill goes from level 0 to 1 and is left IDLE, ready to use.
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
			// PLAYER_SKILL_MAX_LEVEL is 20, so at level 20 this returns without changing the
			// level, cost or factors.
			if(SkillLevel + 1 > PLAYER_SKILL_MAX_LEVEL)
			{
				//No se puede levelear mas
				return;
			}
			
			SkillLevel = SkillLevel +1;
			CalculateNextLevelCost();
			CalculateCurrentLevelFactor();
			CalculateNextLevelFactor();
			// Clearing hudUpdated marks the button info as out of date after the level change.
			hudUpdated = false;
		}
		
		public override void UseSkill()
		{
			// Only an IDLE skill can start; ACTIVE and RELOADING return here, and BLOQUED falls
			// through the next check with nothing changed.
			if(skillState == PlayerSkillState.ACTIVE || skillState == PlayerSkillState.RELOADING)
			{
				return;
			}
			
			if(skillState == PlayerSkillState.IDLE )
			{
				skillState = PlayerSkillState.ACTIVE;
				// The countdown starts from the model's base duration rather than GetDurationTime,
				// so no duration factor is applied to this skill's active period.
				SkillDurationTimeInternal = SkillDurationTime;
			}
		}
		
		public override void SkillExecutionEnd()
		{
			//Notify All listener

			PlayVFX();

			// The attack goes out before the reload notice; the state already reads RELOADING
			// here, because ResetTimers sets it before calling this method.
			if(skillListeners != null)
			{
				foreach(IPlayerSkillListener skillListener in skillListeners)
				{
					skillListener.MegaHitAttack(skillCurrentFactor);
				}
			}

			if(skillListeners != null)
			{
				foreach(IPlayerSkillListener skillListener in skillListeners)
				{
					skillListener.OnPlayerSkillReloading(skillId);
				}
			}

			// The effect stays visible for five seconds after the hit; the coroutine runs on this
			// component and only deactivates the VFX object.
			StartCoroutine(WaitAndHide());
		}

		IEnumerator WaitAndHide()
		{
			yield return new WaitForSeconds(5);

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
		
		/// <summary>
		/// Unlike RageSkill, the factor is returned whatever the state.
		/// </summary>
		public override double GetSkillFactor()
		{
			return skillCurrentFactor;
		}
		
		public override void CalculateNextLevelCost()
		{
			if(SkillLevel > 0)
			{
				// Above level 0 the formula result is scaled by (1 + discountFactor): with
				// discountFactor 0.25, a formula cost of 1000 becomes 1250. At level 0 the
				// unscaled cost is used.
				skillNextLevelCost = Calculator.PlayerSkillMegaStrikeLevelCost(SkillBaseCost, SkillLevel) * (1 + discountFactor);
			}
			else
			{
				skillNextLevelCost = Calculator.PlayerSkillMegaStrikeLevelCost(SkillBaseCost, SkillLevel);
			}
		
			
		}
		
		public override void CalculateNextLevelFactor()
		{
			// At the cap the next factor keeps its last computed value, so
			// GetSkillFactorDiferenceToShow returns whatever difference was last stored.
			if(SkillLevel + 1 <= PlayerSkill.PLAYER_SKILL_MAX_LEVEL)
			{
				skillNextFactor = Calculator.PlayerSkillMegaStrikeFactor(SkillFactor, SkillLevel + 1);
			}
		}
		
		public override void CalculateCurrentLevelFactor()
		{
			skillCurrentFactor = Calculator.PlayerSkillMegaStrikeFactor(SkillFactor, SkillLevel);
		}
		
		public override double GetSkillFactorToShow()
		{
			return skillCurrentFactor; 
		}
		
		public override double GetSkillFactorDiferenceToShow()
		{
			return skillNextFactor - skillCurrentFactor;
		}		
		
		/// <summary>
		/// Of the artifact callbacks in this class, only the MegaHit cooldown pair and the discount
		/// pair change state; the rest do nothing here.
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
			// GetRechargeTime reads this factor only when ResetTimers starts a reload, so a change
			// does not shorten a reload that is already running.
			coolDownFactor += factor;
		}
		
		public void DecreaseMegaHitSkillCoolDown(double factor)
		{
			coolDownFactor -= factor;

			// Decreases stop at 0, so the recharge is never scaled below its base value by this
			// path.
			if(coolDownFactor <= 0)
			{
				coolDownFactor = 0;
			}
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
			// The cost is recomputed at once, so the upgrade button shows the new price on its
			// next refresh.
			CalculateNextLevelCost();
		}

		public void DecreaseDiscount(double factor)
		{
			discountFactor -= factor;
			if(discountFactor <= 0)
			{
				discountFactor = 0; 	
			}
			CalculateNextLevelCost();
		}
	}
}
