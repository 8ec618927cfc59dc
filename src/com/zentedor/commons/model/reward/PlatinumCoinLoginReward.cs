/*
 * A login reward whose value is a platinum coin amount; its claim method does nothing here.
 */
using System;

namespace com.zentedor.commons.model.reward
{
    [Serializable]
    public class PlatinumCoinLoginReward : LoginReward
    {
        public PlatinumCoinLoginReward(double rewardValue)
        {
            RewardValue = rewardValue;
        }

        public override void ClaimReward()
        {
        }
    }
}
