namespace com.garlator.model.helper
{
    /// <summary>
    /// Effects applied by helper heroes.
    /// </summary>
    public interface IHelperListener
    {
        /// <summary>Reset all skills cool down.</summary>
        void OnResetAllSkillsHelper();
		/// <summary>You multiply the gold you receive by a factor when you kill an enemy.</summary> 
		/// <param name="factor">Factor that will be multipling the gold.</param>
        void OnGoldForDiamondsHelper(double factor);
		/// <summary>The helper kills a normal enemy.</summary>
        void OnKillEnemyHelper();
		/// <summary>The helper shields a normal enemy from receiving damage.</summary>
        void OnShieldEnemyHelper();
    }
}
