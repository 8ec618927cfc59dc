/*
 * Diamond currency readout driven by game events: it is hidden at start and appears only when
 * OnDiamondSpawned fires, then the base class hides it again ten seconds later. All other
 * game-event callbacks are empty and leave the readout unchanged.
 */
namespace com.garlator.model.currency
{
    public class DiamondCurrencyHUD : CurrencyHUD, IGameManager
    {

        /// <summary>
        /// Unity runs the base Awake before Start, so the CanvasGroup is already fetched and hiding
        /// works here.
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
            // Shows the readout, and if it is already visible, pushes its hide back to ten seconds
            // from now.
            ShowCurrencyHUD();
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
