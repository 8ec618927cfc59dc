using System;
using System.Collections.Generic;
using com.garlator;
using com.garlator.clicker.minigame;
using com.garlator.clicker.space.model.controller.enemy;
using com.garlator.model.enemy;
using com.garlator.model.manager.ingredient;
using com.garlator.model.chest;
using com.garlator.model.fairy;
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

        /// <summary>Taps until the enemy on screen dies, then lets the next one come.</summary>
        private static void KillCurrentEnemy(GameFixture game)
        {
            EnemyController enemy = CurrentEnemy();
            for (int i = 0; i < 20 && enemy != null && enemy.hp > 0; i++)
            {
                game.Tap();
            }
            Assert.True(enemy == null || enemy.hp <= 0, "enemy still alive");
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
            double hit = hp - enemy.hp;
            Assert.True(Math.Abs(hit - damage) < 1e-6 || Math.Abs(hit - critical) < 1e-6, "hit " + hit);
            Assert.Equal(CurrencyHelper.instance.ConvertCurrency(enemy.hp, true), game.TextAt(EnemyHP));
            Assert.Equal("1", game.TextAt(ComboNumber));
            // The damage text floats up from the enemy, a critical one in the medium size.
            Assert.Equal(1, ActiveInPool("NormalTextPool") + ActiveInPool("MediumTextPool"));

            game.Tap();
            game.Tap();
            Assert.Equal("3", game.TextAt(ComboNumber));
            // Only critical hits count as critical taps (not every hit).
            int criticalHits = ActiveInPool("MediumTextPool");
            Assert.Equal(criticalsBefore + criticalHits, session.TotalCriticalHitClicks);

            // With the critical chance at 1 every shot is critical: critical damage, medium text.
            game.Player.IncreaseCriticalHitChance(1);
            game.Run(1f);
            Assert.Equal(0, ActiveInPool("MediumTextPool"));
            hp = enemy.hp;
            game.Tap();
            Assert.Equal(critical, hp - enemy.hp, 6);
            Assert.Equal(1, ActiveInPool("MediumTextPool"));
            Assert.Equal(criticalsBefore + criticalHits + 1, session.TotalCriticalHitClicks);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void HoldingTheFingerStillFiresTheMegaShotForFiveTimesTheShot()
        {
            GameFixture game = new GameFixture();
            EnemyController enemy = CurrentEnemy();
            double damage = game.Player.GetCurrentDamage();
            double critical = damage * game.Player.GetCriticalHitMultiplier();
            Assert.Equal(5, game.Player.MegaShotMultiplier);

            // Lifted before the charge (0.5 s still, then 0.5 s charging): one plain shot.
            double hp = enemy.hp;
            game.Game.Hold(0.3f);
            double hit = hp - enemy.hp;
            Assert.True(Math.Abs(hit - damage) < 1e-6 || Math.Abs(hit - critical) < 1e-6, "short hold hit " + hit);

            // Held 1.5 s: the mega shot (5 shots' worth) and the release's shot.
            game.Run(1f);
            hp = enemy.hp;
            game.Game.Hold(1.5f);
            hit = hp - enemy.hp;
            bool matches = false;
            foreach (double mega in new double[] { damage, critical })
            {
                foreach (double shot in new double[] { damage, critical })
                {
                    if (Math.Abs(hit - (mega * 5 + shot)) < 1e-6) matches = true;
                }
            }
            Assert.True(matches, "long hold hit " + hit + " for a shot of " + damage);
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
            manager.chestEnemyChance = 0f;
            double coins = game.Player.Coins;

            KillCurrentEnemy(game);
            // The gold drops as coins that fly to the coin bag, and is credited there.
            Assert.Equal(coins, game.Player.Coins);
            game.Run(4f);
            Assert.True(game.Player.Coins > coins, "no gold from the kill");
            Assert.Equal(2, stage.SubStageNumber);
            Assert.Equal("2 / 10", game.TextAt(SubStage));

            // Next comes a chest enemy: it pays too and moves the sub-stage on.
            manager.chestEnemyChance = 1f;
            KillCurrentEnemy(game);
            game.Run(4f);
            Assert.NotNull(CurrentEnemy());
            Assert.Equal(typeof(ChestEnemy), CurrentEnemy().GetComponent<Enemy>().GetType());
            coins = game.Player.Coins;
            manager.chestEnemyChance = 0f;
            KillCurrentEnemy(game);
            game.Run(4f);
            Assert.True(game.Player.Coins > coins, "no gold from the chest enemy");
            Assert.Equal(4, stage.SubStageNumber);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void DroppedDiamondsPlatinumAmuletsAndIngredientsReachTheirBags()
        {
            GameFixture game = new GameFixture();
            game.Click("GameManager", "SpawnFairyDiamonds", "2");
            game.Click("GameManager", "SpawnPlatinumCoins", "3");
            game.Click("GameManager", "SpawnAmulets", "1");
            // Not credited while they fly.
            Assert.Equal(0, game.Player.Jewels);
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
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        private static int Total(IngredientManager ingredients)
        {
            int total = 0;
            foreach (var pair in ingredients.GetIngredients()) total += pair.Count;
            return total;
        }
    }
}
