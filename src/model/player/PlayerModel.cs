/*
 * Serializable plain data holder for one player's progress and currencies. Either constructor
 * fills the public fields; nothing here checks or derives any value, and ToString gives a one-line
 * debug summary.
 */
using System.Collections.Generic;

namespace com.garlator.model.player
{
	[System.Serializable]
	public class PlayerModel
	{
		public int id;
		public string playerName;
		public int level;
		public double baseDamage;
		public double coins;
		public double platinumCoins;
		public double jewels;
		public double amulets;
		public double baseCost;
		public string description;
		public List<int> miniHeroesHired;
		public List<int> artifactsBuyed;
		public List<int> playerSkills;
		public List<string> helperType;
		public List<int> helperCount;

		/// <summary>
		/// Leaves every field at its default, so all five lists start null and readers must check
		/// before use.
		/// </summary>
		public PlayerModel ()
		{
			
		}

		public PlayerModel (
			int id, 
			string playerName, 
			int level, 
			double baseDamage, 
			double coins,
			double platinumCoins,
			double jewels,
			double amulets,
			double baseCost, 
			string description, 
			List<int> miniHeroesHired,
			List<int> artifactsBuyed,
			List<int> playerSkills,
			List<string> helperType,
			List<int> helperCount)
		{
			this.id = id;
			this.playerName = playerName;
			this.level = level;
			this.baseDamage = baseDamage;
			this.coins = coins;
			this.platinumCoins = platinumCoins;
			this.jewels = jewels;
			this.amulets = amulets;
			this.baseCost = baseCost;
			this.description = description;
			// The lists are stored as the same references passed in, so later changes by the
			// caller show up here.
			this.miniHeroesHired = miniHeroesHired;
			this.artifactsBuyed = artifactsBuyed;
			this.playerSkills = playerSkills;
			this.helperType = helperType;
			this.helperCount = helperCount;
		}

		public override string ToString ()
		{
			// Only the scalar fields are printed; the five lists are left out.
			return string.Format ("[PlayerModel: Id={0}, PlayerName={1}, Level={2}, BaseDamage={3}, Coins={4}, PlatinumCoins={5}, Jewels={6}, Amulets={7}, BaseCost={8}, Description={9}]", id, playerName, level, baseDamage, coins, platinumCoins, jewels, amulets, baseCost, description);
		}
	}
}
