/*
 * Keeps the player's ingredient inventory as a fixed catalogue of ingredient/count pairs, saves it
 * through the storage DAO, and rolls ingredient loot when a stage boss is killed. Init must run
 * first. It builds the catalogue with zero counts, adds the saved counts, clears the
 * new-ingredient flags, and then sorts the catalogue into the rarity buckets that the loot roll
 * draws from. Crafting code can query counts and recipe availability and remove a recipe's
 * ingredients, and each successful addition asks the potion shop to show its new-ingredients
 * alert. As an IStage listener it reacts to boss kills, stage clears and zone changes; the zone
 * decides which loot table GetIngredientsForZone uses. Counts change only in memory until
 * SaveIngredients writes them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.garlator.clicker.model.craft.potion.ingredient;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.model.manager.ingredient;
using com.garlator.clicker.model.craft.recipe;
using com.garlator.util.languaje;
using com.garlator.model.session;

namespace com.garlator.model.manager.ingredient
{
    public class IngredientManager : MonoBehaviour, IGameManager, com.garlator.model.stage.IStage
    {
        /// <summary>
        /// A boss drop needs a player level strictly above this value, so 76 or more, unless the
        /// session has at least one restart point. See SpawnIngredients.
        /// </summary>
        private const int POTION_SHOP_ACTIVATION_PLAYER_LEVEL = 75;

        /// <summary>
        /// Cached scene instance, filled on the first access to Instance.
        /// </summary>
        private static IngredientManager instance;

        /// <summary>
        /// The catalogue: one pair per known ingredient, 41 in all, built by LoadIngredients with
        /// counts of 0. Its order is the order in which SaveIngredients writes ids and counts.
        /// Every lookup below scans it linearly and stops at the first match.
        /// </summary>
        private List<IngredientPair> ingredients;

        /// <summary>
        /// Saved record of ids and counts. It stays null when loading threw or returned nothing,
        /// and in that case SaveIngredients writes nothing.
        /// </summary>
        private IngredientManagerModel ingredientModel;

        /// <summary>
        /// Set in the Unity inspector. When it is empty, additions still change the counts but no
        /// new-ingredient alert is shown.
        /// </summary>
        public com.garlator.model.shop.PotionShopScrolled potionShop;
        /// <summary>
        /// Used only to show the present panel after a drop, and only when currencySprayer is also
        /// set.
        /// </summary>
        public GameManagerHUD gameHUD;

        /// <summary>
        /// Receives each rolled drop in SpawnIngredients. Without it no drop is handed out and no
        /// panel is shown.
        /// </summary>
        public CurrencySprayer currencySprayer;

        /// <summary>
        /// Written by OnStageCleared and by the CurrentStageNumber property.
        /// </summary>
        private int currentStageNumber;

        /// <summary>
        /// Selects the loot table in GetIngredientsForZone. Zones 0 to 9 have tables; any other
        /// value yields only bones.
        /// </summary>
        private int currentZoneNumber;

        //Rarity lists
        private List<Ingredient> veryCommonIngredients;
        /// <summary>
        /// Filled by GroupIndredientsByRarity and read by GetIngredientForRarity. The buckets hold
        /// the same Ingredient objects as the catalogue pairs.
        /// </summary>
        private List<Ingredient> commonIngredients;

        private List<Ingredient> unCommonIngredients;
        private List<Ingredient> rareIngredients;
        private List<Ingredient> ultraRareIngredients;
        private List<Ingredient> legendaryIngredients;
        
        //Rarity lists

		public static IngredientManager Instance {
			get {
				// The negation uses Unity's object truth test, so a destroyed manager counts as
				// missing and the scene is searched again. If no manager exists, the property
				// returns null and repeats the search on every access.
				if (!instance) {
					instance = (IngredientManager) FindObjectOfType (typeof(IngredientManager));
				}
				return instance;
			}
		}

        /// <summary>
        /// Init is not called from here. Until another component calls it, the catalogue and the
        /// rarity buckets are null: counts read as 0, HasIngredient returns false, and picking a
        /// rare ingredient would throw.
        /// </summary>
        void Start()
        {
           
        }

        void Update()
        {

        }

        /// <summary>
        /// The rarity buckets are built from the catalogue, so LoadIngredients must run first.
        /// Calling Init again rebuilds the catalogue from storage, and counts that were not saved
        /// are lost.
        /// </summary>
        public void Init()
        {
            LoadIngredients();
            GroupIndredientsByRarity();
        }

        private void LoadIngredients()
        {
            // Every known ingredient starts at 0. Saved counts are then added on top, and
            // ingredients that were never saved still appear in the inventory.
            ingredients = new List<IngredientPair>();

            ingredients.Add(new IngredientPair(new Bone(), 0));
            ingredients.Add(new IngredientPair(new FeatherBlue(), 0));
            ingredients.Add(new IngredientPair(new FeatherGreen(), 0));
            ingredients.Add(new IngredientPair(new FeatherPink(), 0));
            ingredients.Add(new IngredientPair(new FeatherRed(), 0));
            ingredients.Add(new IngredientPair(new FeatherWhite(), 0));
            ingredients.Add(new IngredientPair(new BrowDragonClaw(), 0));
            ingredients.Add(new IngredientPair(new CrowClaw(), 0));
            ingredients.Add(new IngredientPair(new BlackDragonClaw(), 0));
            ingredients.Add(new IngredientPair(new BlueDragonClaw(), 0));
            ingredients.Add(new IngredientPair(new FireClaw(), 0));
            ingredients.Add(new IngredientPair(new GiantWormClaw(), 0));
            ingredients.Add(new IngredientPair(new GorgonClaw(), 0));
            ingredients.Add(new IngredientPair(new WildBoarClawGreen(), 0));
            ingredients.Add(new IngredientPair(new WildBoardClawRed(), 0));
            ingredients.Add(new IngredientPair(new BlobEye(), 0));
            ingredients.Add(new IngredientPair(new BloodEye(), 0));
            ingredients.Add(new IngredientPair(new ReaperEye(), 0));
            ingredients.Add(new IngredientPair(new SnakeEye(), 0));
            ingredients.Add(new IngredientPair(new GorgonEye(), 0));
            ingredients.Add(new IngredientPair(new MushroomBlue(), 0));
            ingredients.Add(new IngredientPair(new MushroomBrown(), 0));
            ingredients.Add(new IngredientPair(new MushroomGreen(), 0));
            ingredients.Add(new IngredientPair(new MushroomRed(), 0));
            ingredients.Add(new IngredientPair(new MushroomYellow(), 0));
            ingredients.Add(new IngredientPair(new OreBlue(), 0));
            ingredients.Add(new IngredientPair(new OreBronze(), 0));
            ingredients.Add(new IngredientPair(new OreGold(), 0));
            ingredients.Add(new IngredientPair(new OreGreen(), 0));
            ingredients.Add(new IngredientPair(new OreIron(), 0));
            ingredients.Add(new IngredientPair(new OreSilver(), 0));
            ingredients.Add(new IngredientPair(new PlantBlack(), 0));
            ingredients.Add(new IngredientPair(new PlantBlue(), 0));
            ingredients.Add(new IngredientPair(new PlantBrown(), 0));
            ingredients.Add(new IngredientPair(new PlantGreen(), 0));
            ingredients.Add(new IngredientPair(new PlantPink(), 0));
            ingredients.Add(new IngredientPair(new TrebolBlue(), 0));
            ingredients.Add(new IngredientPair(new TrebolGreen(), 0));
            ingredients.Add(new IngredientPair(new TrebolPink(), 0));
            ingredients.Add(new IngredientPair(new TrebolRed(), 0));
            ingredients.Add(new IngredientPair(new TrebolYellow(), 0));

            // Any storage error is swallowed and leaves ingredientModel as it was, which is null
            // on the first run. The player then keeps zero counts and later saves are skipped.
            try
            {
                ingredientModel = StorageManager.Instance.DaoManager.IngredientDao.Load();
            }
            catch (Exception)
            {
            
            }

            if (ingredientModel != null)
            {
                // The two saved lists are read in parallel by the length of the id list, so the
                // count list must be at least as long. Example: ids [3, 7] with counts [4, 0] add
                // 4 to ingredient 3 and 0 to ingredient 7. Ids that are not in the catalogue are
                // skipped.
                int ingredientSize = ingredientModel.ingredientIds.Count;
                for (int j = 0; j < ingredientSize; j++)
                {
                    // Restoring goes through AddIngredient, so each stored id that matches the
                    // catalogue raises the potion shop alert during loading, provided potionShop
                    // is set.
                    AddIngredient(ingredientModel.ingredientIds[j], ingredientModel.ingredientCount[j]);
                }
            }

            // Clears the new flag on every catalogue ingredient after loading, including the ones
            // just restored from storage.
            MarkIngredientsAsViewed();
        }

        /// <summary>
        /// Writes the whole catalogue as two parallel lists in catalogue order, so index i of the
        /// ids matches index i of the counts. Nothing is written when the catalogue is empty or
        /// ingredientModel was never loaded, and storage errors are swallowed.
        /// </summary>
        public void SaveIngredients()
        {
            if(ingredients != null && ingredients.Count > 0)
            {
                List<int> aIngredientIds = new List<int>();
                List<int> aIngredientCount = new List<int>();

                for (int i = 0; i < ingredients.Count; i++)
                {
                    aIngredientIds.Add(ingredients[i].Ingredient.IngredienId);
                    aIngredientCount.Add(ingredients[i].Count);
                }

                if (ingredientModel != null)
                {
                    // The model's lists are replaced before Update is called, so the in-memory
                    // model holds the new values even if Update then fails.
                    ingredientModel.ingredientIds = aIngredientIds;
                    ingredientModel.ingredientCount = aIngredientCount;

                    try
                    {
                        StorageManager.Instance.DaoManager.IngredientDao.Update(ingredientModel);
                    }
                    catch (Exception)
                    {
                    
                    }
                }

            }
        }

        /// <summary>
        /// Adds value to the first catalogue pair whose id equals ingredientId. An unknown id or a
        /// missing catalogue does nothing, and the alert fires only when a pair matched. The value
        /// is passed to the pair's Add as given, sign included.
        /// </summary>
        public void AddIngredient(int ingredientId, int value)
        {
            bool ingredientFound = false;

            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;
                for (int j = 0; j < ingredientsCount && !ingredientFound; j++)
                {
                    if (ingredients[j].Ingredient.IngredienId == ingredientId)
                    {
                        ingredients[j].Add(value);
                        ingredientFound = true;
                    }
                }

                if(ingredientFound)
                {
                    AlertNewIngredients();
                }
            }
        }

        /// <summary>
        /// Works like the id overload but matches with Ingredient.Equals, so the result depends on
        /// how that type defines equality. The fresh instances built by GetIngredientsForZone, for
        /// example, can only find their catalogue pair through that comparison.
        /// </summary>
        public void AddIngredient(Ingredient aIngredient, int value)
        {
            bool ingredientFound = false;
            
            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;
                for (int j = 0; j < ingredientsCount && !ingredientFound; j++)
                {
                    if (ingredients[j].Ingredient.Equals(aIngredient))
                    {
                        ingredients[j].Add(value);
                        ingredientFound = true;
                    }
                }
                
                if(ingredientFound)
                {
                    AlertNewIngredients();
                }
            }
        }

        /// <summary>
        /// When no potion shop is set, the addition has already happened and simply goes
        /// unannounced.
        /// </summary>
        private void AlertNewIngredients()
        {
            if (potionShop != null)
            {
                potionShop.ShowNewIngredientsAlert();
            }
        }

        /// <summary>
        /// Takes value from the first matching pair through its Remove. No alert is raised, and no
        /// check is made here against the current count; any limit is left to
        /// IngredientPair.Remove.
        /// </summary>
        public void RemoveIngredient(Ingredient aIngredient, int value)
        {
            bool ingredientFound = false;

            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;
                for (int j = 0; j < ingredientsCount && !ingredientFound; j++)
                {
                    if (ingredients[j].Ingredient.Equals(aIngredient))
                    {
                        ingredients[j].Remove(value);
                        ingredientFound = true;
                    }
                }
            }
        }

        /// <summary>
        /// Removes each ingredient the recipe lists, in the amount the recipe reports for it. A
        /// null recipe, or a null or empty list, removes nothing. A listed ingredient that is
        /// missing from the catalogue is skipped inside RemoveIngredient.
        /// </summary>
        public void RemoveIngredients(Recipe aRecipe)
        {
            if (aRecipe != null)
            {
                List<Ingredient> aIngredientsList = aRecipe.GetIngredients();
                if (aIngredientsList != null && aIngredientsList.Count > 0)
                {
                    int ingredientsSize = aIngredientsList.Count;
                    for (int i = 0; i < ingredientsSize; i++)
                    {
                        int ingredientAmount = aRecipe.GetIngredientAmount(aIngredientsList[i]);
                        RemoveIngredient(aIngredientsList[i], ingredientAmount);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the count of the first matching pair. It returns 0 both when nothing matches or
        /// there is no catalogue and when the player owns none, so an unknown ingredient and an
        /// empty stock look the same.
        /// </summary>
        public int GetIngredientCount(Ingredient aIngredient)
        {
            bool ingredientFound = false;
            int count = 0;

            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;
                for (int j = 0; j < ingredientsCount && !ingredientFound; j++)
                {
                    if (ingredients[j].Ingredient.Equals(aIngredient))
                    {
                        count = ingredients[j].Count;
                        ingredientFound = true;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// True when the ingredient appears in the catalogue at all, whatever its count. Because
        /// LoadIngredients adds every known ingredient with 0, this tests membership, not
        /// ownership; GetIngredientCount gives amounts.
        /// </summary>
        public bool HasIngredient(Ingredient aIngredient)
        {
            bool ingredientFound = false;

            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;
                for (int j = 0; j < ingredientsCount && !ingredientFound; j++)
                {
                    if (ingredients[j].Ingredient.Equals(aIngredient))
                    {
                        ingredientFound = true;
                    }
                }
            }

            return ingredientFound;
        }

        public IngredientPair GetIngredientPair(Ingredient aIngredient)
        {
            bool ingredientFound = false;
            // When nothing matches, the caller gets this placeholder pair, with a null Ingredient
            // and a count of 0, never null itself. Callers should check Ingredient before using
            // it.
            IngredientPair ingredientPair = new IngredientPair(null, 0);

            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;
                for (int j = 0; j < ingredientsCount && !ingredientFound; j++)
                {
                    if (ingredients[j].Ingredient.Equals(aIngredient))
                    {
                        ingredientPair = ingredients[j];
                        ingredientFound = true;
                    }
                }
            }

            return ingredientPair;
        }

        /// <summary>
        /// Returns the catalogue list itself. Changes a caller makes to it change the inventory and
        /// what SaveIngredients writes.
        /// </summary>
        public List<IngredientPair> GetIngredients()
        {
            return ingredients;
        }

        /// <summary>
        /// Starts from true and combines one check per recipe ingredient, stopping at the first
        /// shortfall. A null recipe gives false, but a recipe whose ingredient list is null or
        /// empty gives true. Example: the recipe needs 3 of an ingredient and GetIngredientCount
        /// returns 2; since 3 &gt; 2, the result becomes false.
        /// </summary>
        public bool HasTheIngredientsForRecipe(Recipe aRecipe)
        {
            bool hasIngredients = true;

            if (aRecipe != null)
            {
                List<Ingredient> aIngredients = aRecipe.GetIngredients();
    
                if (aIngredients != null)
                {
                    int ingredientsCount = aIngredients.Count;
                    for (int i = 0; i < ingredientsCount && hasIngredients != false; i++)
                    {
                        int recipeIngredientAmount = aRecipe.GetIngredientAmount(aIngredients[i]);
                        int playerIngredientAmount = GetIngredientCount(aIngredients[i]);

                        // Only a required amount strictly greater than the owned amount fails, so
                        // needing 2 with 2 owned passes.
                        hasIngredients = hasIngredients && !(recipeIngredientAmount > playerIngredientAmount);
                    }
                }
            }
            else
            {
                hasIngredients = false;
            }

            return hasIngredients;
        }

        /// <summary>
        /// Null pairs are skipped, but a pair whose Ingredient is null would throw here.
        /// </summary>
        public void MarkIngredientsAsViewed()
        {
            if(ingredients != null)
            {
                int ingredientsSize = ingredients.Count;
                for (int i = 0; i < ingredientsSize; i++)
                {
                    if(ingredients[i] != null)
                    {
                        ingredients[i].Ingredient.IsNewIngredient = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds fixed amounts to four ingredients chosen by catalogue id. Each id that matches
        /// raises the potion shop alert, and an id with no catalogue entry is ignored.
        /// </summary>
        public void AddTheIngredientsForTheFirstRecipe()
        {
            AddIngredient(5, 26);
            AddIngredient(21, 51);
            AddIngredient(12, 26);
            AddIngredient(8, 51);
        }

        /// <summary>
        /// Debug text: one "(i:name, c:count)" line per catalogue pair inside square brackets, or
        /// just "[]" when the catalogue is null.
        /// </summary>
        public override string ToString()
        {
            string aString = "[";

            if (ingredients != null)
            {
                int ingredientsCount = ingredients.Count;

                for(int j=0; j<ingredientsCount; j++)
                {
                    aString += string.Format("(i:{0}, c:{1}) \n", ingredients[j].Ingredient.IngredientName, ingredients[j].Count);
                }
            }
            
            aString += "]";

            return aString;
        }

        #region IStage methods

        /// <summary>
        /// Most IStage callbacks are empty here. This manager reacts only to boss kills, stage
        /// clears and zone changes.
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

        /// <summary>
        /// Every stage boss kill attempts a drop; the level gate is applied inside
        /// SpawnIngredients.
        /// </summary>
        public void OnStageBossKilled()
        {
            SpawnIngredients();
        }

        public void OnDailyDungeonBossKilled()
        {
           
        }

        public void OnStageCleared(int stageNumber)
        {
            currentStageNumber = stageNumber;
        }

        public void OnRestartGame()
        {
            
        }

        public void OnPlayerLevelUp(int value)
        {
            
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

        public void OnGameRestartCompleted()
        {
          
        }

        public void OnPlayerMegaHitSkillUsed()
        {
            
        }

        public void OnPlayerClonSkillUsed()
        {
            
        }

        public void OnPlayerCriticalHitSkillUsed()
        {
            
        }

        public void OnPlayerWarCrySkillUsed()
        {
            
        }

        public void OnPlayerRageSkillUsed()
        {

        }

        public void OnMiniHeroeSkillUnlocked()
        {
          
        }

        public void OnMegaShootFired()
        {
         
        }

        public void OnWeaponUnlocked()
        {
          
        }

        public void OnKillEnemyPerkUsed()
        {

        }

        public void OnResetSkillsPerkUsed()
        {

        }

        public void OnZoneChanged(int newZoneId)
        {
            // The zone id is stored as given, without a range check, and decides the loot table
            // for the next roll. Ids outside 0 to 9 fall to the default case.
            currentZoneNumber = newZoneId;
        }

        public void OnEnteredDailyDungeon()
        {
           
        }

        public void OnExitedDailyDungeon()
        {
            
        }

        
        #endregion

        public void SpawnIngredients()
        {
            // Example: a level-75 player with no restart points gets nothing. At level 76, or at
            // any level once the session has a restart point, a drop is rolled.
            if (Player.instance.Level > POTION_SHOP_ACTIVATION_PLAYER_LEVEL || GameSessionData.Instance.RestartPoints > 0)
            {
                // This local list is the rolled drop and hides the catalogue field of the same
                // name. The catalogue itself is not changed here.
                List<IngredientPair> ingredients = GetIngredientsForZone();

                if (currencySprayer != null)
                {
                    // The HUD panel is shown only inside this branch, so a missing sprayer also
                    // means no panel.
                    currencySprayer.SpawnIngredientsBag(ingredients);

                    if (gameHUD != null)
                    {
                        gameHUD.ShowIngredientPresentPanel(LanguajeManager.Instance.GetIngredientText("ingredient.present.description"));
                    }
                }
            }
        }

        /// <summary>
        /// Builds one drop: always bones, then the zone's two or three fixed ingredients, then
        /// possibly one rare pick. One Random.value is drawn before the switch and compared with
        /// the zone's threshold. Zones outside 0 to 9 get only bones and never roll a rare pick.
        /// The returned pairs are new objects and are not added to the catalogue here.
        /// </summary>
        private List<IngredientPair> GetIngredientsForZone()
        {
            float randomValue = 0.0f;
            float randomRarityValue = 0.0f;
            
            bool hasRareIngredient = false;

            List<IngredientPair> ingredientPairs = new List<IngredientPair>();
            // Integer Random.Range excludes its upper bound, so bones come in stacks of 10 to 24,
            // and each zone ingredient below in stacks of 5 to 14.
            ingredientPairs.Add(new IngredientPair(new Bone(), UnityEngine.Random.Range(10, 25)));

            // Random.value lies in 0 to 1 inclusive, and a rare pick needs it strictly above the
            // zone's threshold.
            randomValue = UnityEngine.Random.value;

            switch (currentZoneNumber)
            {
                case 0:

                    ingredientPairs.Add(new IngredientPair(new CrowClaw(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new MushroomBrown(), UnityEngine.Random.Range(5, 15)));

                    // Zone 0 uses a threshold of 0.5, about a 50% chance: 0.62 passes, while
                    // exactly 0.5 does not.
                    if (randomValue > 0.5f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                case 1:

                    ingredientPairs.Add(new IngredientPair(new MushroomGreen(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new GorgonClaw(), UnityEngine.Random.Range(5, 15)));

                    // Zone 1 uses 0.15, about 85%, the highest chance of any zone.
                    if (randomValue > 0.15f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                case 2:

                    ingredientPairs.Add(new IngredientPair(new FeatherWhite(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new WildBoarClawGreen(), UnityEngine.Random.Range(5, 15)));

                    // Zone 2 uses 0.25, about 75%. From here the threshold rises by 0.1 per zone,
                    // so the chance falls by about ten points each zone.
                    if(randomValue > 0.25f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                case 3:
                    
                    ingredientPairs.Add(new IngredientPair(new CrowClaw(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new FeatherWhite(), UnityEngine.Random.Range(5, 15)));

                    // Threshold 0.35, about 65%.
                    if(randomValue > 0.35f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                case 4:

                    ingredientPairs.Add(new IngredientPair(new FeatherGreen(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new MushroomGreen(), UnityEngine.Random.Range(5, 15)));

                    // Threshold 0.45, about 55%.
                    if(randomValue > 0.45f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                case 5:

                    ingredientPairs.Add(new IngredientPair(new OreIron(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new FeatherBlue(), UnityEngine.Random.Range(5, 15)));

                    // Threshold 0.55, about 45%.
                    if (randomValue > 0.55f)
                    {
                        hasRareIngredient = true;
                    }

                    break;
                
                case 6:

                    ingredientPairs.Add(new IngredientPair(new TrebolGreen(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new PlantGreen(), UnityEngine.Random.Range(5, 15)));
                    // Range(1, 3) gives 1 or 2 pink plants, a smaller stack than the other zone
                    // items.
                    ingredientPairs.Add(new IngredientPair(new PlantPink(), UnityEngine.Random.Range(1, 3)));

                    // Threshold 0.65, about 35%.
                    if (randomValue > 0.65f)
                    {
                        hasRareIngredient = true;
                    }

                    break;
                
                case 7:

                    ingredientPairs.Add(new IngredientPair(new OreSilver(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new PlantBlack(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new OreBronze(), UnityEngine.Random.Range(5, 15)));

                    // Threshold 0.75, about 25%.
                    if (randomValue > 0.75f)
                    {
                        hasRareIngredient = true;
                    }

                    break;
                
                case 8:

                    ingredientPairs.Add(new IngredientPair(new GorgonEye(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new GorgonClaw(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new OreGold(), UnityEngine.Random.Range(5, 15)));

                    // Threshold 0.85, about 15%.
                    if (randomValue > 0.85f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                case 9:

                    ingredientPairs.Add(new IngredientPair(new GiantWormClaw(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new FeatherPink(), UnityEngine.Random.Range(5, 15)));
                    ingredientPairs.Add(new IngredientPair(new FeatherRed(), UnityEngine.Random.Range(5, 15)));

                    // Threshold 0.9, about 10%; the step from zone 8 is 0.05 instead of 0.1.
                    if (randomValue > 0.9f)
                    {
                        hasRareIngredient = true;
                    }

                    break;

                // Unknown zones add nothing beyond the bones and leave hasRareIngredient false.
                default:
                    break;
            };

            if (hasRareIngredient)
            {

                // Scales the roll to 0–100 and lets Ingredient.GetIngredientRarity map that number
                // to a rarity tier; the tier boundaries are defined there.
                randomRarityValue = UnityEngine.Random.value * 100.0f;
                Ingredient randomRareIngredient = GetIngredientForRarity(randomRarityValue);

                // The pick is null only when the tier is outside the six handled cases, and then
                // no rare pair is added. Otherwise the drop gets 1 to 4 of a catalogue ingredient
                // from that tier's bucket.
                if (randomRareIngredient != null)
                {
                    ingredientPairs.Add(new IngredientPair(randomRareIngredient, UnityEngine.Random.Range(1, 5)));
                }
            }

            return ingredientPairs;
        }

        public int CurrentStageNumber
        {
            get { return currentStageNumber; }
            // The setter stores any value without validation.
            set { currentStageNumber = value; }
        }
        
		public int CurrentZoneNumber
        {
            get { return currentZoneNumber; }
            // Setting this changes the loot table of the next roll, just as OnZoneChanged does.
            set { currentZoneNumber = value; }
        }

        /// <summary>
        /// Rebuilds all six buckets from scratch on each call, so calling it twice does not
        /// duplicate entries. Null pairs, pairs with a null Ingredient, and rarities outside the
        /// six cases end up in no bucket.
        /// </summary>
        private void GroupIndredientsByRarity()
        {
            veryCommonIngredients = new List<Ingredient>();
            commonIngredients = new List<Ingredient>();
            unCommonIngredients = new List<Ingredient>();
            rareIngredients = new List<Ingredient>();
            ultraRareIngredients = new List<Ingredient>();
            legendaryIngredients = new List<Ingredient>();

            if (ingredients != null && ingredients.Count > 0)
            {
                for (int i = 0; i < ingredients.Count; i++)
                {
                    if (ingredients[i] != null && ingredients[i].Ingredient != null)
                    {
                        switch(ingredients[i].Ingredient.GetIngredientRarity())
                        {
                            case Ingredient.IngredientRarity.COMMON:
                                commonIngredients.Add(ingredients[i].Ingredient);
                                break;

                            case Ingredient.IngredientRarity.LEGENDARY:
                                legendaryIngredients.Add(ingredients[i].Ingredient);
                                break;

                            case Ingredient.IngredientRarity.RARE:
                                rareIngredients.Add(ingredients[i].Ingredient);
                                break;
                            
                            case Ingredient.IngredientRarity.ULTRA_RARE:
                                ultraRareIngredients.Add(ingredients[i].Ingredient);
                                break;

                            case Ingredient.IngredientRarity.UNCOMMON:
                                unCommonIngredients.Add(ingredients[i].Ingredient);
                                break;

                            case Ingredient.IngredientRarity.VERY_COMMON:
                                veryCommonIngredients.Add(ingredients[i].Ingredient);
                                break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Maps a 0–100 roll to a tier, then picks a uniformly random member of that tier's bucket;
        /// integer Random.Range(0, Count) yields 0 to Count-1. The bucket must be built and
        /// non-empty, because Range(0, 0) returns 0 and indexing an empty list throws. Example: a
        /// tier with 3 ingredients picks index 0, 1 or 2 with equal chance.
        /// </summary>
        private Ingredient GetIngredientForRarity(float rarity)
        {
            Ingredient.IngredientRarity ingredientRarity = Ingredient.GetIngredientRarity(rarity);

            Ingredient ingredientSelected = null;

            switch (ingredientRarity)
            {
                case Ingredient.IngredientRarity.COMMON:
                    ingredientSelected = commonIngredients[UnityEngine.Random.Range(0, commonIngredients.Count)];
                    break;

                case Ingredient.IngredientRarity.LEGENDARY:
                    ingredientSelected = legendaryIngredients[UnityEngine.Random.Range(0, legendaryIngredients.Count)];
                    break;

                case Ingredient.IngredientRarity.RARE:
                    ingredientSelected = rareIngredients[UnityEngine.Random.Range(0, rareIngredients.Count)];
                    break;

                case Ingredient.IngredientRarity.ULTRA_RARE:
                    ingredientSelected = ultraRareIngredients[UnityEngine.Random.Range(0, ultraRareIngredients.Count)];
                    break;

                case Ingredient.IngredientRarity.UNCOMMON:
                    ingredientSelected = unCommonIngredients[UnityEngine.Random.Range(0, unCommonIngredients.Count)];
                    break;

                case Ingredient.IngredientRarity.VERY_COMMON:
                    ingredientSelected = veryCommonIngredients[UnityEngine.Random.Range(0, veryCommonIngredients.Count)];
                    break;
            }

            return ingredientSelected;
        }

        /// <summary>
        /// Each call rolls a fresh drop, so two calls normally give different lists, and neither
        /// matches a drop already spawned. Nothing is stored or spawned here.
        /// </summary>
        public List<IngredientPair> IngredientRewardList()
        {
            return GetIngredientsForZone();
        }
    }

}
