/*
 * Wraps a private copy of an AchievementModel and, when constructed, turns the copy's type string
 * into an AchievementPropertyType and its activation word into a comparison symbol. isActive then
 * compares current progress against activationValue with that symbol and stores the outcome in the
 * copy's unlocked flag. The properties read and write the copy, not the model the caller passed
 * in. The AchievementModel getter hands out that same copy, so changes made through it show up
 * here.
 */
using System;

namespace com.zentedor.commons.model.achievements {
  [System.Serializable]
  public class AchievementProperty {
    /// <summary>
    /// StringToPropertyType reaches each value by its name lowercased with the underscores removed,
    /// e.g. "playerskillwarcry" for PLAYER_SKILL_WAR_CRY.
    /// </summary>
    public enum AchievementPropertyType {

      UNKNOWN,
      GOLD,
      HEROES,
      PLAYER,
      DPS,
      CLICKS,
      STAGE,
      ENEMY,
      BOSS,
      RELICS,
      RESTART,
      FAIRY,
      AMULETS,

      PLAYER_SKILL,
      PLAYER_SKILL_MEGA_HIT,
      PLAYER_SKILL_CLON,
      PLAYER_SKILL_CRITICAL_HIT,
      PLAYER_SKILL_WAR_CRY,
      PLAYER_SKILL_RAGE,

      PERK_KILL_ENEMY,
      PERK_RESET_SKILL,

      HEROES_SKILL,

      PLAYER_MEGA_SHOT,

      HEROES_WEAPONS,

      COMBO
    }
    // END AchievementPropertyType

    private AchievementPropertyType achievementType;
    /// <summary>
    /// Holds "&gt;", "&lt;" or "==" after construction, but the public setter can put any string
    /// here.
    /// </summary>
    private string achievementContidion;

    private AchievementModel achievementModel;

    /// <param name="theModel">The model.</param>
    public AchievementProperty(AchievementModel theModel) {

      // Copying decouples this object from the caller's model: later edits to theModel are not
      // seen here, and the setters here don't change it. A null theModel throws inside the copy
      // constructor.
      this.achievementModel = new AchievementModel(theModel);

      // A null archievementType throws here, because StringToPropertyType calls ToLower on it.
      this.achievementType = StringToPropertyType(this.achievementModel.archievementType);

      // Matching here is case-sensitive, unlike the type parsing, so "Greater" falls to the
      // default and becomes ">". A null activation does the same.
      switch (this.achievementModel.activation) {
        case "greater":
          this.achievementContidion = ">";
          break;
        case "less":
          this.achievementContidion = "<";
          break;
        case "equals":
          this.achievementContidion = "==";
          break;
        default:
          this.achievementContidion = ">";
          break;
      }

    }

    /// <summary>
    /// Lowercases the input and matches it against fixed names, so "PlayerSkillMegaHit" and
    /// "playerskillmegahit" both give PLAYER_SKILL_MEGA_HIT. "player_skill" or any other unlisted
    /// text gives UNKNOWN. Null input throws NullReferenceException.
    /// </summary>
    public static AchievementPropertyType StringToPropertyType(string achievementTypeInString) {
      switch (achievementTypeInString.ToLower()) {
				case "unknown":
					return AchievementPropertyType.UNKNOWN;
				case "gold":
					return AchievementPropertyType.GOLD;
				case "heroes":
					return AchievementPropertyType.HEROES;
				case "player":
					return AchievementPropertyType.PLAYER;
				case "dps":
					return AchievementPropertyType.DPS;
				case "clicks":
					return AchievementPropertyType.CLICKS;
				case "stage":
					return AchievementPropertyType.STAGE;
				case "enemy":
					return AchievementPropertyType.ENEMY;
				case "boss":
					return AchievementPropertyType.BOSS;
				case "relics":
					return AchievementPropertyType.RELICS;
				case "restart":
					return AchievementPropertyType.RESTART;
        case "fairy":
          return AchievementPropertyType.FAIRY;
        case "amulets":
          return AchievementPropertyType.AMULETS;

        case "playerskill":
          return AchievementPropertyType.PLAYER_SKILL;
        case "playerskillmegahit":
          return AchievementPropertyType.PLAYER_SKILL_MEGA_HIT;
        case "playerskillclon":
          return AchievementPropertyType.PLAYER_SKILL_CLON;
        case "playerskillcriticalhit":
          return AchievementPropertyType.PLAYER_SKILL_CRITICAL_HIT;
        case "playerskillwarcry":
          return AchievementPropertyType.PLAYER_SKILL_WAR_CRY;
        case "playerskillrage":
          return AchievementPropertyType.PLAYER_SKILL_RAGE;

        case "perkkillenemy":
          return AchievementPropertyType.PERK_KILL_ENEMY;
        case "perkresetskill":
          return AchievementPropertyType.PERK_RESET_SKILL;

        case "heroesskill":
          return AchievementPropertyType.HEROES_SKILL;

        case "playermegashot":
          return AchievementPropertyType.PLAYER_MEGA_SHOT;

        case "heroesweapons":
          return AchievementPropertyType.HEROES_WEAPONS;

        case "combo":
          return AchievementPropertyType.COMBO;

      default:
          return AchievementPropertyType.UNKNOWN;
      }
    }

