namespace com.garlator
{
    /// <summary>
    /// Objects that stop and resume with the game (PauseGame).
    /// </summary>
    public interface IPausable
    {
        /// <summary>The game is paused.</summary>
        void OnPauseGame();
        /// <summary>The game is resumed.</summary>
        void OnResumeGame();
    }
}
