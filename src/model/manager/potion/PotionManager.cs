/*
 * Keeps the player's potion stock and the damage and gold bonuses of the potion currently in
 * effect. Init builds the catalogue of potions 1 to 13, then loads the saved stock from storage
 * and registers this manager and the player as listeners of the potion executor. Crafting adds to
 * the stock through AddPotion, and UsePotion starts a potion and takes one from the stock. The
 * executor's begin and end callbacks raise and lower the four factors. SavePotions writes the
 * stock back to storage.
 */
using System;
using System.Collections.Generic;
using com.garlator.clicker.model.craft.potion;
using com.garlator.clicker.model.craft.recipe;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager.recipes;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.util.languaje;
using UnityEngine;

namespace com.garlator.model.manager.potion
{
	public class PotionManager : MonoBehaviour, IPotionExecutor
	{
		private static PotionManager instance;
		
		/// <summary>
		/// Owned potions, one PotionPair per potion with its count. RemovePotion drops a pair as
		/// soon as its count reaches zero or less.
		/// </summary>
		List<PotionPair> availablePotions;
		/// <summary>
		/// Catalogue of every potion definition, filled once by LoadPotions. All id lookups search
		/// it linearly.
		/// </summary>
		List<Potion> allThePotions;

		private PotionBuilder potionBuilder;
		
		private PotionManagerModel potionManagerModel;
		
		public PotionExecutor	potionExecutor;
		
		/// <summary>
		/// The four factors are serialized, but Start resets them to zero. After that they change
		/// only through the execution callbacks and the public setters.
		/// </summary>
		[SerializeField]
		private double allDamageFactor;

		[SerializeField]
		private double tapDamageFactor;

		[SerializeField]
		private double bossDamageFactor;
		
		[SerializeField]
		private double goldFactor;

		/// <summary>
		/// Looks the scene object up lazily and caches it. Unity's overloaded bool makes a
		/// destroyed instance count as missing, so the lookup runs again.
		/// </summary>
		public static PotionManager Instance
		{
			get
			{
				if (!instance)
					instance = FindObjectOfType(typeof(PotionManager)) as PotionManager;

				return instance;
			}
		}
		
		// Use this for initialization
		void Start ()
		{
			allDamageFactor = 0;
			tapDamageFactor = 0;
			bossDamageFactor = 0;
			goldFactor = 0;
		}
		
		void Update ()
		{
	
		}

		/// <summary>
		/// Must run before any stock or lookup call, because both lists stay null until LoadPotions
		/// fills them. With no executor assigned, no listeners are registered and UsePotion always
		/// refuses.
		/// </summary>
		public void Init()
		{
			potionBuilder = new PotionBuilder();
			LoadPotions();
			if (potionExecutor != null) 
			{
				potionExecutor.AddListener(this);
				potionExecutor.AddListener(Player.instance);
			}
		}
		
		private void LoadPotions()
		{
			allThePotions = new List<Potion>();
			// Potion ids start at 1 and equal recipe ids. GetPotionForRecipe and
			// GetPotionCount(Recipe) rely on this.
			for(int i = 1; i <= 13; i++)
			{
				allThePotions.Add(potionBuilder.PreparePotion(i));
			}

			availablePotions = new List<PotionPair>();

			// A failed load is swallowed and leaves the model null, so the stock simply starts
			// empty.
			try
			{
				potionManagerModel = StorageManager.Instance.DaoManager.PotionDao.Load();
			}
			catch(Exception)
			{}

			if(potionManagerModel != null)
			{
				int count = potionManagerModel.potionIds.Count;
				Potion potion = null;
				// potionIds and potionCount are parallel lists read at the same index. An id with
				// no catalogue potion is skipped together with its count.
				for(int i = 0; i < count; i++)
				{
					potion = this.GetPotion(potionManagerModel.potionIds[i]);
					if (potion != null) 
					{
						availablePotions.Add (new PotionPair (potion, potionManagerModel.potionCount [i]));
					}
				}
			}
		}

