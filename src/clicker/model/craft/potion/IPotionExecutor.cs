namespace com.garlator.clicker.model.craft.potion
{
    /// <summary>
    /// Start and end of a potion effect (PotionExecutor).
    /// </summary>
    public interface IPotionExecutor
    {
        void OnPotionExecutionBegins(Potion aPotion);
        void OnPotionExecutionEnds(Potion aPotion);
    }
}
