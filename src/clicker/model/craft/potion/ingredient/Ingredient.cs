/*
 * Base for every collectable ingredient: each subclass constructor sets the id, a localized name
 * and a rarity factor, and each subclass supplies a price. The id drives equality, hashing and the
 * sprite, which is fetched from the resource loader on every read rather than stored. The rarity
 * factor is bucketed into a tier, and the tier's name is then looked up as localized text.
 */
using com.garlator.util.languaje;
using com.garlator.util.resources;
using System;
using UnityEngine;

namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public abstract class Ingredient {
		/// <summary>
		/// Numbered 1 to 6; the member names also serve as localization keys in Rarity2String.
		/// </summary>
		public enum IngredientRarity {
			VERY_COMMON = 1,
			COMMON = 2,
			UNCOMMON = 3,
			RARE = 4,
			ULTRA_RARE = 5,
			LEGENDARY = 6
		}
		
		protected int ingredienId;
		protected string ingredientName;
		protected Sprite ingredientSprite;
		protected float ingredientRarityFactor;
		
		/// <summary>
		/// Set to true by IngredientPair.Add whenever stock is added; it is cleared only through
		/// the setter.
		/// </summary>
		private bool isNewIngredient;
		
		protected Ingredient() {
		}
		
		public override bool Equals(object obj) {
			return ingredienId == ((Ingredient)obj).ingredienId;
		}
		
		public override int GetHashCode() {
			return ingredienId.GetHashCode();
		}
		
		public int IngredienId {
			get { return ingredienId; }
		}
		
		public string IngredientName {
			get { return ingredientName; }
		}
		
		public Sprite IngredientSprite {
			get { return ResourceLoader.instance.GetIngredientSprite(ingredienId); }
		}
		
		public float IngredientRarityFactor {
			get { return ingredientRarityFactor; }
			set { ingredientRarityFactor = value; }
		}
		
		public bool IsNewIngredient {
			get { return isNewIngredient; }
			set { isNewIngredient = value; }
		}
		
		/// <summary>
		/// Checks inclusive ranges from the top: 75 to 100 COMMON, 35 to 74 VERY_COMMON, 11 to 34
		/// UNCOMMON, 2 to 10 RARE, 0.1 to 1.9 ULTRA_RARE, 0.0001 to 0.09 LEGENDARY. For example,
		/// 5.5 gives RARE, and a factor that matches no range, such as 0 or 150, falls back to
		/// COMMON.
		/// </summary>
		public IngredientRarity GetIngredientRarity() {
			if(ingredientRarityFactor >= 75 && ingredientRarityFactor <= 100) {
				return IngredientRarity.COMMON;
			} else if(ingredientRarityFactor >= 35 && ingredientRarityFactor <= 74) {
				return IngredientRarity.VERY_COMMON;
			} else if(ingredientRarityFactor >= 11 && ingredientRarityFactor <= 34) {
				return IngredientRarity.UNCOMMON;
			} else if(ingredientRarityFactor >= 2 && ingredientRarityFactor <= 10) {
				return IngredientRarity.RARE;
			} else if(ingredientRarityFactor >= 0.1f && ingredientRarityFactor <= 1.9f) {
				return IngredientRarity.ULTRA_RARE;
			} else if(ingredientRarityFactor >= 0.0001f && ingredientRarityFactor <= 0.09f) {
				return IngredientRarity.LEGENDARY;
			} else
				return IngredientRarity.COMMON;
		}
		
		/// <summary>
		/// Applies the same ranges to a raw factor, so this and the instance method must be changed
		/// together.
		/// </summary>
		public static IngredientRarity GetIngredientRarity(float rarityFactor) {
			if(rarityFactor >= 75 && rarityFactor <= 100) {
				return IngredientRarity.COMMON;
			} else if(rarityFactor >= 35 && rarityFactor <= 74) {
				return IngredientRarity.VERY_COMMON;
			} else if(rarityFactor >= 11 && rarityFactor <= 34) {
				return IngredientRarity.UNCOMMON;
			} else if(rarityFactor >= 2 && rarityFactor <= 10) {
				return IngredientRarity.RARE;
			} else if(rarityFactor >= 0.1f && rarityFactor <= 1.9f) {
				return IngredientRarity.ULTRA_RARE;
			} else if(rarityFactor >= 0.0001f && rarityFactor <= 0.09f) {
				return IngredientRarity.LEGENDARY;
			} else
				return IngredientRarity.COMMON;
		}
		
		public abstract double Price();
		
		/// <summary>
		/// Uses the tier's enum name, such as RARE, as the localization key; if the lookup throws,
		/// the result is an empty string.
		/// </summary>
		public string Rarity2String() {
			string rarityStr = string.Empty;
			try {
				rarityStr = LanguajeManager.Instance.GetIngredientText(GetIngredientRarity().ToString());
			} catch(Exception) {
			}
			return rarityStr;
		}
	}
}
