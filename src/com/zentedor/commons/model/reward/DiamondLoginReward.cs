/*
 * A login reward whose value is a diamond amount; claiming it here performs no action.
 */
using System;

namespace com.zentedor.commons.model.reward
{
    [Serializable]
    public class DiamondLoginReward : LoginReward
    {
        public DiamondLoginReward(double rewardValue)
        {
            RewardValue = rewardValue;
        }

        public override void ClaimReward()
        {
        }
    }
}
