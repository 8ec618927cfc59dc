/*
 * Pairs a potion with a count and the recipe that makes it; the recipe is looked up once, at
 * construction, from the recipes manager.
 */
using System;
using com.garlator.clicker.model.craft.recipe;
using com.garlator.model.manager.recipes;

namespace com.garlator.clicker.model.craft.potion
{
	[Serializable]
    public class PotionPair
    {
        private Recipe recipe;
        private Potion potion;
		private int count;

        #region Constructors and Initialization.

		public PotionPair():this(null,0)
		{
		}

        public PotionPair (Potion aPotion, int aCount)
		{
			this.potion = aPotion;
			this.count = aCount;

            // A null potion skips the lookup and a failing lookup is swallowed, so Recipe may stay
            // null. It is not recomputed when Potion is set later.
            try{
                if(this.potion != null){
                    this.recipe = RecipesManager.Instance.GetTheRecipeOfThePotion(this.potion);
                }
            }catch(Exception){
            }

		}

        #endregion

        /// <summary>
        /// Add and Remove change count with no bounds check, so Remove can take it below zero.
        /// </summary>
        public void Add(int value){
            count+=value;
        }

        public void Remove(int value){
            count-=value;
        }

		/// <summary>
		/// Emptiness depends only on the potion, so a pair that holds a potion with count 0 is not
		/// empty.
		/// </summary>
		public bool IsEmpty(){
			return (this.potion == null);
		}

		public Potion Potion {
			get {
				return this.potion;
			}
			set {
				this.potion = value;
			}
		}

		public int Count {
			get {
				return this.count;
			}
			set {
				this.count = value;
			}
		}

        public Recipe Recipe
        {
            get
            {
                return this.recipe;
            }
            set
            {
                this.recipe = value;
            }
        }

    }
}
