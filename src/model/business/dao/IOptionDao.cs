/*
 * Declares load, update and insert of one OptionModel; no call takes an id.
 */
using com.garlator.model.options;

namespace com.garlator.model.business.dao
{  
    public interface IOptionDAO
    {
        OptionModel Load();
        void Update(OptionModel theSessionModel);
        int Insert(OptionModel theSessionModel);
    }
}
