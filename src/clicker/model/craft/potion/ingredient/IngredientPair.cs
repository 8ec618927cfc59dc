/*
 * Tracks a stock count for one ingredient. The count is capped at 1,000,000 in the constructor and
 * in Add, and floored at 0 in Remove. The Count setter bypasses both limits.
 */
using System;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class IngredientPair {
		private Ingredient ingredient;
		private int count;
		private int total;
		
		public IngredientPair() : this(null, 0) {}
		public IngredientPair(Ingredient aIngredient, int aCount) : this(aIngredient, aCount, 0) {}
		
		private readonly int maxIngredientCount = 1000000;
		
		public IngredientPair(Ingredient aIngredient, int aCount, int aTotal) {
			this.ingredient = aIngredient;
			if(aCount > maxIngredientCount) {
				this.count = maxIngredientCount;
			} else {
				this.count = aCount;
			}
			this.total = aTotal;
		}
		
		/// <summary>
		/// Marks the ingredient as new first, so a non-null ingredient is required. For example, a
		/// count of 999,990 plus 20 becomes 1,000,000.
		/// </summary>
		public void Add(int value) {
			this.ingredient.IsNewIngredient = true;
			try {
				if(count + value > maxIngredientCount) {
					count = maxIngredientCount;
				} else {
					count += value;
				}
			} catch(OverflowException) {
				count += value;
			}
		}
		
		public void Remove(int value) {
			if(count - value < 0) {
				count = 0;
			} else {
				count -= value;
			}
		}
		
		/// <summary>
		/// Empty means no ingredient is attached, not a zero count.
		/// </summary>
		public bool IsEmpty() {
			return this.ingredient == null;
		}
		
		public Ingredient Ingredient {
			get { return this.ingredient; }
			set { this.ingredient = value; }
		}
		
		public int Count {
			get { return this.count; }
			set { this.count = value; }
		}
		
		public int Total {
			get { return this.total; }
			set { this.total = value; }
		}
	}
}
