/*
 * Extends AchievementModel with extra constructors and IsSocial only, and adds no fields of its
 * own.
 */
namespace com.zentedor.commons.model.achievements {
  [System.Serializable]
  public class SocialAchievementModel : AchievementModel {
    public SocialAchievementModel() {

    }

    public SocialAchievementModel(int achievementId, string archievementType, string achievementName, string achievementDescription, double activationValue, double achievementCurrentValue,
      double achievementReward, bool rewardClaimed, string activation, double initialValue, bool unlocked, int socialAchievementId) : base(achievementId, archievementType, achievementName,
      achievementDescription, activationValue, achievementCurrentValue, achievementReward, rewardClaimed, activation, initialValue, unlocked, socialAchievementId) {
    }

    /// <summary>
    /// Copies every field of other, then replaces socialAchievementId with the given value.
    /// </summary>
    public SocialAchievementModel(AchievementModel other, int socialAchievementId) : base(other) {
      this.socialAchievementId = socialAchievementId;
    }

    /// <summary>
    /// Returns true for every instance. The base class has no such member, so this call compiles
    /// only on a reference typed as SocialAchievementModel.
    /// </summary>
    public bool IsSocial() {
      return true;
    }
  }
}
