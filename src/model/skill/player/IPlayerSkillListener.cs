namespace com.garlator.model.skill.player
{
    /// <summary>
    /// Effects and state changes sent by the player skills.
    /// </summary>
    public interface IPlayerSkillListener
    {
        void IncreaseDamageMultiplier(double increaseFactor);
        void DecreaseDamageMultiplier(double decreaseFactor);
        void IncreaseTapGoldMultiplier(double increaseFactor);
        void DecreaseTapGoldMultiplier(double decreaseFactor);
        void MegaHitAttack(double damageFactor);
        void ClonAttack();
        void IncreaseMiniHeroesAttackRate(double speedFactor);
        void DecreaseMiniHeroesAttackRate(double speedFactor);
        void IncreaseCriticalHitChance(double factor);
        void DecreaseCriticalHitChance(double factor);
        /// <summary>The skill started reloading.</summary>
        void OnPlayerSkillReloading(int skillId);
        /// <summary>The skill is ready to be used.</summary>
        void OnPlayerSkillReady();
        /// <summary>The reset skill restarts the game.</summary>
        void OnRestartGame();
        /// <summary>Stops the boss round timer.</summary>
        void StopTime(float timeFactor);
        /// <summary>A skill was activated.</summary>
        void OnSkillActivated(PlayerSkill skillUsed);
    }
}
