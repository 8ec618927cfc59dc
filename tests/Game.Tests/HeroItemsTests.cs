using System.Collections.Generic;
using System.Linq;
using com.garlator.model.item.miniheroe;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using Xunit;

namespace Game.Tests
{
    /// <summary>Hero items (bought with gold, equipped, removed, upgraded with platinum) and the team strategy.</summary>
    public class HeroItemsTests
    {
        /// <summary>
        /// Relative to MiniHeroeFullInfoPanel; TextAt needs the full path, as in the asserts below.
        /// </summary>
        private const string ItemCell = "ItemList/Scroller/Cell 0";

        private static MiniHeroe Hero(int id)
        {
            return MiniHeroesManager.Instance.GetMiniHeroe(id);
        }

        /// <summary>
        /// Floating messages are any texts whose path contains MessageTextPooler, wherever they
        /// sit.
        /// </summary>
        private static IEnumerable<string> Messages(GameFixture game)
        {
            return game.Game.Texts().Where(t => t.Key.Contains("MessageTextPooler")).Select(t => t.Value);
        }

        private static void OpenHero(GameFixture game, int row)
        {
            game.Click("MiniHeroesShop/Scroller/Cell " + row, "OnInfoButtonClick");
            // Half a second is run after opening, before the panel's rows are read or clicked.
            game.Run(0.5f);
        }

        private static void ChooseStrategy(GameFixture game, int option)
        {
            // set_value only changes the dropdown. The handler is then called with the dropdown's
            // name, and only that call is asserted.
            game.Click("itemStrategyDropdown", "set_value", option.ToString());
            Assert.True(game.Click("InGameHUD", "DropdownValueChangedHandler", "itemStrategyDropdown"));
        }

        [Fact]
        public void AnItemIsBoughtEquippedRemovedAndUpgradedAndTheStrategyEquipsTheTeam()
        {
            GameFixture game = new GameFixture();
            game.Player.AddCoins(1000);
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            // From the 1000 coins, rows 0 and 1 hire heroes 1 and 2.
            game.Click("MiniHeroesShop/Scroller/Cell 0", "OnActionButtonClick");
            game.Click("MiniHeroesShop/Scroller/Cell 1", "OnActionButtonClick");
            MiniHeroe ava = Hero(1);

            OpenHero(game, 0);
            Assert.Equal("Gem - Level 1", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeFullInfoPanel/ItemList/Scroller/Cell 0/itemName"));
            Assert.Equal("Level up +2%", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeFullInfoPanel/" + ItemCell + "/actionButtonFactorText"));
            MiniHeroeItem gem = ava.FindItemById(1);
            double coins = game.Player.Coins;
            // On a locked item this button buys it with gold; on an unlocked one it buys a level
            // with platinum coins.
            game.Click(ItemCell, "OnButtonClicked");
            Assert.True(gem.IsUnlocked);
            Assert.Equal(coins - gem.MiniheroeItemCost, game.Player.Coins);

            double damage = ava.GetDamage();
            // The image button toggles equipping, so the second click below unequips.
            game.Click(ItemCell, "OnImageButtonClicked");
            Assert.True(gem.IsEquipped);
            // The tolerance is relative, a billionth of the damage.
            Assert.Equal(damage * (1 + gem.MiniheroeItemFactor), ava.GetDamage(), damage * 1e-9);
            game.Click(ItemCell, "OnImageButtonClicked");
            Assert.False(gem.IsEquipped);
            Assert.Equal(damage, ava.GetDamage(), damage * 1e-9);

            // No platinum coins: refused with the message; one coin buys a level.
            game.Click(ItemCell, "OnButtonClicked");
            Assert.Equal(1, gem.MiniheroeItemLevel);
            Assert.Contains("Not enough platinum coins", Messages(game));
            // Exactly the next level's cost is added, so the balance is 0 after the upgrade.
            game.Player.AddPlatinumCoins(gem.ItemNextLevelCost());
            game.Click(ItemCell, "OnButtonClicked");
            Assert.Equal(2, gem.MiniheroeItemLevel);
            Assert.Equal(0d, game.Player.PlatinumCoins);
            // Escape closes this hero's panel before the other hero's panel is opened.
            game.Game.Run("key Escape", System.Console.Out);

            OpenHero(game, 1);
            game.Click(ItemCell, "OnButtonClicked");
            MiniHeroeItem bramGem = Hero(2).FindItemById(3);
            Assert.True(bramGem.IsUnlocked);
            game.Game.Run("key Escape", System.Console.Out);
            Assert.True(MiniHeroeItemLoader.Instance.CanShowStrategyPanel());

            // The options: normal, attack rate, damage, shield, cooldown.
            ChooseStrategy(game, 2);
            Assert.True(gem.IsEquipped && bramGem.IsEquipped);
            Assert.Contains("Strategy Damage", Messages(game));
            ChooseStrategy(game, 3);
            Assert.Contains("Strategy Shield", Messages(game));
            ChooseStrategy(game, 4);
            Assert.Contains("Strategy Cooldown", Messages(game));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
