/*
 * Runs the clone player skill: while it is active, Update calls ClonAttack on every listener at a
 * fixed interval taken from the current level factor when the skill is used. UseSkill moves IDLE
 * to ACTIVE and resets the attack timer. SkillExecutionEnd only reports reloading with skillId and
 * stops the effect, since no listener stat was changed. LevelUp keeps level, cost and factors in
 * step, and as an artifact listener the skill reacts only to clone cool-down, clone duration and
 * discount changes.
 */
using UnityEngine;

namespace com.garlator.model.skill.player {
  public class ClonSkill : PlayerSkill, IArtifactListener {

    /// <summary>
    /// Time.time of the last ClonAttack round; -1 makes the interval check pass on the first Update
    /// after activation.
    /// </summary>
    float lastHitTime = 0;
    /// <summary>
    /// Holds the seconds between attack rounds, 1 / skillCurrentFactor, set by UseSkill.
    /// </summary>
    float hitPerSecond = 0;

    public ClonSkill() {
      
    }

    /// <summary>
    /// Resets both timer fields; UseSkill sets them again on each call that gets past its first
    /// check.
    /// </summary>
    void Start() {

      lastHitTime = -1.0f;
      hitPerSecond = 0;
    }

    void Update() {
      if(paused) {
        return;
      }

      CheckState();
      UpdateHUD();

      // Example: a factor of 4 gives an interval of 0.25 s, so with lastHitTime at 10.0 the next
      // round fires on the first frame after 10.25; each round calls every listener once.
      if(skillState == PlayerSkillState.ACTIVE && Time.time > lastHitTime + (1f * hitPerSecond)) {
        lastHitTime = Time.time;
        
        if(skillListeners != null) {
          for(int i = 0; i < skillListeners.Count; i++) {
            skillListeners[i].ClonAttack();
          }
        }

      }

    }

    /// <summary>
    /// Only levels up; the attack interval is fixed in UseSkill, so a level gained while active
    /// does not change it until the next use.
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
    /// Does nothing after the first call; otherwise it levels up once and leaves the skill IDLE.
    /// </summary>
    public override void UnlockSkill() {

      if(SkillUnlocked) {
        return;
      }

      SkillUnlocked = true;
      LevelUp();
      skillState = PlayerSkillState.IDLE;
    }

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
    /// ACTIVE and RELOADING return early and IDLE activates; the timer reset below runs for IDLE
    /// and for any other state that gets past the first check.
    /// </summary>
    public override void UseSkill() {

      if(skillState == PlayerSkillState.ACTIVE || skillState == PlayerSkillState.RELOADING) {
        return;
      }

      if(skillState == PlayerSkillState.IDLE) {
        skillState = PlayerSkillState.ACTIVE;

        SkillDurationTimeInternal = GetDurationTime();

        PlayVFX();
      }

      lastHitTime = -1;
      // A factor of 0 gives float infinity here, so the check in Update never passes and no attack
      // rounds fire.
      hitPerSecond = 1f / ((float) skillCurrentFactor);
    }


    /// <summary>
    /// No listener stat is undone here; attack rounds stop because Update fires them only in the
    /// ACTIVE state.
    /// </summary>
    public override void SkillExecutionEnd() {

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
    /// Level 0 takes the Calculator cost unchanged; higher levels scale it by (1.0 +
    /// discountFactor), e.g. 50 with 0.2 becomes 60.
    /// </summary>
    public override void CalculateNextLevelCost() {

      if(SkillLevel > 0) {
        skillNextLevelCost = Calculator.PlayerSkillClonLevelCost(SkillBaseCost, SkillLevel) * (1.0 + discountFactor);
      } else {
        skillNextLevelCost = Calculator.PlayerSkillClonLevelCost(SkillBaseCost, SkillLevel);
      }
    }

    /// <summary>
    /// At the max level skillNextFactor is left as it was, which matches the current factor, so the
    /// shown difference falls to 0.
    /// </summary>
    public override void CalculateNextLevelFactor() {
      if(SkillLevel + 1 <= PLAYER_SKILL_MAX_LEVEL) {
        skillNextFactor = Calculator.PlayerSkillClonFactor(SkillFactor, SkillLevel + 1);
      }
    }

    public override void CalculateCurrentLevelFactor() {
      skillCurrentFactor = Calculator.PlayerSkillClonFactor(SkillFactor, SkillLevel);
    }

    /// <summary>
    /// Returned unscaled, unlike the battle cry value, which is multiplied by 100; a factor of 4
    /// shows as 4.
    /// </summary>
    public override double GetSkillFactorToShow() {
      return skillCurrentFactor;
    }

    public override double GetSkillFactorDiferenceToShow() {
      return (skillNextFactor - skillCurrentFactor);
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

    public void IncreaseClonSkillCoolDown(double factor) {
      
      this.coolDownFactor += factor;
    }

    /// <summary>
    /// Clamped so the cool-down factor never ends below 0.0 after this call.
    /// </summary>
    public void DecreaseClonSkillCoolDown(double factor) {
      this.coolDownFactor -= factor;

      if(this.coolDownFactor <= 0.0) {
        this.coolDownFactor = 0.0;
      }
    }

    public void IncreaseClonSkillDuration(double factor) {
      this.durationFactor += factor;
    }

    /// <summary>
    /// Same clamp for the duration factor.
    /// </summary>
    public void DecreaseClonSkillDuration(double factor) {
      this.durationFactor -= factor;

      if(this.durationFactor <= 0.0) {
        this.durationFactor = 0.0;
      }
    }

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
    /// Recomputes the cost at once so the shown upgrade price follows the new discountFactor.
    /// </summary>
    public void IncreaseDiscount(double factor) {
      this.discountFactor += factor;
      CalculateNextLevelCost();
    }

    /// <summary>
    /// The clamp runs before the cost is recomputed, so the multiplier used right after is at least
    /// 1.0.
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
