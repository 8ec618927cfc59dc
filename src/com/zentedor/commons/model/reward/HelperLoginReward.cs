/*
 * A login reward that stores a Helper object and has a fixed value of 1; its ClaimReward is empty,
 * so the helper is only kept for readers of HelperReward.
 */
using System;
using com.garlator.model.helper;

namespace com.zentedor.commons.model.reward
{
    [Serializable]
    public class HelperLoginReward : LoginReward
    {
        private Helper helperReward;

        public HelperLoginReward(Helper helperReward)
        {
            this.helperReward = helperReward;
            RewardValue = 1;
        }

        public Helper HelperReward
        {
            get
            {
                return helperReward;
            }

            set
            {
                helperReward = value;
            }
        }

        public override void ClaimReward()
        {
        }
    }
}
