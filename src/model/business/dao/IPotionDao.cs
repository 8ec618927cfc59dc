/*
 * Declares load, update and insert of one PotionManagerModel, with no id parameter on any call.
 */
using com.garlator.model.manager.potion;

namespace com.garlator.model.business.dao
{
    public interface IPotionDAO
    {
        PotionManagerModel Load();
        void Update(PotionManagerModel managerModel);
        int Insert(PotionManagerModel managerModel);
    }
}
