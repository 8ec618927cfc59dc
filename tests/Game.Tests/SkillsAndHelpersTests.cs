using com.garlator;
using com.garlator.model.helper;
using com.garlator.model.manager;
using com.garlator.model.session;
using com.garlator.model.skill.player;
using com.garlator.util.languaje;
using com.zentedor.commons.model.achievements;
using UnityEngine;
using Xunit;
using State = com.garlator.model.skill.player.PlayerSkill.PlayerSkillState;

namespace Game.Tests
{
    /// <summary>
    /// The player skills in play (rage, clone, critical hit, war cry, golden time, mega hit, stop
    /// time), the helpers (gold, kill enemy, reset skills, shield heroes) and the tap bonus.
    /// </summary>
    public class SkillsAndHelpersTests
    {
        private const string SubStage = "Canvas/HUD/StageHUD/subStageText";

        /// <summary>
        /// A game whose hero is level 701 with every skill bought in the player shop and the
        /// first mini hero hired; it is quit and started again, as a player comes back to it.
        /// </summary>
        private static GameFixture GameWithAllSkills()
        {
            GameFixture game = new GameFixture();
            game.Player.AddCoins(1e25);
            for (int i = 0; i < 7; i++)
            {
                game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            }
            for (int id = 1; id <= 7; id++)
            {
                game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", id.ToString());
            }
            game.Click("MiniHeroesShop", "OnActionButtonClick", "1");
            game.Quit();
            return new GameFixture(game.SaveFolder);
        }

        private static string Text(string key)
        {
            return LanguajeManager.Instance.GetText(key);
        }

        /// <summary>Whether one of the fading messages on screen shows this text.</summary>
        private static bool MessageShown(GameFixture game, string text)
        {
            foreach (var shown in game.Game.Texts())
            {
                if (shown.Key.EndsWith("/fadePanel/fadeText") && shown.Value == text) return true;
            }
            return false;
        }

        private static void UseSkill(GameFixture game, int id)
        {
            game.Click("PlayerSkillManager", "UseSkill", id.ToString());
        }

