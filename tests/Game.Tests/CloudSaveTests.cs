using System.IO;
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
            Assert.Equal("Gold", game.TextAt("Canvas/Panels/OptionPanel/RestoreGamePopup/goldLabel"));
            game.Player.AddCoins(1234);
            // The game saves locally when it goes to the background (as it does when the saved-game picker opens).
            game.Click("GameManager", "SaveGame");
            game.Click("OptionPanel", "SaveGame");
            game.Run(1f);
            Assert.True(File.Exists(System.IO.Path.Combine(game.SaveFolder, "savedgames", "Save.bin")), "nothing saved to the cloud");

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
