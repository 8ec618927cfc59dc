namespace com.garlator
{
    /// <summary>
    /// Pool events of a pooled object.
    /// </summary>
    public interface IPoolListener
    {
        void OnObjectReturnedToPool();
        void OnObjectExitThePool();
    }
}
