using com.garlator;
using com.garlator.model.helper;
using com.garlator.model.manager;
using com.garlator.model.skill.player;
using com.garlator.model.stage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The helpers shop: each helper is used from the player's stock or paid in diamonds
    /// (rows: 0 kill the enemy, 1 gold, 2 reset the skills, 3 shield the heroes).
    /// </summary>
    public class HelperShopTests
    {
        private const string CantUse = "You cannot use this helper now";

        private static bool Use(GameFixture game, int row)
        {
            return game.Click("HelperShop/Scroller/Cell " + row, "OnActionButtonClick");
        }

        private static bool MessageShown(string text)
        {
            foreach (FadingMessage message in MessageTextPoolerScript.instance.messages)
            {
                if (message.fadePanel.activeSelf && message.fadeText.text == text) return true;
            }
            return false;
        }

        [Fact]
        public void EachHelperIsUsedFromStockOrForDiamonds()
        {
            GameFixture game = new GameFixture();
            Stage stage = UnityEngine.Object.FindObjectOfType<Stage>();
            // The first visit gives 100 diamonds.
            Assert.True(game.Click("ShopAndSkillHUD", "ShowHelperShop"));
            Assert.Equal(100, game.Player.Jewels);

            // Gold from stock: two bags, one used, one left; the stage's base coins x 100 fly in.
            game.Player.AddHelper(HelperManager.GOLD_HELPER_NAME, 2);
            double gold = stage.BaseCoins * 100;
            Assert.True(Use(game, 1));
            game.Run(5f);
            Assert.Equal(gold, game.Player.Coins, 6);
            Assert.Equal(1, game.Player.GetPlayerHelperCount(typeof(GoldHelper)));
            Assert.Equal(100, game.Player.Jewels);

            // Kill the enemy for 100 diamonds: the next enemy of the stage comes.
            Assert.Equal("1 / 10", game.TextAt("Canvas/HUD/StageHUD/subStageText"));
            Use(game, 0);
            game.Run(2f);
            Assert.Equal(0, game.Player.Jewels);
            Assert.Equal("2 / 10", game.TextAt("Canvas/HUD/StageHUD/subStageText"));

            // Shield the heroes for 50 diamonds, once a hero is hired; a second shield is refused.
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            game.Click("MiniHeroesShop/Scroller/Cell 0", "OnActionButtonClick");
            Assert.False(MiniHeroesManager.Instance.IsAllMiniHeroesShielded());
            game.Player.AddJewels(100);
            game.Click("ShopAndSkillHUD", "ShowHelperShop");
            Use(game, 3);
            game.Run(0.5f);
            Assert.True(MiniHeroesManager.Instance.IsAllMiniHeroesShielded());
            Assert.Equal(50, game.Player.Jewels);
            Use(game, 3);
            Assert.Equal(50, game.Player.Jewels);
            Assert.True(MessageShown(CantUse));

            // Reset the skills: 25 + level diamonds for each reloading skill.
            game.Player.AddCoins(1e7);
            game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            PlayerSkillManager skills = PlayerSkillManager.Instance;
            skills.BuyOrUpgradePlayerSkill(1);
            PlayerSkill megaHit = skills.playerSkills[0];
            Assert.True(game.Click("PlayerSkillManager", "UseSkill", "1"));
            for (int i = 0; i < 60 && !megaHit.IsSkillReloading(); i++) game.Run(0.5f);
            Assert.True(megaHit.IsSkillReloading());
            game.Player.RemoveJewels(50 - 26);
            Assert.Equal(26, game.Player.Jewels);
            game.Run(0.1f);
            Use(game, 2);
            game.Run(0.5f);
            Assert.False(megaHit.IsSkillReloading());
            Assert.Equal(0, game.Player.Jewels);
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void AHelperWithoutStockNeedsItsDiamondsAndItsMoment()
        {
            GameFixture game = new GameFixture();
            game.Click("ShopAndSkillHUD", "ShowHelperShop");
            game.Player.RemoveJewels(game.Player.Jewels);

            // Too few diamonds for a gold bag: the buy-diamonds popup, no gold.
            game.Player.AddJewels(99);
            Use(game, 1);
            game.Run(2f);
            Assert.Equal("Not enough diamonds", game.TextAt("Canvas/Panels/BuyDiamondsPopup/popupMessage"));
            Assert.Equal(99, game.Player.Jewels);
            Assert.Equal(0, game.Player.Coins);

            // No skill reloading: the reset is worth nothing and can't be used; no hero: no shield.
            Use(game, 2);
            Assert.True(MessageShown(CantUse));
            Use(game, 3);
            Assert.Equal(99, game.Player.Jewels);

            // From stock, a refused use keeps the stock.
            game.Player.AddHelper(HelperManager.SHIELD_HELPER_NAME, 1);
            Use(game, 3);
            Assert.Equal(1, game.Player.GetPlayerHelperCount(typeof(ShieldHelper)));
            Assert.Equal(99, game.Player.Jewels);
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }
    }
}
