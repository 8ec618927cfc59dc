/*
 * Fills a set of player text fields with English-prefixed values. The single setters write
 * lowercase prefixes such as "coins 12". UpdatePlayerInfoPanel rewrites name, level, damage,
 * coins, jewels and helper counts from a Player, using capitalised prefixes and CurrencyHelper
 * formatting.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator;
using com.garlator.model.bank;
using com.garlator.model.helper;
using com.garlator.model.player;

namespace com.garlator
{
	public class PlayerHUD : MonoBehaviour
	{
		public Text playerNameText;
		public Text levelText;
		public Text damageText;
		public Text coinsText;
		public Text jewelsText;
		public Text nextLevelValueText;
		public Text heroesHiredIdsText;
		/// <summary>
		/// Written only by UpdatePlayerInfoPanel; none of the single setters touch it.
		/// </summary>
		public Text helpersText;

		public void SetPlayerName(string playerName)
		{
			playerNameText.text = "name " + playerName;
		}

		public void SetLevelText(string playerLevel)
		{
			levelText.text =  "level " + playerLevel;
		}

		public void SetDamageText(string playerDamage)
		{
			damageText.text = "damage " + playerDamage;
		}

		public void SetCoinsText(string playerCoins)
		{
			coinsText.text =  "coins " + playerCoins;
		}

		public void SetJewelsTexT(string playerJewels)
		{
			jewelsText.text =  "jewels " + playerJewels;
		}

		public void SetNextLevelValue(string playerNextLevel)
		{
			nextLevelValueText.text = "next level cost " + playerNextLevel;
		}

		public void SetHeroesHiredIds(string heroesIds)
		{
			heroesHiredIdsText.text = "heroes hired ids " + heroesIds;
		}

		/// <summary>
		/// nextLevelValueText and heroesHiredIdsText are not refreshed here; only their own setters
		/// change them.
		/// </summary>
		public void UpdatePlayerInfoPanel(Player playerScript)
		{
			playerNameText.text = string.Format("Name {0}", playerScript.PlayerName);
			levelText.text = string.Format("Level {0}", playerScript.Level.ToString());
			damageText.text = string.Format("Damage {0}", CurrencyHelper.instance.ConvertCurrency(playerScript.GetCurrentDamage(), true));
			coinsText.text = string.Format("Coins {0}", CurrencyHelper.instance.ConvertCurrency(playerScript.Coins, true));
			jewelsText.text =  string.Format("Jewels {0}", CurrencyHelper.instance.ConvertCurrency(playerScript.Jewels, true));

			//Gold Helper
			int goldHelperCount = playerScript.GetPlayerHelperCount(typeof(GoldHelper));

			//Reset Stage Helper
			int resetHelperCount = playerScript.GetPlayerHelperCount(typeof(ResetSkillHelper));

			//Kill current enemy
			int killHelperCount = playerScript.GetPlayerHelperCount(typeof(KillEnemyHelper));

			// Produces one line per helper type. With 2 gold, 0 reset and 1 kill helpers it reads
			// "Helpers", "Gold:2", "Reset:0", "Kill:1".
			helpersText.text = string.Format("Helpers\nGold:{0}\nReset:{1}\nKill:{2}", goldHelperCount, resetHelperCount, killHelperCount);
		}
	}
}
