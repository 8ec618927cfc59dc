using System.Collections.Generic;
using System.Linq;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.model.skill.miniheroe;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mini heroes shop: hire, level up, evolve, skills, details, death and revival.</summary>
    public class MiniHeroesShopTests
    {
        private static string HeroCell(int index)
        {
            return "MiniHeroesShop/Scroller/Cell " + index;
        }

        private static string Percent(int index)
        {
            return "Canvas/Shops/" + HeroCell(index) + "/attibutesPanel/miniHeroePercentDamageText";
        }

        private static MiniHeroe Hero(int id)
        {
            return MiniHeroesManager.Instance.GetMiniHeroe(id);
        }

        /// <summary>Records the "hired" events of the heroes manager.</summary>
        private class HiredEvents : IMiniHeroesManager
        {
            public readonly List<int> Hired = new List<int>();
            public void OnMiniHeroeHired(int miniheroeId) { Hired.Add(miniheroeId); }
            public void OnMiniHeroeUpgraded(int miniheroeId) { }
            public void OnMiniHeroeEvolved(int miniheroeId) { }
            public void OnMiniHeroeKilled(int miniheroeId) { }
            public void OnMiniHeroeRevived(int miniheroeId) { }
            public void OnAllMiniHeroesHired() { }
        }

        [Fact]
        public void HeroesAreHiredLevelledEvolvedGivenSkillsAndRevived()
        {
            GameFixture game = new GameFixture();
            // The first visit gives the first hero's price.
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            Assert.True(game.Click(HeroCell(0), "OnActionButtonClick"));
            MiniHeroe ava = Hero(1);
            Assert.True(ava.IsUnlocked());
            Assert.Equal(1, ava.Level);
            Assert.Equal(0d, game.Player.Coins);
            // The damage share shows for a hired hero only.
            Assert.Equal("(100%)", game.TextAt(Percent(0)));
            Assert.Null(game.TextAt(Percent(1)));

            game.Player.AddCoins(1e40);
            game.Click(HeroCell(0), "OnActionButtonClick");
            Assert.Equal(2, ava.Level);
            game.Click(HeroCell(0), "OnTenTimesButtonClick");
            Assert.Equal(12, ava.Level);
            game.Click(HeroCell(0), "OnHundredTimesButtonClick");
            Assert.Equal(112, ava.Level);
            // With the multiplier at x10 the main button buys (and charges) ten levels.
            game.Click("MiniHeroesShop", "OnMultiplierClick");
            double coins = game.Player.Coins;
            double price = ava.NextLevelCost;
            Assert.Equal(ava.ComputeCostForNextLevels(10), price);
            game.Click(HeroCell(0), "OnActionButtonClick");
            Assert.Equal(122, ava.Level);
            Assert.Equal(coins - price, game.Player.Coins, coins * 1e-12);
            game.Click("MiniHeroesShop", "OnMultiplierClick");
            game.Click("MiniHeroesShop", "OnMultiplierClick");
            for (int i = 0; i < 9; i++) game.Click(HeroCell(0), "OnHundredTimesButtonClick");
            Assert.Equal(1000, ava.Level);
            Assert.True(ava.IsAtMaxLevel());

            // At the cap the button evolves the hero, who goes on stronger than at the cap.
            double damageAtCap = ava.GetDamage();
            coins = game.Player.Coins;
            price = ava.ComputeEvolutionCost();
            game.Click(HeroCell(0), "OnActionButtonClick");
            Assert.True(ava.IsEvolved());
            Assert.Equal(1001, ava.Level);
            Assert.Equal(coins - price, game.Player.Coins, coins * 1e-12);
            Assert.True(ava.GetDamage() > damageAtCap, ava.GetDamage() + " <= " + damageAtCap);

            // Details, and one skill bought from them.
            game.Player.AddCoins(1e40);
            game.Click(HeroCell(1), "OnActionButtonClick");
            MiniHeroe bram = Hero(2);
            game.Click(HeroCell(1), "OnHundredTimesButtonClick");
            Assert.Equal(101, bram.Level);
            game.Click(HeroCell(1), "OnInfoButtonClick");
            game.Run(0.5f);
            Assert.Equal("Bram", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeFullInfoPanel/miniHeroeName"));
            Assert.Equal("101", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeFullInfoPanel/miniHeroeLevel"));
            MiniHeroeSkill first = bram.Skills[0];
            Assert.True(first.IsUnlocked);
            Assert.True(game.Click("SkillList/Cell 0", "OnBuySkillButtonPressed"));
            Assert.True(first.SkillActive);
            Assert.True(bram.Skills.Count(s => s.IsUnlocked && !s.SkillActive && !s.IsEvolveSkill()) > 0);
            game.Game.Run("key Escape", System.Console.Out);

            // "Unlock all skills" buys every unlocked one.
            game.Click("MiniHeroesShop", "OnBuyAllSkillsButtonClick");
            Assert.Equal(0, bram.Skills.Count(s => s.IsUnlocked && !s.SkillActive && !s.IsEvolveSkill()));

            // A dead hero is revived with diamonds from the shop...
            bram.KillMiniHeroe(5400f);
            game.Run(0.1f);
            Assert.True(bram.IsDead());
            Assert.Equal("Bram has fallen", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeDeadPanel/infoText"));
            Assert.Equal("Revive", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeDeadPanel/reviveButtonText"));
            Assert.Null(game.TextAt(Percent(1)));
            game.Player.AddJewels(20);
            game.Click(HeroCell(1), "OnReviveButtonClick");
            Assert.False(bram.IsDead());
            Assert.DoesNotContain(game.Game.Texts(), t => t.Key.StartsWith("Canvas/Shops/" + HeroCell(1) + "/") && t.Value == "Reviving");
            Assert.Equal(0d, game.Player.GetJewels());

            // ...and from the dead panel.
            bram.KillMiniHeroe(5400f);
            game.Run(0.1f);
            game.Player.AddJewels(20);
            Assert.True(game.Click("MiniHeroeDeadPanel", "OnReviveButtonClick"));
            Assert.False(bram.IsDead());
            Assert.True(game.Player.GetJewels() < 20);

            // Over time...
            bram.KillMiniHeroe(2f);
            game.Run(1f);
            Assert.True(bram.IsDead());
            game.Run(1.5f);
            Assert.False(bram.IsDead());

            // ...and while the game was closed.
            bram.KillMiniHeroe(7200f);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
            GameFixture again = new GameFixture(game.SaveFolder);
            bram = Hero(2);
            Assert.True(bram.IsDead());
            Assert.True(bram.OffLineTimeInternal > 7000f);
            // The living heroes' damage is there from the start.
            Assert.True(MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroes > 0);
            MiniHeroesManager.Instance.OnElapsedOffLineTimeVerified(7200);
            again.Run(0.1f);
            Assert.False(bram.IsDead());
            Assert.StartsWith("Bram +", again.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroesRevivedPanel/message"));
            Assert.Equal(1001, Hero(1).Level);
            // The heroes' gold while away grows with the time: under one kill, a share of one creep's gold.
            Assert.True(com.garlator.Calculator.Reward(10, 5, 100, 5) < com.garlator.Calculator.Reward(10, 5, 100, 20));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            again.Quit();
        }

        [Fact]
        public void HiringWithoutGoldOrRevivingWithoutDiamondsIsRefused()
        {
            GameFixture game = new GameFixture();
            HiredEvents events = new HiredEvents();
            MiniHeroesManager.Instance.AddListener(events);
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");

            // The gift pays for hero 1 only: hero 2 is refused and nobody hears of a hire.
            game.Click(HeroCell(1), "OnActionButtonClick");
            Assert.False(Hero(2).IsUnlocked());
            Assert.Empty(events.Hired);
            game.Click(HeroCell(0), "OnActionButtonClick");
            Assert.Equal(new List<int> { 1 }, events.Hired);

            // No gold for the next level.
            game.Click(HeroCell(0), "OnActionButtonClick");
            Assert.Equal(1, Hero(1).Level);

            // Revival costs 10 diamonds per started hour left; with too few the shop offers diamonds.
            Hero(1).KillMiniHeroe(3601f);
            game.Run(0.1f);
            Assert.Equal(20d, Hero(1).GetReviveCost());
            game.Player.AddJewels(19);
            game.Click(HeroCell(0), "OnReviveButtonClick");
            Assert.True(Hero(1).IsDead());
            Assert.Equal(19d, game.Player.GetJewels());
            Assert.Equal("Not enough diamonds. Get more?", game.TextAt("Canvas/Panels/BuyDiamondsPopup/popup/popupMessage"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
