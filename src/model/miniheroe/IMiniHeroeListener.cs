namespace com.garlator.model.miniheroe
{
    /// <summary>
    /// Events and skill factors sent by a mini heroe.
    /// </summary>
    public interface IMiniHeroeListener
    {
        /// <summary>A mini heroe died.</summary>
        void HeroeDefeated(int heroeId);
        /// <summary>A mini heroe was revived.</summary>
        void HeroeRevived(int heroeId);
        void IncreaseAllDamageFactor(double value);
        void DecreaseAllDamageFactor(double value);
        void IncreaseDPSToTapDamageFactor(double value);
        void DecreaseDPSToTapDamageFactor(double value);
        void IncreaseTapDamageFactor(double value);
        void DecreaseTapDamageFactor(double value);
        void IncreaseBossDamageFactor(double value);
        void DecreaseBossDamageFactor(double value);
        void IncreaseGoldFactor(double value);
        void DecreaseGoldFactor(double value);
        void IncreaseChestFactor(double value);
        void DecreaseChestFactor(double value);
        void IncreasePlayerCriticalDamage(double value);
        void DecreasePlayerCriticalDamage(double value);
        void IncreasePlayerCriticalHitChance(double value);
        void DecreasePlayerCriticalHitChance(double value);
        /// <summary>A mini heroe hit the enemy.</summary>
        void ApplyHeroeDamage(double damage);
        /// <summary>The mini heroes DPS changed.</summary>
        void IncreaseDPSDamageListener();
        /// <summary>A mini heroe skill was unlocked (level reached).</summary>
        void OnMiniHeroeSkillUnlocked(int miniheroeID, int skillId);
        /// <summary>A mini heroe skill was bought and is active.</summary>
        void OnMiniHeroeSkillActive(int miniheroeID, int skillId);
        /// <summary>A mini heroe evolved.</summary>
        void OnMiniHeroeEvolved(int miniheroeID);
    }
}