        [Fact]
        public void EachSkillTakesEffectWhileActiveThenReloads()
        {
            GameFixture game = GameWithAllSkills();
            PlayerSkillManager skills = PlayerSkillManager.Instance;
            GameManager gm = UnityEngine.Object.FindObjectOfType<GameManager>();
            PlayerSkill rage = skills.GetPlayerSkill(5);
            PlayerSkill critical = skills.GetPlayerSkill(3);
            PlayerSkill warCry = skills.GetPlayerSkill(4);
            PlayerSkill golden = skills.GetPlayerSkill(7);
            PlayerSkill megaHit = skills.GetPlayerSkill(1);
            PlayerSkill clon = skills.GetPlayerSkill(2);
            PlayerSkill stopTime = skills.GetPlayerSkill(6);
            Assert.True(rage.IsSkillUnlocked() && stopTime.IsSkillUnlocked());
            double chance = game.Player.CriticalHitChance;

            // Stop time only in a boss round: refused while farming.
            UseSkill(game, 6);
            Assert.Equal(State.IDLE, stopTime.SkillState);
            Assert.True(MessageShown(game, Text("message.cant.use.skill")));

            UseSkill(game, 5);
            UseSkill(game, 3);
            UseSkill(game, 4);
            UseSkill(game, 7);
            Assert.Equal(rage.SkillCurrentFactor, skills.PlayerTapDamageMultiplier, 6);
            Assert.Equal(chance + critical.SkillCurrentFactor, game.Player.CriticalHitChance, 6);
            Assert.Equal(warCry.SkillCurrentFactor, skills.MiniHeroeSpeedMultiplier, 6);
            Assert.Equal(golden.SkillCurrentFactor, skills.PlayerTapGoldMultiplier, 6);
            Assert.True(gm.spawnCurrencyOnClick);
            Assert.Equal(State.ACTIVE, rage.SkillState);
            Assert.NotNull(game.TextAt("Canvas/HUD/SkillBar/RageSkillButton/skillDurationTime"));
            // Upgrades while active: the end still takes back what the use gave.
            foreach (int id in new[] { 3, 4, 5 })
            {
                game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", id.ToString());
            }

            // Mega hit strikes the enemy once, without a tap, and reloads at once.
            string subStage = game.TextAt(SubStage);
            UseSkill(game, 1);
            game.Run(2.5f);
            Assert.NotEqual(subStage, game.TextAt(SubStage));
            Assert.Equal(State.RELOADING, megaHit.SkillState);

            // The clone shoots on its own while it lasts.
            subStage = game.TextAt(SubStage);
            UseSkill(game, 2);
            game.Run(3f);
            Assert.Equal(State.ACTIVE, clon.SkillState);
            Assert.NotEqual(subStage, game.TextAt(SubStage));
            // The uses are counted: the clone's, and the sixth skill used unlocks "Use skills 5 times".
            Assert.Equal(1, GameSessionData.Instance.ClonSkillCount);
            Assert.True(UnityEngine.Object.FindObjectOfType<AchievementManager>().HasUnclaimedReward(AchievementProperty.AchievementPropertyType.PLAYER_SKILL));

            // After 30 s every effect is gone and the skills reload; a reloading skill can't be used.
            game.Run(28f);
            foreach (PlayerSkill skill in new[] { rage, critical, warCry, golden, clon })
            {
                Assert.Equal(State.RELOADING, skill.SkillState);
            }
            Assert.Equal(0, skills.PlayerTapDamageMultiplier, 6);
            Assert.Equal(chance, game.Player.CriticalHitChance, 6);
            Assert.Equal(0, skills.MiniHeroeSpeedMultiplier, 6);
            Assert.Equal(0, skills.PlayerTapGoldMultiplier, 6);
            Assert.False(gm.spawnCurrencyOnClick);
            UseSkill(game, 5);
            Assert.Equal(State.RELOADING, rage.SkillState);
            Assert.Equal(0, skills.PlayerTapDamageMultiplier, 6);
            Assert.InRange(rage.SkillCurrentRechargeTime, rage.GetRechargeTime() - 5f, rage.GetRechargeTime());
            Assert.StartsWith("19:", game.TextAt("Canvas/HUD/SkillBar/RageSkillButton/skillRechargeTime"));

            // Stop time in a boss round holds the round's clock.
            for (int i = 0; i < 40 && !gm.IsFigthingABoss(); i++)
            {
                game.Tap();
                game.Run(2f);
            }
            Assert.True(gm.IsFigthingABoss());
            UseSkill(game, 6);
            Assert.Equal(State.ACTIVE, stopTime.SkillState);
            string timer = game.TextAt("Canvas/HUD/GameManagerHUD/stageBossTimerText");
            game.Run(1.5f);
            Assert.Equal(timer, game.TextAt("Canvas/HUD/GameManagerHUD/stageBossTimerText"));
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void ALockedSkillDoesNothingAndWarCryIsRefusedWithoutHeroes()
        {
            GameFixture game = new GameFixture();
            PlayerSkillManager skills = PlayerSkillManager.Instance;
            game.Player.AddCoins(1e25);

            double coins = game.Player.Coins;
            // A locked skill does nothing.
            UseSkill(game, 5);
            Assert.Equal(0, skills.PlayerTapDamageMultiplier, 6);

            // War cry needs a hired hero.
            for (int i = 0; i < 3; i++)
            {
                game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            }
            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "4");
            PlayerSkill warCry = skills.GetPlayerSkill(4);
            Assert.True(warCry.IsSkillUnlocked());
            Assert.True(game.Player.Coins < coins);
            UseSkill(game, 4);
            Assert.Equal(State.IDLE, warCry.SkillState);
            Assert.Equal(0, skills.MiniHeroeSpeedMultiplier, 6);
            Assert.True(MessageShown(game, Text("message.cant.use.skill")));
            game.Quit();
        }

