using System.Collections.Generic;
using UnityEngine;
using com.garlator.model.shop.bank;
using com.zentedor.commons.model.reward;

namespace com.garlator
{
	/// <summary>
	/// Scene-wide lookup of the sprites the game asks for by id or by type. The lists are filled in
	/// the scene.
	/// </summary>
	public class ResourceLoader : MonoBehaviour
	{
		private static ResourceLoader theInstance;

		/// <summary>
		/// Indexed by bank item id - 1.
		/// </summary>
		public List<Sprite> bankItemSprites;
		/// <summary>
		/// Indexed by ingredient id - 1.
		/// </summary>
		public List<Sprite> ingredientSprites;
		/// <summary>
		/// Indexed by potion id - 1 (potions 1 to 13).
		/// </summary>
		public List<Sprite> potionSprites;
		/// <summary>
		/// Found by the sprite names the mini hero items carry.
		/// </summary>
		public List<Sprite> miniheroeItemSprites;

		public Sprite diamondRewardSprite;
		public Sprite killEnemySprite;
		public Sprite amuletSprite;
		public Sprite platinumCoinSprite;

		private static Sprite blankSprite;

		/// <summary>
		/// The scene's ResourceLoader, looked up once and cached.
		/// </summary>
		public static ResourceLoader instance {
			get {
				if (!theInstance) {
					theInstance = FindObjectOfType(typeof(ResourceLoader)) as ResourceLoader;
				}
				return theInstance;
			}
		}

		void Awake () {
			if (!theInstance) {
				theInstance = this;
			}
		}

		public Sprite GetBankItemSprite(BankItem bankItem) {
			return GetSpriteById(bankItemSprites, bankItem.BankItemID);
		}

		public Sprite GetIngredientSprite(int ingredientId) {
			return GetSpriteById(ingredientSprites, ingredientId);
		}

		public Sprite GetPotionSprite(int potionId) {
			return GetSpriteById(potionSprites, potionId);
		}

		/// <summary>
		/// The sprite of each kind of daily prize; a helper prize shows its helper's own sprite.
		/// </summary>
		public Sprite GetLoginRewardSprite(LoginReward reward) {
			if (reward is DiamondLoginReward) {
				return GetDiamondRewardSprite();
			}
			if (reward is KillEnemyLoginReward) {
				return GetKillEnemySprite();
			}
			if (reward is AmuletLoginReward) {
				return GetAmuletSprite();
			}
			if (reward is PlatinumCoinLoginReward) {
				return GetPlatinumCoinSprite();
			}
			HelperLoginReward helperReward = reward as HelperLoginReward;
			if (helperReward != null && helperReward.HelperReward != null && helperReward.HelperReward.helperSprite != null) {
				return helperReward.HelperReward.helperSprite;
			}
			return GetBlankSprite();
		}

		public Sprite GetDiamondRewardSprite() {
			return diamondRewardSprite;
		}

		public Sprite GetKillEnemySprite() {
			return killEnemySprite;
		}

		public Sprite GetAmuletSprite() {
			return amuletSprite;
		}

		public Sprite GetPlatinumCoinSprite() {
			return platinumCoinSprite;
		}

		/// <summary>
		/// Gives the item its locked and unlocked sprites, found by the names the item carries.
		/// </summary>
		public void SetMiniheroeItemSprites(com.garlator.model.item.miniheroe.MiniHeroeItem item) {
			item.UnlockedSprite = GetSpriteByName(miniheroeItemSprites, item.UnlockedSpriteName);
			item.LockedSprite = GetSpriteByName(miniheroeItemSprites, item.LockedSpriteName);
		}

		private Sprite GetSpriteById(List<Sprite> sprites, int id) {
			return sprites[id - 1];
		}

		private Sprite GetSpriteByName(List<Sprite> sprites, string spriteName) {
			foreach (Sprite sprite in sprites) {
				if (sprite.name == spriteName) {
					return sprite;
				}
			}
			return GetBlankSprite();
		}

		/// <summary>
		/// The placeholder for missing art: a 1x1 sprite, made on first use and shared.
		/// </summary>
		private Sprite GetBlankSprite() {
			if (blankSprite == null) {
				Texture2D blankTexture = new Texture2D(1, 1);
				blankSprite = Sprite.Create(blankTexture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
				blankSprite.name = "blank";
			}
			return blankSprite;
		}
	}
}
