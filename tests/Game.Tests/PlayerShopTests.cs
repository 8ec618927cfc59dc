using System.Collections.Generic;
using System.Linq;
using com.garlator;
using com.garlator.model.skill.player;
using Xunit;

namespace Game.Tests
{
    /// <summary>The player shop: hero levels, player skills, a skill's description, the hero's name.</summary>
    public class PlayerShopTests
    {
        /// <summary>
        /// Row 0 is the hero; the skills follow in rows 1 and up, on the same path format.
        /// </summary>
        private const string HeroCell = "PlayerShop/Scroller/Cell 0";

        private static string SkillCell(int index)
        {
            return "PlayerShop/Scroller/Cell " + index;
        }

        private static IEnumerable<string> Messages(GameFixture game)
        {
            return game.Game.Texts().Where(t => t.Key.Contains("MessageTextPooler")).Select(t => t.Value);
        }

        [Fact]
        public void TheHeroLevelsUpBuysAndUpgradesEachSkillShowsADescriptionAndIsRenamed()
        {
            GameFixture game = new GameFixture();
            game.Player.AddCoins(1e40);
            Assert.True(game.Click("ShopAndSkillHUD", "ShowPlayerShop"));

            Assert.True(game.Click(HeroCell, "OnActionButtonClick"));
            Assert.Equal(2, game.Player.Level);
            // 2 + 10 = 12, then 12 + 100 = 112.
            game.Click(HeroCell, "OnTenTimesButtonClick");
            Assert.Equal(12, game.Player.Level);
            game.Click(HeroCell, "OnHundredTimesButtonClick");
            Assert.Equal(112, game.Player.Level);
            // The multiplier button: x10, x100, then x1 again for the main button.
            game.Click("PlayerShop", "OnMultiplierClick");
            Assert.Equal("x10", game.TextAt("Canvas/Shops/PlayerShop/multiplierText"));
            game.Click(HeroCell, "OnActionButtonClick");
            Assert.Equal(122, game.Player.Level);
            game.Click("PlayerShop", "OnMultiplierClick");
            game.Click(HeroCell, "OnActionButtonClick");
            Assert.Equal(222, game.Player.Level);
            game.Click("PlayerShop", "OnMultiplierClick");
            game.Click(HeroCell, "OnActionButtonClick");
            Assert.Equal(223, game.Player.Level);
            // 223 + 4 × 100 = 623.
            for (int i = 0; i < 4; i++) game.Click(HeroCell, "OnHundredTimesButtonClick");
            Assert.Equal(623, game.Player.Level);

            // Rows 1-7 are the skills with levels (row 8, Reset, restarts the run).
            List<PlayerSkill> skills = PlayerSkillManager.Instance.GetPlayerSkills();
            // Row r shows skill r − 1 of the list; level 623 is at least the 200 that Critical
            // Strike needs.
            for (int row = 1; row <= 7; row++)
            {
                PlayerSkill skill = skills[row - 1];
                double coins = game.Player.Coins;
                // The first purchase is charged the base cost. The second is charged the
                // next-level cost, read before its click.
                double price = skill.SkillBaseCost;
                game.Click(SkillCell(row), "OnActionButtonClick");
                Assert.True(game.Player.HasSKill(skill.SkillId), skill.SkillName);
                Assert.Equal(1, skill.SkillLevel);
                // The tolerance is relative to a balance near 1e40.
                Assert.Equal(coins - price, game.Player.Coins, coins * 1e-12);

                coins = game.Player.Coins;
                price = skill.SkillNextLevelCost;
                game.Click(SkillCell(row), "OnActionButtonClick");
                Assert.Equal(2, skill.SkillLevel);
                Assert.Equal(coins - price, game.Player.Coins, coins * 1e-12);
            }

            // Row 3 is Critical Strike, which is also skill id 3 below.
            game.Click(SkillCell(3), "OnInfoButtonClick");
            Assert.Equal("Critical Strike", game.TextAt("Canvas/Panels/DescriptionPanel/PlayerSkillDescription/skillNameText"));
            game.Game.Run("key Escape", System.Console.Out);

            game.Click(HeroCell, "OnInfoButtonClick");
            Assert.Equal("Hero", game.TextAt("Canvas/Panels/DescriptionPanel/PlayerFullInfoPanel/playerNameText"));
            game.Click("PlayerFullInfoPanel", "ShowInputPanel");
            // set_NameEntered fills the input; the name only changes with ChangeName.
            game.Click("PlayerFullInfoPanel", "set_NameEntered", "Bob");
            game.Click("PlayerFullInfoPanel", "ChangeName");
            Assert.Equal("Bob", game.Player.PlayerName);
            Assert.Equal("Bob", game.TextAt("Canvas/Panels/DescriptionPanel/PlayerFullInfoPanel/playerNameText"));
            // The input panel closed after the change, so its button text is gone.
            Assert.DoesNotContain(game.Game.Texts(), t => t.Value == "Change name");
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();

            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal("Bob", again.Player.PlayerName);
            Assert.Equal(623, again.Player.Level);
            // Skill levels are saved too; the first skill was bought and upgraded to 2.
            Assert.Equal(2, PlayerSkillManager.Instance.GetPlayerSkills()[0].SkillLevel);
            again.Quit();
        }

        [Fact]
        public void TooLittleGoldOrLevelIsRefusedAndABoughtSkillWorksOnce()
        {
            GameFixture game = new GameFixture();
            game.Click("ShopAndSkillHUD", "ShowPlayerShop");

            // No gold: the hero stays at level 1.
            game.Click(HeroCell, "OnActionButtonClick");
            Assert.Equal(1, game.Player.Level);

            // Mega Hit unlocks at level 50: refused with the level message, nothing is charged.
            game.Player.AddCoins(1e9);
            // Mega Hit is id 1 in row 1, and level 1 is below its 50.
            PlayerSkill megaHit = PlayerSkillManager.Instance.GetPlayerSkill(1);
            game.Click(SkillCell(1), "OnActionButtonClick");
            Assert.False(game.Player.HasSKill(1));
            Assert.False(megaHit.IsSkillUnlocked());
            // The balance is still exactly 1e9, so the refused purchase was not charged.
            Assert.Equal(1e9, game.Player.Coins);
            Assert.Contains("Your level is too low for Mega Hit", Messages(game));

            // Critical Strike (level 200): bought, then used, it raises the critical chance by
            // its factor once.
            game.Click(HeroCell, "OnHundredTimesButtonClick");
            game.Click(HeroCell, "OnHundredTimesButtonClick");
            // 1 + 100 + 100 = 201, just above Critical Strike's level 200.
            Assert.Equal(201, game.Player.Level);
            game.Click(SkillCell(3), "OnActionButtonClick");
            Assert.True(game.Player.HasSKill(3));
            double chance = game.Player.CriticalHitChance;
            PlayerSkill critical = PlayerSkillManager.Instance.GetPlayerSkill(3);
            // UseSkill takes the skill id as a string argument.
            Assert.True(game.Click("PlayerSkillManager", "UseSkill", "3"));
            Assert.True(critical.GetSkillFactor() > 0);
            // Compared to 9 decimal places; the chance rises by the factor only once.
            Assert.Equal(chance + critical.GetSkillFactor(), game.Player.CriticalHitChance, 9);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
