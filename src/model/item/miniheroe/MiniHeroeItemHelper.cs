/*
 * Supplies static item data: text keys for names and descriptions, plus random picks from fixed
 * tables of item types and rates. Each random pick uses UnityEngine.Random.Range with integer
 * bounds, whose upper bound is exclusive, so every index from 0 to Length-1 can come up.
 */
using System;
using com.garlator.storage;
using UnityEngine;

namespace com.garlator.model.item.miniheroe
{
	public class MiniHeroeItemHelper
	{
		/// <summary>
		/// Only these five types can be drawn; NONE, KEY and SHIELD are never chosen.
		/// </summary>
		private static MiniHeroeItem.MiniHeroeItemType[] itemTypes = {
			MiniHeroeItem.MiniHeroeItemType.CHARM,
			MiniHeroeItem.MiniHeroeItemType.GEM,
			MiniHeroeItem.MiniHeroeItemType.JEWEL,
			MiniHeroeItem.MiniHeroeItemType.POTION,
			MiniHeroeItem.MiniHeroeItemType.SCROLL,
		};
		
		/// <summary>
		/// Six rates from 0.005 to 0.050, each equally likely; attack_rates holds the same values.
		/// </summary>
		private static double[] damage_rates = {
			0.005,
			0.010,
			0.020,
			0.030,
			0.040,
			0.050,
		};
		
		private static double[] attack_rates = {
			0.005,
			0.010,
			0.020,
			0.030,
			0.040,
			0.050,
		};
		
		public static string GetMiniHeroeItemName(int miniheroeItemId, MiniHeroeItem.MiniHeroeItemType theItemType)
		{
			return "item.name.format";
		}
		
		/// <summary>
		/// Picks a description key by factor type. The id is not used, and NONE gets an empty
		/// string.
		/// </summary>
		public static string GetMiniHeroeItemDescription(int miniheroeItemId, MiniHeroeItem.MiniHeroeItemFactorType theFactorType)
		{
			string itemDescription = string.Empty;
			switch(theFactorType)
			{
				case MiniHeroeItem.MiniHeroeItemFactorType.ATTACK_RATE:
				itemDescription = "attack.rate.description";
				break;
                case MiniHeroeItem.MiniHeroeItemFactorType.DAMAGE:
                    itemDescription = "damage.description";
				break;
				case MiniHeroeItem.MiniHeroeItemFactorType.REGEN_RATE:
				itemDescription = "regen.rate.description";
				break;
				case MiniHeroeItem.MiniHeroeItemFactorType.SHIELD:
				itemDescription = "shield.description";
				break;
				default:
				itemDescription = string.Empty;
				break;
			}
			return itemDescription;
		}
		
		public static MiniHeroeItem.MiniHeroeItemType GetRandonItemType()
		{
			 return itemTypes[UnityEngine.Random.Range(0,itemTypes.Length)];
		}
		
		public static double GetRandomDamageRate()
		{
			return damage_rates[UnityEngine.Random.Range(0,damage_rates.Length)];
		}
		
		public static double GetRandomAttackRate()
		{
			return attack_rates[UnityEngine.Random.Range(0,attack_rates.Length)];
		}
	}
}
