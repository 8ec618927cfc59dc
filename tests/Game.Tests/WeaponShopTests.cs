/*
 * Drives the game through a fixture that invokes named handlers on scene objects, then checks
 * weapon state and on-screen texts. The single test runs in a fixed order: hire and upgrade one
 * weapon to its cap, open its details, then fire the weapon reward, whose check relies on that
 * weapon already being capped.
 */
using System.Linq;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using Xunit;

namespace Game.Tests
{
    /// <summary>The weapons list: hire and upgrade from a tile, the weapon reward, a weapon's details.</summary>
    public class WeaponShopTests
    {
        private const string FirstTile = "WeaponShop/Scroller/Cell 0/Weapon0";

        private static int LevelsOfAllWeapons()
        {
            // Locked weapons count as 0 whatever Level holds, so a weapon newly unlocked at level
            // 1 also adds one.
            return MiniHeroesWeaponManager.Instance.weaponScripts.Sum(w => w.IsUnlocked() ? w.Level : 0);
        }

        [Fact]
        public void AWeaponIsHiredAndUpgradedFromItsTileRewardedAndShown()
        {
            GameFixture game = new GameFixture();
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            Assert.True(game.Click("MiniHeroesShop", "OnViewAllWeaponsButtonClicked"));
            MiniHeroeWeapon sword = MiniHeroesWeaponManager.Instance.GetMiniHeroeWeapon(1);

            // The first click on the tile hires the weapon; later clicks on the same handler
            // upgrade it.
            Assert.True(game.Click(FirstTile, "OnActionButtonClick"));
            Assert.True(sword.IsUnlocked());
            Assert.Equal(1, sword.Level);
            game.Click(FirstTile, "OnActionButtonClick");
            Assert.Equal(2, sword.Level);
            Assert.Equal("Lv2", game.TextAt("Canvas/Shops/" + FirstTile + "/weaponLevelText"));
            Assert.Equal(1.0, sword.GetDamage(), 9);

            // Up to the cap of 10 levels, then the tile changes nothing.
            for (int i = 0; i < 9; i++) game.Click(FirstTile, "OnActionButtonClick");
            // Nine clicks from level 2 would reach 11 without a cap, so level 10 here shows the
            // last click was refused.
            Assert.Equal(10, sword.Level);
            Assert.True(sword.IsAtMaxLevel());

            game.Click(FirstTile, "OnInfoButtonClick");
            Assert.Equal("10", game.TextAt("Canvas/Panels/DescriptionPanel/WeaponFullInfoPanel/weaponLevel"));
            Assert.Equal("Sword", game.TextAt("Canvas/Panels/DescriptionPanel/WeaponFullInfoPanel/weaponName"));
            Assert.Equal("Ava", game.TextAt("Canvas/Panels/DescriptionPanel/WeaponFullInfoPanel/heroeName"));
            Assert.True(sword.WeaponViewed);
            game.Game.Run("key Escape", System.Console.Out);

            // The reward (no hero item left to give): one weapon that is not at the cap gains a level.
            int levels = LevelsOfAllWeapons();
            Assert.True(game.Click("GameManager", "OnDailyDungeonItemReward"));
            Assert.Equal(levels + 1, LevelsOfAllWeapons());
            // The sword is already capped, so the one extra level must come from another weapon.
            Assert.Equal(10, sword.Level);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
