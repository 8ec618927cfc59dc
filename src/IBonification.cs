namespace com.garlator
{
    /// <summary>
    /// Bonification events sent by the BonificationManager.
    /// </summary>
    public interface IBonification
    {
        /// <summary>The bonification is active.</summary>
        void OnBonificationActive();
        /// <summary>The bonification reached a new maximum multiplier.</summary>
        void OnBonificationLevelUp(int maxMultiplier);
    }
}
