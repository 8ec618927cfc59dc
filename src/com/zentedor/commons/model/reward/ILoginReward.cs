namespace com.zentedor.commons.model.reward
{
    /// <summary>
    /// Rewards of the consecutive logins.
    /// </summary>
    public interface ILoginReward
    {
        void OnDiamondLoginReward(double diamondCount);
        void OnKillEnemyLoginReward();
        void OnAmuletLoginReward(double amuletCount);
        void OnPlatinumCoinLoginReward(double coinCount);
    }
}