		/// <summary>
		/// An empty stock is written too, so the last potion used stays used.
		/// </summary>
		public void SavePotions()
		{
			if(availablePotions != null)
			{
				try
				{
					// Both lists are rebuilt in stock order, so index i of each describes the same
					// pair, which is the layout LoadPotions reads.
					List<int> potionIds = new List<int>();
					List<int> potionCount = new List<int>();
					for(int i = 0; i < availablePotions.Count; i++)
					{
						potionIds.Add(availablePotions[i].Potion.PotionId);
						potionCount.Add(availablePotions[i].Count);
					}
					potionManagerModel.potionIds = potionIds;
					potionManagerModel.potionCount = potionCount;
					
					StorageManager.Instance.DaoManager.PotionDao.Update(potionManagerModel);
				}
				catch(Exception)
				{}
			}
		}
		
		
		/// <summary>
		/// Recipe and potion share an id, so recipe 4 maps to the potion whose PotionId is 4.
		/// Returns null when nothing matches or the catalogue is not loaded.
		/// </summary>
		public Potion GetPotionForRecipe(Recipe aRecipe)
		{
			Potion aPotion = null;
			if(allThePotions != null && allThePotions.Count > 0)
			{
				int allThePotionsCount = allThePotions.Count;
				bool found = false;
				for(int i = 0; i < allThePotionsCount && !found; i++)
				{
					if(allThePotions[i].PotionId == aRecipe.RecipeId)
					{
						aPotion = allThePotions[i];
						found = true;
					}
				}
			}

			return aPotion;
		}

		public Potion GetPotion(int potionId)
		{
			Potion aPotion = null;
			if(allThePotions != null && allThePotions.Count > 0)
			{
				int allThePotionsCount = allThePotions.Count;
				bool found = false;
				for(int i = 0; i < allThePotionsCount && !found; i++)
				{
					if(allThePotions[i].PotionId == potionId)
					{
						aPotion = allThePotions[i];
						found = true;
					}
				}
			}
			
			return aPotion;
		}

		/// <summary>
		/// Matches by Equals rather than by id and adds one to the existing pair. A potion not yet
		/// held gets a new pair with count 1, and a null stock list is created on the spot.
		/// </summary>
		public void AddPotion(Potion aPotion)
		{
			bool found = false;
			if(availablePotions != null)
			{
				int size = availablePotions.Count;
				for(int i = 0; i < size && !found; i++)
				{
					if(availablePotions[i].Potion.Equals(aPotion))
					{
						availablePotions[i].Add(1);
						found = true;
					}
				}

				if(!found)
				{
					availablePotions.Add(new PotionPair(aPotion,1));
				}
			}
			else
			{
				availablePotions = new List<PotionPair>();
				availablePotions.Add(new PotionPair(aPotion,1));
			}
		}

		/// <summary>
		/// Takes one away and drops the pair once the count is zero or less. RemoveAt inside the
		/// loop is harmless because found ends the loop at once. A potion not in stock is ignored.
		/// </summary>
		public void RemovePotion(Potion aPotion)
		{
			bool found = false;
			if(availablePotions != null)
			{
				int size = availablePotions.Count;
				for(int i = 0; i < size && !found; i++)
				{
					if(availablePotions[i].Potion.Equals(aPotion))
					{
						availablePotions[i].Remove(1);
						found = true;

						if(availablePotions[i].Count <= 0)
						{
							availablePotions.RemoveAt(i);
						}
					}
				}
			}
		}

		public override string ToString ()
		{
			string prt = "[";
			if(availablePotions != null && availablePotions.Count > 0)
			{
				int count = availablePotions.Count;
				for(int i =0; i < count; i++)
				{
					prt += string.Format("(P:{0}, C:{1}) \n",availablePotions[i].Potion.PotionName, availablePotions[i].Count);
				}
			}
			prt += "]";

			return prt;
		}
		
		#region GET COUNT
		
		public List<PotionPair> AvailablePotions
		{
			get{return availablePotions;}
		}
		
#region GetPotionCount
		
