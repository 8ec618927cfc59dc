/*
 * Serializable record of one weapon's stored data. MiniHeroeWeapon loads and saves it through the
 * storage DAO and reads its level, flags and base cost.
 */
using System;
using com.garlator.model.skill.miniheroe;
using System.Collections.Generic;
namespace com.garlator.model.miniheroe
{    
[System.Serializable]
    public class MiniHeroeWeaponModel
    {        
        public int weaponId;
        public string weaponName;      
		public double damage;      
		public int level;      
		public double baseCost;
		public double evolvedBaseCost;      
		public bool unlocked;      
		public bool evolved;      
		public string state;      
		public float offLineTime;      
		public double attackRate;
        public string weaponDescription;
		public List<MiniHeroeSkillModel> skills;

		public MiniHeroeWeaponModel()
		{
		}
		
		/// <summary>
		/// offLineTime and attackRate are not parameters, so this constructor leaves them at 0.
		/// </summary>
		public MiniHeroeWeaponModel(int weaponId, string weaponName, double damage, 
                                   int level, double baseCost, double evolvedBaseCost, bool unlocked,
		                            bool evolved, string state, string weaponDescription, List<MiniHeroeSkillModel> skills)
		{
			this.weaponId = weaponId;
			this.weaponName = weaponName;
			this.damage = damage;
			this.level = level;
			this.baseCost = baseCost;
	        this.evolvedBaseCost = evolvedBaseCost;
			this.unlocked = unlocked;
			this.evolved = evolved;
			this.state = state;
            this.weaponDescription = weaponDescription;
			this.skills = skills;
		}

/// <summary>
/// Doubles print using the current culture. For weaponId 3, damage 0, level 2 and baseCost 100 this
/// gives [MiniHeroeWeaponModel 3 name 0 2 100], with the weaponName in place of name.
/// </summary>
public override string ToString ()
{
return string.Format ("[MiniHeroeWeaponModel {0} {1} {2} {3} {4}]", weaponId, weaponName, damage, level, baseCost);
}

    }





}
