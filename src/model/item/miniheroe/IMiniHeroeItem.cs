/*
 * Declares a single callback signalling that the item strategies are ready.
 */
namespace com.garlator.model.item.miniheroe
{
    public interface IMiniHeroeItem
    {
        void OnItemStrategiesReady();                             
    }
}
