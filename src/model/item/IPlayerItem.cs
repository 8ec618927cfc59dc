/*
 * Declares notifications when a new head, eye, neck, paw or aura item becomes available, and when
 * a factor of an Item.ItemFactorType is added or removed.
 */
namespace com.garlator.model.item
{
    public interface IPlayerItem
    {
        void OnNewHeadItemAvailable();
        void OnNewEyeItemAvailable();
        void OnNewNeckItemAvailable();
        void OnNewPawItemAvailable();
        void OnNewAuraItemAvailable();

        void OnAddItemFactor (Item.ItemFactorType type, double factor);
        void OnRemoveItemFactor(Item.ItemFactorType type, double factor);
    }
}
