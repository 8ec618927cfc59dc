/*
 * Plain serializable record for one mini hero: its id, name, stats, level, costs, unlock and
 * evolve flags, state string, offline time, description and skills. It holds no logic; the
 * constructors only store what they are given, with no checks on range or null.
 */
using System;
using System.Collections.Generic;
using com.garlator.model.skill.miniheroe;
namespace com.garlator.model.miniheroe
{
[System.Serializable]
	public class MiniHeroeModel
	{        
        public int miniHeroeId;
        public string miniHeroeName;      
		public double hpMax;      
		public double damage;      
		public int level;       		
        public double baseCost;
		public double evolvedBaseCost;      
	    public bool unlocked;      
		public bool evolved;      
		public string state;      
		public float offLineTime;      
		public double attackRate;
        public string miniHeroeDescription;
		public List<MiniHeroeSkillModel> skills;

		/// <summary>
		/// Needed for serializers that create the object first. Numbers start at zero, flags at
		/// false, and strings and skills at null.
		/// </summary>
		public MiniHeroeModel()
		{
		}

        /// <summary>
        /// Stores the passed skills list itself, not a copy, so later changes through the caller's
        /// reference show up here.
        /// </summary>
        public MiniHeroeModel(int miniHeroeId, string miniHeroeName, double hpMax, double damage, int level, double baseCost, double evolvedBaseCost, bool unlocked, bool evolved, string state, float offLineTime, double attackRate, string miniHeroeDescription, List<MiniHeroeSkillModel> skills)
        {
            this.miniHeroeId = miniHeroeId;
            this.miniHeroeName = miniHeroeName;
            this.hpMax = hpMax;
            this.damage = damage;
            this.level = level;
            this.baseCost = baseCost;
            this.evolvedBaseCost = evolvedBaseCost;
            this.unlocked = unlocked;
            this.evolved = evolved;
            this.state = state;
            this.offLineTime = offLineTime;
            this.attackRate = attackRate;
            this.miniHeroeDescription = miniHeroeDescription;
            this.skills = skills;
        }

    }
}
