using com.garlator.model.artifact;
using com.garlator.model.shop;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The artifact shop, paid in amulets: buy the next, upgrade one, see it, sell it for diamonds.</summary>
    public class ArtifactShopTests
    {
        /// <summary>
        /// Prefix for full paths under the canvas, as TextAt takes them; Click is given the shorter
        /// object paths.
        /// </summary>
        private const string Shop = "Canvas/Shops/ArtifactShop/";

        [Fact]
        public void ArtifactsAreBoughtUpgradedShownAndSoldFromTheShop()
        {
            GameFixture game = new GameFixture();
            ArtifactManager manager = ArtifactManager.Instance;

            // The first visit gives the amulet the first artifact costs.
            Assert.Equal(0, game.Player.Amulets);
            Assert.True(game.Click("ShopAndSkillHUD", "ShowArtifactShop"));
            Assert.Equal(1, game.Player.Amulets);
            Assert.True(game.Click("ArtifactShop", "BuyNextArtifact"));
            Assert.Equal(0, game.Player.Amulets);
            // Assert.Single also returns the one element, so `first` is the artifact just bought.
            Artifact first = Assert.Single(manager.artifactBuyedScripts);
            Assert.True(first.IsArtifactUnlocked());
            Assert.NotNull(game.TextAt(Shop + "Scroller/Cell 0/artifactNameText"));

            // Two more (3 and 7 amulets).
            game.Player.AddAmulets(100);
            game.Click("ArtifactShop", "BuyNextArtifact");
            game.Click("ArtifactShop", "BuyNextArtifact");
            Assert.Equal(3, manager.artifactBuyedScripts.Count);
            // 100 added to 0 amulets, less the 3 and 7 paid for the second and third artifacts,
            // leaves 90.
            Assert.Equal(90, game.Player.Amulets);

            // Upgrade the first row.
            double upgradeCost = first.ArtifactNextLevelCost;
            // upgradeCost was read before this click, so the check uses the price of the level
            // being bought.
            Assert.True(game.Click("ArtifactShop/Scroller/Cell 0", "OnActionButtonClick"));
            Assert.Equal(1, first.ArtifactLevel);
            Assert.Equal(90 - upgradeCost, game.Player.Amulets);
            Assert.Equal("1", game.TextAt(Shop + "Scroller/Cell 0/artifactLevelText"));
            // Its factors at level 1 (the first is tap damage) go to the totals.
            Assert.Equal(0.1, manager.tapDamageMultiplier, 6);
            // 0.3 matches the "+30% all damage" shown for level 1 in the details; the third
            // argument is the number of decimal places compared.
            Assert.Equal(0.3, manager.allDamageFactor, 6);

            // Details, then sell it: diamonds paid, amulets back.
            Assert.True(game.Click("ArtifactShop/Scroller/Cell 0", "OnInfoButtonClick"));
            Assert.Equal("Level 1", game.TextAt("Canvas/Panels/DescriptionPanel/ArtifactFullInfoPanel/artifactLevel"));
            Assert.Equal("+10% tap damage / +30% all damage", game.TextAt("Canvas/Panels/DescriptionPanel/ArtifactFullInfoPanel/artifactCurrentLevelFactors"));
            game.Player.AddJewels(500);
            // Both sell values and the amulet balance are read before the sale, since selling
            // resets the artifact.
            double sellCost = first.GetArtifactSellCost();
            double sellValue = first.GetArtifactSellValue();
            double amulets = game.Player.Amulets;
            Assert.True(game.Click("ArtifactFullInfoPanel", "OnSellArtifactButtonClicked"));
            // Selling takes two steps: the panel's button opens a popup, and only its OK completes
            // the sale.
            Assert.True(game.Click("SellArtifactPopup", "OnOkButtonClick"));
            Assert.Equal(500 - sellCost, game.Player.Jewels);
            Assert.Equal(amulets + sellValue, game.Player.Amulets);
            Assert.False(first.IsArtifactUnlocked());
            Assert.Equal(2, manager.artifactBuyedScripts.Count);
            // The sold artifact was the only one giving tap damage, so its 0.1 leaves the total
            // and nothing remains.
            Assert.Equal(0, manager.tapDamageMultiplier);
            Assert.Null(PlayerLoop.Find("ArtifactFullInfoPanel"));
            Assert.Equal(0, Debug.errorCount);

            // The two kept artifacts come back on the next start.
            int kept = manager.artifactBuyedScripts[0].ArtifactId;
            // The kept id is read before Quit. After the restart the manager is reached again
            // through ArtifactManager.Instance, not through the reference held above.
            game.Quit();
            // Starting on the same save folder is what loads the state saved at Quit.
            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal(2, ArtifactManager.Instance.artifactBuyedScripts.Count);
            Assert.True(ArtifactManager.Instance.GetArtifactScript(kept).IsArtifactUnlocked());
            Assert.False(ArtifactManager.Instance.GetArtifactScript(first.ArtifactId).IsArtifactUnlocked());
            again.Quit();
        }

        [Fact]
        public void PricesFollowTheOwnedCountAndShortAmuletsOrDiamondsAreRefused()
        {
            GameFixture game = new GameFixture();
            ArtifactManager manager = ArtifactManager.Instance;
            // The shop component is fetched to read whether the buy button is interactable.
            ArtifactShopScrolled shop = UnityEngine.Object.FindObjectOfType<ArtifactShopScrolled>();
            game.Click("ShopAndSkillHUD", "ShowArtifactShop");
            game.Click("ArtifactShop", "BuyNextArtifact");
            Artifact first = manager.artifactBuyedScripts[0];

            // No amulets left: the buy button is off and neither buying nor upgrading takes place.
            Assert.Equal("3.00", game.TextAt(Shop + "nextArtifactCostText"));
            // The balance is 0 and the next artifact costs 3, so the button is off.
            Assert.False(shop.buyArtifactButton.interactable);
            // These clicks are made even though they should be refused; the asserts below check
            // that no artifact, level or amulet changed.
            game.Click("ArtifactShop", "BuyNextArtifact");
            game.Click("ArtifactShop/Scroller/Cell 0", "OnActionButtonClick");
            Assert.Single(manager.artifactBuyedScripts);
            Assert.Equal(0, first.ArtifactLevel);
            Assert.Equal(0, game.Player.Amulets);

            // floor((n + 1) * 1.35^(n + 1)) for n owned: 3, 7, 13, 22.
            game.Player.AddAmulets(3 + 7 + 13);
            // Time is run after adding amulets and before the button is checked.
            game.Run(0.1f);
            Assert.True(shop.buyArtifactButton.interactable);
            game.Click("ArtifactShop", "BuyNextArtifact");
            Assert.Equal("7.00", game.TextAt(Shop + "nextArtifactCostText"));
            game.Click("ArtifactShop", "BuyNextArtifact");
            Assert.Equal("13.00", game.TextAt(Shop + "nextArtifactCostText"));
            game.Click("ArtifactShop", "BuyNextArtifact");
            Assert.Equal("22.00", game.TextAt(Shop + "nextArtifactCostText"));
            // The 3 + 7 + 13 = 23 amulets added pay for the three buys exactly, so nothing is left
            // for the next one at 22. For n = 3: floor(4 × 1.35^4) = floor(13.29) = 13.
            Assert.Equal(0, game.Player.Amulets);
            Assert.Equal(4, manager.artifactBuyedScripts.Count);

            // Selling costs diamonds: without them the buy-diamonds popup opens and nothing is sold.
            game.Click("ArtifactShop/Scroller/Cell 0", "OnInfoButtonClick");
            // No diamonds were added in this test, so the sale is refused.
            game.Click("ArtifactFullInfoPanel", "OnSellArtifactButtonClicked");
            Assert.Equal("Not enough diamonds. Get more?", game.TextAt("Canvas/Panels/BuyDiamondsPopup/popup/popupMessage"));
            Assert.True(first.IsArtifactUnlocked());
            Assert.Equal(4, manager.artifactBuyedScripts.Count);
            Assert.Equal(0, game.Player.Amulets);
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }
    }
}
