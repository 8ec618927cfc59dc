/*
 * Declares load, update and insert of one StageModel, with no ids.
 */
using com.garlator.model.stage;

namespace com.garlator.model.business.dao
{
    public interface IStageDAO
	{
	    StageModel Load();
	    void Update(StageModel theStageModel);
	    int Insert(StageModel theStageModel);
	}
}
