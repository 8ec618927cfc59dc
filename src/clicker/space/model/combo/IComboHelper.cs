namespace com.garlator.clicker.space.model.combo
{
    /// <summary>
    /// Combo events sent by the ComboHelper.
    /// </summary>
    public interface IComboHelper
    {
        /// <summary>A hit added to the combo.</summary>
        void OnComboHit();
        /// <summary>The combo was restarted.</summary>
        void OnRestartCombo();
    }
}
