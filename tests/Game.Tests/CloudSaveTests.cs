using com.garlator;
using Xunit;

namespace Game.Tests
{
    /// <summary>Save the game to the cloud (the Google Play saved game) and restore it.</summary>
    public class CloudSaveTests
    {
        [Fact]
        public void RestoringTheCloudSaveReloadsTheSceneWithTheSavedGame()
        {
            GameFixture game = new GameFixture();
            // Coins not saved locally yet: the saved-game picker sends the game to the background, which saves,
            // so the cloud copy holds the game as it is on screen.
            game.Player.AddCoins(1234);
            game.Click("OptionPanel", "SaveGame");
            game.Run(1f);

            game.Player.AddCoins(5000);
            GameManager before = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
            game.Click("OptionPanel", "RestoreGame");
            game.Run(3f);

            GameManager after = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
            Assert.NotSame(before, after);
            Assert.Equal(1234, game.Player.Coins);
            Assert.Equal("1.23k", game.TextAt("Canvas/HUD/CoinHUD/currencyText"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
