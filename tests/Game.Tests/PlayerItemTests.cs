using System.Collections.Generic;
using com.garlator;
using com.garlator.model.item;
using com.garlator.model.manager;
using com.garlator.model.stage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player's items in the hero's info panel: bought with diamonds, equipped and removed one
    /// per slot, unlocked by the stage reached and by restarts.
    /// </summary>
    public class PlayerItemTests
    {
        private const string Items = "Canvas/Panels/DescriptionPanel/PlayerFullInfoPanel/ItemHUD/";

        /// <summary>Opens the hero's info panel from the player shop and shows the armor tab.</summary>
        private static void OpenArmorTab(GameFixture game)
        {
            Assert.True(game.Click("ShopAndSkillHUD", "ShowPlayerShop"));
            Assert.True(game.Click("PlayerShop/Scroller/Cell 0", "OnInfoButtonClick"));
            Assert.True(game.Click("ItemHUD", "OnArmorButtonClicked"));
        }

        [Fact]
        public void AnArmorIsBoughtWithDiamondsEquippedAndRemoved()
        {
            GameFixture game = new GameFixture();
            List<Item> armor = ItemManager.Instance.armorItems;
            OpenArmorTab(game);
            // Row 1: Iron Armor, 150 diamonds, +25% tap damage; row 0 comes at stage 25.
            Assert.Equal("Iron Armor", game.TextAt(Items + "Scroller/Cell 1/itemNameText"));
            Assert.Equal("Buy", game.TextAt(Items + "Scroller/Cell 1/actionButtonLabelText"));

            game.Player.AddJewels(1000);
            game.Run(0.1f);
            Assert.True(game.Click("ItemHUD/Scroller/Cell 1", "OnActionButtonClick"));
            Assert.Equal(850, game.Player.Jewels);
            Assert.True(armor[1].ItemUnlocked);
            Assert.False(armor[1].ItemEquiped);
            Assert.Equal("Equip", game.TextAt(Items + "Scroller/Cell 1/actionButtonLabelText"));

            game.Click("ItemHUD/Scroller/Cell 1", "OnActionButtonClick");
            Assert.True(armor[1].ItemEquiped);
            Assert.Equal(0.25, MiniHeroesManager.Instance.ItemTapDamageFactor, 6);
            Assert.Equal("+25% Tap damage", game.TextAt(Items + "factorText"));
            Assert.Equal("Remove", game.TextAt(Items + "Scroller/Cell 1/actionButtonLabelText"));

            game.Click("ItemHUD/Scroller/Cell 1", "OnActionButtonClick");
            Assert.False(armor[1].ItemEquiped);
            Assert.Equal(0, MiniHeroesManager.Instance.ItemTapDamageFactor, 6);
            Assert.Equal(850, game.Player.Jewels);
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void ItemsUnlockAtTheirStageOrRestartsAndDiamondItemsNeedTheDiamonds()
        {
            GameFixture game = new GameFixture();
            ItemManager items = ItemManager.Instance;
            List<Item>[] slots = { items.hairItems, items.armorItems, items.spiritItems, items.attackItems, items.auraItems };
            OpenArmorTab(game);

            // Too few diamonds: the buy-diamonds popup, the item stays locked. A locked stage item does nothing.
            game.Player.AddJewels(149);
            game.Run(0.1f);
            game.Click("ItemHUD/Scroller/Cell 1", "OnActionButtonClick");
            Assert.Equal("Not enough diamonds", game.TextAt("Canvas/Panels/BuyDiamondsPopup/popup/popupMessage"));
            game.Click("ItemHUD/Scroller/Cell 0", "OnActionButtonClick");
            Assert.Equal(149, game.Player.Jewels);
            Assert.False(items.armorItems[0].ItemUnlocked);
            Assert.False(items.armorItems[1].ItemUnlocked);

            // Stage items come at stage 25, not before; one per slot.
            Stage stage = UnityEngine.Object.FindObjectOfType<Stage>();
            while (stage.StageNumber < 24) stage.NextStage();
            foreach (List<Item> slot in slots) Assert.False(slot[0].ItemUnlocked);
            stage.NextStage();
            foreach (List<Item> slot in slots)
            {
                Assert.True(slot[0].ItemUnlocked);
                Assert.False(slot[1].ItemUnlocked);
                Assert.False(slot[2].ItemUnlocked);
            }

            // Restart items need 5 restart points.
            items.Restart(4);
            foreach (List<Item> slot in slots) Assert.False(slot[2].ItemUnlocked);
            items.Restart(5);
            foreach (List<Item> slot in slots)
            {
                Assert.True(slot[2].ItemUnlocked);
                Assert.False(slot[1].ItemUnlocked);
            }
            // Leather Armor (+10% tap damage) is equipped, then the restart armor takes its slot.
            game.Click("ItemHUD/Scroller/Cell 0", "OnActionButtonClick");
            Assert.True(items.armorItems[0].ItemEquiped);
            Assert.Equal(0.1, MiniHeroesManager.Instance.ItemTapDamageFactor, 6);
            game.Click("ItemHUD/Scroller/Cell 2", "OnActionButtonClick");
            Assert.True(items.armorItems[2].ItemEquiped);
            Assert.False(items.armorItems[0].ItemEquiped);
            Assert.Equal(0, Debug.errorCount);

            // Unlocked items are kept on the next start.
            game.Quit();
            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.True(ItemManager.Instance.armorItems[0].ItemUnlocked);
            Assert.True(ItemManager.Instance.armorItems[2].ItemUnlocked);
            Assert.False(ItemManager.Instance.armorItems[1].ItemUnlocked);
            again.Quit();
        }
    }
}
