using UnityEngine;
using com.garlator.util.languaje;

namespace com.garlator.model.reward
{
	/***
	 * This class is the base object for managing rewards in the game. Six kind of rewards can
	 * be granted based on this model:
	 * (DIAMONDS, PLATINUM_COINS, AMULET, MINI_HEROE_WEAPON, MINIHEROE_ITEM, HERLPER)
	 */
	public class Reward:MonoBehaviour
	{
		//reward's id.
		[SerializeField]
		private int		  rewardId;
		//reward name
		[SerializeField]
		private	string	  rewardName;
		//reward value.
		[SerializeField]
		private double 	  rewardValue;
		//this important field allows the reward to look good in the UI.
		[SerializeField]
		private Sprite	  rewardIcon;
		//reward type is for constraing the reward utlity.
		[SerializeField]
		private RewardType rewardType;

		public Reward ()
		{
			
		}

		public string RewardName {
			get {
				// The getter ignores the stored name and always loads the localized text whose key
				// ends in rewardId; the setter's value is replaced on the next read.
				rewardName = LanguajeManager.Instance.GetText (string.Format ("{0}{1}", "dailydungeon.panel.reward.day",rewardId));
				return rewardName;
			}
			set {
				rewardName = value;
			}
		}

		public double RewardValue {
			get {
				return rewardValue;
			}
			set {
				rewardValue = value;
			}
		}

		public Sprite  RewardIcon {
			get {
				return rewardIcon;
			}
			set {
				rewardIcon = value;
			}
		}
			
		/// <summary>
		/// Read-only; the type is set only through the serialized field.
		/// </summary>
		public RewardType GetRewardType() {
			return rewardType;
		}

		/***
		 * This enum defines all the reward types that are allowed
		 * in the game.
		 **/
		public enum RewardType {DIAMONDS, AMULET, HELPER, MINIHEROE_ITEM, PLATINUM_COINS, MINI_HEROE_WEAPON};
	}
}
