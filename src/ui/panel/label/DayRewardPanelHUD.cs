/*
 * One day's tile in the login reward panel. It is dimmed or highlighted by comparing its day with
 * the current reward day, and shows the reward value and icon.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class DayRewardPanelHUD : PanelLabels {

		public Text dayText;
		public Text rewardText;
		public Text rewardValueText;
		public Image rewardImage;
		public Image rewardClaimedImage;
		public CanvasGroup rewardCanvasGroup;

		[SerializeField]
		private int day;
		[SerializeField]
		private double rewardValue;


		/// <summary>
		/// Day must be set before this runs. With a current reward day of 3, day 2 is marked
		/// claimed and dimmed, day 3 is full and interactable, and day 4 is dimmed but not marked
		/// claimed.
		/// </summary>
		public void Init(int dayOfTheReward,  double theRewardValue, Sprite rewardSprite){
			if (day < dayOfTheReward) {
				this.rewardClaimedImage.enabled = true;
				this.rewardCanvasGroup.interactable = false;
				this.rewardCanvasGroup.alpha = 0.5f;
			} else if (day == dayOfTheReward) {
				this.rewardClaimedImage.enabled = false;
				this.rewardCanvasGroup.interactable = true;
				this.rewardCanvasGroup.alpha = 1.0f;
			} else if (day > dayOfTheReward) {
				this.rewardClaimedImage.enabled = false;
				this.rewardCanvasGroup.interactable = false;
				this.rewardCanvasGroup.alpha = 0.5f;
			}
				
			this.rewardValue = theRewardValue;

			// A null sprite keeps the prefab's image.
			if (rewardSprite != null) {
				this.rewardImage.sprite = rewardSprite;
			}

			this.rewardValueText.text = rewardValue.ToString();
		}

		public override void LoadLabels(){
			// The localised text is expected to hold a {0} placeholder for the day number.
			this.dayText.text = string.Format(LanguajeManager.Instance.GetText("consecutive.login.day"), this.day);
			this.rewardValueText.text = this.rewardValue.ToString ();
		}

		public int Day{
			get { return day; }
			set { this.day = value; }
		}

		public double RewardValue{
			get { return rewardValue; }
			set { this.rewardValue = value; }
		}

	}
}