        [Fact]
        public void HelpersAreUsedFromStockThenForDiamonds()
        {
            GameFixture game = new GameFixture();
            HelperManager helpers = UnityEngine.Object.FindObjectOfType<HelperManager>();
            game.Click("ShopAndSkillHUD", "ShowHelperShop");
            game.Player.AddHelper(typeof(GoldHelper), 2);
            double jewels = game.Player.GetJewels();
            double coins = game.Player.Coins;
            double gold = UnityEngine.Object.FindObjectOfType<com.garlator.model.stage.Stage>().BaseCoins * 100;

            // Gold helper from stock: one of the two is spent, no diamonds, the gold comes.
            game.Click("HelperShop", "OnHelperItemActionButtonClicked", "2");
            Assert.Equal(1, game.Player.GetPlayerHelperCount(typeof(GoldHelper)));
            game.Run(5f);
            Assert.Equal(jewels, game.Player.GetJewels());
            Assert.Equal(coins + gold, game.Player.Coins, 6);

            // Kill enemy helper, none in stock: 100 diamonds, the enemy dies.
            string subStage = game.TextAt(SubStage);
            game.Click("HelperShop", "OnHelperItemActionButtonClicked", "1");
            game.Run(2.5f);
            Assert.Equal(jewels - 100, game.Player.GetJewels());
            Assert.NotEqual(subStage, game.TextAt(SubStage));

            // Reset skills: refused while no skill reloads, then ends a cooldown.
            game.Player.AddHelper(typeof(ResetSkillHelper), 1);
            game.Click("HelperShop", "OnHelperItemActionButtonClicked", "3");
            game.Run(0.2f);
            Assert.True(MessageShown(game, Text("message.cant.use.helper")));
            game.Player.AddCoins(1e25);
            for (int i = 0; i < 2; i++)
            {
                game.Click("PlayerShop", "OnPlayerHundredTimesButtonClicked", "0");
            }
            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "1");
            UseSkill(game, 1);
            game.Run(0.5f);
            PlayerSkill megaHit = PlayerSkillManager.Instance.GetPlayerSkill(1);
            Assert.Equal(State.RELOADING, megaHit.SkillState);
            Assert.False(megaHit.skillInfoButton.skillActionButton.interactable);
            game.Player.AddHelper(typeof(ResetSkillHelper), 1);
            game.Click("HelperShop", "OnHelperItemActionButtonClicked", "3");
            game.Run(0.2f);
            Assert.Equal(State.IDLE, megaHit.SkillState);
            Assert.Equal(1, game.Player.GetPlayerHelperCount(typeof(ResetSkillHelper)));
            // The skill button is usable again.
            Assert.True(megaHit.skillInfoButton.skillActionButton.interactable);

            // Shield with no hero hired is refused, and too few diamonds ask to buy more.
            game.Player.AddJewels(200);
            jewels = game.Player.GetJewels();
            game.Click("HelperShop", "OnHelperItemActionButtonClicked", "4");
            Assert.Equal(jewels, game.Player.GetJewels());
            Assert.True(MessageShown(game, Text("message.cant.use.helper")));
            game.Player.RemoveJewels(jewels - 10);
            subStage = game.TextAt(SubStage);
            game.Click("HelperShop", "OnHelperItemActionButtonClicked", "1");
            game.Run(2.5f);
            Assert.Equal(10, game.Player.GetJewels());
            Assert.Equal(subStage, game.TextAt(SubStage));
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void FastTapsRaiseTheTapBonusFromStage26()
        {
            GameFixture game = new GameFixture();
            BonificationManager bonus = BonificationManager.Instance;
            const string label = "Canvas/HUD/BonificationHUD/bonificationMultiplierText";

            // Before stage 26 taps fill nothing.
            for (int i = 0; i < 20; i++) game.Game.Tap(0f);
            Assert.Equal(0f, bonus.bonificationHUD.CurrentFactor);
            Assert.Equal(1f, bonus.BonificationMultiplier, 3);

            com.garlator.model.stage.Stage stage = UnityEngine.Object.FindObjectOfType<com.garlator.model.stage.Stage>();
            while (stage.StageNumber < BonificationManager.STAGE_TO_BONIFICATION_LEVEL_1) stage.NextStage();
            game.Run(1f);

            // Fast taps fill the bar (once a tap) to x1.2, then to the cap of 3, which holds x1.2 for 15 s.
            int taps = 0;
            while (bonus.bonificationHUD.MaxTimer <= 0 && taps < 500)
            {
                game.Game.Tap(0f);
                taps++;
            }
            Assert.InRange(taps, 200, 300);
            Assert.Equal(1.2f, bonus.BonificationMultiplier, 3);
            game.Run(10f);
            Assert.Equal(1.2f, bonus.BonificationMultiplier, 3);
            Assert.Equal("x1.2", game.TextAt(label));
            // Then it starts over at x1.
            game.Run(6f);
            Assert.Equal(1.1f, bonus.BonificationMultiplier, 3);
            Assert.Equal("x1", game.TextAt(label));
            Assert.Equal(0, Debug.errorCount);
            game.Quit();
        }
    }
}
