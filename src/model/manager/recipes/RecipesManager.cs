/*
 * Holds the 13 recipes, crafts potions from them, and unlocks recipes as the player levels up.
 * Init builds and initialises every recipe. Crafting looks up the recipe's potion in
 * PotionManager, adds it to the stock, removes the ingredients and refreshes the shop UI. On a
 * player level-up, locked recipes whose player-level threshold has been reached are unlocked, and
 * the shop shows a new-recipes alert. The other game events from IGameManager are left empty.
 */
using System.Collections.Generic;
using com.garlator.clicker.model.craft.potion;
using com.garlator.clicker.model.craft.recipe;
using com.garlator.model.manager.cooldowngenerator;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager.potion;
using com.garlator.model.player;
using com.garlator.model.shop;
using com.garlator.util.languaje;
using UnityEngine;

namespace com.garlator.model.manager.recipes
{
	public class RecipesManager : MonoBehaviour, IGameManager
	{
		/// <summary>
		/// Recipe ids run from 1 to this value, the same range PotionManager uses for potion ids.
		/// </summary>
		private const int totalRecipes = 13;
		private static RecipesManager instance;
		
		List<Recipe> recipes;
		
		//The message box that appears when a potions is created
		public ConfirmationPopup	potionCreatedPopup;
		
		//POPUP
		public RewardPopup			potionRewardPopup;
		
		//UI
		public PotionShopScrolled				potionShop;
		
		public static RecipesManager Instance
		{
			get
			{
				if (!instance)
					instance = FindObjectOfType(typeof(RecipesManager)) as RecipesManager;
				
				return instance;
			}
		}
		
		void Start ()
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
		}

		#region IGAME_MANAGER_IMPL
		
		public void Init ()
		{
			LoadRecipes();
		}
		
		/// <summary>
		/// Builds every recipe first and only then calls Init on each, in a second pass over the
		/// full list. Calling it again replaces the list with fresh objects.
		/// </summary>
		public void LoadRecipes()
		{
			recipes = new List<Recipe>();
			RecipeBuilder builder = new RecipeBuilder();
			for(int i = 1; i<=totalRecipes; i++)
			{
				recipes.Add(builder.BuildRecipe(i));
			}
			
			for(int i = 0; i < recipes.Count; i++)
			{
				recipes[i].Init();
			}
		}
		
		/// <summary>
		/// Each recipe saves itself. Nothing is written when the list is null or empty.
		/// </summary>
		public void SaveRecipes()
		{
			if(recipes != null && recipes.Count > 0)
			{
				for(int i = 0; i < recipes.Count; i++)
				{
					recipes[i].SaveRecipe();
				}
			}
		}

		public Recipe GetRecipe(int recipeId)
		{
			bool found = false;
			Recipe aRecipe = null;
			
			if(recipes != null)
			{
				int size = recipes.Count;
				for(int i = 0; i < size && !found; i++)
				{
					if(recipes[i].RecipeId == recipeId)
					{
						aRecipe = recipes[i];
						found = true;
					}
				}
			}

			return aRecipe;
		}
		
		/// <summary>
		/// Relies on the potion and recipe sharing an id. aPotion must not be null, because its
		/// PotionId is read directly.
		/// </summary>
		public Recipe GetTheRecipeOfThePotion(Potion aPotion)
		{
			return GetRecipe(aPotion.PotionId); 
		}
		
