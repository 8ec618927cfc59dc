/*
 * Declares load, update and insert of one TutorialModel; no call takes an id.
 */
using com.garlator.clicker.tutorial.model;

namespace com.garlator.model.business.dao
{
    public interface ITutorialDao
    {
        TutorialModel Load();
        void Update(TutorialModel tutorialModel);
        int Insert(TutorialModel tutorialModel);
    }
}
