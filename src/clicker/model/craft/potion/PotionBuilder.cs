/*
 * Builds Potion objects for recipe ids 1 to 13. PreparePotion picks one of thirteen public Prepare
 * methods by id. Each of those methods loads the sprite for its fixed id from
 * ResourceLoader.instance, fetches the localized name and description for that id, constructs a
 * new Potion and attaches the sprite. The fourth constructor argument grows by 5 per id, from 15
 * for id 1 to 75 for id 13. Text lookups that throw fall back to a fixed string, but the sprite
 * load has no such guard.
 */
using System;
using UnityEngine;

namespace com.garlator.clicker.model.craft.potion
{
	public class PotionBuilder
	{
	
		#region Constructors and Initialization.
		
		/// <summary>
		/// Holds no state, so one instance can serve any number of calls.
		/// </summary>
		public PotionBuilder()
		{

		}

		#endregion
		
		/// <summary>
		/// For ids 1 through 13, the chosen method builds the potion whose id equals the recipe id.
		/// Every other value, including 0 and negatives, yields the id-1 potion, and each call
		/// returns a new Potion object.
		/// </summary>
		public Potion PreparePotion (int recipeId)
		{

			Potion potion = null;

			switch (recipeId) {
			case 1:
				potion = PrepareBatPotion ();
				break;
			case 2:
				potion = PrepareCactusMonsterPotion ();
				break;
			case 3:
				potion = PrepareWildBoardPotion ();
				break;
			case 4:
				potion = PrepareCrowPotion ();
				break;
			case 5:
				potion = PrepareGhostPotion ();
				break;
			case 6:
				potion = PrepareDeadKnightPotion ();
				break;
			case 7:
				potion = PreparePlantMonsterPotion ();
				break;
			case 8:
				potion = PrepareReaperPotion ();
				break;
			case 9:
				potion = PrepareGorgonPotion ();
				break;
			case 10:
				potion = PrepareQueenWormPotion ();
				break;
			case 11:
				potion = PrepareTreantPotion ();
				break;
			case 12:
				potion = PrepareRockGolemPotion ();
				break;
			case 13:
				potion = PrepareDragonPotion ();
				break;
			default:
				potion = PrepareBatPotion ();
				break;
			}

			return potion;

		}

		/// <summary>
		/// Builds the key from the id (id 4 gives "potion.name.4") and asks the language manager
		/// for it; if the lookup throws, the exception is swallowed and "a Potion" is returned
		/// instead.
		/// </summary>
		private string GetPotionName (int potionId)
		{
			string potionName = "a Potion";

			try {
				potionName = com.garlator.util.languaje.LanguajeManager.Instance.GetPotionText(string.Format (
					"potion.name.{0}",potionId));
			} catch (Exception) {
			}

			return potionName;
		}

		/// <summary>
		/// Works like GetPotionName but uses the "potion.description." prefix; when the lookup
		/// throws, the description also falls back to "a Potion".
		/// </summary>
		private string GetPotionDescription (int potionId)
		{
			string potionDescription = "a Potion";

			try {
				potionDescription = com.garlator.util.languaje.LanguajeManager.Instance.GetPotionText(string.Format (
					"potion.description.{0}",potionId));
			} catch (Exception) {
			}


			return potionDescription;
		}

		/// <summary>
		/// Serves as the template for all thirteen Prepare methods: the sprite id, the potion id
		/// and the text-key id are the same number, and only that number and the fourth argument
		/// differ between them.
		/// </summary>
		public Potion PrepareBatPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (1);

			// The fourth argument here is 15, and each later method adds 5, so the value for id n
			// is 15 + 5 × (n − 1); for example, id 7 gives 45.
			Potion potion = new Potion (1, GetPotionName (1), GetPotionDescription(1), 15);
			potion.PotionSprite = sprite;

			return potion;
		}

		public Potion PrepareCactusMonsterPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (2);

			Potion potion = new Potion (2, GetPotionName (2), GetPotionDescription(2), 20);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareWildBoardPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (3);

			Potion potion = new Potion (3, GetPotionName (3), GetPotionDescription(3), 25);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareCrowPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (4);

			Potion potion = new Potion (4, GetPotionName (4), GetPotionDescription(4), 30);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareGhostPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (5);

			Potion potion = new Potion (5, GetPotionName (5), GetPotionDescription(5), 35);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareDeadKnightPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (6);

			Potion potion = new Potion (6, GetPotionName (6), GetPotionDescription(6), 40);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PreparePlantMonsterPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (7);

			Potion potion = new Potion (7, GetPotionName (7), GetPotionDescription(7), 45);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareReaperPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (8);

			Potion potion = new Potion (8, GetPotionName (8), GetPotionDescription(8), 50);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareGorgonPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (9);

			Potion potion = new Potion (9, GetPotionName (9), GetPotionDescription(9), 55);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareQueenWormPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (10);

			Potion potion = new Potion (10, GetPotionName (10), GetPotionDescription(10), 60);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareTreantPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (11);

			Potion potion = new Potion (11, GetPotionName (11), GetPotionDescription(11), 65);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareRockGolemPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (12);

			Potion potion = new Potion (12, GetPotionName (12), GetPotionDescription(12), 70);
			potion.PotionSprite = sprite;
			return potion;
		}

		public Potion PrepareDragonPotion ()
		{
			Sprite sprite = ResourceLoader.instance.GetPotionSprite (13);

			// The highest id in the table gives 15 + 5 × 12 = 75.
			Potion potion = new Potion (13, GetPotionName (13), GetPotionDescription(13), 75);
			potion.PotionSprite = sprite;
			return potion;
		}

	}
}
