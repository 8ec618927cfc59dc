/*
 * Builds a serializable snapshot of one mini hero from a MiniHeroe, copying its id, name, level,
 * current damage, base cost, unlock flag and offline time at construction.
 */
using System;
using com.garlator.model.miniheroe;

namespace com.garlator
{
	[Serializable ()]
	public class MiniHeroeItem
	{
		public int heroeId;
		public string heroeName;
		public int heroeLevel;
		public double heroeDamage;
		public double heroePrice;
		public bool heroeUnlocked;
		public float heroeOffLineTime;

		public MiniHeroeItem(MiniHeroe miniHeroe)
		{
			heroeId = miniHeroe.MiniHeroeId;
			heroeName = miniHeroe.MiniHeroeName;
			// Damage is computed once here, so later level changes to the hero do not alter this
			// snapshot.
			heroeDamage = miniHeroe.GetDamage();
			heroeLevel = miniHeroe.Level;
			heroePrice = miniHeroe.BaseCost;
			heroeUnlocked = miniHeroe.Unlocked;
			heroeOffLineTime = miniHeroe.OffLineTime;
		}

	}
}