		/// <summary>
		/// Clears IsNewRecipe on the first recipe with that id. An unknown id changes nothing.
		/// </summary>
		public void MarkRecipeAsViewed(int recipeId)
		{
			bool found = false;
			if(recipes != null)
			{
				int size = recipes.Count;
				for(int i = 0; i < size && !found; i++)
				{
					if(recipes[i].RecipeId == recipeId)
					{
						recipes[i].IsNewRecipe = false;
						found = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Does nothing when the recipe has no matching potion. Otherwise the potion is added
		/// before the ingredients are removed, and neither step is checked here. A quick craft
		/// skips the reward popup, but the shop list is still refreshed.
		/// </summary>
		public void CraftAPotion(Recipe aRecipe, bool isQuickCraft)
		{
			Potion aPotion = PotionManager.Instance.GetPotionForRecipe(aRecipe);
			
			if(aPotion != null)
			{
				//Add potion to the pool
				PotionManager.Instance.AddPotion(aPotion);

				//Remove the ingredients used to craft the potion
				IngredientManager.Instance.RemoveIngredients(aRecipe);

				//No need to see the popup every time i press the button. It's annoying
				if( potionRewardPopup != null && !isQuickCraft)
				{
					potionRewardPopup.AddMessage(LanguajeManager.Instance.GetPotionText("potion.ready"), aPotion.PotionSprite);
					potionRewardPopup.ShowMessage();
				}
				
				if(potionShop != null)
				{
					potionShop.UpdateItemList();
				}
			}
		}
		
		#endregion
		
		#region GETTERS_SETTERS
		public List<Recipe> Recipes
		{
			set{recipes = value;}
			get{return recipes;}
		}
		
		/// <summary>
		/// Expects LoadRecipes to have run, since the list is read without a null check.
		/// </summary>
		public override string ToString ()
		{
			string print = "[";
			
			for(int i = 0; i < recipes.Count; i++)
			{
				print += string.Format("(R:{0}),\n", recipes[i]);
			}
			
			print += "]";
			
			return print;
		}
		#endregion
		
		#region ON_RECIPE_UNLOCKED
		/// <summary>
		/// Unlocks every locked recipe with the PLAYER_LEVEL criterion whose threshold is at or
		/// below the current level. Recipes with other criteria are never unlocked here.
		/// </summary>
		private void UnlockRecipes()
		{
			if(recipes != null && recipes.Count > 0)
			{
				for(int i = 0; i < recipes.Count; i++)
				{
					if(!recipes[i].RecipeUnlocked && recipes[i].UnlockCriteria == Recipe.RecipeUnlockCriteria.PLAYER_LEVEL &&
					   recipes[i].UnlockCriteriaValue <= Player.instance.Level)
					{
						recipes[i].RecipeUnlocked = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the same test as UnlockRecipes but stops at the first match, so it only answers
		/// whether at least one recipe qualifies.
		/// </summary>
		private bool HasRecipesToUnlock()
		{
			bool hasToUnlock = false;
			if(recipes != null && recipes.Count > 0)
			{
				for(int i = 0; i < recipes.Count && !hasToUnlock; i++)
				{
					hasToUnlock = !recipes[i].RecipeUnlocked && 
						recipes[i].UnlockCriteria == Recipe.RecipeUnlockCriteria.PLAYER_LEVEL &&
						recipes[i].UnlockCriteriaValue <= Player.instance.Level;
				}
			}
			
			return hasToUnlock;
		}
		
		/// <summary>
		/// The new-recipe message is shown only when a shop is assigned and the message pooler
		/// exists.
		/// </summary>
		private void OnNewRecipesAvailable()
		{
			if(potionShop != null)
			{
				potionShop.ShowNewRecipesAlert();
				
				if(MessageTextPoolerScript.instance != null)
				{
					MessageTextPoolerScript.instance.ShowMessage(LanguajeManager.Instance.GetRecipeText("recipe.new"));
				}
			}
		}
		
		/// <summary>
		/// Only saves the current recipe state. The recipes are not rebuilt or relocked.
		/// </summary>
		public void ResetRecipes()
		{
			SaveRecipes();
		}
		#endregion
		
		
		#region GAME EVENTS
		/// <summary>
		/// These events need no recipe work, so only OnPlayerLevelUp below has a body.
		/// </summary>
		public void OnCoinsSpawned(double value)
		{
		}
		
		public void OnClick()
		{
		}
		
		public void OnEnemyKilled()
		{
		}
		
		public void OnStageBossKilled()
		{
		}
		
		public void OnDailyDungeonBossKilled()
		{
		}
		
		public void OnStageCleared (int stageNumber)
		{
		}
		
		public void OnRestartGame ()
		{
			
		}
		
		/// <summary>
		/// Example: at level 10, locked level recipes with thresholds 5 and 10 both unlock, and the
		/// alert is shown only once for the pair.
		/// </summary>
		public void OnPlayerLevelUp(int value)
		{
			if(this.HasRecipesToUnlock())
			{
				this.UnlockRecipes();
				this.OnNewRecipesAvailable();
			}
		}
		
		public void OnMiniHeroeLevelUp(int value)
		{
			
		}
		
		public void OnMiniHeroeHired(int miniheroeID)
		{
		}
		
		public void OnArtifactBuyed()
		{
		}
		
		public void OnFairyCatched()
		{
		}
		
		public void OnAmuletSpawned()
		{
		}
		
		public void OnDiamondSpawned()
		{
			
		}
		
		public void OnPlatinumCoinsSpawned()
		{
		}

		public void OnCriticalHit()
		{
		}
		
		public void OnPlayerSkillUsed()
		{
		}
		
		public void OnGameRestartCompleted ()
		{
		}
		public void OnPlayerMegaHitSkillUsed ()
		{
		}
		public void OnPlayerClonSkillUsed ()
		{
		}
		public void OnPlayerCriticalHitSkillUsed ()
		{
		}
		public void OnPlayerWarCrySkillUsed ()
		{
		}
		public void OnPlayerRageSkillUsed ()
		{
		}
		public void OnMiniHeroeSkillUnlocked()
		{
		}
		public void OnMegaShootFired ()
		{
		}
		public void OnWeaponUnlocked ()
		{
		}
		public void OnKillEnemyPerkUsed ()
		{
		}
		public void OnResetSkillsPerkUsed ()
		{
		}
		#endregion
	}
}
