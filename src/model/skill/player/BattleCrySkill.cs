/*
 * Runs the battle cry player skill: while it is active, it adds its current level factor to every
 * listener's mini-heroes attack rate and takes that amount back when execution ends. UseSkill
 * moves IDLE to ACTIVE, applies the bonus and starts the effect. SkillExecutionEnd removes the
 * bonus, reports reloading with skillId and stops the effect, and SkillReady tells listeners the
 * skill can be used again. UnlockSkill and UpgradeSkill both go through LevelUp, which recomputes
 * cost and factors together. As an artifact listener it reacts only to battle cry cool-down,
 * battle cry duration and discount changes; every other callback is empty.
 */
using UnityEngine;


namespace com.garlator.model.skill.player {
  public class BattleCrySkill : PlayerSkill, IArtifactListener {

    public BattleCrySkill() {
      
    }

    /// <summary>
    /// Does nothing while paused; otherwise CheckState runs before UpdateHUD, so the HUD is
    /// refreshed from the state left by that check.
    /// </summary>
    void Update() {
      if(paused) {
        return;
      }

      CheckState();
      UpdateHUD();
    }

    /// <summary>
    /// Does nothing while the skill is locked. Example: active at a current factor of 0.20 whose
    /// next level gives 0.25, listeners get -0.20 and then +0.25, so the later SkillExecutionEnd
    /// removes 0.25 and the net change is zero.
    /// </summary>
    public override void UpgradeSkill() {

      if(SkillUnlocked) {
        // Decided once before LevelUp so both loops see the same answer; if LevelUp stops at the
        // max level the factor is unchanged and the two loops cancel out.
        bool active = skillState == PlayerSkillState.ACTIVE && skillListeners != null;
        if(active) {
          foreach(IPlayerSkillListener listener in skillListeners) {
            listener.DecreaseMiniHeroesAttackRate(skillCurrentFactor);
          }
        }
        LevelUp();
        if(active) {
          foreach(IPlayerSkillListener listener in skillListeners) {
            listener.IncreaseMiniHeroesAttackRate(skillCurrentFactor);
          }
        }
      }

    }

    public override void UpdateHUD() {
      
      if(skillInfoButton != null) {
        skillInfoButton.UpdateSkillButtonInfo(this);
      }
    }

    /// <summary>
    /// Repeat calls return at once, so the unlock level-up happens only once; the state is set to
    /// IDLE after levelling, which is the one state UseSkill will start from.
    /// </summary>
    public override void UnlockSkill() {

      if(SkillUnlocked) {
        return;
      }

      SkillUnlocked = true;
      LevelUp();
      skillState = PlayerSkillState.IDLE;
      
    }

    /// <summary>
    /// At PLAYER_SKILL_MAX_LEVEL it returns with level, cost and factors untouched; otherwise cost
    /// is computed for the new level before both factors.
    /// </summary>
    private void LevelUp() {

      if(SkillLevel + 1 > PLAYER_SKILL_MAX_LEVEL) {
        return;
      }

      SkillLevel = SkillLevel + 1;
      CalculateNextLevelCost();
      CalculateCurrentLevelFactor();
      CalculateNextLevelFactor();
      hudUpdated = false;
    }

    /// <summary>
    /// Only IDLE starts the skill; ACTIVE and RELOADING return at once, and any other state passes
    /// both checks without effect.
    /// </summary>
    public override void UseSkill() {
      
      if(skillState == PlayerSkillState.ACTIVE || skillState == PlayerSkillState.RELOADING) {
        return;
      }

      if(skillState == PlayerSkillState.IDLE) {

        skillState = PlayerSkillState.ACTIVE;

        SkillDurationTimeInternal = GetDurationTime();

        if(skillListeners != null) {
          foreach(IPlayerSkillListener listener in skillListeners) {
            // The same skillCurrentFactor is subtracted in SkillExecutionEnd; UpgradeSkill swaps the
            // applied amount when levelling up while active.
            listener.IncreaseMiniHeroesAttackRate(skillCurrentFactor);
          }
        }

        PlayVFX();
      }
    }

    /// <summary>
    /// The bonus is removed before the reloading event goes out, so listeners have already lost it
    /// when they hear the skill is reloading.
    /// </summary>
    public override void SkillExecutionEnd() {

      // decrease factors
      if(skillListeners != null) {
        foreach(IPlayerSkillListener listener in skillListeners) {
          // Undoes exactly the amount currently applied; UpgradeSkill keeps it in step with the
          // level.
          listener.DecreaseMiniHeroesAttackRate(skillCurrentFactor);
        }
      }

      // send reloading event
      if(skillListeners != null) {
        foreach(IPlayerSkillListener listener in skillListeners) {
          listener.OnPlayerSkillReloading(skillId);
        }
      }

      StopVFX();
    }

    public override void SkillReady() {

      // send ready event
      if(skillListeners != null) {
        foreach(IPlayerSkillListener listener in skillListeners) {
          listener.OnPlayerSkillReady();
        }
      }
    }

    public override double GetSkillFactor() {
      return skillCurrentFactor;
    }

    /// <summary>
    /// At SkillLevel 0 the Calculator cost is used unchanged; above 0 it is multiplied by (1.0 +
    /// discountFactor), e.g. 200 with a discountFactor of 0.1 becomes 220.
    /// </summary>
    public override void CalculateNextLevelCost() {

      if(SkillLevel > 0) {
        skillNextLevelCost = Calculator.PlayerSkillWarCryLevelCost(SkillBaseCost, SkillLevel) * (1.0 + discountFactor);
      } else {
        skillNextLevelCost = Calculator.PlayerSkillWarCryLevelCost(SkillBaseCost, SkillLevel);
      }
    }

