using System.Collections.Generic;
using UnityEngine;
using com.garlator.model.shop.bank;
using com.zentedor.commons.model.reward;

namespace com.garlator
{
	/// <summary>
	/// Scene-wide lookup of the sprites the game asks for by id or by type. The lists are filled in
	/// the scene; an id or type with no sprite set gets one blank sprite, created once.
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
			if (bankItem == null) {
				return GetBlankSprite();
			}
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
			return OrBlank(diamondRewardSprite);
		}

		public Sprite GetKillEnemySprite() {
			return OrBlank(killEnemySprite);
		}

		public Sprite GetAmuletSprite() {
			return OrBlank(amuletSprite);
		}

		public Sprite GetPlatinumCoinSprite() {
			return OrBlank(platinumCoinSprite);
		}

		/// <summary>
		/// Gives the item its locked and unlocked sprites, found by the names the item carries.
		/// </summary>
		public void SetMiniheroeItemSprites(com.garlator.model.item.miniheroe.MiniHeroeItem item) {
			if (item == null) {
				return;
			}
			item.UnlockedSprite = GetSpriteByName(miniheroeItemSprites, item.UnlockedSpriteName);
			item.LockedSprite = GetSpriteByName(miniheroeItemSprites, item.LockedSpriteName);
		}

		private Sprite GetSpriteById(List<Sprite> sprites, int id) {
			if (sprites != null && id >= 1 && id <= sprites.Count) {
				return OrBlank(sprites[id - 1]);
			}
			return GetBlankSprite();
		}

		private Sprite GetSpriteByName(List<Sprite> sprites, string spriteName) {
			if (sprites != null && !string.IsNullOrEmpty(spriteName)) {
				foreach (Sprite sprite in sprites) {
					if (sprite != null && sprite.name == spriteName) {
						return sprite;
					}
				}
			}
			return GetBlankSprite();
		}

		private Sprite OrBlank(Sprite sprite) {
			if (sprite != null) {
				return sprite;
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
