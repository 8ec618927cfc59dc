/*
 * Plain serializable record of one player skill's saved data; the skill DAO loads and writes it,
 * and a PlayerSkill instance holds it while the game runs. The base values (duration, recharge,
 * factor and base cost) are read as fixed inputs, while the level, the unlock flag and the two
 * running timers change during play.
 */
using System;

namespace com.garlator.model.skill.player
{
	[System.Serializable]
	public class PlayerSkillModel
	{
		public int skillId;
		public string skillName;
		public string skillDescription;
		public int skillLevel;
		public double skillBaseCost;
		public float skillDurationTime;
		/// <summary>
		/// Remaining active time while the skill is ACTIVE, counted down by CheckState.
		/// </summary>
		public float skillDurationTimeInternal;
		public float skillRechargeTime;
		/// <summary>
		/// Remaining cooldown; any value at or below 0 means the reload is over.
		/// </summary>
		public float skillCurrentRechargeTime;
		public double skillFactor;
		public bool skillUnlocked;
		public int skillUnlockedLevel;

		public PlayerSkillModel() {}

		public PlayerSkillModel(int skillId, string skillName, string skillDescription, int skillLevel,
		                        double skillBaseCost, float skillDurationTime, float skillDurationTimeInternal,
		                        float skillRechargeTime, float skillCurrentRechargeTime, double skillFactor,
		                        bool skillUnlocked, int skillUnlockedLevel)
		{
			// Each argument is copied into the field with the same name, in declaration order.
			this.skillId = skillId;
			this.skillName = skillName;
			this.skillDescription = skillDescription;
			this.skillLevel = skillLevel;
			this.skillBaseCost = skillBaseCost;
			this.skillDurationTime = skillDurationTime;
			this.skillDurationTimeInternal = skillDurationTimeInternal;
			this.skillRechargeTime = skillRechargeTime;
			this.skillCurrentRechargeTime = skillCurrentRechargeTime;
			this.skillFactor = skillFactor;
			this.skillUnlocked = skillUnlocked;
			this.skillUnlockedLevel = skillUnlockedLevel;
		}
	}
}
