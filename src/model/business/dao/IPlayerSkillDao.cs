/*
 * Declares persistence for PlayerSkillModel: load by integer skill id, update, and an insert that
 * returns an int.
 */
using com.garlator.model.skill.player;

namespace com.garlator.model.business.dao
{
    public interface IPlayerSkillDAO
    {
        PlayerSkillModel LoadSkillById (int skillId);
		void Update (PlayerSkillModel theStageModel);
		int Insert (PlayerSkillModel theStageModel);
    }
}
