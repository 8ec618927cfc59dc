/*
 * Represents a craftable recipe as an in-memory ingredient table plus a RecipeModel that holds the
 * persisted fields. The constructors fill a fresh model with the id and name, but Init or
 * LoadRecipe replaces it with the stored model. Loading also converts the stored unlock-criteria
 * and factor-type ids into enums. The unlock and new flags are read and written through the model,
 * and SaveRecipe writes the model back through the recipe DAO. The matching potion comes from the
 * potion manager.
 */
using System.Collections.Generic;
using com.garlator.clicker.model.craft.potion.ingredient;
using com.garlator.storage;
using com.garlator.model.recipe;
using UnityEngine;
using System;

namespace com.garlator.clicker.model.craft.recipe
{
    [Serializable]
    public class Recipe
    {

       #region Members

        private int recipeId;
        private RecipeModel recipeModel;

        /// <summary>
        /// Created lazily by AddIngredient; null means no ingredient has been added yet, and every
        /// reader treats that as empty.
        /// </summary>
        private Dictionary<Ingredient,int> ingredients;

        private Sprite recipeSprite; 

        private RecipeUnlockCriteria unlockCriteria;

        private RecipeFactorType recipeFactorType;

        #endregion
        #region Constructors and Initialization.
        
        public Recipe() : this(0,string.Empty)
        {
        }
        
        public Recipe(int recipeId, string recipeName) : this(recipeId,recipeName,null)
        {
        }
        
        /// <summary>
        /// Only the id, name and sprite are set here. unlockCriteria and recipeFactorType keep the
        /// default value 0, which matches no declared member, until LoadRecipe runs.
        /// </summary>
        public Recipe(int recipeId, string recipeName, Sprite recipeSprite)
        {
            this.recipeId = recipeId;
            recipeModel = new RecipeModel();
            recipeModel.recipeId = recipeId;
            recipeModel.recipeName = recipeName;
            this.recipeSprite = recipeSprite;
        }
        
        public enum RecipeUnlockCriteria{
            DIAMONDS = 1,
            RESTART_POINTS = 2,
            DUNGEON_POINTS = 3,
            STAGE_NUMBER = 4,
            QUESTS_POINTS =5,
            PLAYER_LEVEL =6
        }

        public enum RecipeFactorType{
            ALL_DAMAGE = 1,
            GOLD = 2,
            TAP_DAMAGE=3,
            BOSS_DAMAGE=4
        }

        public void Init()
        {
            LoadRecipe();
        }
        
        /// <summary>
        /// Null ingredients are ignored. Adding an ingredient that is already present replaces its
        /// amount instead of summing, so adding 3 and then 5 leaves 5.
        /// </summary>
        public void AddIngredient(Ingredient ingredient, int amount)
        {
            if (ingredient == null) {return;}
            if (ingredients == null) {
				ingredients = new Dictionary<Ingredient, int> ();
			}

			if (ingredients.ContainsKey (ingredient)) {
				ingredients.Remove (ingredient);
			}

			ingredients.Add (ingredient, amount);
        }

        public int RecipeId {
            get {
                return this.recipeId;
            }
        }
        
        public Sprite RecipeSprite {
            get {
                return recipeSprite;
            }
            set {
                recipeSprite = value;
            }
        }
        
		public string RecipeName {
			get {
                return recipeModel.recipeName;
            }
		}
		
        public bool RecipeUnlocked {
			get {
			    return recipeModel.recipeUnlocked;
			}
			set {
                recipeModel.recipeUnlocked = value;
			}
		}
		
        public bool IsNewRecipe {
			get {
                return recipeModel.isNewRecipe;
			}
			set {
                recipeModel.isNewRecipe = value;
			}
		}

        public RecipeUnlockCriteria UnlockCriteria
        {
            get
            {
                return this.unlockCriteria;
            }
        }

        public int UnlockCriteriaValue
        {
            get{
                return this.recipeModel.recipeUnlockCriteriaValue;
            }
        }

        public RecipeFactorType FactorType
        {
            get
            {
                return this.recipeFactorType;
            }
        }

        public float FactorValue
        {
            get
            {
                return this.recipeModel.recipeFactorValue;
            }
        }

