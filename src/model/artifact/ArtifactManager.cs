using UnityEngine;
using System.Collections.Generic;
using com.garlator.model.stage;
using com.garlator.model.player;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.spawner.enemy;
using com.garlator.social.services.googleplay;

namespace com.garlator.model.artifact
{
  /// <summary>
  /// Artifact manager.
  /// </summary>
  public class ArtifactManager : MonoBehaviour
  {
    /// <summary>
    /// The instance.
    /// </summary>
    private static ArtifactManager instance;
    /// <summary>
    /// The game manager script. Here we store all the scripts that are managing the game. 
    /// </summary>
    private GameManager gameManagerScript;
    /// <summary>
    /// The player script. Here we can send changes on the player (damage, gold, ...)
    /// </summary>
    private Player playerScript;
    /// <summary>
    /// The player skill manager script. Here we can send changes on the player skill ( skil coolDown, skill duration, ...)
    /// </summary>
    private PlayerSkillManager playerSkillManagerScript;
    /// <summary>
    /// The stage script. Here we can send changes on the stage (time, healt, gold, ...)
    /// </summary>
    private Stage stageScript;
    /// <summary>
    /// The enemy spawner script. Here we can send changes on the enemy (count, gold factor, ...)
    /// </summary>
    private EnemySpawner enemySpawnerScript;
    /// <summary>
    /// The full info panel. Take a look on the artifact informations like description, different factors ...
    /// </summary>
    public ArtifactFullInfoPanel fullInfoPanel;
    /// <summary>
    /// The tap damage multiplier factor. Artifact level dependent.
    /// </summary>
    public double tapDamageMultiplier;
    /// <summary>
    /// The critical hit multiplier factor. Artifact level dependent.
    /// </summary>
    public double criticalHitMultiplier;
    /// <summary>
    /// The critical hit chance factor. Artifact level dependent.
    /// </summary>
    public double criticalHitChance;
    /// <summary>
    /// The rage skill cool down factor. Artifact level dependent.
    /// </summary>
    public double rageSkillCoolDown;
    /// <summary>
    /// The rage skill duration factor. Artifact level dependent.
    /// </summary>
    public double rageSkillDuration;
    /// <summary>
    /// The clon skill cool down factor. Artifact level dependent.
    /// </summary>
    public double clonSkillCoolDown;
    /// <summary>
    /// The clon skill duration factor. Artifact level dependent.
    /// </summary>
    public double clonSkillDuration;
    /// <summary>
    /// The critical hit skill cool down factor. Artifact level dependent.
    /// </summary>
    public double criticalHitSkillCoolDown;
    /// <summary>
    /// The critical hit skill duration factor. Artifact level dependent.
    /// </summary>
    public double criticalHitSkillDuration;
    /// <summary>
    /// The golden time skill cool down factor. Artifact level dependent.
    /// </summary>
    public double goldenTimeSkillCoolDown;
    /// <summary>
    /// The golden time skill duration factor. Artifact level dependent.
    /// </summary>
    public double goldenTimeSkillDuration;
    /// <summary>
    /// The battle cry skill cool down factor. Artifact level dependent.
    /// </summary>
    public double battleCrySkillCoolDown;
    /// <summary>
    /// The battle cry skill duration factor. Artifact level dependent.
    /// </summary>
    public double battleCrySkillDuration;
    /// <summary>
    /// The mega hit skill duration factor. Artifact level dependent.
    /// </summary>
    public double megaHitSkillDuration;
    /// <summary>
    /// The enemy gold factor. Artifact level dependent.
    /// </summary>
    public double enemyGoldFactor;
    /// <summary>
    /// The enemy count factor. Artifact level dependent.
    /// </summary>
    public double enemyCountFactor;
    /// <summary>
    /// The chest enemy gold factor. Artifact level dependent.
    /// </summary>
    public double chestEnemyGoldFactor;
    /// <summary>
    /// The chance ten times gold factor. Artifact level dependent.
    /// </summary>
    public double chanceOfTenTimesGold;
    /// <summary>
    /// The miniheroe revive time decrease. Artifact level dependent.
    /// </summary>
    public double miniheroeReviveTimeDecrease;
    /// <summary>
    /// The miniheroe death chance. Artifact level dependent.
    /// </summary>
    public double miniheroeDeathChance;
    /// <summary>
    /// The mini heroe damage factor. Artifact level dependent.
    /// </summary>
    public double allDamageFactor;
    /// <summary>
    /// The boss life factor. Artifact level dependent.
    /// </summary>
    public double bossLifeFactor;
    /// <summary>
    /// The boss time factor. Artifact level dependent.
    /// </summary>
    public double bossTimeFactor;
    /// <summary>
    /// The boss gold factor. Artifact level dependent.
    /// </summary>
    public double bossGoldFactor;
    /// <summary>
    /// The upgrade cost. Artifact level dependent.
    /// </summary>
    public double upgradeCost;
    /// <summary>
    /// The amulet bonus. Artifact level dependent.
    /// </summary>
    public double amuletBonus;
    /// <summary>
    /// The artifact scripts. 
    /// Here we have all the scripts for the artifacts. 
    /// </summary>
    public List<Artifact> artifactsScripts;
    /// <summary>
    /// The artifact buyed scripts. 
    /// Here we have all the scripts for the artifacts that are already buyed. 
    /// </summary>
    public List<Artifact> artifactBuyedScripts;
    /// <summary>
    /// The locked artifact scripts. 
    /// Here we have all the scripts for the artifacts that are still locked. 
    /// </summary>
    public List<Artifact> lockedArtifactScripts;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static ArtifactManager Instance
    {
      get
      {
        if (!instance)
        {
          instance = FindObjectOfType(typeof(ArtifactManager)) as ArtifactManager;
        }
        return instance;
      }
    }
    /// <summary>
    /// Init this instance 
    /// </summary>
    public void Init()
    {
      // all artifacts are locked at the begining. We can buy them with amulets.
      for (int i = 0; i < artifactsScripts.Count; i++)
      {
        // Every artifact gets the player's current owned count before its own Init runs, so a
        // locked artifact's cost can depend on how many artifacts are already owned.
        artifactsScripts[i].ArtifactsOwned = Player.instance.GetArtifactCount();
        artifactsScripts[i].Init();
        // All artifacts start hidden; only the ones found in the player's bought list are shown
        // again further down.
        artifactsScripts[i].gameObject.SetActive(false);
      }
      // we sort the artifacts by there theroetical value. So the first artifact is the easyest to buy.
      // Especially for the locked artifact list.
      artifactsScripts.Sort();
      // now we init the buyed artifacts list
      artifactBuyedScripts = new List<Artifact>();
      // we check in the player script which artifacts are already buyed by the player.
      List<int> theListOfArtifactsBuyed = Player.instance.GetArtifactBuyedIds();
      // A null list means nothing was bought yet, so the bought list stays empty.
      if (theListOfArtifactsBuyed != null)
      {
        foreach (int artifactId in theListOfArtifactsBuyed)
        {
          // Each saved id is added to the bought list, unlocked and has its factors added to the
          // totals here. An id that appears twice would add its factors twice.
          CreateBuyedArtifact(artifactId);
        }
      }
      // sort by buyed order
      artifactBuyedScripts.Sort();
      lockedArtifactScripts = new List<Artifact>();
      // to avoid a reloop we just keep the locked artifacts in a second list.
      for (int i = 0; i < artifactsScripts.Count; i++)
      {
        // This runs after the bought artifacts are unlocked above, so only artifacts that were
        // never bought end up in the locked list.
        if (!artifactsScripts[i].IsArtifactUnlocked())
        {
          lockedArtifactScripts.Add(artifactsScripts[i]);
        }
      }
      // The locked list is put in ascending weight order, so the head of the list is what
      // GetNextLockedArtifact returns.
      SortByWeight(lockedArtifactScripts);
    }
    /**
     * Shuffling is the randomizing a list of items by some means. 
     * This is a simple Fisher-Yates shuffle using a generic list.
     * Fisher–Yates shuffle (Knuth shuffle)
     **/
    public static void Shuffle<T>(List<T> array)
    {
      // The list is shuffled in place. Lists with zero or one entry are left as they are.
      var n = array.Count;
      // A new System.Random is created on every call. Two calls made very close together can
      // therefore produce the same shuffle.
      var random = new System.Random();
      while (n > 1)
      {
        // Next(n--) picks an index in [0, n) and then shrinks n, so the slot at the new n swaps
        // with a random earlier slot or with itself. For 3 items this gives 2 swaps.
        var k = random.Next(n--);
        T temp = array[n];
        array[n] = array[k];
        array[k] = temp;
      }
    }
    /// <summary>
    /// Sorts the by weight.
    /// </summary>
    /// <param name="artifactsToSort">Artifacts to sort.</param>
    private void SortByWeight(List<Artifact> artifactsToSort)
    {
      // Null and empty lists are left untouched.
      if (artifactsToSort == null)
        return;
      if (artifactsToSort.Count <= 0)
        return;
      int theArtifactsCount;
      Artifact theBuffer;
      theArtifactsCount = artifactsToSort.Count;
      theBuffer = null;
      // This is a bubble sort: count-1 passes over count-1 neighbour pairs. Swapping only on a
      // strict greater-than keeps artifacts with equal weight in their current order.
      for (int i = 0; i <= theArtifactsCount - 2; i++)
      {
        for (int j = 0; j <= theArtifactsCount - 2; j++)
        {
          // Example: weights 5,2,9 become 2,5,9 after the first pass.
          if (artifactsToSort[j].artifactWeight > artifactsToSort[j + 1].artifactWeight)
          {
            theBuffer = artifactsToSort[j + 1];
            artifactsToSort[j + 1] = artifactsToSort[j];
            artifactsToSort[j] = theBuffer;
          }
        }
      }
    }
    /// <summary>
    /// Creates the buyed artifact. 
    /// Is called during the init
    /// </summary>
    /// <param name="artifactId">Artifact identifier.</param>
    private void CreateBuyedArtifact(int artifactId)
    {
      // The artifact is added to the bought list first, so the buyed order set next counts this
      // artifact too. The first saved id gets order 1.
      Artifact theArtifactScript = GetAndRegisterArtifact(artifactId);
      UpdateAndActivateArtifact(artifactId, theArtifactScript);
    }
    /// <summary>
    /// Gets and register artifact.
    /// </summary>
    /// <returns>The and register artifact.</returns>
    /// <param name="artifactId">Artifact identifier.</param>
    private Artifact GetAndRegisterArtifact(int artifactId)
    {
      // An unknown id gives null, and that null is still added to the bought list.
      Artifact theArtifactScript = GetArtifactScript(artifactId);
      artifactBuyedScripts.Add(theArtifactScript);
      return theArtifactScript;
    }
    /// <summary>
    /// Updates the and activate artifact.
    /// </summary>
    /// <param name="artifactId">Artifact identifier.</param>
    /// <param name="artifactScript">Artifact script.</param>
    private void UpdateAndActivateArtifact(int artifactId, Artifact artifactScript)
    {
      // Unlocking shows the artifact and adds its factors. The caller decides whether it also goes
      // into the bought list.
      artifactScript.gameObject.SetActive(true);
      artifactScript.UnlockArtifact();
      // keep in mind the last buyed order, so we can restore the icons on the artifact shop panel
      artifactScript.ArtifactBuyedOrder = artifactBuyedScripts.Count;
      UpdateFactors(artifactScript);
    }
    /// <summary>
    /// Updates the factors.
    /// </summary>
    /// <param name="theArtifactScript">The artifact script.</param>
    public void UpdateFactors(Artifact theArtifactScript)
    {
      // Every factor of the artifact at its current level is added on top of the running totals.
      // Calling this twice for one artifact counts it twice.
      if (theArtifactScript != null)
      {
        List<Artifact.ArtifactFactorDescription> theArtifactFactors = theArtifactScript.ArtifactFactors;
        // An artifact can carry several factors. Each one is routed to its own total by its type.
        foreach (Artifact.ArtifactFactorDescription theArtifactFactoreDescription in theArtifactFactors)
        {
          switch (theArtifactFactoreDescription.FactorType)
          {
            case Artifact.ArtifactType.ALL_DAMAGE:
              // Damage for all units changes the mini heroes' damage, so they are told to
              // recompute right away.
              allDamageFactor = allDamageFactor + theArtifactFactoreDescription.FactorValue;
              UpdateMiniheroesManager();
              UpdateMiniHeroesWeaponManager();
              break;
            case Artifact.ArtifactType.AMULET_BONUS:
              amuletBonus = amuletBonus + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.BATTLE_CRY_SKILL_COOL_DOWN:
              battleCrySkillCoolDown = battleCrySkillCoolDown + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.BATTLE_CRY_SKILL_DURATION:
              battleCrySkillDuration = battleCrySkillDuration + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.CHANCE_OF_TEN_TIMES_GOLD:
              chanceOfTenTimesGold = chanceOfTenTimesGold + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.CHEST_ENEMY_GOLD:
              chestEnemyGoldFactor = chestEnemyGoldFactor + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.CLON_SKILL_COOL_DOWN:
              clonSkillCoolDown = clonSkillCoolDown + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.CLON_SKILL_DURATION:
              clonSkillDuration = clonSkillDuration + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.CRITICAL_HIT_SKILL_COOL_DOWN:
              criticalHitSkillCoolDown = criticalHitSkillCoolDown + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.CRITICAL_HIT_SKILL_DURATION:
              criticalHitSkillDuration = criticalHitSkillDuration + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.ENEMY_COUNT:
              enemyCountFactor = enemyCountFactor + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.ENEMY_GOLD:
              enemyGoldFactor = enemyGoldFactor + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.BOSS_GOLD:
              bossGoldFactor = bossGoldFactor + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.BOSS_HP:
              bossLifeFactor = bossLifeFactor + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.BOSS_TIME:
              bossTimeFactor = bossTimeFactor + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.GOLDEN_TIME_SKILL_COOL_DOWN:
              goldenTimeSkillCoolDown = goldenTimeSkillCoolDown + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.GOLDEN_TIME_SKILL_DURATION:
              goldenTimeSkillDuration = goldenTimeSkillDuration + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.MINI_HEROE_DEATH_CHANCE:
              miniheroeDeathChance = miniheroeDeathChance + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.MINI_HEROE_REVIVE_TIME:
              miniheroeReviveTimeDecrease = miniheroeReviveTimeDecrease + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.PLAYER_CRITICAL_CHANCE:
              criticalHitChance = criticalHitChance + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.PLAYER_CRITICAL_HIT:
              criticalHitMultiplier = criticalHitMultiplier + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.RAGE_SKILL_COOL_DOWN:
              rageSkillCoolDown = rageSkillCoolDown + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.RAGE_SKILL_DURATION:
              rageSkillDuration = rageSkillDuration + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.MEGA_HIT_SKILL_COOL_DOWN:
              // This type adds to megaHitSkillDuration. RemoveFactors uses the same field, so
              // adding and removing stay in balance.
              megaHitSkillDuration = megaHitSkillDuration + theArtifactFactoreDescription.FactorValue;
              break;
            case Artifact.ArtifactType.TAP_DAMAGE:
              tapDamageMultiplier = tapDamageMultiplier + theArtifactFactoreDescription.FactorValue;
              break;
            // UNKNOWN factors change no total.
            case Artifact.ArtifactType.UNKNOWN:
              break;
            case Artifact.ArtifactType.UPGRADE_COST:
              upgradeCost = upgradeCost + theArtifactFactoreDescription.FactorValue;
              break;
          }
        }
      }
    }
    /// <summary>
    /// Removes the factors.
    /// </summary>
    /// <param name="theArtifactScript">The artifact script.</param>
    private void RemoveFactors(Artifact theArtifactScript)
    {      
      // This mirrors UpdateFactors. Each total has the factor subtracted and is then clamped at 0,
      // so a total never goes negative.
      if (theArtifactScript != null)
      {
        List<Artifact.ArtifactFactorDescription> theArtifactFactors = theArtifactScript.ArtifactFactors;
        foreach (Artifact.ArtifactFactorDescription theArtifactFactoreDescription in theArtifactFactors)
        {
          switch (theArtifactFactoreDescription.FactorType)
          {
            case Artifact.ArtifactType.ALL_DAMAGE:
              // Example: a total of 0.3 minus a factor of 0.5 becomes 0, not -0.2.
              allDamageFactor = allDamageFactor - theArtifactFactoreDescription.FactorValue;
              if (allDamageFactor < 0)
              {
                allDamageFactor = 0;
              }
              // The mini heroes recompute their damage after the total drops, the same as when it
              // rises.
              UpdateMiniheroesManager();
              UpdateMiniHeroesWeaponManager();
              break;
            case Artifact.ArtifactType.AMULET_BONUS:
              amuletBonus = amuletBonus - theArtifactFactoreDescription.FactorValue;
              if (amuletBonus < 0)
              {
                amuletBonus = 0;
              }
              break;
            case Artifact.ArtifactType.BATTLE_CRY_SKILL_COOL_DOWN:
              battleCrySkillCoolDown = battleCrySkillCoolDown - theArtifactFactoreDescription.FactorValue;
              if (battleCrySkillCoolDown < 0)
              {
                battleCrySkillCoolDown = 0;
              }
              break;
            case Artifact.ArtifactType.BATTLE_CRY_SKILL_DURATION:
              battleCrySkillDuration = battleCrySkillDuration - theArtifactFactoreDescription.FactorValue;
              if (battleCrySkillDuration < 0)
              {
                battleCrySkillDuration = 0;
              }
              break;
            case Artifact.ArtifactType.CHANCE_OF_TEN_TIMES_GOLD:
              chanceOfTenTimesGold = chanceOfTenTimesGold - theArtifactFactoreDescription.FactorValue;
              if (chanceOfTenTimesGold < 0)
              {
                chanceOfTenTimesGold = 0;
              }
              break;
            case Artifact.ArtifactType.CHEST_ENEMY_GOLD:
              chestEnemyGoldFactor = chestEnemyGoldFactor - theArtifactFactoreDescription.FactorValue;
              if (chestEnemyGoldFactor < 0)
              {
                chestEnemyGoldFactor = 0;
              }
              break;
            case Artifact.ArtifactType.CLON_SKILL_COOL_DOWN:
              clonSkillCoolDown = clonSkillCoolDown - theArtifactFactoreDescription.FactorValue;
              if (clonSkillCoolDown < 0)
              {
                clonSkillCoolDown = 0;
              }
              break;
            case Artifact.ArtifactType.CLON_SKILL_DURATION:
              clonSkillDuration = clonSkillDuration - theArtifactFactoreDescription.FactorValue;
              if (clonSkillDuration < 0)
              {
                clonSkillDuration = 0;
              }
              break;
            case Artifact.ArtifactType.CRITICAL_HIT_SKILL_COOL_DOWN:
              criticalHitSkillCoolDown = criticalHitSkillCoolDown - theArtifactFactoreDescription.FactorValue;
              if (criticalHitSkillCoolDown < 0)
              {
                criticalHitSkillCoolDown = 0;
              }
              break;
            case Artifact.ArtifactType.CRITICAL_HIT_SKILL_DURATION:
              criticalHitSkillDuration = criticalHitSkillDuration - theArtifactFactoreDescription.FactorValue;
              if (criticalHitSkillDuration < 0)
              {
                criticalHitSkillDuration = 0;
              }
              break;
            case Artifact.ArtifactType.ENEMY_COUNT:
              enemyCountFactor = enemyCountFactor - theArtifactFactoreDescription.FactorValue;
              if (enemyCountFactor < 0)
              {
                enemyCountFactor = 0;
              }
              break;
            case Artifact.ArtifactType.ENEMY_GOLD:
              enemyGoldFactor = enemyGoldFactor - theArtifactFactoreDescription.FactorValue;
              if (enemyGoldFactor < 0)
              {
                enemyGoldFactor = 0;
              }
              break;
            case Artifact.ArtifactType.BOSS_GOLD:
              bossGoldFactor = bossGoldFactor - theArtifactFactoreDescription.FactorValue;
              if (bossGoldFactor < 0)
              {
                bossGoldFactor = 0;
              }
              break;
            case Artifact.ArtifactType.BOSS_HP:
              bossLifeFactor = bossLifeFactor - theArtifactFactoreDescription.FactorValue;
              if (bossLifeFactor < 0)
              {
                bossLifeFactor = 0;
              }
              break;
            case Artifact.ArtifactType.BOSS_TIME:
              bossTimeFactor = bossTimeFactor - theArtifactFactoreDescription.FactorValue;
              if (bossTimeFactor < 0)
              {
                bossTimeFactor = 0;
              }
              break;
            case Artifact.ArtifactType.GOLDEN_TIME_SKILL_COOL_DOWN:
              goldenTimeSkillCoolDown = goldenTimeSkillCoolDown - theArtifactFactoreDescription.FactorValue;
              if (goldenTimeSkillCoolDown < 0)
              {
                goldenTimeSkillCoolDown = 0;
              }
              break;
            case Artifact.ArtifactType.GOLDEN_TIME_SKILL_DURATION:
              goldenTimeSkillDuration = goldenTimeSkillDuration - theArtifactFactoreDescription.FactorValue;
              if (goldenTimeSkillDuration < 0)
              {
                goldenTimeSkillDuration = 0;
              }
              break;
            case Artifact.ArtifactType.MINI_HEROE_DEATH_CHANCE:
              miniheroeDeathChance = miniheroeDeathChance - theArtifactFactoreDescription.FactorValue;
              if (miniheroeDeathChance < 0)
              {
                miniheroeDeathChance = 0;
              }
              break;
            case Artifact.ArtifactType.MINI_HEROE_REVIVE_TIME:
              miniheroeReviveTimeDecrease = miniheroeReviveTimeDecrease - theArtifactFactoreDescription.FactorValue;
              if (miniheroeReviveTimeDecrease < 0)
              {
                miniheroeReviveTimeDecrease = 0;
              }
              break;
            case Artifact.ArtifactType.PLAYER_CRITICAL_CHANCE:
              criticalHitChance = criticalHitChance - theArtifactFactoreDescription.FactorValue;
              if (criticalHitChance < 0)
              {
                criticalHitChance = 0;
              }
              break;
            case Artifact.ArtifactType.PLAYER_CRITICAL_HIT:
              criticalHitMultiplier = criticalHitMultiplier - theArtifactFactoreDescription.FactorValue;
              if (criticalHitMultiplier < 0)
              {
                criticalHitMultiplier = 0;
              }
              break;
            case Artifact.ArtifactType.RAGE_SKILL_COOL_DOWN:
              rageSkillCoolDown = rageSkillCoolDown - theArtifactFactoreDescription.FactorValue;
              if (rageSkillCoolDown < 0)
              {
                rageSkillCoolDown = 0;
              }
              break;
            case Artifact.ArtifactType.RAGE_SKILL_DURATION:
              rageSkillDuration = rageSkillDuration - theArtifactFactoreDescription.FactorValue;
              if (rageSkillDuration < 0)
              {
                rageSkillDuration = 0;
              }
              break;
            case Artifact.ArtifactType.MEGA_HIT_SKILL_COOL_DOWN:
              megaHitSkillDuration = megaHitSkillDuration - theArtifactFactoreDescription.FactorValue;
              if (megaHitSkillDuration < 0)
              {
                megaHitSkillDuration = 0;
              }
              break;
            case Artifact.ArtifactType.TAP_DAMAGE:
              tapDamageMultiplier = tapDamageMultiplier - theArtifactFactoreDescription.FactorValue;
              if (tapDamageMultiplier < 0)
              {
                tapDamageMultiplier = 0;
              }
              break;
            case Artifact.ArtifactType.UNKNOWN:
              break;
            case Artifact.ArtifactType.UPGRADE_COST:
              upgradeCost = upgradeCost - theArtifactFactoreDescription.FactorValue;
              if (upgradeCost < 0)
              {
                upgradeCost = 0;
              }
              break;
          }
        }
      }
    }
    /// <summary>
    /// Unlocks the artifact. 
    /// Is called when the user clicks on an already buyable artifact.
    /// </summary>
    /// <param name="theArtifactID">The artifact I.</param>
    public void UnlockArtifact(int theArtifactID)
    {
      // An unknown id is ignored.
      Artifact theArtifactScript = GetArtifactScript(theArtifactID);
      if (theArtifactScript != null)
      {
        // An already unlocked artifact returns early, so its factors are never added a second
        // time.
        if (theArtifactScript.IsArtifactUnlocked())
        {
          return;
        }
        UpdateAndActivateArtifact(theArtifactID, theArtifactScript);
        // The id is stored on the player so that Init can restore this unlock on the next load.
        Player.instance.AddArtifactId(theArtifactID);
        artifactBuyedScripts.Add(theArtifactScript);
        // The artifact must leave the locked list, or GetNextLockedArtifact could offer it again.
        RemoveFromLockedList(theArtifactID);
        // Owning one more artifact changes the owned count that the remaining locked artifacts
        // see.
        UpdateArtifactsCount();
        UpdateMiniheroesManager();
        UpdateMiniHeroesWeaponManager();
        // The full list is sorted again after unlocking, because Artifact's comparison may depend
        // on unlock state.
        artifactsScripts.Sort();
      }
    }
    /// <summary>
    /// Updates the miniheroes manager.
    /// </summary>
    private void UpdateMiniheroesManager()
    {
      // The mini heroes manager may not exist yet. In that case the damage update is skipped.
      if (MiniHeroesManager.Instance != null)
      {
        MiniHeroesManager.Instance.UpdateDamage();
      }
    }
    /// <summary>
    /// Updates the mini heroes weapon manager.
    /// </summary>
    private void UpdateMiniHeroesWeaponManager()
    {
    }
    /// <summary>
    /// Updates the artifacts count.
    /// </summary>
    private void UpdateArtifactsCount()
    {
      // Only locked artifacts get the new owned count. Owned ones keep the count they had.
      for (int i = 0; i < artifactsScripts.Count; i++)
      {
        if (!artifactsScripts[i].IsArtifactUnlocked())
        {
          artifactsScripts[i].ArtifactsOwned = Player.instance.GetArtifactCount();
        }
      }
    }
    /// <summary>
    /// Removes from locked list.
    /// </summary>
    /// <param name="theArtifactId">The artifact identifier.</param>
    private void RemoveFromLockedList(int theArtifactId)
    {
      // Only the first match is removed. The loop stops as soon as isUpdated is set.
      if (lockedArtifactScripts != null && lockedArtifactScripts.Count > 0)
      {
        bool isUpdated = false;
        // Stopping right after RemoveAt means the shifted indices are never read.
        for (int i = 0; i < lockedArtifactScripts.Count && !isUpdated; i++)
        {
          if (theArtifactId == lockedArtifactScripts[i].ArtifactId)
          {
            lockedArtifactScripts.RemoveAt(i);
            isUpdated = true;
          }
        }
      }
    }
    /// <summary>
    /// Removes the first bought entry with this id. Entries that follow are left untouched.
    /// </summary>
    private void RemoveFromUnlockedList(int theArtifactId)
    {
      // A null or empty bought list is a no-op.
      if (artifactBuyedScripts != null && artifactBuyedScripts.Count > 0)
      {
        bool isUpdated = false;
        for (int i = 0; i < artifactBuyedScripts.Count && !isUpdated; i++)
        {
          if (theArtifactId == artifactBuyedScripts[i].ArtifactId)
          {
            artifactBuyedScripts.RemoveAt(i);
            isUpdated = true;
          }
        }
      }
    }
    /// <summary>
    /// Refreshes the owned count on every locked artifact and then has it recompute its cost from
    /// that count. Owned artifacts are left as they are.
    /// </summary>
    public void UpdateArtifactCosts()
    {
      for (int i = 0; i < artifactsScripts.Count; i++)
      {
        if (!artifactsScripts[i].IsArtifactUnlocked())
        { 
          artifactsScripts[i].ArtifactsOwned = Player.instance.GetArtifactCount();
          artifactsScripts[i].UpdateArtifactCost();
        }
      }
    }
    /// <summary>
    /// Removes factors and upgrade artifact, then update his factors.
    /// Is called when the user clicks on upgrade button within the artifacts shop menu.
    /// </summary>
    /// <param name="theArtifactID">The artifact I.</param>
    public void UpgradeArtifact(int theArtifactID)
    {
      Artifact theArtifactScript = GetArtifactScript(theArtifactID);      
      if (theArtifactScript != null)
      {                
        // The factors of the old level must be removed before the level changes, or the old values
        // would stay in the totals. The new level's factors are added next.
        RemoveFactors(theArtifactScript);
        theArtifactScript.UpgradeArtifact();        
        UpdateFactors(theArtifactScript);
      }
      // Analytics failures are swallowed on purpose, so that logging can never block the upgrade.
      try
      {
        GPAnalyticProxy.Instance.LogButtonPressed("UpgradeArtifact");
      }
      catch (System.Exception)
      {
      }
    }
    /// <summary>
    /// Gets the artifact script.
    /// </summary>
    /// <returns>The artifact script.</returns>
    /// <param name="theArtifactID">The artifact I.</param>
    public Artifact GetArtifactScript(int theArtifactID)
    {
      // Linear search over all artifacts. It returns the first match, or null when the id is
      // unknown.
      Artifact theArtifactScript = null;
      bool found = false;
      for (int i = 0; i < artifactsScripts.Count && !found; i++)
      {
        if (artifactsScripts[i].ArtifactId == theArtifactID)
        {
          theArtifactScript = artifactsScripts[i];
          found = true;
        }
      }
      return theArtifactScript;
    }
    /// <summary>
    /// Gets the next locked artifact.
    /// </summary>
    /// <returns>The next locked artifact.</returns>
    public Artifact GetNextLockedArtifact()
    {
      // Returns the head of the weight-sorted locked list, meaning the lightest remaining
      // artifact. It returns null when every artifact is owned or when Init has not run yet.
      Artifact theNextArtifactScript = null;
      if (lockedArtifactScripts != null && lockedArtifactScripts.Count > 0)
      {
        theNextArtifactScript = lockedArtifactScripts[0];
      }
      return theNextArtifactScript;
    }
    /// <summary>
    /// Counts every artifact, owned or locked.
    /// </summary>
    public int GetArtifactCount()
    {
      return artifactsScripts.Count;
    }
    /// <summary>
    /// The artifact that comes right after the given id in the sorted full list. It is null for an
    /// unknown id or for the last entry.
    /// </summary>
    public Artifact GetNextArtifactScript(int theArtifactID)
    {
      Artifact theNextArtifact = null;
      bool found = false;
      int theArtifactPosition = -1;
      for (int i = 0; i < artifactsScripts.Count && !found; i++)
      {
        if (artifactsScripts[i].ArtifactId == theArtifactID)
        {
          found = true;
          theArtifactPosition = i;
        }
      }
      if (found)
      {
        theArtifactPosition = theArtifactPosition + 1;
        // The position is at least 1 once found, so only the upper bound actually limits the
        // result.
        if (theArtifactPosition > 0 && theArtifactPosition < artifactsScripts.Count)
        {
          theNextArtifact = artifactsScripts[theArtifactPosition];
        }
      }
      return theNextArtifact;
    }
    /// <summary>
    /// Removes the factors.
    /// </summary>
    /// <param name="theArtifactID">The artifact I.</param>
    public void DestroyArtifact(int theArtifactID)
    {
      // Only the factor totals change here. Lists, player data and the unlock state stay as they
      // are.
      Artifact theArtifactScript = GetArtifactScript(theArtifactID);
      if (theArtifactScript != null)
      {
        RemoveFactors(theArtifactScript);
      }
    }
    /// <summary>
    /// True also for an empty list. The loop stops at the first locked artifact.
    /// </summary>
    public bool HasUnlockedAllArtifacts()
    {
      bool hasUnlockedAll = true;
      for (int i = 0; i < artifactsScripts.Count && hasUnlockedAll; i++)
      {
        hasUnlockedAll = hasUnlockedAll && artifactsScripts[i].IsArtifactUnlocked();
      }
      return hasUnlockedAll;
    }
    /// <summary>
    /// Gets or sets the artifacts scripts.
    /// </summary>
    /// <value>The artifacts scripts.</value>
    public List<Artifact> ArtifactsScripts
    {
      get
      {
        return artifactsScripts;
      }
      set
      {
        // Replacing the list does not rebuild the locked or bought lists. Init has to run again
        // for those.
        artifactsScripts = value;
      }
    }
    /// <summary>
    /// Gets or sets the locked artifact scripts.
    /// </summary>
    /// <value>The locked artifact scripts.</value>
    public List<Artifact> LockedArtifactScripts
    {
      get
      {
        return lockedArtifactScripts;
      }
      set
      {
        lockedArtifactScripts = value;
      }
    }
    /// <summary>
    /// Gets or sets the game manager script.
    /// </summary>
    /// <value>The game manager script.</value>
    public GameManager GameManagerScript
    {
      get
      {
        return gameManagerScript;
      }
      set
      {
        // Setting the game manager caches its parts and wires every artifact to them. A null value
        // only clears the reference.
        gameManagerScript = value;
        if (gameManagerScript != null)
        {
          playerScript = gameManagerScript.playerScript;
          playerSkillManagerScript = gameManagerScript.playerSkillManagerScript;
          stageScript = gameManagerScript.stageScript;
          enemySpawnerScript = gameManagerScript.enemySpawnerScript;
          // currently all artifacts change it fields
          // broad cast perform this change, if the artifact is not unlockd
          // than the factors of this artifact will not change any of this fields in this class
          SetupArtifactListeners();
          // also broad cast factors that result form already unlocked artifacts
          // so, if we continue the game (from a save) all friend have the correct factors active
          BroadCastAllFactors();
        }
      }
    }
    /// <summary>
    /// Setups the artifact listeners.
    /// </summary>
    private void SetupArtifactListeners()
    {
      // Each listener group is attached only if its receiver exists when this runs. Receivers
      // created later are not attached.
      if (playerScript != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          // Every artifact gets the listener, including locked ones, so unlocking later needs no
          // new wiring.
          artifactsScripts[i].AddListener(playerScript);
        }
      }
      if (MiniHeroesManager.Instance != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          foreach (MiniHeroe theMiniheroeScript in MiniHeroesManager.Instance.miniHeroesScripts)
          {
            artifactsScripts[i].AddListener(theMiniheroeScript);
          }
        }
      }
      if (MiniHeroesWeaponManager.Instance != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          foreach (MiniHeroeWeapon theMiniHeroeWeaponScript in MiniHeroesWeaponManager.Instance.weaponScripts)
          {
            artifactsScripts[i].AddListener(theMiniHeroeWeaponScript);
          }
        }
      }
      if (enemySpawnerScript != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          artifactsScripts[i].AddListener(enemySpawnerScript);
        }
      }
      if (playerSkillManagerScript != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          // The skill manager sets itself up from each artifact instead of being added as a
          // listener.
          playerSkillManagerScript.SetupArtifact(artifactsScripts[i]);
        }
      }
      if (stageScript != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          artifactsScripts[i].AddListener(stageScript);
        }
      }
      // Only the first artifact that reports itself as the discount artifact is used. All
      // artifacts, itself included, listen to it, so its factor can reach their costs.
      Artifact theDiscountArtifactScript = GetDiscountArtifact();
      if (theDiscountArtifactScript != null)
      {
        for (int i = 0; i < artifactsScripts.Count; i++)
        {
          theDiscountArtifactScript.AddListener(artifactsScripts[i]);
        }
      }
    }
    private Artifact GetDiscountArtifact()
    {
      Artifact theDiscountArtifactScript = null;
      bool found = false;
      for (int i = 0; i < artifactsScripts.Count && !found; i++)
      {
        if (artifactsScripts[i].IsDiscountArtifact())
        {
          theDiscountArtifactScript = artifactsScripts[i];
          found = true;
        }
      }
      return theDiscountArtifactScript;
    }
    /// <summary>
    /// Broads the cast all factors.
    /// </summary>
    private void BroadCastAllFactors()
    {
      for (int i = 0; i < artifactsScripts.Count; i++)
      {
        // Locked artifacts broadcast nothing, so they add no bonus to any listener.
        if (artifactsScripts[i].IsArtifactUnlocked())
        {
          artifactsScripts[i].BroadCastAllFactors();
        }
      }
    }   
    /// <summary>
    /// Shows the artifact full information.
    /// </summary>
    /// <param name="artifactID">Artifact I.</param>
    public void ShowArtifactFullInformation(int artifactID)
    {
      Artifact artifactScript = GetArtifactScript(artifactID);
      // The panel opens only for owned artifacts, but the button press is logged either way.
      if (artifactScript != null && artifactScript.IsArtifactUnlocked())
      {
        fullInfoPanel.UpdateInfoPanel(artifactScript);
        fullInfoPanel.ShowInfoPanel();
      }
      try
      {
        GPAnalyticProxy.Instance.LogButtonPressed("ArtifactFullInfo");
      }
      catch (System.Exception)
      {
      }
    }
    /// <summary>
    /// Hides the artifact full info panel.
    /// </summary>
    public void HideArtifactFullInfoPanel()
    {
      // Hiding without a panel assigned is a no-op.
      if (fullInfoPanel != null)
      {
        fullInfoPanel.HideInfoPanel();
      }
    }
    /// <summary>
    /// Checks for new artifact to buy.
    /// </summary>
    /// <returns><c>true</c> if this instance can buy a new artifact; otherwise, <c>false</c>.</returns>
    public bool CheckForNewArtifactToBuy()
    {
      bool newArtifactFound = false;
      Artifact tempArtifactScript;
      for (int i = 0; i < artifactsScripts.Count && !newArtifactFound; i++)
      {
        tempArtifactScript = artifactsScripts[i];
        // True as soon as any locked artifact's base cost fits the player's amulets. This needs
        // playerScript, which is set through GameManagerScript.
        if (!tempArtifactScript.IsArtifactUnlocked() && tempArtifactScript.ArtifactBaseCost <= playerScript.GetAmulets())
        {
          newArtifactFound = true;
        }
      }
      return newArtifactFound;
    }
    /// <summary>
    /// Returns a list with all artifacts.
    /// </summary>
    /// <returns>The artifact list.</returns>
    public List<Artifact> GetArtifactList()
    {
      // Owned artifacts in bought order come first, then locked ones in their current list order.
      List<Artifact> theOutPutList = new List<Artifact>();
      theOutPutList.AddRange(artifactBuyedScripts);
      theOutPutList.AddRange(lockedArtifactScripts);
      return theOutPutList;
    }
    public bool CanSellArtifact(int artifactId)
    {
      bool canSell = false;
      Artifact theArtifactScript = GetArtifactScript(artifactId);
      // Selling costs jewels. It is allowed when the player holds at least the sell cost. The
      // shown check does not look at whether the artifact is owned.
      if (theArtifactScript != null && Player.instance != null && Player.instance.Jewels >= theArtifactScript.GetArtifactSellCost())
      {
        canSell = true;
      }
      return canSell;
    }
    public void SellArtifact(int artifactId)
    {
      Artifact theArtifactScript = GetArtifactScript(artifactId);
      if (theArtifactScript != null)
      {
        // Factors are removed while the artifact still has its current level, before ResetArtifact
        // changes it.
        RemoveFactors(theArtifactScript);
        RemoveFromUnlockedList(theArtifactScript.ArtifactId);
        // The artifact is appended to the end of the locked list without re-sorting by weight.
        lockedArtifactScripts.Add(theArtifactScript);
        Player.instance.RemoveArtifactId(theArtifactScript.ArtifactId);
        // The player gets the sell value in amulets and pays the sell cost in jewels.
        Player.instance.AddAmulets(theArtifactScript.GetArtifactSellValue());
        Player.instance.RemoveJewels(theArtifactScript.GetArtifactSellCost());
        // The owned count changes after the sale, so locked artifacts get new costs next.
        theArtifactScript.ResetArtifact();
        UpdateArtifactCosts();
        UpdateMiniheroesManager();
        UpdateMiniHeroesWeaponManager();
      }
    }
    /// <summary>
    /// Save this instance.
    /// </summary>
    public void Save()
    {
      // Only owned artifacts save themselves. Locked ones are rebuilt from the player's bought ids
      // on load.
      for (int i = 0; i < artifactsScripts.Count; i++)
      {
        if (artifactsScripts[i].IsArtifactUnlocked())
        {
          artifactsScripts[i].SaveArtifact();
        }
      }
    }
  }
}
