/*
 * Holds one achievement's definition and progress as plain public fields marked serializable, so
 * it can be filled through the empty constructor or built directly. The constructors differ only
 * in socialAchievementId: the eleven-argument form sets it to -1, the twelve-argument form takes
 * it, the copy constructor carries it over, and the empty one leaves the int default of 0. Reset
 * clears progress but keeps the definition.
 */
using System;

namespace com.zentedor.commons.model.achievements {

	[System.Serializable]
	public class AchievementModel {
    public int achievementId;
    public string archievementType;
    public string achievementName;
    public string achievementDescription;
    public double achievementCurrentValue;
    /// <summary>
    /// AchievementProperty reads this as "greater", "less" or "equals", and treats any other text
    /// there as "greater".
    /// </summary>
    public string activation;
    public double activationValue;
    public double initialValue;
    public bool unlocked;
    public double achievementReward;
    public bool rewardClaimed;

    public int socialAchievementId;

    public AchievementModel() {

    }

    /// <summary>
    /// activationValue comes before achievementCurrentValue in the parameter list, though the
    /// fields are assigned in another order, so positional callers must keep this order or the two
    /// doubles swap silently.
    /// </summary>
    public AchievementModel(int achievementId, string archievementType, string achievementName, string achievementDescription, double activationValue,
      double achievementCurrentValue, double achievementReward, bool rewardClaimed, string activation, double initialValue, bool unlocked) {

      this.achievementId = achievementId;
      this.archievementType = archievementType;
      this.achievementName = achievementName;
      this.achievementDescription = achievementDescription;
      this.achievementCurrentValue = achievementCurrentValue;
      this.activation = activation;
      this.activationValue = activationValue;
      this.initialValue = initialValue;
      this.unlocked = unlocked;
      this.achievementReward = achievementReward;
      this.rewardClaimed = rewardClaimed;

      // -1 marks an achievement built without a social id.
      this.socialAchievementId = -1;
    }

    public AchievementModel(int achievementId, string archievementType, string achievementName, string achievementDescription, double activationValue,
      double achievementCurrentValue, double achievementReward, bool rewardClaimed, string activation, double initialValue, bool unlocked, int socialAchievementId) {

      this.achievementId = achievementId;
      this.archievementType = archievementType;
      this.achievementName = achievementName;
      this.achievementDescription = achievementDescription;
      this.achievementCurrentValue = achievementCurrentValue;
      this.activation = activation;
      this.activationValue = activationValue;
      this.initialValue = initialValue;
      this.unlocked = unlocked;
      this.achievementReward = achievementReward;
      this.rewardClaimed = rewardClaimed;

      this.socialAchievementId = socialAchievementId;

    }

    /// <summary>
    /// Copies every field one by one, so the string fields end up shared between the two objects. A
    /// null other throws NullReferenceException on the first read.
    /// </summary>
    public AchievementModel(AchievementModel other) {
      this.achievementId = other.achievementId;
      this.archievementType = other.archievementType;
      this.achievementName = other.achievementName;
      this.achievementDescription = other.achievementDescription;
      this.achievementCurrentValue = other.achievementCurrentValue;
      this.activation = other.activation;
      this.activationValue = other.activationValue;
      this.initialValue = other.initialValue;
      this.unlocked = other.unlocked;
      this.achievementReward = other.achievementReward;
      this.rewardClaimed = other.rewardClaimed;
      this.socialAchievementId = other.socialAchievementId;
    }

    /// <summary>
    /// Clears progress, initial value and both flags, but leaves id, type, texts, activation rule,
    /// activationValue, reward and socialAchievementId as they are, so the same definition can be
    /// tracked again from zero.
    /// </summary>
    public void Reset() {
      this.achievementCurrentValue = 0;
      this.initialValue = 0;
      this.unlocked = false;
      this.rewardClaimed = false;
    }
  }
}
