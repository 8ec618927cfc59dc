namespace com.garlator
{
    /// <summary>
    /// Game events broadcast by the GameManager (and by the shops, fairy and chest) to the listeners that count, show or react to them.
    /// </summary>
    public interface IGameManager
    {
        /// <summary>A batch of coins was sprayed.</summary>
        void OnCoinsSpawned(double value);
        /// <summary>The player tapped the enemy.</summary>
        void OnClick();
        /// <summary>A normal enemy was killed.</summary>
        void OnEnemyKilled();
        /// <summary>A stage boss was killed.</summary>
        void OnStageBossKilled();
        /// <summary>The daily dungeon boss was killed.</summary>
        void OnDailyDungeonBossKilled();
        /// <summary>A stage was cleared.</summary>
        void OnStageCleared(int stageNumber);
        /// <summary>The game restart (for amulets) begins.</summary>
        void OnRestartGame();
        /// <summary>The player levelled up.</summary>
        void OnPlayerLevelUp(int value);
        /// <summary>A mini heroe levelled up.</summary>
        void OnMiniHeroeLevelUp(int value);
        /// <summary>A mini heroe was hired.</summary>
        void OnMiniHeroeHired(int miniheroeID);
        /// <summary>An artifact was bought.</summary>
        void OnArtifactBuyed();
        /// <summary>The fairy (or the chest) was caught.</summary>
        void OnFairyCatched();
        /// <summary>Amulets were sprayed.</summary>
        void OnAmuletSpawned();
        /// <summary>Diamonds were sprayed.</summary>
        void OnDiamondSpawned();
        /// <summary>Platinum coins were sprayed.</summary>
        void OnPlatinumCoinsSpawned();
        /// <summary>A tap was a critical hit.</summary>
        void OnCriticalHit();
        /// <summary>The player used a skill.</summary>
        void OnPlayerSkillUsed();
        /// <summary>The game restart (for amulets) is completed.</summary>
        void OnGameRestartCompleted();
        void OnPlayerMegaHitSkillUsed();
        void OnPlayerClonSkillUsed();
        void OnPlayerCriticalHitSkillUsed();
        void OnPlayerWarCrySkillUsed();
        void OnPlayerRageSkillUsed();
        /// <summary>A mini heroe skill was unlocked.</summary>
        void OnMiniHeroeSkillUnlocked();
        /// <summary>The player fired a mega shot.</summary>
        void OnMegaShootFired();
        /// <summary>A mini heroe weapon was unlocked.</summary>
        void OnWeaponUnlocked();
        /// <summary>The kill enemy perk (helper) was used.</summary>
        void OnKillEnemyPerkUsed();
        /// <summary>The reset skills perk (helper) was used.</summary>
        void OnResetSkillsPerkUsed();
    }
}
