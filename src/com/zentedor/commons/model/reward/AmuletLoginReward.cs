/*
 * A serializable LoginReward whose constructor stores the given value as RewardValue and whose
 * ClaimReward does nothing.
 */
using System;
using UnityEngine;


namespace com.zentedor.commons.model.reward
{
    [Serializable()]
    public class AmuletLoginReward : LoginReward
    {
        public AmuletLoginReward(double rewardValue)
        {
            this.RewardValue = rewardValue;
        }

        public override void ClaimReward()
        {
        }
    }
}
