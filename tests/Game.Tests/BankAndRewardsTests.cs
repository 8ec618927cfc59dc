using System;
using System.Reflection;
using com.garlator;
using com.garlator.model.dailydungeon;
using com.garlator.model.fairy;
using com.garlator.model.helper;
using com.garlator.model.present;
using com.garlator.model.session;
using com.garlator.purchases;
using com.zentedor.commons.model.reward;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Buying diamonds, video rewards, the daily login reward and the daily dungeon, run through
    /// the scene the host builds.
    /// </summary>
    public class BankAndRewardsTests : IDisposable
    {
        private const string ConfirmationMessage = "Canvas/Panels/ConfirmationPopup/popup/popupMessage";

        private GameFixture game;

        public BankAndRewardsTests()
        {
            Advertisement.ShowResultStandIn = ShowResult.Finished;
            // Each game here is a new launch: the store connection the Purchaser keeps in static
            // fields must not reach back to the Purchaser of an earlier game in this process.
            foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            {
                typeof(Purchaser).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        public void Dispose()
        {
            Advertisement.ShowResultStandIn = ShowResult.Finished;
            if (game != null) game.Dispose();
        }

        [Fact]
        public void BuyDiamondsAtTheBankAndFromTheNotEnoughDiamondsOffer()
        {
            game = new GameFixture();

            // Opening the bank connects the store.
            Assert.True(game.Click("DiamondBank", "ShowBankInfoPanel"));
            Assert.Equal("100 diamonds", game.TextAt("Canvas/Shops/BankShop/infoPanel/Scroller/Cell 0/itemNameText"));

            // Unpaid: the purchase runs to the receipt check and grants nothing.
            Assert.True(game.Click("BankShop", "OnActionButtonClick", "1"));
            game.Run(1f);
            Assert.Equal(0d, game.Player.Jewels);
            Assert.Null(game.TextAt(ConfirmationMessage));

            // Selling an artifact costs more diamonds than the player has: the offer comes up,
            // and its small pack is the bank's first one.
            Assert.True(game.Click("ShopAndSkillHUD", "ShowArtifactShop"));
            Assert.True(game.Click("ArtifactShop", "OnSellArtifact", "1"));
            Assert.Equal("Not enough diamonds. Get more?", game.TextAt("Canvas/Panels/BuyDiamondsPopup/popup/popupMessage"));
            StoreStandIn.SetNextReceipt("meta1-offer-receipt");
            Assert.True(game.Click("BuyDiamondsPopup", "OnMinimalBuyButtonClick"));
            // The reward shows, and is credited when the popup is closed.
            Assert.Equal("You got 100 diamonds", game.TextAt(ConfirmationMessage));
            Assert.Equal(0d, game.Player.Jewels);
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.Equal(100d, game.Player.Jewels);

            // Paid at the bank.
            StoreStandIn.SetNextReceipt("meta1-bank-receipt");
            Assert.True(game.Click("BankShop", "OnActionButtonClick", "1"));
            Assert.Equal("You got 100 diamonds", game.TextAt(ConfirmationMessage));
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.Equal(200d, game.Player.Jewels);
            game.Run(1f);
            Assert.Equal("200", game.TextAt("Canvas/HUD/DiamondHUD/currencyText"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
        }

        [Fact]
        public void TheBankBonusOfABoughtPackRaisesEveryPackAndNeverFalls()
        {
            game = new GameFixture();
            Assert.True(game.Click("DiamondBank", "ShowBankInfoPanel"));

            // The 1200 pack carries a 10% bonus.
            StoreStandIn.SetNextReceipt("meta1-bonus-receipt-1");
            Assert.True(game.Click("BankShop", "OnActionButtonClick", "3"));
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.Equal("Diamond bonus +10%", game.TextAt("Canvas/Shops/BankShop/factorValue"));
            double jewels = game.Player.Jewels;

            // A smaller bonus (the 550 pack, +5%) keeps the 10% and is paid with it.
            StoreStandIn.SetNextReceipt("meta1-bonus-receipt-2");
            Assert.True(game.Click("BankShop", "OnActionButtonClick", "2"));
            Assert.Equal("You got 605 diamonds", game.TextAt(ConfirmationMessage));
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.Equal(jewels + 605d, game.Player.Jewels);
            Assert.Equal("Diamond bonus +10%", game.TextAt("Canvas/Shops/BankShop/factorValue"));
        }

        [Fact]
        public void WatchVideosForPresentsGoldenTimeAndTheHudRewards()
        {
            game = new GameFixture();
            PlayerSkillManager skills = PlayerSkillManager.Instance;

            // The HUD's video gold multiplier.
            double goldMultiplier = skills.PlayerGoldMultiplier;
            Assert.True(game.Click("SpecialEventsHUD", "OnVideoGoldButtonPressed"));
            Assert.Equal("Watch a video to earn more gold?", game.TextAt(ConfirmationMessage));
            // The ad answers when it ends, in the frame after the click: the thanks stay on screen until closed.
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.Equal(goldMultiplier + 0.25d, skills.PlayerGoldMultiplier, 6);
            Assert.Equal("Thanks for watching! Reward added.", game.TextAt(ConfirmationMessage));
            UnityEngine.GameObject popup = UnityEngine.PlayerLoop.Find("ConfirmationPopup").GetComponent<ConfirmationPopup>().popup;
            Assert.True(popup.activeSelf, "the reward popup closed at once");
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.False(popup.activeSelf);

            // The HUD's video diamonds: they fly to the bag.
            Assert.True(game.Click("SpecialEventsHUD", "OnVideoDiamondButtonPressed"));
            Assert.Equal("Watch a video for diamonds?", game.TextAt(ConfirmationMessage));
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            game.Run(5f);
            Assert.Equal(5d, game.Player.Jewels);

            // The fairy's video presents (a caught fairy shows the present it gives, then opens it).
            VideoGoldPresent goldPresent = FairyPresent<VideoGoldPresent>();
            double gold = goldPresent.PresentValue();
            double coins = game.Player.Coins;
            OpenVideoPresent(goldPresent);
            game.Run(6f);
            Assert.Equal(coins + gold, game.Player.Coins);

            OpenVideoPresent(FairyPresent<VideoDiamondPresent>());
            game.Run(6f);
            Assert.Equal(10d, game.Player.Jewels);

            // Golden time: x2 tap gold while its clock (minutes:seconds) runs.
            VideoGoldenTimePresent goldenTime = FairyPresent<VideoGoldenTimePresent>();
            goldenTime.PresentDurationTime = 62f;
            double tapGold = skills.PlayerTapGoldMultiplier;
            OpenVideoPresent(goldenTime);
            game.Run(2f);
            Assert.Equal(tapGold + 2d, skills.PlayerTapGoldMultiplier, 6);
            Assert.StartsWith("Golden time 01:0", goldenTime.presentTextLabel.text);
            game.Run(62f);
            Assert.Equal(tapGold, skills.PlayerTapGoldMultiplier, 6);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
        }

        [Fact]
        public void ASkippedOrFailedVideoGivesNothing()
        {
            game = new GameFixture();
            double coins = game.Player.Coins;

            Advertisement.ShowResultStandIn = ShowResult.Skipped;
            OpenVideoPresent(FairyPresent<VideoGoldPresent>());
            game.Run(6f);
            Assert.Equal(coins, game.Player.Coins);

            // A skipped present closes, so it can be offered again; a failed ad says so.
            Advertisement.ShowResultStandIn = ShowResult.Failed;
            Assert.True(game.Click("SpecialEventsHUD", "OnVideoDiamondButtonPressed"));
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            Assert.Equal("No video available right now", game.TextAt(ConfirmationMessage));
            game.Run(5f);
            Assert.Equal(0d, game.Player.Jewels);
            Assert.Equal(coins, game.Player.Coins);
        }

        [Fact]
        public void ClaimTheDailyLoginRewardOnceADay()
        {
            game = new GameFixture();
            ConsecutiveLoginRewards login = UnityEngine.Object.FindObjectOfType<ConsecutiveLoginRewards>();
            // The reward opens once network time has verified the date.
            RunUntil(() => login.LoginRewardsEnabled, 40f);
            game.Run(3f);

            Assert.True(game.Click("ConsecutiveLoginRewards", "ShowLoginRewards"));
            const string calendar = "Canvas/Panels/LoginRewardPanel/consecutiveLoginRewardPanel/rewardListPanel01/DayRewardPanel(Clone)/";
            Assert.Equal(new[] { "Day 1", "10", "Day 2", "10", "Day 3", "15", "Day 4", "1", "Day 5", "5" }, TextsUnder(calendar));

            Assert.True(game.Click("LoginRewardPanel", "OnClaimRewardButtonPressed"));
            Assert.Equal("Diamonds", game.TextAt("Canvas/Panels/RewardPopup/thePopup/popupMessage"));
            Assert.Null(game.TextAt(calendar + "dayText"));
            game.Run(5f);
            Assert.Equal(10d, game.Player.Jewels);
            Assert.Equal(2, GameSessionData.Instance.LoginsInARow);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();

            // Started again the same day: nothing more to claim.
            game = new GameFixture(game.SaveFolder);
            login = UnityEngine.Object.FindObjectOfType<ConsecutiveLoginRewards>();
            RunUntil(() => GameSessionData.Instance.DateChecked, 40f);
            game.Run(6f);
            Assert.False(login.LoginRewardsEnabled);
            Assert.Equal(10d, game.Player.Jewels);
            Assert.Equal(2, GameSessionData.Instance.LoginsInARow);
        }

        [Fact]
        public void LoginDayFourGivesAKillEnemyPerkAndDayFiveAmuletsThenTheStreakStartsOver()
        {
            game = new GameFixture();
            StreakDayOnceTheDateIsVerified(4);
            int perks = game.Player.GetPlayerHelperCount(typeof(KillEnemyHelper));
            RunUntil(() => UnityEngine.Object.FindObjectOfType<ConsecutiveLoginRewards>().LoginRewardsEnabled, 40f);
            Assert.True(game.Click("LoginRewardPanel", "OnClaimRewardButtonPressed"));
            Assert.Equal(perks + 1, game.Player.GetPlayerHelperCount(typeof(KillEnemyHelper)));
            Assert.Equal(5, GameSessionData.Instance.LoginsInARow);
            game.Quit();
            // The perk is still there at the next start.
            game = new GameFixture(game.SaveFolder);
            Assert.Equal(perks + 1, game.Player.GetPlayerHelperCount(typeof(KillEnemyHelper)));
            game.Quit();

            game = new GameFixture();
            StreakDayOnceTheDateIsVerified(5);
            RunUntil(() => UnityEngine.Object.FindObjectOfType<ConsecutiveLoginRewards>().LoginRewardsEnabled, 40f);
            Assert.True(game.Click("LoginRewardPanel", "OnClaimRewardButtonPressed"));
            game.Run(5f);
            Assert.Equal(5d, game.Player.Amulets);
            Assert.Equal(1, GameSessionData.Instance.LoginsInARow);
        }

        [Fact]
        public void PlayTheDailyDungeonAndCollectItsReward()
        {
            game = new GameFixture();
            DailyDungeon dungeon = UnityEngine.Object.FindObjectOfType<DailyDungeon>();
            // The dungeon opens from stage 51, once the date is verified.
            for (int i = 0; i < 50; i++)
            {
                Assert.True(game.Click("Stage", "NextStage"));
            }
            RunUntil(() => dungeon.DungeonEnabled, 40f);
            game.Run(3f);

            Assert.True(game.Click("DailyDungeon", "ShowDailyDungeonPanel"));
            const string panel = "Canvas/Panels/DailyDungeonPanel/thePanel/";
            Assert.StartsWith("Time left ", game.TextAt(panel + "timeLeftText"));
            Assert.Null(game.TextAt(panel + "dungeonNameText"));
            Assert.Equal("Boss: Bat King", Assert.Single(TextsUnder(panel), t => t.StartsWith("Boss")));
            Assert.Equal(new[] { "Day 1: 10", "Day 2: 20", "Day 3: 30", "Day 4: a helper", "Day 5: 1" }, TextsUnder(panel + "itemContainer/"));

            Assert.True(game.Click("DailyDungeon", "StartDailyDungeon"));
            game.Run(2f);
            Assert.Null(game.TextAt(panel + "timeLeftText"));
            Assert.Equal("Daily dungeon", game.TextAt("Canvas/HUD/StageHUD/stageText"));

            // Its boss is far too strong for taps: the helper shop's kill-enemy perk beats it.
            Assert.True(game.Click("ShopAndSkillHUD", "ShowHelperShop"));
            Assert.True(game.Click("HelperShop", "OnHelperItemActionButtonClicked", "1"));
            game.Run(3f);
            Assert.Equal("Dungeon cleared! Here is your reward.", game.TextAt(ConfirmationMessage));
            Assert.DoesNotContain(game.Game.Texts(), t => t.Value == "Close");
            double jewels = game.Player.Jewels;
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
            game.Run(5f);
            Assert.Equal(jewels + 10d, game.Player.Jewels);
            Assert.Equal(2, dungeon.DailyDungeonId);
            Assert.False(dungeon.DungeonEnabled);

            // Closed for the rest of the day.
            Assert.True(game.Click("DailyDungeon", "ShowDailyDungeonPanel"));
            Assert.Null(game.TextAt(panel + "timeLeftText"));
            Assert.Equal(0, UnityEngine.Debug.errorCount);
        }

        /// <summary>
        /// The streak as a later day of play leaves it: set once the verified date has restarted
        /// the streak of a new save, before the reward is opened for that day.
        /// </summary>
        private void StreakDayOnceTheDateIsVerified(int day)
        {
            RunUntil(() => GameSessionData.Instance.DateChecked, 40f);
            System.Threading.Thread.Sleep(100);
            GameSessionData.Instance.LoginsInARow = day;
        }

        /// <summary>What a caught fairy does with the present it gives: shows it, then opens it.</summary>
        private void OpenVideoPresent(Present present)
        {
            present.gameObject.SetActive(true);
            present.OpenPresent();
            game.Run(0.1f);
            Assert.True(game.Click("ConfirmationPopup", "OnOkButtonClick"));
        }

        private static T FairyPresent<T>() where T : Present
        {
            foreach (Present present in UnityEngine.Object.FindObjectOfType<Fairy>().presents)
            {
                if (present is T) return (T)present;
            }
            throw new InvalidOperationException("no " + typeof(T).Name);
        }

        private void RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (float t = 0; t < maxSeconds && !condition(); t += 0.5f)
            {
                game.Run(0.5f);
                // Network time answers on a socket thread.
                if (!condition()) System.Threading.Thread.Sleep(5);
            }
            Assert.True(condition(), "not reached in " + maxSeconds + " s of game time");
        }

        private string[] TextsUnder(string prefix)
        {
            var texts = new System.Collections.Generic.List<string>();
            foreach (var text in game.Game.Texts())
            {
                if (text.Key.StartsWith(prefix, StringComparison.Ordinal)) texts.Add(text.Value);
            }
            return texts.ToArray();
        }
    }
}
