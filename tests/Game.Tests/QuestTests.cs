using com.zentedor.commons.model.achievements;
using com.zentedor.commons.model.quest;
using Xunit;

namespace Game.Tests
{
    /// <summary>Quests: progress from play, the reward, ending one for diamonds, the four-hour reset.</summary>
    public class QuestTests
    {
        /// <summary>
        /// The non-generic overload returns a plain Object, so the cast is needed. It finds the
        /// manager that is live in the loaded scene.
        /// </summary>
        private static QuestManager Quests()
        {
            return (QuestManager)UnityEngine.Object.FindObjectOfType(typeof(QuestManager));
        }

        /// <summary>Quests open at stage 100: the stage-cleared event the stage sends reaches the quest manager.</summary>
        private static void ReachQuestStage(GameFixture game)
        {
            // The stage number travels as a string argument. Sending exactly QUESTS_START_STAGE is
            // what opens the quests.
            game.Click("QuestManager", "OnStageCleared", QuestManager.QUESTS_START_STAGE.ToString());
        }

        [Fact]
        public void ComboQuestIsClaimedForAmuletsAndEndingAQuestCostsTwentyDiamondsAndCompletesIt()
        {
            GameFixture game = new GameFixture();
            ReachQuestStage(game);
            game.Click("QuestPanel", "ShowQuestList");
            QuestManager quests = Quests();

            // "Reach a 10 combo": taps in a row, the quest completes once the combo passes 10.
            for (int i = 0; i < 13 && !quests.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.COMBO); i++)
            {
                game.Tap();
            }
            // The loop stops as soon as the reward appears and is capped at 13 taps. A combo quest
            // that never completes fails this assertion instead of hanging the test.
            Assert.True(quests.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.COMBO), "combo quest not completed by tapping");
            double amulets = game.Player.Amulets;
            game.Click("QuestPanel", "OnClaimRewardButtonClicked", "COMBO");
            // Claiming pays exactly one amulet.
            Assert.Equal(amulets + 1, game.Player.Amulets);
            Assert.False(quests.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.COMBO));

            // End the enemy quest at once: 20 diamonds, and the quest is done.
            game.Player.AddJewels(25);
            game.Click("QuestPanel", "OnEndButtonClicked", "ENEMY");
            // 25 added minus the 20-diamond price leaves 5.
            Assert.Equal(5, game.Player.Jewels);
            // An ended quest shows as an unclaimed reward rather than vanishing.
            Assert.True(quests.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.ENEMY), "ended quest still open");
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        [Fact]
        public void EndingAQuestWithTooFewDiamondsOffersDiamondsAndChangesNothing()
        {
            GameFixture game = new GameFixture();
            ReachQuestStage(game);
            QuestManager quests = Quests();
            game.Player.AddJewels(19);

            // 19 diamonds is one short of the 20 price. Nothing may be spent and the quest must
            // stay open.
            game.Click("QuestPanel", "OnEndButtonClicked", "FAIRY");

            Assert.Equal(19, game.Player.Jewels);
            Assert.False(quests.HasUnclaimedReward(AchievementProperty.AchievementPropertyType.FAIRY));
            Assert.Equal("Not enough diamonds", game.TextAt("Canvas/Panels/BuyDiamondsPopup/popup/popupMessage"));
            game.Quit();
        }

        [Fact]
        public void WhenTheTimerRunsOutCompletedQuestsStartAgainAndTheTimerRefills()
        {
            GameFixture game = new GameFixture();
            ReachQuestStage(game);
            QuestManager quests = Quests();
            game.Player.AddJewels(20);
            game.Click("QuestPanel", "OnEndButtonClicked", "CLICKS");
            game.Click("QuestPanel", "OnClaimRewardButtonClicked", "CLICKS");
            double firstTarget = 100;
            // Claiming moved CLICKS on to a later target, so 100 is no longer active. The reset
            // must bring that first target back.
            Assert.NotEqual(firstTarget, ActiveQuest(quests, AchievementProperty.AchievementPropertyType.CLICKS).ActivationValue);

            // Paused, the clock stands still.
            quests.QuestCurrentTimer = 1f;
            // With 1 s left, the 2 s run would expire the timer unless the pause stops it.
            quests.OnPauseGame();
            game.Run(2f);
            Assert.Equal(1f, quests.QuestCurrentTimer);
            quests.OnResumeGame();

            // 2 s after resume passes the 1 s that was left, so the reset fires during this run.
            game.Run(2f);
            Assert.Equal(firstTarget, ActiveQuest(quests, AchievementProperty.AchievementPropertyType.CLICKS).ActivationValue);
            // 4 * 3600 = 14400 s. The 5 s margin allows for time that runs off after the refill
            // within the same 2 s run.
            Assert.True(quests.QuestCurrentTimer > 4 * 3600 - 5, "timer not refilled: " + quests.QuestCurrentTimer);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }

        private static AchievementProperty ActiveQuest(QuestManager quests, AchievementProperty.AchievementPropertyType type)
        {
            // Find gives null when no quest has the type. The callers' .ActivationValue would then
            // throw.
            return quests.GetFirstQuestOfEachType().Find(q => q.AchievementType == type);
        }
    }
}
