/*
 * A login reward with a fixed value of 1 and no claim action; ConsecutiveLoginRewards recognises
 * it by its exact type.
 */
using System;

namespace com.zentedor.commons.model.reward
{
    [Serializable]
    public class KillEnemyLoginReward : LoginReward
    {
        public KillEnemyLoginReward()
        {
            RewardValue = 1;
        }
        public override void ClaimReward()
        {
        }
    }
}
