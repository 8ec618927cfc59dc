/*
 * Holds what one achievement-list row shows for one achievement type: a model plus per-type totals
 * and an unclaimed-reward flag. The name, description, values and reward properties read and write
 * straight through to the wrapped AchievementModel. The type, the totals and the flag live in this
 * object's own fields.
 */
using System;

namespace com.zentedor.commons.model.achievements
{
	[Serializable()]
	public class AchievementCellModel
	{
		private AchievementModel achievementModel;
		private AchievementProperty.AchievementPropertyType achievementType;
		private int totalAchievementsOfType;
		/// <summary>
		/// Together with totalAchievementsOfType this gives the row's unlocked count as total minus
		/// locked; for example, 5 and 2 show 3.
		/// </summary>
		private int totalAchievementsOfTypeLocked;
		private bool unclaimedRewards;

		public AchievementCellModel(AchievementModel achievementModel, AchievementProperty.AchievementPropertyType achievementType, int totalAchievementsOfType, int totalAchievementsOfTypeLocked, bool unclaimedRewards)
		{
			this.achievementType = achievementType;
			// A new AchievementModel is built from the argument, so later edits through this
			// object's setters land on that new instance, not on the one passed in.
			this.achievementModel = new AchievementModel(achievementModel);
			this.totalAchievementsOfType = totalAchievementsOfType;
			this.totalAchievementsOfTypeLocked = totalAchievementsOfTypeLocked;
			this.unclaimedRewards = unclaimedRewards;
		}

		public AchievementModel AchievementModel {
			get {
				return achievementModel;
			}
			set {
				achievementModel = value;
			}
		}

		public int TotalAchievementsOfType {
			get {
				return totalAchievementsOfType;
			}
			set {
				totalAchievementsOfType = value;
			}
		}

		public int TotalAchievementsOfTypeLocked {
			get {
				return totalAchievementsOfTypeLocked;
			}
			set {
				totalAchievementsOfTypeLocked = value;
			}
		}

		public bool UnclaimedRewards {
			get {
				return unclaimedRewards;
			}
			set {
				unclaimedRewards = value;
			}
		}		

		public bool IsAllUnlocked()
		{
			// True only when activationValue is exactly -1; AchievementItem uses this to switch a
			// row from the progress layout to the finished layout.
			return achievementModel.activationValue == -1;
		}

		public string AchievementName{
			get{
				return achievementModel.achievementName;
			}
			set{
				achievementModel.achievementName = value;
			}
		}

		public string AchievementDescription{
			get{
				return achievementModel.achievementDescription;
			}
			set{
				achievementModel.achievementDescription = value;
			}
		}

		public double ActivationValue {
			get{ 
				return achievementModel.activationValue;
			}
			set{
				achievementModel.activationValue = value;
			}
		}

		public double AchievementCurrentValue {
			get{
				return achievementModel.achievementCurrentValue;
			}
			set{ 
				achievementModel.achievementCurrentValue = value;
			}
		}

		public AchievementProperty.AchievementPropertyType AchievementType {
			get {
				return achievementType;
			}
			set {
				achievementType = value;
			}
		}

		public double AchievementReward {
			get {
				return achievementModel.achievementReward;
			}
			set {
				achievementModel.achievementReward = value;
			}
		}
	}
}
