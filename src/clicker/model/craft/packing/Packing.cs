namespace com.garlator.clicker.model.craft.packing
{
    /// <summary>
    /// A packing (e.g. a bottle) for a crafted item.
    /// </summary>
    public interface Packing
    {
        string Pack();
    }
}
