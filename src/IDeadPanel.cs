namespace com.garlator
{
    /// <summary>
    /// Revive button of the dead mini heroe panel.
    /// </summary>
    public interface IDeadPanel
    {
        void OnReviveButtonClick(int miniHeroeId, double reviveValue);
    }
}
