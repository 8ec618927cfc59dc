using com.garlator;
using com.garlator.model.shop;
using com.garlator.model.stage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shop buttons appear as the stage, the hero's level and the amulets allow; the
    /// "something to buy" alerts on them; the gifts of a shop's first visit.
    /// </summary>
    public class ShopButtonTests
    {
        private static bool Shown(ScrolledShop shop)
        {
            return shop.shopButton.interactable && shop.shopButton.GetComponent<CanvasGroup>().alpha == 1f;
        }

        private static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        [Fact]
        public void ShopButtonsAppearWithTheStageTheLevelAndTheFirstAmulet()
        {
            GameFixture game = new GameFixture();
            Stage stage = Find<Stage>();
            ScrolledShop player = Find<PlayerShopScrolled>();
            ScrolledShop heroes = Find<MiniHeroesShopScrolled>();
            ScrolledShop helpers = Find<HelperShopScrolled>();
            ScrolledShop artifacts = Find<ArtifactShopScrolled>();
            ScrolledShop potions = Find<PotionShopScrolled>();
            // (The weapon shop opens from the heroes shop; its own button is never set up.)
            ScrolledShop[] all = { player, heroes, helpers, artifacts, potions };
            foreach (ScrolledShop shop in all) Assert.False(Shown(shop), shop.name);

            stage.NextStage();
            Assert.True(Shown(player));
            Assert.False(Shown(heroes));
            while (stage.StageNumber < 4) stage.NextStage();
            Assert.False(Shown(heroes));
            stage.NextStage();
            Assert.True(Shown(heroes));
            Assert.False(Shown(helpers));
            while (stage.StageNumber < 15) stage.NextStage();
            Assert.True(Shown(helpers));
            Assert.False(Shown(artifacts));

            // The first amulet that drops shows the artifact shop before its stage.
            Assert.True(game.Click("GameManager", "SpawnAmulets", "1"));
            Assert.True(Shown(artifacts));

            // Potions at hero level 75.
            Assert.False(Shown(potions));
            game.Player.AddCoins(1e7);
            game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            Assert.True(game.Player.Level >= 75);
            Assert.True(Shown(potions));
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void AlertsFollowWhatCanBeBoughtAndFirstVisitsGiveOnce()
        {
            GameFixture game = new GameFixture();
            ShopAndSkillHUD hud = Find<ShopAndSkillHUD>();
            Assert.False(hud.artifactShopAlertIcon.enabled);
            Assert.False(hud.miniHeroesShopAlertIcon.enabled);
            Assert.False(hud.playerShopAlertIcon.enabled);

            // One amulet buys the first artifact; 50 gold hires the first hero.
            game.Player.AddAmulets(1);
            game.Player.AddCoins(50);
            game.Run(0.1f);
            Assert.True(hud.artifactShopAlertIcon.enabled);
            Assert.True(hud.miniHeroesShopAlertIcon.enabled);
            Assert.False(hud.playerShopAlertIcon.enabled);

            // A player skill is there to learn once the hero reaches its level and its price.
            game.Player.AddCoins(1e7);
            game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            game.Run(0.1f);
            Assert.True(hud.playerShopAlertIcon.enabled);

            // Spent: the alert goes.
            game.Click("ShopAndSkillHUD", "ShowArtifactShop");
            game.Click("ArtifactShop", "BuyNextArtifact");
            game.Run(0.1f);
            Assert.Equal(0, game.Player.Amulets);
            Assert.False(hud.artifactShopAlertIcon.enabled);

            // First visits: the artifact shop gave nothing (there was an amulet), the helper shop
            // gives 100 diamonds and the heroes shop the first hero's price, each only once.
            double coins = game.Player.Coins;
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            Assert.Equal(coins + 50, game.Player.Coins);
            game.Click("ShopAndSkillHUD", "ShowHelperShop");
            Assert.Equal(100, game.Player.Jewels);
            game.Click("ShopAndSkillHUD", "HideHelperShop");
            game.Click("ShopAndSkillHUD", "ShowHelperShop");
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            game.Click("ShopAndSkillHUD", "ShowArtifactShop");
            Assert.Equal(100, game.Player.Jewels);
            Assert.Equal(coins + 50, game.Player.Coins);
            Assert.Equal(0, game.Player.Amulets);
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }
    }
}
