using System;
using UnityEngine;
using com.garlator.clicker.model.craft.potion.ingredient;

namespace com.garlator.clicker.model.craft.recipe
{
	/// <summary>
	/// Builds the recipe for each potion: recipe N makes potion N (see PotionBuilder). Each recipe
	/// asks for bones plus ingredients that the zones drop; recipe 1 asks for exactly what the
	/// potion shop tutorial grants (IngredientManager.AddTheIngredientsForTheFirstRecipe).
	/// </summary>
	public class RecipeBuilder
	{
	
		#region Constructors and Initialization.
		
		public RecipeBuilder()
		{

		}

		#endregion
		
		/// <summary>
		/// Ids 1 to 13 each have their own recipe; any other id falls back to the bat recipe, as
		/// PotionBuilder does for potions.
		/// </summary>
		public Recipe BuildRecipe (int recipeId)
		{

			Recipe recipe = null;

			// Case 1 and the default both build the bat recipe, so an id outside 1 to 13 comes
			// back as recipe 1, not with the id asked for.
			switch (recipeId) {
			case 1:
				recipe = BuildBatRecipe ();
				break;
			case 2:
				recipe = BuildCactusMonsterRecipe ();
				break;
			case 3:
				recipe = BuildWildBoardRecipe ();
				break;
			case 4:
				recipe = BuildCrowRecipe ();
				break;
			case 5:
				recipe = BuildGhostRecipe ();
				break;
			case 6:
				recipe = BuildDeadKnightRecipe ();
				break;
			case 7:
				recipe = BuildPlantMonsterRecipe ();
				break;
			case 8:
				recipe = BuildReaperRecipe ();
				break;
			case 9:
				recipe = BuildGorgonRecipe ();
				break;
			case 10:
				recipe = BuildQueenWormRecipe ();
				break;
			case 11:
				recipe = BuildTreantRecipe ();
				break;
			case 12:
				recipe = BuildRockGolemRecipe ();
				break;
			case 13:
				recipe = BuildDragonRecipe ();
				break;
			default:
				recipe = BuildBatRecipe ();
				break;
			}

			return recipe;

		}

		/// <summary>
		/// Looks up the localized name under "recipe.name.{id}". Any exception from the language
		/// lookup is swallowed and the placeholder text is kept.
		/// </summary>
		private string GetRecipeName (int recipeId)
		{
			string recipeName = "a Recipe";

			try {
				recipeName = com.garlator.util.languaje.LanguajeManager.Instance.GetRecipeText(string.Format (
					"recipe.name.{0}",recipeId));
			} catch (Exception) {
			}

			return recipeName;
		}

		/// <summary>
		/// A recipe shows the sprite of the potion it makes.
		/// </summary>
		private Recipe NewRecipe (int recipeId)
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (recipeId);

			// The name is looked up on every build, so recipes built after a language change show
			// the new name.
			return new Recipe (recipeId, GetRecipeName (recipeId), sprite);
		}

		private Recipe BuildBatRecipe ()
		{
			// These four amounts are the ones the potion shop tutorial grants; change them
			// together with IngredientManager.AddTheIngredientsForTheFirstRecipe, or the first
			// recipe no longer matches that grant.
			Recipe recipe = NewRecipe (1);
			recipe.AddIngredient (new Bone (), 26);
			recipe.AddIngredient (new MushroomBrown (), 51);
			recipe.AddIngredient (new FeatherGreen (), 26);
			recipe.AddIngredient (new CrowClaw (), 51);
			return recipe;
		}

		private Recipe BuildCactusMonsterRecipe ()
		{
			// From recipe 2 on, every ingredient takes the same amount as the bones, rising by 5
			// every two ids: 30 for 2 and 3, 35 for 4 and 5, up to 50 for 10 and 11, then 55 for
			// 12 and 60 for 13.
			Recipe recipe = NewRecipe (2);
			recipe.AddIngredient (new Bone (), 30);
			recipe.AddIngredient (new MushroomGreen (), 30);
			recipe.AddIngredient (new GorgonClaw (), 30);
			return recipe;
		}

