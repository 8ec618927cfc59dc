/*
 * Base for login rewards. It holds the day the reward belongs to, a numeric amount and an optional
 * sprite, and it requires each subclass to supply ClaimReward.
 */
using UnityEngine;

namespace com.zentedor.commons.model.reward
{
    public abstract class LoginReward
    {
        private int    dayOfTheReward;
        private double rewardValue;
        public  Sprite rewardSprite;
        
        /// <summary>
        /// ConsecutiveLoginRewards matches this by equality against its one-based day counter.
        /// </summary>
        public int DayOfTheReward
        {
            get
            {
                return dayOfTheReward;
            }

            set
            {
                dayOfTheReward = value;
            }
        }

        public double RewardValue
        {
            get
            {
                return rewardValue;
            }

            set
            {
                rewardValue = value;
            }
        }
        
        public abstract void ClaimReward();

    }
}
