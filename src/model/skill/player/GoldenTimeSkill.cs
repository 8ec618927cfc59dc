/*
 * A player skill that, while active, raises the tap-gold multiplier of every registered skill
 * listener and takes the same amount away when it ends. Update drives the base class state machine
 * through CheckState each frame and refreshes the info button. Unlocking grants level 1 and sets
 * the IDLE state; later upgrades go through LevelUp, which recomputes cost and factors for the new
 * level. As an artifact listener it reacts only to this skill's cooldown, duration and discount
 * changes, clamping decreases at zero.
 */
using UnityEngine;


namespace com.garlator.model.skill.player {
  public class GoldenTimeSkill : PlayerSkill, IArtifactListener {

    /// <summary>
    /// Zero until the first activation; it holds the factor pushed to listeners by the latest
    /// UseSkill.
    /// </summary>
    private double appliedTapGoldFactor = 0.0;

    public GoldenTimeSkill() {
      
    }

    void Start() {

    }

    /// <summary>
    /// Returning early while paused freezes both state checks and HUD refresh.
    /// </summary>
    void Update() {
      if(paused) {
        return;
      }

      CheckState();
      UpdateHUD();
    }

    /// <summary>
    /// Upgrades before unlocking are ignored, since UnlockSkill grants the first level itself.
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

    public override void UnlockSkill() {

      // This guard keeps a repeated unlock from granting an extra level.
      if(SkillUnlocked) {
        return;
      }

      SkillUnlocked = true;
      LevelUp();
      skillState = PlayerSkillState.IDLE;
      
    }

    /// <summary>
    /// The level is raised before the recalculations so cost and factors describe the new level,
    /// and hudUpdated is cleared so the HUD redraws. At the maximum level nothing changes.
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

    public override void UseSkill() {
      
      // Only the IDLE state starts the effect; presses while active or reloading do nothing.
      if(skillState == PlayerSkillState.ACTIVE || skillState == PlayerSkillState.RELOADING) {
        return;
      }

      if(skillState == PlayerSkillState.IDLE) {

        skillState = PlayerSkillState.ACTIVE;

        SkillDurationTimeInternal = GetDurationTime();

        appliedTapGoldFactor = skillCurrentFactor;

        if(skillListeners != null) {
          foreach(IPlayerSkillListener listener in skillListeners) {
            // The amount added is stored so the end takes away the same amount even if the level
            // changes while active.
            listener.IncreaseTapGoldMultiplier(appliedTapGoldFactor);
          }
        }

        PlayVFX();
      }
    }

    /// <summary>
    /// Listeners first lose the stored bonus and are then told the skill is reloading.
    /// </summary>
    public override void SkillExecutionEnd() {

      // decrease factors
      if(skillListeners != null) {
        foreach(IPlayerSkillListener listener in skillListeners) {
          listener.DecreaseTapGoldMultiplier(appliedTapGoldFactor);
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

    public override void CalculateNextLevelCost() {

      if(SkillLevel > 0) {
        // Above level 0 the calculated cost is scaled by (1 + discountFactor): a cost of 100 with
        // a discountFactor of 0.2 gives 120. At level 0 the cost is used unscaled.
        skillNextLevelCost = Calculator.PlakerSkillGoldLevelCost(SkillBaseCost, SkillLevel) * (1.0 + discountFactor);
      } else {
        skillNextLevelCost = Calculator.PlakerSkillGoldLevelCost(SkillBaseCost, SkillLevel);
      }
    }

    public override void CalculateNextLevelFactor() {
      // At the maximum level skillNextFactor keeps its previous value.
      if(SkillLevel + 1 <= PLAYER_SKILL_MAX_LEVEL) {
        skillNextFactor = Calculator.PlayerSkillGoldFactor(SkillFactor, SkillLevel + 1);
      }
    }

    public override void CalculateCurrentLevelFactor() {
      skillCurrentFactor = Calculator.PlayerSkillGoldFactor(SkillFactor, SkillLevel);
    }

    public override double GetSkillFactorToShow() {
      // Shown as a percentage, so a factor of 0.25 displays as 25.
      return skillCurrentFactor * 100;
    }

    public override double GetSkillFactorDiferenceToShow() {
      // With a next factor of 0.30 and a current factor of 0.25, this returns 5.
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

    public void IncreaseBattleCrySkillCoolDown(double factor) { }

    public void DecreaseBattleCrySkillCoolDown(double factor) { }

    public void IncreaseBattleCrySkillDuration(double factor) { }

    public void DecreaseBattleCrySkillDuration(double factor) { }

    public void IncreaseRageSkillCoolDown(double factor) { }

    public void DecreaseRageSkillCoolDown(double factor) { }

    public void IncreaseRageSkillDuration(double factor) { }

    public void DecreaseRageSkillDuration(double factor) { }

    public void IncreaseGoldenTimeSkillCoolDown(double factor) {
      this.coolDownFactor += factor;
    }

    public void DecreaseGoldenTimeSkillCoolDown(double factor) {
      // Clamped at zero, so removing more than was added gives 0: for example, 0.1 minus 0.3
      // becomes 0.
      this.coolDownFactor -= factor;

      if(this.coolDownFactor <= 0.0) {
        this.coolDownFactor = 0.0;
      }
    }

    public void IncreaseGoldenTimeSkillDuration(double factor) {
      this.durationFactor += factor;
    }

    public void DecreaseGoldenTimeSkillDuration(double factor) {
      // Clamped the same way as the cooldown factor.
      this.durationFactor -= factor;

      if(this.durationFactor <= 0.0) {
        this.durationFactor = 0.0;
      }
    }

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

    public void IncreaseDiscount(double factor) {
      // The cost is recomputed at once so the shown price follows the artifact change.
      this.discountFactor  += factor;
      CalculateNextLevelCost();
    }

    public void DecreaseDiscount(double factor) {
      // Clamped at zero before the cost is recomputed, so the scaling factor never drops below 1.
      this.discountFactor -= factor;

      if(this.discountFactor <= 0.0) {
        this.discountFactor = 0.0;
      }
      CalculateNextLevelCost();
    }

    #endregion IArtifactListener
  }
}
