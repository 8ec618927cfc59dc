/*
 * Platinum coin readout driven by game events: it is hidden at start and appears only when
 * OnPlatinumCoinsSpawned fires, after which the base class hides it again ten seconds later. All
 * other game-event callbacks are empty and do not touch the readout.
 */
namespace com.garlator.model.currency
{
    public class PlatinumCoindCurrencyHUD : CurrencyHUD, IGameManager
    {

        /// <summary>
        /// Unity runs the base Awake before Start, so the CanvasGroup is already fetched when this
        /// hides it.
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
        }

        public void OnDiamondSpawned()
        {
        }

        public void OnPlatinumCoinsSpawned()
        {
            // Shows the readout, and if it is already visible, restarts the ten second hide timer.
            ShowCurrencyHUD();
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