    /// <summary>
    /// At the max level the guard skips the update, so skillNextFactor keeps the value computed one
    /// level earlier, which equals the current factor, and GetSkillFactorDiferenceToShow then
    /// returns 0.
    /// </summary>
    public override void CalculateNextLevelFactor() {
      if(SkillLevel + 1 <= PLAYER_SKILL_MAX_LEVEL) {
        skillNextFactor = Calculator.PlayerSkillWarCryFactor(SkillFactor, SkillLevel + 1);
      }
    }

    public override void CalculateCurrentLevelFactor() {
      skillCurrentFactor = Calculator.PlayerSkillWarCryFactor(SkillFactor, SkillLevel);
    }

    /// <summary>
    /// Scaled by 100 for display: a factor of 0.25 shows as 25.
    /// </summary>
    public override double GetSkillFactorToShow() {
      return skillCurrentFactor * 100;
    }

    /// <summary>
    /// With a current factor of 0.25 and a next factor of 0.30 this returns 5.
    /// </summary>
    public override double GetSkillFactorDiferenceToShow() {
      return (skillNextFactor - skillCurrentFactor) * 100;
    }


    #region IArtifactListener
    public void IncreaseAllDamage(double factor) { }

    public void DecreaseAllDamage(double factor) { }

    public void IncreaseBossHPFactor(double factor) { }

    public void DecreaseBossHPFactor(double factor) { }

    public void IncreasePlayerCriticalChance(double factor) { }

    public void DecreasePlayerCriticalChance(double factor) { }

    public void IncreasePlayerCriticalHit(double factor) { }

    public void DecreasePlayerCriticalHit(double factor) { }

    public void IncreaseClonSkillCoolDown(double factor) { }

    public void DecreaseClonSkillCoolDown(double factor) { }

    public void IncreaseClonSkillDuration(double factor) { }

    public void DecreaseClonSkillDuration(double factor) { }

    public void IncreaseCriticalHitSkillCoolDown(double factor) { }

    public void DecreaseCriticalHitSkillCoolDown(double factor) { }

    public void IncreaseCriticalHitSkillDuration(double factor) { }

    public void DecreaseCriticalHitSkillDuration(double factor) { }

    public void IncreaseBattleCrySkillCoolDown(double factor) {
      this.coolDownFactor += factor;
    }

    /// <summary>
    /// Clamped so that taking off more than was added leaves 0.0 rather than a negative factor,
    /// e.g. 0.1 minus 0.3 gives 0.0.
    /// </summary>
    public void DecreaseBattleCrySkillCoolDown(double factor) {
      this.coolDownFactor -= factor;

      if(this.coolDownFactor <= 0.0) {
        this.coolDownFactor = 0.0;
      }
    }

    public void IncreaseBattleCrySkillDuration(double factor) {
      this.durationFactor += factor;
    }

    /// <summary>
    /// Same clamp as the cool-down factor: the duration factor never ends below 0.0 after this
    /// call.
    /// </summary>
    public void DecreaseBattleCrySkillDuration(double factor) {
      this.durationFactor -= factor;

      if(this.durationFactor <= 0.0) {
        this.durationFactor = 0.0;
      }
    }

    public void IncreaseRageSkillCoolDown(double factor) { }

    public void DecreaseRageSkillCoolDown(double factor) { }

    public void IncreaseRageSkillDuration(double factor) { }

    public void DecreaseRageSkillDuration(double factor) { }

    public void IncreaseGoldenTimeSkillCoolDown(double factor) { }

    public void DecreaseGoldenTimeSkillCoolDown(double factor) { }

    public void IncreaseGoldenTimeSkillDuration(double factor) { }

    public void DecreaseGoldenTimeSkillDuration(double factor) { }

    public void IncreaseMegaHitSkillCoolDown(double factor) { }

    public void DecreaseMegaHitSkillCoolDown(double factor) { }

    public void IncreaseMiniHeroeReviveTime(double factor) { }

    public void DecreaseMiniHeroeReviveTime(double factor) { }

    public void IncreaseChanceOfTenTimesGold(double factor) { }

    public void DecreaseChanceOfTenTimesGold(double factor) { }

    public void IncreaseChanceOfDropAmulet(double factor) { }

    public void DecreaseChanceOfDropAmulet(double factor) { }

    public void IncreaseSubStageCount(double factor) { }

    public void DecreaseSubStageCount(double factor) { }

    /// <summary>
    /// Cost is recomputed at once so the next upgrade price follows the new discountFactor without
    /// waiting for a level-up.
    /// </summary>
    public void IncreaseDiscount(double factor) {
      this.discountFactor += factor;
      CalculateNextLevelCost();
    }

    /// <summary>
    /// Clamped at 0.0 before the cost is recomputed, so right after this call the cost multiplier
    /// is at least 1.0.
    /// </summary>
    public void DecreaseDiscount(double factor) {
      this.discountFactor -= factor;

      if(this.discountFactor <= 0.0) {
        this.discountFactor = 0.0;
      }
      CalculateNextLevelCost();
    }

    #endregion IArtifactListener
  }
}
