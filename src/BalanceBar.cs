/*
 * Shows two bars whose fill reflects each side's share of the combined damage per second. Other
 * code sets PlayerDps and MiniheroesDps. Every frame, Update totals them and calls Balance, which
 * turns each share into a fill limited to the range 0.2 to 0.7.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator {
	public class BalanceBar: MonoBehaviour {
		private double playerDps;
		private double miniheroesDps;
		/// <summary>
		/// Sum of both dps values, recomputed each frame in Update before Balance reads it.
		/// </summary>
		private double maxValue;

		public Image playerBar;
		public Image miniheroesBar;

		// Use this for initialization
		void Start () {
			playerDps = 1f;
			miniheroesDps = 1f;
			playerBar.fillAmount = 1f;
			miniheroesBar.fillAmount = 1f;
			maxValue = 1f;
		}
		
		// Update is called once per frame
		void Update () {
			maxValue = playerDps + miniheroesDps;
			Balance ();
		}

		void Balance() {
			// When the sum is zero or less, no division happens and the bars keep their last fill.
			if (maxValue > 0) {
				playerBar.fillAmount = (float)(playerDps / maxValue);
				miniheroesBar.fillAmount = (float)(miniheroesDps / maxValue);
				// Shares below 0.25 show as 0.2, shares above 0.75 show as 0.7, and others lose
				// 0.05. For example, dps 3 and 1 give a total of 4: the player's share of 0.75
				// becomes 0.70 and the other share of 0.25 becomes 0.20.
				if (playerBar.fillAmount < 0.25f) {
					playerBar.fillAmount = 0.2f;
				} else  if (playerBar.fillAmount > 0.75f) {
					playerBar.fillAmount = 0.7f;
				} else {
					playerBar.fillAmount -= 0.05f;
				}

				if (miniheroesBar.fillAmount < 0.25f) {
					miniheroesBar.fillAmount = 0.2f;
				} else  if (miniheroesBar.fillAmount > 0.75f) {
					miniheroesBar.fillAmount = 0.7f;
				} else {
					miniheroesBar.fillAmount -= 0.05f;
				}
			}
		}

		public double PlayerDps {
			get {
				return playerDps;
			}
			set {
				playerDps = value;
			}
		}

		public double MiniheroesDps {
			get {
				return miniheroesDps;
			}
			set {
				miniheroesDps = value;
			}
		}
	}
}