		private Recipe BuildWildBoardRecipe ()
		{
			Recipe recipe = NewRecipe (3);
			recipe.AddIngredient (new Bone (), 30);
			recipe.AddIngredient (new FeatherWhite (), 30);
			recipe.AddIngredient (new WildBoarClawGreen (), 30);
			return recipe;
		}

		private Recipe BuildCrowRecipe ()
		{
			Recipe recipe = NewRecipe (4);
			recipe.AddIngredient (new Bone (), 35);
			recipe.AddIngredient (new CrowClaw (), 35);
			recipe.AddIngredient (new FeatherWhite (), 35);
			return recipe;
		}

		private Recipe BuildGhostRecipe ()
		{
			Recipe recipe = NewRecipe (5);
			recipe.AddIngredient (new Bone (), 35);
			recipe.AddIngredient (new FeatherGreen (), 35);
			recipe.AddIngredient (new MushroomGreen (), 35);
			return recipe;
		}

		private Recipe BuildDeadKnightRecipe ()
		{
			Recipe recipe = NewRecipe (6);
			recipe.AddIngredient (new Bone (), 40);
			recipe.AddIngredient (new OreIron (), 40);
			recipe.AddIngredient (new FeatherBlue (), 40);
			return recipe;
		}

		private Recipe BuildPlantMonsterRecipe ()
		{
			Recipe recipe = NewRecipe (7);
			recipe.AddIngredient (new Bone (), 40);
			recipe.AddIngredient (new TrebolGreen (), 40);
			recipe.AddIngredient (new PlantGreen (), 40);
			// The one amount off that pattern: 2 pink plants against 40 of everything else.
			recipe.AddIngredient (new PlantPink (), 2);
			return recipe;
		}

		private Recipe BuildReaperRecipe ()
		{
			Recipe recipe = NewRecipe (8);
			recipe.AddIngredient (new Bone (), 45);
			recipe.AddIngredient (new OreSilver (), 45);
			recipe.AddIngredient (new PlantBlack (), 45);
			return recipe;
		}

		private Recipe BuildGorgonRecipe ()
		{
			Recipe recipe = NewRecipe (9);
			recipe.AddIngredient (new Bone (), 45);
			recipe.AddIngredient (new GorgonEye (), 45);
			recipe.AddIngredient (new GorgonClaw (), 45);
			return recipe;
		}

		private Recipe BuildQueenWormRecipe ()
		{
			Recipe recipe = NewRecipe (10);
			recipe.AddIngredient (new Bone (), 50);
			recipe.AddIngredient (new GiantWormClaw (), 50);
			recipe.AddIngredient (new FeatherPink (), 50);
			return recipe;
		}

		private Recipe BuildTreantRecipe ()
		{
			Recipe recipe = NewRecipe (11);
			recipe.AddIngredient (new Bone (), 50);
			recipe.AddIngredient (new TrebolGreen (), 50);
			recipe.AddIngredient (new PlantGreen (), 50);
			recipe.AddIngredient (new OreBronze (), 50);
			return recipe;
		}

		private Recipe BuildRockGolemRecipe ()
		{
			Recipe recipe = NewRecipe (12);
			recipe.AddIngredient (new Bone (), 55);
			recipe.AddIngredient (new OreSilver (), 55);
			recipe.AddIngredient (new OreBronze (), 55);
			recipe.AddIngredient (new OreGold (), 55);
			return recipe;
		}

		private Recipe BuildDragonRecipe ()
		{
			Recipe recipe = NewRecipe (13);
			recipe.AddIngredient (new Bone (), 60);
			recipe.AddIngredient (new FeatherRed (), 60);
			recipe.AddIngredient (new GorgonEye (), 60);
			recipe.AddIngredient (new OreGold (), 60);
			return recipe;
		}

	}
}
