using System;
using System.Collections.Generic;
using com.garlator;
using com.garlator.clicker.minigame;
using com.garlator.clicker.model.craft.potion.ingredient;
using com.garlator.clicker.space.model.controller.enemy;
using com.garlator.model.enemy;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.model.artifact;
using com.garlator.model.chest;
using com.garlator.model.fairy;
using com.garlator.model.present;
using com.garlator.model.session;
using com.garlator.model.stage;
using com.garlator.pool;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle: taps and the mega shot hurt the enemy, kills pay gold and move the stage on,
    /// dropped currencies reach their bags, the timed stage boss, zones, the fairy and the chest,
    /// critical-click targets, the heroes' and the wisp's hits, and the battle HUDs.
    /// </summary>
    public class BattleTests
    {
        private const string EnemyHP = "Canvas/HUD/EnemyHUD/enemyHPText";
        private const string SubStage = "Canvas/HUD/StageHUD/subStageText";
        private const string StageText = "Canvas/HUD/StageHUD/stageText";
        private const string PresentText = "Canvas/HUD/PresentPanel/presentPanelGO/presentText";
        private const string ComboNumber = "Canvas/HUD/ComboPanel/numberText";

        /// <summary>The enemy on screen that is still alive.</summary>
        private static EnemyController CurrentEnemy()
        {
            foreach (GameObject go in PlayerLoop.Objects)
            {
                if (!go.activeInHierarchy) continue;
                EnemyController enemy = go.GetComponent<EnemyController>();
                if (enemy != null && enemy.hp > 0) return enemy;
            }
            return null;
        }

        private static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        /// <summary>How many pooled objects of the named pool are showing.</summary>
        private static int ActiveInPool(string poolName)
        {
            int count = 0;
            foreach (Transform child in PlayerLoop.Find(poolName).transform)
            {
                if (child.gameObject.activeSelf) count++;
            }
            return count;
        }

        /// <summary>A hero strong enough to kill a stage-1 enemy with one shot.</summary>
        private static void MakeStrong(GameFixture game)
        {
            game.Player.AddCoins(1e7);
            game.Player.LevelUp(60);
        }

        /// <summary>The enemy on screen, once the next one has come.</summary>
        private static EnemyController WaitForEnemy(GameFixture game)
        {
            EnemyController enemy = CurrentEnemy();
            for (int i = 0; i < 10 && enemy == null; i++)
            {
                game.Run(0.5f);
                enemy = CurrentEnemy();
            }
            Assert.NotNull(enemy);
            return enemy;
        }

        /// <summary>Taps until the enemy on screen dies, then lets the next one come.</summary>
        private static void KillCurrentEnemy(GameFixture game)
        {
            EnemyController enemy = WaitForEnemy(game);
            for (int i = 0; i < 20 && enemy.hp > 0; i++)
            {
                game.Tap();
            }
            Assert.True(enemy.hp <= 0, "enemy still alive");
            game.Run(2.5f);
        }

        [Fact]
        public void TapShootsTheEnemyForTheTapDamageWithComboTextAndCriticals()
        {
            GameFixture game = new GameFixture();
            GameSessionData session = GameSessionData.Instance;
            EnemyController enemy = CurrentEnemy();
            double damage = game.Player.GetCurrentDamage();
            double critical = damage * game.Player.GetCriticalHitMultiplier();
            double criticalsBefore = session.TotalCriticalHitClicks;

            double hp = enemy.hp;
            game.Tap();
            Assert.Equal(damage, hp - enemy.hp, 6);
            Assert.Equal(CurrencyHelper.instance.ConvertCurrency(enemy.hp, true), game.TextAt(EnemyHP));
            Assert.Equal("1", game.TextAt(ComboNumber));
            // The damage text floats up from the enemy.
            Assert.Equal(1, ActiveInPool("NormalTextPool"));

            game.Tap();
            game.Tap();
            Assert.Equal("3", game.TextAt(ComboNumber));
            // Only critical hits count as critical taps (not every hit).
            Assert.Equal(criticalsBefore, session.TotalCriticalHitClicks);

            // With the critical chance at 1 every shot is critical: critical damage, medium text.
            game.Player.IncreaseCriticalHitChance(1);
            game.Run(1f);
            Assert.Equal(0, ActiveInPool("MediumTextPool"));
            hp = enemy.hp;
            game.Tap();
            Assert.Equal(critical, hp - enemy.hp, 6);
            Assert.Equal(1, ActiveInPool("MediumTextPool"));
            Assert.Equal(criticalsBefore + 1, session.TotalCriticalHitClicks);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void HoldingTheFingerStillFiresTheMegaShotForFiveTimesTheShot()
        {
            GameFixture game = new GameFixture();
            EnemyController enemy = CurrentEnemy();
            double damage = game.Player.GetCurrentDamage();
            Assert.Equal(5, game.Player.MegaShotMultiplier);

            // Lifted before the charge (0.5 s still, then 0.5 s charging): one plain shot.
            double hp = enemy.hp;
            game.Game.Hold(0.3f);
            Assert.Equal(damage, hp - enemy.hp, 6);

            // Held 1.5 s: the mega shot (5 shots' worth) and the release's shot.
            game.Run(1f);
            hp = enemy.hp;
            game.Game.Hold(1.5f);
            Assert.Equal(damage * 5 + damage, hp - enemy.hp, 6);
            Assert.Equal(1, GameSessionData.Instance.MegaShootCount);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void KillsPayGoldAtTheBagAdvanceTheSubStageAndChestEnemiesPay()
        {
            GameFixture game = new GameFixture();
            MakeStrong(game);
            Stage stage = Find<Stage>();
            GameManager manager = Find<GameManager>();
            double coins = game.Player.Coins;

            // Next comes a chest enemy.
            manager.chestEnemyChance = 1f;
            KillCurrentEnemy(game);
            // The gold drops as coins that fly to the coin bag, and is credited there: what the
            // game computed (1.08 at stage 1), as the session records it.
            Assert.Equal(coins, game.Player.Coins);
            game.Run(4f);
            Assert.True(game.Player.Coins > coins, "no gold from the kill");
            Assert.Equal(coins + GameSessionData.Instance.CurrentGold, game.Player.Coins, 6);
            Assert.Equal("2 / 10", game.TextAt(SubStage));
            Assert.NotNull(CurrentEnemy());
            Assert.Equal(typeof(ChestEnemy), WaitForEnemy(game).GetComponent<Enemy>().GetType());
            coins = game.Player.Coins;
            manager.chestEnemyChance = 0f;
            KillCurrentEnemy(game);
            game.Run(4f);
            // The chest enemy pays too and moves the sub-stage on.
            Assert.True(game.Player.Coins > coins, "no gold from the chest enemy");
            Assert.Equal(3, stage.SubStageNumber);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void DroppedDiamondsPlatinumAmuletsAndIngredientsReachTheirBags()
        {
            GameFixture game = new GameFixture();
            string[] counters = { "DiamondHUD", "PlatinumCoinHUD", "AmuletHUD" };
            foreach (string counter in counters) Assert.Equal(0f, Alpha(counter));
            game.Click("GameManager", "SpawnFairyDiamonds", "2");
            game.Click("GameManager", "SpawnPlatinumCoins", "3");
            game.Click("GameManager", "SpawnAmulets", "1");
            // Not credited while they fly; their counters pop up for ten seconds.
            Assert.Equal(0, game.Player.Jewels);
            foreach (string counter in counters) Assert.Equal(1f, Alpha(counter));
            game.Run(6f);
            Assert.Equal(2, game.Player.Jewels);
            Assert.Equal(3, game.Player.PlatinumCoins);
            Assert.Equal(1, game.Player.Amulets);
            Assert.Equal("2", game.TextAt("Canvas/HUD/DiamondHUD/currencyText"));
            Assert.Equal("3", game.TextAt("Canvas/HUD/PlatinumCoinHUD/currencyText"));
            Assert.Equal("1", game.TextAt("Canvas/HUD/AmuletHUD/currencyText"));

            // Ingredients drop once the hero is past level 75.
            IngredientManager ingredients = Find<IngredientManager>();
            game.Player.AddCoins(1e12);
            game.Player.LevelUp(80);
            int held = Total(ingredients);
            ingredients.SpawnIngredients();
            game.Run(6f);
            Assert.True(Total(ingredients) > held, "no ingredient credited");
            foreach (string counter in counters) Assert.Equal(0f, Alpha(counter));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        private static bool Showing(string objectName)
        {
            return PlayerLoop.Find(objectName) != null;
        }

        private static float Alpha(string objectName)
        {
            return PlayerLoop.Find(objectName).GetComponent<CanvasGroup>().alpha;
        }

        [Fact]
        public void TheStageBossIsFoughtInTimeRetreatedFromLostAndBeaten()
        {
            GameFixture game = new GameFixture();
            MakeStrong(game);
            Stage stage = Find<Stage>();
            GameManager manager = Find<GameManager>();
            manager.chestEnemyChance = 0f;
            for (int i = 1; i < Stage.MAX_SUBSTAGES; i++)
            {
                KillCurrentEnemy(game);
            }

            // The last sub-stage brings the boss and its timer, with the retreat button.
            Assert.Equal(Stage.MAX_SUBSTAGES, stage.SubStageNumber);
            Assert.IsType<BossEnemy>(WaitForEnemy(game).GetComponent<Enemy>());
            Assert.True(manager.IsFigthingABoss());
            Assert.True(Showing("RetreatButton"));
            Assert.False(Showing("FightButton"));
            Assert.Equal(1f, Alpha("TimerPanel"));
            game.Run(5f);
            Assert.InRange(int.Parse(game.TextAt("Canvas/HUD/GameManagerHUD/TimerPanel/TimerText")), 20, 25);

            // Retreat: farming on the last sub-stage; kills there do not move the stage on.
            game.Click("GameManager", "QuitFightStageBoss");
            game.Run(3f);
            Assert.False(manager.IsFigthingABoss());
            Assert.True(Showing("FightButton"));
            Assert.False(Showing("RetreatButton"));
            Assert.Equal(0f, Alpha("TimerPanel"));
            Assert.IsType<SimpleEnemy>(WaitForEnemy(game).GetComponent<Enemy>());
            KillCurrentEnemy(game);
            Assert.Equal(Stage.MAX_SUBSTAGES, stage.SubStageNumber);
            Assert.Equal(1, stage.StageNumber);

            // Fight again and let the time run out: back to farming with the fight button.
            game.Click("GameManager", "FightStageBoss");
            game.Run(3f);
            Assert.True(manager.IsFigthingABoss());
            game.Run(30f);
            Assert.False(manager.IsFigthingABoss());
            Assert.True(Showing("FightButton"));
            Assert.Equal(1, stage.StageNumber);

            // Fight and win: boss gold, the next stage from its first sub-stage, saved.
            game.Click("GameManager", "FightStageBoss");
            game.Run(3f);
            double coins = game.Player.Coins;
            KillCurrentEnemy(game);
            game.Run(4f);
            Assert.True(game.Player.Coins > coins, "no boss gold");
            Assert.Equal(2, stage.StageNumber);
            Assert.Equal("Stage 2", game.TextAt(StageText));
            Assert.Equal("1 / 10", game.TextAt(SubStage));
            Assert.False(Showing("FightButton"));
            Assert.False(manager.IsFigthingABoss());
            // No fight to start while the boss is not due: the call changes nothing.
            game.Click("GameManager", "FightStageBoss");
            Assert.False(manager.IsFigthingABoss());
            Assert.Equal("1 / 10", game.TextAt(SubStage));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();

            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal("Stage 2", again.TextAt(StageText));
            again.Quit();
        }

        [Fact]
        public void TheBossOfStageEightyDropsAnAmuletAndItsWinOpensTheNextZone()
        {
            // A saved game on the sub-stage before the boss of stage 80, with a strong hero.
            GameFixture first = new GameFixture();
            first.Player.AddCoins(1e300);
            Stage stage = Find<Stage>();
            while (stage.StageNumber < Stage.START_DROP_AMULET_STAGE)
            {
                stage.NextStage();
            }
            while (stage.SubStageNumber < Stage.MAX_SUBSTAGES - 1)
            {
                stage.NextSubStage();
            }
            stage.SaveStage();
            first.Quit();

            GameFixture game = new GameFixture(first.SaveFolder);
            stage = Find<Stage>();
            Find<GameManager>().chestEnemyChance = 0f;
            Assert.Equal(Stage.START_DROP_AMULET_STAGE, stage.StageNumber);
            for (int i = 0; i < 100 && game.Player.GetCurrentDamage() < WaitForEnemy(game).hp; i++)
            {
                game.Player.LevelUp(25);
            }
            int zone = stage.ZoneId;
            Assert.Equal(0d, game.Player.Amulets);
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            game.Click("MiniHeroesShop/Scroller/Cell 0", "OnActionButtonClick");
            game.Click("ShopAndSkillHUD", "HideMiniHeroesShop");
            MiniHeroe hero = MiniHeroesManager.Instance.GetMiniHeroe(1);

            // Artifact 28 at its top level halves the heroes' death chance.
            ArtifactManager.Instance.UnlockArtifact(28);
            for (int i = 0; i < 10; i++) ArtifactManager.Instance.UpgradeArtifact(28);

            KillCurrentEnemy(game);
            Assert.IsType<BossEnemy>(WaitForEnemy(game).GetComponent<Enemy>());
            // Without the artifact the boss kills a hero by second 7 of the round; with it (and
            // these rolls) not before second 9. The hero's panel revives it for diamonds.
            UnityEngine.Random.InitState(9);
            game.Run(7f);
            Assert.False(hero.IsDead());
            game.Run(2f);
            Assert.True(hero.IsDead());
            Assert.Equal("Ava has fallen", game.TextAt("Canvas/Panels/DescriptionPanel/MiniHeroeDeadPanel/infoText"));
            game.Player.AddJewels(30);
            Assert.True(game.Click("MiniHeroeDeadPanel", "OnReviveButtonClick"));
            Assert.False(hero.IsDead());
            Assert.True(game.Player.Jewels < 30);
            KillCurrentEnemy(game);
            Assert.Equal("You found ingredients!", game.TextAt(PresentText));
            game.Run(6f);
            Assert.Null(game.TextAt(PresentText));
            Assert.Equal(1d, game.Player.Amulets);
            // The boss of stage 80 drops the ingredients of its zone (7).
            Assert.InRange(Count(typeof(OreSilver)), 5, 50);
            Assert.Equal(Stage.START_DROP_AMULET_STAGE + 1, stage.StageNumber);
            // The stage past the boss lies in the next zone: the enemies come from its pool.
            Assert.Equal(zone + 1, stage.ZoneId);
            Assert.StartsWith("SimpleEnemy" + stage.ZoneId + "_", WaitForEnemy(game).gameObject.name);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void TheCaughtFairyAndTheTappedChestGiveAPresent()
        {
            GameFixture game = new GameFixture();
            Stage stage = Find<Stage>();
            GameSessionData session = GameSessionData.Instance;
            Fairy fairy = Find<Fairy>();
            Chest chest = Find<Chest>();
            // Neither comes before stage 5.
            game.Run(130f);
            Assert.Equal(Fairy.FairyState.IDLE, fairy.state);
            Assert.Equal(Chest.ChestState.IDLE, chest.state);
            while (stage.StageNumber < 5)
            {
                stage.NextStage();
            }

            float fairies = session.FairyCount;
            fairy.waitTimeInternal = 0f;
            game.Run(1f);
            Assert.Equal(Fairy.FairyState.FLYING, fairy.state);
            Assert.True(game.Game.Touch("Fairy", Console.Out));
            Assert.Equal(fairies + 1, session.FairyCount);
            // One present was opened.
            Assert.Equal(1, ActiveInPool("FairyPresents"));
            Assert.Equal(Fairy.FairyState.IDLE, fairy.state);
            // Uncaught, it flies 15-20 s, leaves through the Respawn collider and waits to come again.
            fairy.waitTimeInternal = 0f;
            game.Run(1f);
            Assert.Equal(Fairy.FairyState.FLYING, fairy.state);
            game.Run(30f);
            Assert.Equal(Fairy.FairyState.IDLE, fairy.state);
            Assert.True(fairy.waitTimeInternal > 30f);

            // A chest that has not fallen yet cannot be tapped.
            game.Game.Touch("Chest", Console.Out);
            Assert.Equal(fairies + 1, session.FairyCount);
            chest.waitTimeInternal = 0f;
            game.Run(2f);
            Assert.Equal(Chest.ChestState.SHOWING, chest.state);
            game.Game.Touch("Chest", Console.Out);
            Assert.Equal(fairies + 2, session.FairyCount);
            Assert.Equal(Chest.ChestState.IDLE, chest.state);

            // With the critical hit skill bought, the critical chance present raises the chance.
            game.Player.AddCoins(1e25);
            game.Player.LevelUp(200);
            game.Click("PlayerShop", "OnPlayerSkillActionButtonClick", "3");
            fairy.presents = fairy.presents.FindAll(present => present is CriticalChancePresent);
            fairy.waitTimeInternal = 0f;
            game.Run(1f);
            Assert.True(game.Game.Touch("Fairy", Console.Out));
            Assert.True(PlayerSkillManager.Instance.CriticalChancePresentFactor > 0, "no critical chance present");
            Assert.Matches(@"^Critical chance \d", game.TextAt("World/Fairy/FairyPresents/CriticalChance/presentTextLabel"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void ATouchedCriticalClickTargetDealsACriticalTapOnceAndAnUntouchedOneGoes()
        {
            GameFixture game = new GameFixture();
            GameSessionData session = GameSessionData.Instance;
            EnemyController enemy = CurrentEnemy();
            double critical = game.Player.GetCurrentDamage() * game.Player.GetCriticalHitMultiplier();
            double criticals = session.TotalCriticalHitClicks;

            game.Click("CriticalClickManager", "SpawnCriticalClick");
            CriticalClick target = Find<CriticalClick>();
            Assert.NotNull(target);
            string name = target.gameObject.name;
            double hp = enemy.hp;
            game.Game.Touch(name, Console.Out);
            Assert.Equal(critical, hp - enemy.hp, 6);
            Assert.Equal(criticals + 1, session.TotalCriticalHitClicks);
            // A second touch of the same target gives nothing.
            game.Game.Touch(name, Console.Out);
            Assert.Equal(critical, hp - enemy.hp, 6);
            game.Run(2f);
            Assert.Null(Find<CriticalClick>());

            // Untouched, a target goes after 3 s.
            game.Click("CriticalClickManager", "SpawnCriticalClick");
            Assert.NotNull(Find<CriticalClick>());
            game.Run(3.5f);
            Assert.Null(Find<CriticalClick>());
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void AHiredHeroAndTheWispHitTheEnemyAndTheDpsHudShowsTheDamage()
        {
            GameFixture game = new GameFixture();
            EnemyController enemy = CurrentEnemy();
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            game.Click("MiniHeroesShop/Scroller/Cell 0", "OnActionButtonClick");
            game.Click("ShopAndSkillHUD", "HideMiniHeroesShop");
            MiniHeroe hero = MiniHeroesManager.Instance.GetMiniHeroe(1);
            Assert.True(hero.IsUnlocked());
            double heroHit = hero.GetDamageForShop();
            Assert.True(heroHit > 0);
            Assert.Equal(CurrencyHelper.instance.ConvertCurrency(MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroes, false), game.TextAt("Canvas/HUD/DpsHUD/heroesDPSPanel/miniHeroesDPSText"));
            Assert.Equal(CurrencyHelper.instance.ConvertCurrency(game.Player.GetCurrentDamage(), false), game.TextAt("Canvas/HUD/DpsHUD/playerDPSPanel/playerDPSText"));
            Assert.Equal("Tap damage", game.TextAt("Canvas/HUD/DpsHUD/playerDPSPanel/playerDPSLabel"));
            Assert.Equal("Heroes damage", game.TextAt("Canvas/HUD/DpsHUD/heroesDPSPanel/miniheroesDamageLabel"));

            double hp = enemy.hp;
            game.Run((float)hero.AttackRate + 0.1f);
            Assert.Equal(heroHit, hp - enemy.hp, 6);

            // The wisp (an item's companion) attacks every 3 s for a fifth of the tap damage.
            game.Click("Hero", "ChangeWisp", "7");
            hp = enemy.hp;
            game.Run(3.2f);
            double hits = hp - enemy.hp;
            double wisp = game.Player.GetWispDamage();
            Assert.True(hits >= wisp - 1e-6, "no wisp hit: " + hits);
            Assert.Equal(0, (hits - wisp) % heroHit, 6);

            // With an all-damage skill bought the HUD shows the heroes' damage as the shop does.
            game.Player.AddCoins(1e40);
            game.Click("ShopAndSkillHUD", "ShowMiniHeroesShop");
            for (int i = 0; i < 3; i++) game.Click("MiniHeroesShop/Scroller/Cell 0", "OnHundredTimesButtonClick");
            game.Click("MiniHeroesShop", "OnBuyAllSkillsButtonClick");
            game.Run(0.1f);
            Assert.True(MiniHeroesManager.Instance.AllDamageFactor > 0);
            Assert.Equal(CurrencyHelper.instance.ConvertCurrency(MiniHeroesManager.Instance.TotalDamageMadeByMiniHeroesForShop(), false), game.TextAt("Canvas/HUD/DpsHUD/heroesDPSPanel/miniHeroesDPSText"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            double tapDamage = game.Player.GetCurrentDamage();
            game.Quit();

            // The heroes' all-damage skill reaches the tap damage from the next start on.
            GameFixture again = new GameFixture(game.SaveFolder);
            Assert.Equal(tapDamage, again.Player.GetCurrentDamage());
            again.Quit();
        }

        private static int Count(Type ingredient)
        {
            return IngredientManager.Instance.GetIngredients().Find(pair => pair.Ingredient.GetType() == ingredient).Count;
        }

        private static int Total(IngredientManager ingredients)
        {
            int total = 0;
            foreach (var pair in ingredients.GetIngredients()) total += pair.Count;
            return total;
        }
    }
}
