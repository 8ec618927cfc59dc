using com.garlator;
using com.garlator.clicker.model.craft.recipe;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager.potion;
using com.garlator.model.manager.recipes;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Ingredients from bosses, crafting potions from recipes, drinking them, recipes unlocked by level.</summary>
    public class PotionTests
    {
        private static int Potions()
        {
            return PotionManager.Instance.GetTotalPotionCount();
        }

        private static int Ingredients()
        {
            int total = 0;
            foreach (var pair in IngredientManager.Instance.GetIngredients())
            {
                total += pair.Count;
            }
            return total;
        }

        [Fact]
        public void CraftFromTheFullPanelAndQuickPlusThenDrinkForATimedBonusAndTheLastOneStaysDrunk()
        {
            GameFixture game = new GameFixture();
            // The first visit of the potion shop gives the ingredients of the first recipe.
            game.Click("PotionShop", "ShowShop");
            game.Click("RecipesShop", "ShowShop");
            Recipe bat = RecipesManager.Instance.GetRecipe(1);
            Assert.True(IngredientManager.Instance.HasTheIngredientsForRecipe(bat));

            game.Click("RecipesShop", "OnImageButtonClicked", "1");
            // The shop and the recipe panel carry their captions.
            Assert.Equal("Recipes", game.TextAt("Canvas/Shops/RecipesShop/shopPanel/title"));
            Assert.Equal("Create", game.TextAt("Canvas/Panels/DescriptionPanel/RecipeFullInfoPanel/thePanel/craftPotionButtonLabel"));
            Assert.Equal("Bat potion", game.TextAt("Canvas/Panels/DescriptionPanel/RecipeFullInfoPanel/thePanel/potionName"));
            game.Click("RecipeFullInfoPanel", "BuildPotionButtonClicked");
            Assert.Equal(1, Potions());
            Assert.False(IngredientManager.Instance.HasTheIngredientsForRecipe(bat));
            Assert.Equal("Your potion is ready", game.TextAt("Canvas/Panels/RewardPopup/thePopup/popupMessage"));

            // Without the ingredients the row's "+" is off; with them it crafts at once.
            Button plus = null;
            foreach (RecipeInfoPanel row in UnityEngine.PlayerLoop.Find("RecipesShop").GetComponentsInChildren<RecipeInfoPanel>())
            {
                if (row.recipeNameText.text == "Bat recipe") plus = row.addPotionButton;
            }
            Assert.False(plus.interactable);
            IngredientManager.Instance.AddTheIngredientsForTheFirstRecipe();
            game.Click("RecipesShop", "UpdateItemList");
            Assert.True(plus.interactable);
            game.Click("RecipesShop", "OnAddRecipeButtonClicked", "1");
            Assert.Equal(2, Potions());

            // Drink: +10 % to all damage for 15 s; a second potion is refused while one runs.
            game.Click("PotionShop", "ShowShop");
            game.Click("PotionShop", "OnPotionActionButtonClicked", "1");
            Assert.Equal(1, Potions());
            Assert.Equal(0.1, PotionManager.Instance.AllDamageFactor, 6);
            // The hero, turned into the potion's body, shoots with that body's weapon.
            string hp = game.TextAt("Canvas/HUD/EnemyHUD/enemyHPText");
            game.Tap();
            Assert.NotEqual(hp, game.TextAt("Canvas/HUD/EnemyHUD/enemyHPText"));
            game.Click("PotionShop", "ShowShop");
            game.Click("PotionShop", "OnPotionActionButtonClicked", "1");
            Assert.Equal(1, Potions());
            Assert.Contains(game.Game.Texts(), t => t.Value == "You cannot use a potion now");
            game.Run(16f);
            Assert.Equal(0, PotionManager.Instance.AllDamageFactor, 6);

            // Saved with one potion left: the next start shows it with its bonus; the last one is
            // drunk and stays drunk.
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
            GameFixture again = new GameFixture(game.SaveFolder);
            again.Click("PotionShop", "ShowShop");
            Assert.EndsWith(" +10% all damage", again.TextAt("Canvas/Shops/PotionShop/Scroller/Cell 0/itemDescriptionText"));
            again.Click("PotionShop", "OnPotionActionButtonClicked", "1");
            Assert.Equal(0, Potions());
            again.Quit();

            GameFixture last = new GameFixture(game.SaveFolder);
            Assert.Equal(0, Potions());
            last.Quit();
        }

        [Fact]
        public void AtLevelOneABossDropsNoIngredientsAndLevelsUnlockRecipes()
        {
            GameFixture game = new GameFixture();
            Recipe cactus = RecipesManager.Instance.GetRecipe(2);
            Assert.False(cactus.RecipeUnlocked);

            // At level 1 a boss gives no ingredients.
            IngredientManager.Instance.OnStageBossKilled();
            game.Run(5f);
            Assert.Equal(0, Ingredients());

            game.Player.AddCoins(1e12);
            game.Click("PlayerShop", "UpgradePlayer", "100");
            Assert.True(cactus.RecipeUnlocked, "recipe for level 100 still locked at level " + game.Player.Level);
            Assert.False(RecipesManager.Instance.GetRecipe(3).RecipeUnlocked);
            Assert.Equal(0, UnityEngine.Debug.errorCount);
            game.Quit();
        }
    }
}
