using Xunit;

namespace Game.Tests
{
    /// <summary>The start: play the battle by tapping, quit, start again on the same save.</summary>
    public class StartTests
    {
        [Fact]
        public void TappingKillsAnEnemyAndTheGoldIsSavedOnQuit()
        {
            GameFixture game = new GameFixture();
            double coinsBefore = game.Player.Coins;
            string subStageBefore = game.TextAt("Canvas/HUD/StageHUD/subStageText");

            // At most 60 taps, 0.5 s apart (30 s in all). The loop stops once any gold is
            // credited.
            for (int i = 0; i < 60 && game.Player.Coins <= coinsBefore; i++)
            {
                game.Tap();
                game.Run(0.5f);
            }
            // The coins fly to the bag and are credited there.
            game.Run(5f);

            // The 5 s wait above lets every flying coin land before the total is read.
            double coins = game.Player.Coins;
            Assert.True(coins > coinsBefore, "no gold after tapping");
            Assert.NotEqual(subStageBefore, game.TextAt("Canvas/HUD/StageHUD/subStageText"));
            // The HUD text is kept so the restarted game must render the same amount in the same
            // format.
            string coinText = game.TextAt("Canvas/HUD/CoinHUD/currencyText");
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();

            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal(coins, again.Player.Coins);
            Assert.Equal(coinText, again.TextAt("Canvas/HUD/CoinHUD/currencyText"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            again.Quit();
        }
    }
}
