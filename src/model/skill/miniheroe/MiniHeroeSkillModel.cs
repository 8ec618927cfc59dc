/*
 * Holds a serializable record of one skill's id, its unlocked flag and its active flag, set all at
 * once or left at defaults.
 */
using com.garlator.model.general;

namespace com.garlator.model.skill.miniheroe {
  [System.Serializable]
  public class MiniHeroeSkillModel {
    public int skillId;
    public bool isUnlocked;
    public bool skillActive;

    public MiniHeroeSkillModel() {
    }

    public MiniHeroeSkillModel(int skillId,bool isUnlocked, bool skillActive) {
      this.skillId = skillId;
      this.isUnlocked = isUnlocked;
      this.skillActive = skillActive;
    }
  }
}
