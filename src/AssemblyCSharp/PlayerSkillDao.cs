/*
 * Declares PlayerSkillDAO, a class whose only member is an empty public constructor.
 */
using com.garlator.model.skill.player;


namespace AssemblyCSharp
{
	public class PlayerSkillDAO
	{
		public PlayerSkillDAO()
		{
			
		}
	}
}
