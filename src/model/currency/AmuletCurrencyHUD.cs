/*
 * Amulet currency readout that follows game events: it is hidden at start and appears only when
 * OnAmuletSpawned fires, after which the base class hides it again ten seconds later. Every other
 * game-event callback is empty, so those events leave the readout as it is.
 */
namespace com.garlator.model.currency
{
    public class AmuletCurrencyHUD : CurrencyHUD, IGameManager
    {
        /// <summary>
        /// Runs after the base Awake has fetched the CanvasGroup, so hiding here takes effect.
        /// </summary>
        void Start()
        {
            HideCurrencyHUD();
        }

        public void OnCoinsSpawned(double value)
        {
        }

        public void OnClick()
        {
        }

        public void OnEnemyKilled()
        {
        }

        public void OnStageBossKilled()
        {
        }

        public void OnDailyDungeonBossKilled()
        {
        }

        public void OnStageCleared(int stageNumber)
        {
        }

        public void OnRestartGame()
        {
        }

        public void OnPlayerLevelUp(int value)
        {
        }

        public void OnMiniHeroeLevelUp(int value)
        {
        }

        public void OnMiniHeroeHired(int miniheroeID)
        {
        }

        public void OnArtifactBuyed()
        {
        }

        public void OnFairyCatched()
        {
        }

        public void OnAmuletSpawned()
        {
            // Shows the readout, and restarts its ten second hide timer if it is already visible.
            ShowCurrencyHUD();
        }

        public void OnDiamondSpawned()
        {
        }

        public void OnPlatinumCoinsSpawned()
        {
        }

        public void OnCriticalHit()
        {
        }

        public void OnPlayerSkillUsed()
        {
        }

        public void OnGameRestartCompleted()
        {
        }

        public void OnPlayerMegaHitSkillUsed()
        {
        }

        public void OnPlayerClonSkillUsed()
        {
        }

        public void OnPlayerCriticalHitSkillUsed()
        {
        }

        public void OnPlayerWarCrySkillUsed()
        {
        }

        public void OnPlayerRageSkillUsed()
        {
        }

        public void OnMiniHeroeSkillUnlocked()
        {
        }

        public void OnMegaShootFired()
        {
        }

        public void OnWeaponUnlocked()
        {
        }

        public void OnKillEnemyPerkUsed()
        {
        }

        public void OnResetSkillsPerkUsed()
        {
        }
    }
}
