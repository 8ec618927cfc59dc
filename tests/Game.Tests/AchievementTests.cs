using com.garlator;
using com.garlator.storage;
using com.zentedor.commons.model.achievements;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Achievements: unlock and claim, the Google Play achievement.</summary>
    public class AchievementTests
    {
        [Fact]
        public void LevelAchievementIsClaimedForDiamondsAndTapsReportTheGooglePlayAchievement()
        {
            GameFixture game = new GameFixture();
            AchievementManager achievements = (AchievementManager)UnityEngine.Object.FindObjectOfType(typeof(AchievementManager));

            // "Reach player level 10": levels bought in the player shop; it unlocks past 10.
            game.Player.AddCoins(1e9);
            game.Click("PlayerShop", "UpgradePlayer", "10");
            Assert.False(achievements.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.PLAYER));
            game.Click("PlayerShop", "UpgradePlayer", "1");
            Assert.True(achievements.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.PLAYER), "level achievement not unlocked");
            double jewels = game.Player.Jewels;
            game.Click("AchievementPanel", "OnClaimRewardButtonClicked", "PLAYER");
            Assert.Equal(jewels + 5, game.Player.Jewels);
            Assert.False(achievements.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.PLAYER));

            // The Google Play achievement for 100 taps: what a tap on the battle area reaches (TapControl -> GameManager.OnTap).
            GameManager gameManager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
            for (int i = 0; i < 101; i++)
            {
                gameManager.OnTap();
            }
            game.Run(0.1f);
            // Reported while signed in, Google Play took it: it is marked so in the save.
            Assert.True(StorageManager.Instance.DaoManager.AchievementDao.LoadAllSocial().Find(a => a.achievementId == 1).rewardClaimed);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