        /// <summary>
        /// Returns a new list of the keys, so changing the list does not change the recipe; with no
        /// ingredients the list is empty, not null.
        /// </summary>
        public List<Ingredient> GetIngredients(){

            List<Ingredient> l = new List<Ingredient> ();

            if (ingredients != null) {
                foreach(Ingredient ingredient in ingredients.Keys){
					l.Add(ingredient);
				}
            }

            return l;

        }

        /// <summary>
        /// Gives 0 when the table is missing or does not contain the ingredient.
        /// </summary>
        public int GetIngredientAmount (Ingredient anIngredient)
        {
			int amount = 0;

            if (ingredients != null && ingredients.ContainsKey(anIngredient)) {
				ingredients.TryGetValue (anIngredient, out amount);
			}

			return amount;
        }

		/// <summary>
		/// Any exception from the potion manager is swallowed, so callers must handle a null
		/// result.
		/// </summary>
		public com.garlator.clicker.model.craft.potion.Potion GetPotion ()
		{
			com.garlator.clicker.model.craft.potion.Potion potion = null;
			try
			{
			    potion = com.garlator.model.manager.potion.PotionManager.Instance.GetPotionForRecipe(this);
			}catch(Exception){
			}


			return potion;
		}

        /// <summary>
        /// Replaces the whole model, so the name and flags set by the constructor or earlier
        /// setters are overwritten by what storage holds for recipeId. The enum fields are then
        /// derived from the loaded ids.
        /// </summary>
        public void LoadRecipe(){
            recipeModel = StorageManager.Instance.DaoManager.RecipeDao.LoadRecipeById (recipeId);
            unlockCriteria = GetUnlockCriteria(recipeModel.recipeUnlockCriteriaId);
            recipeFactorType = GetRecipeFactorType(recipeModel.recipeFactorTypeId);
        }

        /// <summary>
        /// Ids 1 to 6 map to the member with the same value; any other id falls back to
        /// PLAYER_LEVEL.
        /// </summary>
        private RecipeUnlockCriteria GetUnlockCriteria(int criteriaId){
            
            switch (criteriaId) {
			case 1:
                return RecipeUnlockCriteria.DIAMONDS;
			case 2:
                return RecipeUnlockCriteria.RESTART_POINTS;
			case 3:
                return RecipeUnlockCriteria.DUNGEON_POINTS;
			case 4:
                return RecipeUnlockCriteria.STAGE_NUMBER;
            case 5:
                return RecipeUnlockCriteria.QUESTS_POINTS;
            case 6:
                return RecipeUnlockCriteria.PLAYER_LEVEL;
			default:
                return RecipeUnlockCriteria.PLAYER_LEVEL;
			}

	    }

        /// <summary>
        /// Ids 1 to 4 map to the member with the same value; any other id, such as 0, falls back to
        /// TAP_DAMAGE.
        /// </summary>
        private RecipeFactorType GetRecipeFactorType(int recipeFactoryTypeId){
            switch (recipeFactoryTypeId) {
			case 1:
				return RecipeFactorType.ALL_DAMAGE;
			case 2:
				return RecipeFactorType.GOLD;
            case 3:
                return RecipeFactorType.TAP_DAMAGE;
            case 4:
                return RecipeFactorType.BOSS_DAMAGE;
			default:
				return RecipeFactorType.TAP_DAMAGE;
			}
        }
        /// <summary>
        /// Persists the current model, including flags changed through RecipeUnlocked, IsNewRecipe
        /// or ResetRecipe, which otherwise live only in memory.
        /// </summary>
        public void SaveRecipe(){
            StorageManager.Instance.DaoManager.RecipeDao.Update (recipeModel);
        }

        /// <summary>
        /// Marks the recipe as new and locked in memory only; call SaveRecipe afterwards to store
        /// the change.
        /// </summary>
        public void ResetRecipe(){
            if(recipeModel!=null){
                recipeModel.isNewRecipe = true;
                recipeModel.recipeUnlocked = false;
            }
        }

        public override string ToString(){
            return string.Format ("[Recipe: RecipeId={0}, RecipeName={1}, RecipeUnlocked={2}]", RecipeId, RecipeName, RecipeUnlocked);
        }

        #endregion
    }
}
