/*
 * Holds one mini hero skill. Its descriptive data (name, type, unlock level, factor, cost and
 * sprites) sits in fields here. A MiniHeroeSkillModel carries the changeable unlocked and active
 * flags, which the IsUnlocked and SkillActive properties read and write. ResetSkill and
 * RestartSkill both lock and deactivate the skill and then remap its unlock level: ResetSkill to
 * the evolved tier, RestartSkill back to the base tier.
 */
using UnityEngine;

namespace com.garlator.model.skill.miniheroe {
	[System.Serializable]
	public class MiniHeroeSkill {
		public enum MiniHeroeSkillType { DAMAGE_PER_SECOND, ALL_DAMAGE, DPS_TO_TAP_DAMAGE, TAP_DAMAGE, 
										DAMAGE_ON_BOSS, GOLD_DROPPED, CHEST_GOLD, CRITICAL_DAMAGE, CRITICAL_CHANCE, EVOLVE};
		
		public int skillId;
		private MiniHeroeSkillModel skillModel;
		private string skillName;
		private string skillDescription;
		private MiniHeroeSkillType skillType;
		private int unlockedAtLevel;
		
		private double skillCost;
		private double skillFactor;
		
		private Sprite skillUnlockedSprite;
		private Sprite skillLockedSprite;
		
		/// <summary>
		/// Sets only the ID and the two flags; name, type and unlock level keep their defaults, so
		/// SkillType reads as DAMAGE_PER_SECOND, the enum's first member, until it is assigned.
		/// </summary>
		public MiniHeroeSkill(int id, bool unlocked, bool active) {
			skillId = id;
			skillModel = new MiniHeroeSkillModel(id, unlocked, active);
		}
		
		public MiniHeroeSkill(int id, string name, string description, MiniHeroeSkillType type, int unlockLevel, double factor, bool unlocked) {
			skillId = id;
			skillName = name;
			skillDescription = description;
			skillType = type;
			unlockedAtLevel = unlockLevel;
			skillFactor = factor;
			// This constructor always starts the skill inactive; both constructors leave skillCost
			// at 0.
			skillModel = new MiniHeroeSkillModel(id, unlocked, false);
		}
		
		public void Init() {
		}

		public bool IsGlobalSkill() {
			// Every type except DAMAGE_PER_SECOND counts as global, including EVOLVE.
			return !(skillType == MiniHeroeSkillType.DAMAGE_PER_SECOND);
		}
		
		public bool IsEvolveSkill() {
			return skillType == MiniHeroeSkillType.EVOLVE;
		}
		
		
		public void ResetSkill() {
			skillModel.isUnlocked = false;
			skillModel.skillActive = false;
			// Passing true moves a base unlock level to its evolved counterpart.
			UpdateUnlockLevel(true);
		}
		
		public void RestartSkill() {
			skillModel.isUnlocked = false;
			skillModel.skillActive = false;
			// Passing false returns both base and evolved unlock levels to the base constants.
			UpdateUnlockLevel(false);
		}

		/// <summary>
		/// The evolved mapping covers only the base levels 10, 25, 50, 100, 200, 400 and 800. The
		/// base mapping accepts those levels and also 1010 through 1800, and sends each to the
		/// matching base constant; for example, 1025 goes to LEVEL_25. Any value not listed in a
		/// switch is left unchanged.
		/// </summary>
		private void UpdateUnlockLevel(bool evolved) {
			if (evolved) {
				switch (unlockedAtLevel) {
				case 10: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1010;
					break;
				case 25: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1025;
					break;
				case 50: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1050;
					break;
				case 100: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1100;
					break;
				case 200: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1200;
					break;
				case 400: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1400;
					break;
				case 800: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_1800;
					break;
				}
				
			} else {
				switch (unlockedAtLevel) {
				case 10: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_10;
					break;
				case 25: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_25;
					break;
				case 50: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_50;
					break;
				case 100: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_100;
					break;
				case 200: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_200;
					break;
				case 400: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_400;
					break;
				case 800: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_800;
					break;
				case 1010: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_10;
					break;
				case 1025: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_25;
					break;
				case 1050: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_50;
					break;
				case 1100: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_100;
					break;
				case 1200: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_200;
					break;
				case 1400: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_400;
					break;
				case 1800: 
					UnlockedAtLevel = MiniHeroeSkillHelper.LEVEL_800;
					break;
				}
			}
		}
		
		public Sprite SkillUnlockedSprite {
			get { return skillUnlockedSprite; }
			set { skillUnlockedSprite = value; }
		}
		
		public Sprite SkillLockedSprite {
			get { return skillLockedSprite; }
			set { skillLockedSprite = value; }
		}
		
		public int SkillId {
			get { return skillId; }
			set { skillId = value; }
		}
		
		public string SkillName {
			get { return skillName; }
			set { skillName = value; }
		}
		
		public string SkillDescription {
			get { return skillDescription; }
			set { skillDescription = value; }
		}
		
		public MiniHeroeSkillType SkillType {
			get { return skillType; }
			set { skillType = value; }
		}
		
		public int UnlockedAtLevel {
			get { return unlockedAtLevel; }
			set { unlockedAtLevel = value; }
		}
		public bool IsUnlocked {
			// skillModel is created in both constructors; this property and SkillActive read and
			// write its fields directly.
			get { return skillModel.isUnlocked; }
			set { skillModel.isUnlocked = value; }
		}
		
		public double SkillFactor {
			get { return skillFactor; }
			set { skillFactor = value; }
		}

		public bool SkillActive {
			set { skillModel.skillActive = value; }
			get { return skillModel.skillActive; }
		}
		
		public double SkillCost {
			get { return skillCost;}
			set { skillCost = value; }
		}
	}
}