		public int GetPotionCount(Potion aPotion)
		{
			int count = 0;
			bool found = false;
			if(availablePotions != null)
			{
				int size = availablePotions.Count;
				for(int i = 0; i < size && !found; i++)
				{
					if(availablePotions[i].Potion.Equals(aPotion))
					{
						count = availablePotions[i].Count;
						found = true;
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Matches on the shared recipe and potion id instead of the potion object. Returns 0 when
		/// the recipe's potion is not held.
		/// </summary>
		public int GetPotionCount(Recipe aRecipe)
		{
			int count = 0;
			bool found = false;
			if(availablePotions != null)
			{
				int size = availablePotions.Count;
				for(int i = 0; i < size && !found; i++)
				{
					if(availablePotions[i].Potion.PotionId == aRecipe.RecipeId)
					{
						count = availablePotions[i].Count;
						found = true;
					}
				}
			}
			
			return count;
		}
		
		
		#endregion

		public int GetTotalPotionCount()
		{
			int total = 0;
			if(availablePotions != null)
			{
				int size = availablePotions.Count;
				for(int i = 0; i < size; i++)
				{
					total += availablePotions[i].Count;
				}
			}
			return total;
		}
		
		#endregion
	
#region POTION EXECUTION
		
		/// <summary>
		/// Returns false with no message for an unknown id. It also returns false, this time with
		/// the cannot-use message, when there is no executor or one is already running, so only one
		/// potion runs at a time. Stock drops only after Execute has been called.
		/// </summary>
		public bool UsePotion(int potionId)
		{
			//GetPotion
			bool executed = false;
			Potion aPotion = GetPotion(potionId);
			if(aPotion != null)
			{
				if(potionExecutor != null && !potionExecutor.IsExecuting())
				{
					potionExecutor.Execute(aPotion);
					this.RemovePotion(aPotion);
					executed = true;
				}
				else
				{
					executed = false;
					MessageTextPoolerScript.instance.ShowMessage(LanguajeManager.Instance.GetPotionText("potion.cant.use"));
				}
			}
			return executed;
		}
		
		/// <summary>
		/// Adds the recipe's FactorValue to the factor chosen by its FactorType, with no upper cap.
		/// A type outside the four cases changes nothing.
		/// </summary>
		public void OnPotionExecutionBegins (Potion aPotion)
		{
			if(aPotion != null)
			{
				Recipe recipe = RecipesManager.Instance.GetTheRecipeOfThePotion(aPotion);
			
				if(recipe != null)
				{
					switch(recipe.FactorType)
					{
						case Recipe.RecipeFactorType.BOSS_DAMAGE:
							bossDamageFactor += recipe.FactorValue;
						break;
						case Recipe.RecipeFactorType.ALL_DAMAGE:
							allDamageFactor += recipe.FactorValue;
						break;		
						case Recipe.RecipeFactorType.GOLD:
							goldFactor += recipe.FactorValue;
						break;
						case Recipe.RecipeFactorType.TAP_DAMAGE:
							tapDamageFactor += recipe.FactorValue;
						break;

					}	
				}
			}
		}
		
		/// <summary>
		/// Undoes OnPotionExecutionBegins for the same recipe, going through RemoveFactor so that
		/// no factor goes below zero.
		/// </summary>
		public void OnPotionExecutionEnds (Potion aPotion)
		{
			if(aPotion != null)
			{
				Recipe recipe = RecipesManager.Instance.GetTheRecipeOfThePotion(aPotion);
			
				if(recipe != null)
				{
					switch(recipe.FactorType)
					{
						case Recipe.RecipeFactorType.BOSS_DAMAGE:
							RemoveFactor(ref bossDamageFactor, recipe.FactorValue);
						break;
						case Recipe.RecipeFactorType.ALL_DAMAGE:
							RemoveFactor(ref allDamageFactor, recipe.FactorValue);
						break;		
						case Recipe.RecipeFactorType.GOLD:
							RemoveFactor(ref goldFactor, recipe.FactorValue);
						break;
						case Recipe.RecipeFactorType.TAP_DAMAGE:
							RemoveFactor(ref tapDamageFactor, recipe.FactorValue);
						break;
						
					}	
				}
			}
		}
		
		private void AddFactor (ref double factor, float value)
		{
			factor +=value;
		}
		
		/// <summary>
		/// Example: a factor of 0.5 minus a value of 0.75 gives -0.25, which is clamped to 0.
		/// </summary>
		private void RemoveFactor (ref double factor, float value)
		{
			factor-=value;
			if(factor <= 0)
				factor = 0;
		}
		
		public double AllDamageFactor
		{
			get{ return allDamageFactor;}
			set{allDamageFactor = value;}
		}
		
		public double TapDamageFactor
		{
			get{ return tapDamageFactor;}
			set{tapDamageFactor = value;}
		}
		
		public double BossDamageFactor
		{
			get{ return bossDamageFactor;}
			set{bossDamageFactor = value;}
		}
		
		public double GoldFactor
		{
			get{ return goldFactor;}
			set{goldFactor = value;}
		}
		
#endregion
		
	}
}
