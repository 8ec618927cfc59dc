namespace com.garlator
{
    /// <summary>
    /// Factors an unlocked artifact adds (Increase) and a sold or reset artifact removes (Decrease).
    /// </summary>
    public interface IArtifactListener
    {
        /// <summary>
        /// Members come in Increase and Decrease pairs, each taking one double factor. An
        /// implementer handles both halves of every pair, since unlocking adds a factor and selling
        /// or resetting takes it back.
        /// </summary>
        void IncreaseAllDamage(double factor);
        void DecreaseAllDamage(double factor);
        void IncreaseBossHPFactor(double factor);
        void DecreaseBossHPFactor(double factor);
        void IncreasePlayerCriticalChance(double factor);
        void DecreasePlayerCriticalChance(double factor);
        void IncreasePlayerCriticalHit(double factor);
        void DecreasePlayerCriticalHit(double factor);
        void IncreaseClonSkillCoolDown(double factor);
        void DecreaseClonSkillCoolDown(double factor);
        void IncreaseClonSkillDuration(double factor);
        void DecreaseClonSkillDuration(double factor);
        void IncreaseCriticalHitSkillCoolDown(double factor);
        void DecreaseCriticalHitSkillCoolDown(double factor);
        void IncreaseCriticalHitSkillDuration(double factor);
        void DecreaseCriticalHitSkillDuration(double factor);
        void IncreaseBattleCrySkillCoolDown(double factor);
        void DecreaseBattleCrySkillCoolDown(double factor);
        void IncreaseBattleCrySkillDuration(double factor);
        void DecreaseBattleCrySkillDuration(double factor);
        void IncreaseRageSkillCoolDown(double factor);
        void DecreaseRageSkillCoolDown(double factor);
        void IncreaseRageSkillDuration(double factor);
        void DecreaseRageSkillDuration(double factor);
        void IncreaseGoldenTimeSkillCoolDown(double factor);
        void DecreaseGoldenTimeSkillCoolDown(double factor);
        void IncreaseGoldenTimeSkillDuration(double factor);
        void DecreaseGoldenTimeSkillDuration(double factor);
        /// <summary>
        /// Mega hit has only a cool-down pair. This matches the artifact table, where
        /// MEGA_HIT_SKILL_COOL_DOWN has no duration type beside it.
        /// </summary>
        void IncreaseMegaHitSkillCoolDown(double factor);
        void DecreaseMegaHitSkillCoolDown(double factor);
        void IncreaseMiniHeroeReviveTime(double factor);
        void DecreaseMiniHeroeReviveTime(double factor);
        void IncreaseChanceOfTenTimesGold(double factor);
        void DecreaseChanceOfTenTimesGold(double factor);
        void IncreaseChanceOfDropAmulet(double factor);
        void DecreaseChanceOfDropAmulet(double factor);
        void IncreaseSubStageCount(double factor);
        void DecreaseSubStageCount(double factor);
        void IncreaseDiscount(double factor);
        void DecreaseDiscount(double factor);
    }
}
