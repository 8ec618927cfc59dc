using com.garlator;
using com.garlator.model.artifact;
using com.garlator.model.fairy;
using com.garlator.model.present;
using com.garlator.model.session;
using com.garlator.model.skill.player;
using com.garlator.model.stage;
using com.garlator.storage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Restart for amulets, pause and resume, saving on pause and quit, and the Back key.
    /// </summary>
    public class RestartPauseExitTests
    {
        /// <summary>
        /// TextAt returns null when the element is not shown, so these paths also test whether a
        /// popup is open.
        /// </summary>
        private const string RestartText = "Canvas/Panels/DescriptionPanel/RestartGamePopup/amuletCountText";
        private const string ExitText = "Canvas/Panels/ExitPopup/popup/popupMessage";
        private const string EnemyHP = "Canvas/HUD/EnemyHUD/enemyHPText";

        /// <summary>Gold, levels through the player shop and a few stages cleared.</summary>
        private static void Progress(GameFixture game, int hundredLevels)
        {
            // 1e25 coins keep every hundred-level purchase affordable. Each click adds 100 levels:
            // one click takes level 1 to 101.
            game.Player.AddCoins(1e25);
            for (int i = 0; i < hundredLevels; i++)
            {
                game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            }
        }

        [Fact]
        public void RestartGivesAmuletsAndStartsOverKeepingDiamonds()
        {
            GameFixture game = new GameFixture();
            Progress(game, 6);
            game.Player.AddJewels(50);
            Stage stage = UnityEngine.Object.FindObjectOfType<Stage>();
            // 99 steps from stage 1 end at stage 100.
            for (int i = 0; i < 99; i++) stage.NextStage();
            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "5");
            Assert.True(PlayerSkillManager.Instance.GetPlayerSkill(5).IsSkillUnlocked());
            // A tap damage present is running when the restart comes.
            Present tapDamage = UnityEngine.Object.FindObjectOfType<Fairy>().presents.Find(p => p is TapDamagePresent);
            tapDamage.gameObject.SetActive(true);
            tapDamage.OpenPresent();
            Assert.True(PlayerSkillManager.Instance.TapDamagePresentFactor > 0);
            int level = game.Player.Level;
            // The expected count is taken from the same calculator before the restart, using the
            // level and stage as they are now.
            double amulets = Calculator.RestartGameAmuletCount(level, stage.StageNumber, ArtifactManager.Instance.amuletBonus);
            // This checks the count is not trivial, so the later equality checks on amulets mean
            // something.
            Assert.True(amulets >= 10);

            // The reset row offers the restart, not a price.
            game.Click("ShopAndSkillHUD", "ShowPlayerShop");
            Assert.Equal("Restart", game.TextAt("Canvas/Shops/PlayerShop/Scroller/Cell 8/actionButtonLabelText"));
            Assert.Null(game.TextAt("Canvas/Shops/PlayerShop/Scroller/Cell 8/actionButtonNextLevelCostText"));

            // Buying the reset skill asks first; the Back key closes the popup and nothing happens.
            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "8");
            // The popup shows the count in the default double formatting.
            Assert.Contains(amulets.ToString(), game.TextAt(RestartText));
            game.Game.Run("key Escape", System.Console.Out);
            Assert.Null(game.TextAt(RestartText));
            Assert.Equal(level, game.Player.Level);
            // Cancelling pays nothing; the game started with no amulets.
            Assert.Equal(0, game.Player.Amulets);

            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "8");
            game.Click("RestartGamePopup", "OnOkButtonClick");
            Assert.Equal(amulets, game.Player.Amulets);
            // Diamonds survive the restart, unlike coins, levels and skills.
            Assert.Equal(50, game.Player.GetJewels());
            Assert.Equal(0, game.Player.Coins);
            Assert.Equal(1, game.Player.Level);
            Assert.Equal(1, stage.StageNumber);
            Assert.False(PlayerSkillManager.Instance.GetPlayerSkill(5).IsSkillUnlocked());
            Assert.Equal(0, PlayerSkillManager.Instance.TapDamagePresentFactor);
            // Heroes go back to their seeded level.
            Assert.Equal("0", game.TextAt("Canvas/Shops/MiniHeroesShop/Scroller/Cell 0/miniHeroeLevelText"));
            // At 3 s the restart screen must still be up. Another 2.5 s makes 5.5 s, past the 5 s
            // it stays.
            game.Run(3f);
            Assert.Equal("Stage 1", game.TextAt("Canvas/HUD/StageHUD/stageText"));
            // The restart screen goes after 5 s.
            Assert.NotNull(PlayerLoop.Find("RestartScreen"));
            game.Run(2.5f);
            Assert.Null(PlayerLoop.Find("RestartScreen"));
            Assert.Equal(0, Debug.errorCount);
            game.Quit();

            // The restart was saved.
            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal(amulets, again.Player.Amulets);
            Assert.Equal(1, again.Player.Level);
            // PlayerSkillManager.Instance now belongs to the second fixture.
            Assert.False(PlayerSkillManager.Instance.GetPlayerSkill(5).IsSkillUnlocked());
            again.Quit();
        }

        [Fact]
        public void PauseStopsTapsAndTimersUntilResume()
        {
            GameFixture game = new GameFixture();
            Progress(game, 5);
            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "5");
            game.Click("PlayerSkillManager", "UseSkill", "5");
            PlayerSkill rage = PlayerSkillManager.Instance.GetPlayerSkill(5);
            // The remaining duration is captured to prove the pause freezes it.
            float left = rage.SkillDurationTimeInternal;
            string hp = game.TextAt(EnemyHP);
            string subStage = game.TextAt("Canvas/HUD/StageHUD/subStageText");

            game.Click("GameManager", "Pause");
            // A tap while paused must neither hurt the enemy nor advance the sub-stage.
            game.Tap();
            game.Run(3f);
            Assert.Equal(hp, game.TextAt(EnemyHP));
            Assert.Equal(subStage, game.TextAt("Canvas/HUD/StageHUD/subStageText"));
            Assert.Equal(left, rage.SkillDurationTimeInternal);

            game.Click("GameManager", "Resume");
            game.Tap();
            game.Run(3f);
            Assert.NotEqual(subStage, game.TextAt("Canvas/HUD/StageHUD/subStageText"));
            Assert.True(rage.SkillDurationTimeInternal < left);
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void GoingToTheBackgroundSavesAndTheNextStartContinues()
        {
            GameFixture game = new GameFixture();
            Progress(game, 1);
            UnityEngine.Object.FindObjectOfType<Stage>().NextStage();
            double coins = game.Player.Coins;

            // The save is checked straight after the pause signal, so it must be written
            // synchronously.
            PlayerLoop.SendApplicationPause(true);
            Assert.Equal(coins, StorageManager.Instance.DaoManager.PlayerDao.Load().coins);
            string hp = game.TextAt(EnemyHP);
            game.Tap();
            Assert.Equal(hp, game.TextAt(EnemyHP));
            PlayerLoop.SendApplicationPause(false);
            // Read before quit, because quit adds the session time to the total.
            float played = GameSessionData.Instance.CurrentTimePlayed;
            game.Quit();

            // The session's time is added to the total once, on quit.
            GameFixture again = new GameFixture(game.SaveFolder);
            // Float times are compared to 3 decimal places.
            Assert.Equal(played, GameSessionData.Instance.TotalTimePlayed, 3);
            Assert.Equal(coins, again.Player.Coins);
            // One hundred-level click from level 1 gives 101.
            Assert.Equal(101, again.Player.Level);
            Assert.Equal("Stage 2", again.TextAt("Canvas/HUD/StageHUD/stageText"));
            again.Quit();
        }

        [Fact]
        public void BackKeyClosesTheTopPopupElseAsksAndOkSavesAndQuits()
        {
            GameFixture game = new GameFixture();
            game.Player.AddCoins(1234);
            game.Click("ShopAndSkillHUD", "ShowHelperShop");
            Assert.NotNull(PlayerLoop.Find("HelperShop"));

            // The open shop is closed first; the next Back asks; cancel keeps playing.
            game.Game.Run("key Escape", System.Console.Out);
            Assert.Null(game.TextAt(ExitText));
            game.Game.Run("key Escape", System.Console.Out);
            Assert.Equal(com.garlator.util.languaje.LanguajeManager.Instance.GetText("exit.app"), game.TextAt(ExitText));
            game.Click("ExitPopup", "OnCancelButtonClick");
            Assert.Null(game.TextAt(ExitText));
            Assert.False(PlayerLoop.QuitRequested);

            game.Game.Run("key Escape", System.Console.Out);
            game.Click("ExitPopup", "OnOkButtonClick");
            Assert.True(PlayerLoop.QuitRequested);
            // Coins may have grown past 1234 while playing, so the later check uses >= and
            // compares with the value read here.
            double coins = game.Player.Coins;
            game.Quit();

            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal(coins, again.Player.Coins);
            Assert.True(coins >= 1234);
            again.Quit();
        }
    }
}