    /// <summary>
    /// All three comparisons are exact comparisons on doubles. With current 100 and activation 100,
    /// "&gt;" gives false and "==" gives true, while current 101 makes "&gt;" true. Any condition
    /// string other than the three symbols leaves the result false.
    /// </summary>
    public bool isActive() {
      bool activationResult = false;
      switch (this.achievementContidion) {
        case ">":
          activationResult = this.achievementModel.achievementCurrentValue > this.achievementModel.activationValue;
          break;
        case "<":
          activationResult = this.achievementModel.achievementCurrentValue < this.achievementModel.activationValue;
          break;
        case "==":
          activationResult = this.achievementModel.achievementCurrentValue == this.achievementModel.activationValue;
          break;
      }

      // Writes back in both directions, so this call also re-locks an unlocked achievement whose
      // condition no longer holds.
      this.achievementModel.unlocked = activationResult;

      return activationResult;
    }

    public bool IsAllUnlocked() {
      // True only when activationValue is exactly -1; no other field is checked.
      return this.achievementModel.activationValue == -1;
    }

    public string AchievementName {
      get { return this.achievementModel.achievementName; }
      set { this.achievementModel.achievementName = value; }
    }

    public string AchievementDescription {
      get { return this.achievementModel.achievementDescription; }
      set { this.achievementModel.achievementDescription = value; }
    }

    public double AchievementCurrentValue {
      get { return this.achievementModel.achievementCurrentValue; }
      set { this.achievementModel.achievementCurrentValue = value; }
    }

    public double ActivationValue {
      get { return this.achievementModel.activationValue; }
      set { this.achievementModel.activationValue = value; }
    }

    public double InitialValue {
      get { return this.achievementModel.initialValue; }
      set { this.achievementModel.initialValue = value; }
    }

    /// <summary>
    /// The setter changes only this cached value; the model's archievementType string keeps its old
    /// text.
    /// </summary>
    public AchievementPropertyType AchievementType {
      get { return this.achievementType; }
      set { this.achievementType = value; }
    }

    public bool Unlocked {
      get { return this.achievementModel.unlocked; }
      set { this.achievementModel.unlocked = value; }
    }

    public double AchievementReward {
      get { return this.achievementModel.achievementReward; }
      set { this.achievementModel.achievementReward = value; }
    }

    public bool RewardClaimed {
      get { return this.achievementModel.rewardClaimed; }
      set { this.achievementModel.rewardClaimed = value; }
    }

    /// <summary>
    /// Only this accessor guards against a missing model, returning -1 and ignoring writes in that
    /// case; the other properties dereference the model directly.
    /// </summary>
    public int AchievementId {
      get {
        if (this.achievementModel != null) {
          return this.achievementModel.achievementId;
        } else {
          return -1;
        }
      }
      set {
        if (this.achievementModel != null) {
          this.achievementModel.achievementId = value;
        }
      }
    }

    public string AchievementContidion {
      get { return this.achievementContidion; }
      set { this.achievementContidion = value; }
    }

    public AchievementModel AchievementModel {
      get { return this.achievementModel; }
    }

    public int SocialAchievementId {
      get { return this.achievementModel.socialAchievementId; }
    }

    public override string ToString() {
      // The Activation slot prints the comparison symbol, not the model's original activation
      // word.
      return string.Format("[AchievementProperty: AchievementId={0}, AchievementName={1}, AchievementDescription={2}, AchievementCurrentValue={3}, Activation={4}, ActivationValue={5}, InitialValue={6}, AchievementType={7}, Unlocked={8}, AchievementReward={9}, RewardClaimed={10}, SocialAchievementId={11}]", AchievementId, AchievementName, AchievementDescription, AchievementCurrentValue, AchievementContidion, ActivationValue, InitialValue, AchievementType, Unlocked, AchievementReward, RewardClaimed, SocialAchievementId);
    }
  }
}
