/*
 * Runs the critical hit player skill: while it is active, it raises each listener's critical hit
 * chance by the current level factor and lowers it by the same stored amount when execution ends.
 * UseSkill moves IDLE to ACTIVE, records the amount in appliedCriticalChance, applies it and
 * starts the effect. SkillExecutionEnd removes that amount, reports reloading with skillId and
 * stops the effect. GetSkillFactor reports the factor only while the skill is ACTIVE. LevelUp
 * recomputes cost and factors, and the artifact callbacks act only on critical hit cool-down,
 * critical hit duration and discount.
 */
using UnityEngine;


namespace com.garlator.model.skill.player {
  public class CriticalHitSkill : PlayerSkill, IArtifactListener {

    /// <summary>
    /// Keeps its value after the skill ends and is replaced only by the next activation, so between
    /// uses it still holds the last applied amount.
    /// </summary>
    private double appliedCriticalChance = 0.0;

    public CriticalHitSkill() {
      
    }

    void Start() {

    }

    /// <summary>
    /// Does nothing while paused; otherwise the state check runs before the HUD refresh.
    /// </summary>
    void Update() {
      if(paused) {
        return;
      }

      CheckState();
      UpdateHUD();
    }

    /// <summary>
    /// Listeners are not touched here; a level gained while active takes effect from the next
    /// activation.
    /// </summary>
    public override void UpgradeSkill() {

      if(SkillUnlocked) {
        LevelUp();
      }

    }

    public override void UpdateHUD() {
      
      if(skillInfoButton != null) {
        skillInfoButton.UpdateSkillButtonInfo(this);
      }
    }

    /// <summary>
    /// Repeat calls return at once; the first call levels up once and sets IDLE so UseSkill can
    /// start the skill.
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
    /// At PLAYER_SKILL_MAX_LEVEL it returns with nothing changed; otherwise cost is computed first,
    /// then the current and next factors.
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
    /// Only IDLE activates; ACTIVE and RELOADING return, and any other state passes both checks
    /// with no effect.
    /// </summary>
    public override void UseSkill() {
      
      if(skillState == PlayerSkillState.ACTIVE || skillState == PlayerSkillState.RELOADING) {
        return;
      }

      if(skillState == PlayerSkillState.IDLE) {
        skillState = PlayerSkillState.ACTIVE;

        SkillDurationTimeInternal = GetDurationTime();

        appliedCriticalChance = skillCurrentFactor;

        if(skillListeners != null) {
          foreach(IPlayerSkillListener listener in skillListeners) {
            // The amount added is stored so SkillExecutionEnd removes the same amount even if
            // the level changes during activation.
            listener.IncreaseCriticalHitChance(appliedCriticalChance);
          }
        }

        PlayVFX();
      }
    }

    /// <summary>
    /// Removes the amount stored by UseSkill before sending the reloading event, so listeners hear
    /// of reloading after the chance is back down.
    /// </summary>
    public override void SkillExecutionEnd() {

      // decrease factors
      if(skillListeners != null) {
        foreach(IPlayerSkillListener listener in skillListeners) {
          listener.DecreaseCriticalHitChance(appliedCriticalChance);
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

    /// <summary>
    /// Example: with a factor of 0.05 this returns 0.05 while ACTIVE and 0 in every other state.
    /// </summary>
    public override double GetSkillFactor() {
      if(skillState == PlayerSkillState.ACTIVE) {
        return skillCurrentFactor;
      } 

      return 0;
    }

    /// <summary>
    /// Level 0 uses the Calculator cost as is; above 0 it is scaled by (1.0 + discountFactor), e.g.
    /// 300 with 0.1 becomes 330.
    /// </summary>
    public override void CalculateNextLevelCost() {

      if(SkillLevel > 0) {
        skillNextLevelCost = Calculator.PlayerCriticalHitLevelCost(SkillBaseCost, SkillLevel) * (1.0 + discountFactor);
      } else {
        skillNextLevelCost = Calculator.PlayerCriticalHitLevelCost(SkillBaseCost, SkillLevel);
      }
    }

    /// <summary>
    /// Skipped at the max level, so skillNextFactor keeps the factor for that level and the shown
    /// difference becomes 0.
    /// </summary>
    public override void CalculateNextLevelFactor() {
      if(SkillLevel + 1 <= PLAYER_SKILL_MAX_LEVEL) {
        skillNextFactor = Calculator.PlayerCriticalHitFactor(SkillFactor, SkillLevel + 1);
      }
    }

    public override void CalculateCurrentLevelFactor() {
      skillCurrentFactor = Calculator.PlayerCriticalHitFactor(SkillFactor, SkillLevel);
    }

    /// <summary>
    /// Scaled by 100 for display: 0.05 shows as 5.
    /// </summary>
    public override double GetSkillFactorToShow() {
      return skillCurrentFactor * 100;
    }

    public override double GetSkillFactorDiferenceToShow() {
      return (skillNextFactor  - skillCurrentFactor) * 100;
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

    public void IncreaseCriticalHitSkillCoolDown(double factor) {
      this.coolDownFactor += factor;
    }

    /// <summary>
    /// Clamped so the cool-down factor never ends below 0.0 after this call.
    /// </summary>
    public void DecreaseCriticalHitSkillCoolDown(double factor) {
      this.coolDownFactor -= factor;

      if(this.coolDownFactor <= 0.0) {
        this.coolDownFactor = 0.0;
      }
    }

    public void IncreaseCriticalHitSkillDuration(double factor) {
      this.durationFactor += factor;
    }

    /// <summary>
    /// Same clamp for the duration factor.
    /// </summary>
    public void DecreaseCriticalHitSkillDuration(double factor) {
      this.durationFactor -= factor;

      if(this.durationFactor <= 0.0) {
        this.durationFactor = 0.0;
      }
    }

    public void IncreaseBattleCrySkillCoolDown(double factor) { }

    public void DecreaseBattleCrySkillCoolDown(double factor) { }

    public void IncreaseBattleCrySkillDuration(double factor) { }

    public void DecreaseBattleCrySkillDuration(double factor) { }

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
    /// The cost is recomputed at once so the upgrade price follows the new discountFactor.
    /// </summary>
    public void IncreaseDiscount(double factor) {
      this.discountFactor += factor;
      CalculateNextLevelCost();
    }

    /// <summary>
    /// The clamp runs before the cost is recomputed, so right after this call the multiplier is at
    /// least 1.0.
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
