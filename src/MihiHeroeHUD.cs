/*
 * Writes mini hero stats into text fields, each prefixed with a fixed English label. Every setter
 * replaces the whole text of its field, and the values arrive already formatted as strings.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator {
	public class MihiHeroeHUD: MonoBehaviour {
		public Text miniHeroeNameText;
		public Text levelText;
		public Text damageText;
		public Text coinsText;
		public Text jewelsText;
		/// <summary>
		/// Shown with the prefix "next level cost".
		/// </summary>
		public Text nextLevelValueText; // the cost for the next level
		public Text unlockedText;

		public void SetMiniHeroeName(string miniHeroeName) {
			miniHeroeNameText.text = "name "+miniHeroeName;
		}
		public void SetLevelText(string miniHeroeLevel) {
			levelText.text = "level "+miniHeroeLevel;
		}
		public void SetDamageText(string miniHeroeDamage) {
			damageText.text = "damage "+miniHeroeDamage;
		}
		/// <summary>
		/// The coins value is shown under the label "basecost".
		/// </summary>
		public void SetCoinsText(string miniHeroeCoins) {
			coinsText.text = "basecost "+miniHeroeCoins;
		}
		public void SetJewelsTexT(string miniHeroeJewels) {
			jewelsText.text = "jewels "+miniHeroeJewels;
		}
		public void SetNextLevelValue(string miniHeroeNextLevel) {
			nextLevelValueText.text = "next level cost "+miniHeroeNextLevel;
		}
		public void SetUnlockedText(string isUnlocked) {
			unlockedText.text = "unlocked "+isUnlocked;
		}
	}
}
