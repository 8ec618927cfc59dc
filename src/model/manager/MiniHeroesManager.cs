/*
 * Keeps the roster of mini heroes, hires, upgrades, evolves, kills and revives them, and turns the
 * living hired heroes into damage totals and bonus factors for the player. Init rebuilds the hired
 * list from the ids stored on Player, and then lets UpdateDamage run, since UpdateDamage does
 * nothing until Init sets inited. Coin and jewel checks happen before anything is charged, and
 * each completed action is reported to the registered listeners. Skill factors arrive through the
 * Increase and Decrease calls, and item factors arrive through OnAddItemFactor and
 * OnRemoveItemFactor. Offline revivals are gathered in one call and shown on a later Update frame.
 */
using System;
using System.Collections.Generic;
using com.garlator.model.item;
using com.garlator.model.item.miniheroe;
using com.garlator.model.miniheroe;
using com.garlator.model.player;
using com.garlator.model.shop;
using com.garlator.model.stage;
using com.garlator.social.services.googleplay;
using com.garlator.tools;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.manager {
  /// <summary>
  /// The Increase and Decrease methods and the item factor callbacks are the entry points through
  /// which heroes and items change the shared bonus factors.
  /// </summary>
  public class MiniHeroesManager : MonoBehaviour, IGameSession, IPlayerItem, IItemStrategy, IMiniHeroeListener, IPausable {
    public static int MAX_MINIHEROES=33;
    /// <summary>
    /// Cached singleton; the Instance getter fills it on first use.
    /// </summary>
    public static MiniHeroesManager instance;
    private GameManager gameManagerScript;
    private Stage stageScript;
    public GameObject miniHeroesContainer;
    /// <summary>
    /// Every hero in the scene, hired or not; lookups by id or weapon search this list and return
    /// the first match.
    /// </summary>
    public List<MiniHeroe> miniHeroesScripts;
    /// <summary>
    /// Only the hired heroes, in the order they were registered; damage totals, upgrades and random
    /// picks use this subset.
    /// </summary>
    private List<MiniHeroe> miniHeroesHiredScripts;

    /// <summary>
    /// Sum of GetDamage over living hired heroes, rebuilt from zero by each UpdateDamage and kept
    /// near Calculator.MINI_HEROE_MAX_BASE_DAMAGE.
    /// </summary>
    [SerializeField]
    private double totalDamageMadeByMiniHeroes;
    private bool paused;
    /// <summary>
    /// False until Init finishes, so the UpdateDamage calls made while hired heroes are rebuilt are
    /// skipped.
    /// </summary>
    private bool inited;
    /// <summary>
    /// Ensures offline elapsed time is applied at most once per Init.
    /// </summary>
    private bool offLineTimeUpdated;
    /// <summary>
    /// Highest hired hero id seen so far, or -1 when none is hired.
    /// </summary>
    private int lastMiniHeroeHiredId;

    //Heroes effect on Player
    private List<IGameManager> gameManagerListeners;

    [SerializeField]
    private double allDamageFactor;
    [SerializeField]
    private double tapDamageFactor;
    [SerializeField]
    private double dpsToTapDamageFactor;
    [SerializeField]
    private double bossDamageFactor;
    [SerializeField]
    private double goldFactor;
    [SerializeField]
    private double chestFactor;

    //Items effect
    [SerializeField]
    private double itemAllDamageFactor;
    [SerializeField]
    private double itemTapDamageFactor;
    [SerializeField]
    private double itemBossGoldFactor;
    [SerializeField]
    private double itemEnemyGoldFactor;

    //Revived
    private List<MiniHeroe> revivedScript;
    /// <summary>
    /// Set when offline time revives heroes; Update consumes it and clears it, so the revived list
    /// is shown once.
    /// </summary>
    private bool showHeroesRevived;

    //Listeners

    private List<IMiniHeroesManager> listeners;

    //Unlocked skills

    private Dictionary<int, List<int>> unlockedSkills;

    public MiniHeroeFullInfoPanel fullInfoPanel;
    public DpsHUD dpsHud;

    public static MiniHeroesManager Instance {
      get {
        // Unity's object bool test is false both for null and for a destroyed component, so the
        // scene is searched again in either case.
        if (!instance) {
          instance = FindObjectOfType(typeof(MiniHeroesManager)) as MiniHeroesManager;
        }
        return instance;
      }
    }

    private void Start() {
    }

    /// <summary>
    /// allDamageFactor is left out because UpdateDamage rebuilds it from the heroes.
    /// </summary>
    private void ResetSkillsFactors() {
      tapDamageFactor = 0;
      dpsToTapDamageFactor = 0;
      bossDamageFactor = 0;
      goldFactor = 0;
      chestFactor = 0;
    }

    public void Init() {
      inited = false;
      paused = false;
      offLineTimeUpdated = false;

      ResetSkillsFactors();

      itemAllDamageFactor = 0;
      itemBossGoldFactor = 0;
      itemEnemyGoldFactor = 0;
      itemTapDamageFactor = 0;
      showHeroesRevived = false;

      // A new dictionary drops any pending skills from an earlier session before they are
      // collected again below.
      unlockedSkills = new Dictionary<int, List<int>>();

      MiniHeroeItemLoader.Instance.LoadMiniHeroesItems();
      // The item loader is registered as a listener and receives the hire, upgrade, evolve, kill
      // and revive broadcasts.
      AddListener(MiniHeroeItemLoader.Instance);

      lastMiniHeroeHiredId = -1;
      for (int index = 0; index < miniHeroesScripts.Count; index++)
        miniHeroesScripts[index].Init();

      totalDamageMadeByMiniHeroes = 0;
      miniHeroesHiredScripts = new List<MiniHeroe>();
      // Every hero starts hidden; only hired ones are activated again by CreateHiredMiniHeroe.
      for (int index = 0; index < miniHeroesScripts.Count; index++) {
        miniHeroesScripts[index].gameObject.SetActive(false);
      }
      if (Player.instance != null) {
        // UpdateDamage is still gated off here, so hero activation only sets up heroes and skill
        // broadcasts; totals are computed once after inited is set.
        foreach (int lHiredId in Player.instance.GetMiniHeroesHiredIds()) {
          CreateHiredMiniHeroe(lHiredId);
          UpdateLastMiniHeroeHiredId(lHiredId);
        }
      }
      //Unlock skills that were not activated in prev session
      for (int i = 0; i < miniHeroesHiredScripts.Count; i++) {
        for (int j = 0; j < miniHeroesHiredScripts[i].Skills.Count; j++) {
          if (miniHeroesHiredScripts[i].Skills[j].IsUnlocked && !miniHeroesHiredScripts[i].Skills[j].SkillActive) {
            AddUnlockedSkills(miniHeroesHiredScripts[i].MiniHeroeId, miniHeroesHiredScripts[i].Skills[j].SkillId);
          }
        }
      }

      if (miniHeroesHiredScripts.Count > 0) {
        ShowDps();
      } else {
        HideDps();
      }
      inited = true;
      // The restored heroes' skill factors reach the player once Init no longer ignores updates.
      UpdateDamage();
      BroadCastAllDamageFactor();
    }

    public void HireOrImproveMiniHeroe(int miniHeroeId) {
      // Negative ids are ignored before any call reaches Player.
      if (miniHeroeId < 0) {
        return;
      }
      // A hired hero goes up one step, and that step uses its LevelMultiplier; an unhired one is
      // bought at its BaseCost.
      if (Player.instance.HasHiredMiniHeroe(miniHeroeId)) {
        UpgradeMiniHeroe(miniHeroeId, 1);    
      } else {
        HireMiniHero(miniHeroeId);
      }
    }

    public void ImproveMiniHeroe(int miniHeroeId, int levels) {
      if (Player.instance.HasHiredMiniHeroe(miniHeroeId)) {
        UpgradeMiniHeroe(miniHeroeId, levels);
      }
    }

    /// <summary>
    /// Used only while restoring a saved session, so no coins are charged, no spawn effect plays
    /// and no listener is told.
    /// </summary>
    private void CreateHiredMiniHeroe(int miniHeroeId) {
      MiniHeroe miniHeroeScript = GetAndRegisterMiniHeroe(miniHeroeId);
      UpdateAndActivateMiniHeroe(miniHeroeId, miniHeroeScript, false);
    }

    private void HireMiniHero(int miniHeroeId) {
      MiniHeroe miniHeroeScript = GetMiniHeroe(miniHeroeId);
      // The hire is silent when coins are short: no hero is registered and no listener is told.
      if ((Player.instance != null) && (Player.instance.Coins >= miniHeroeScript.BaseCost)) {
        Player.instance.RemoveCoins(miniHeroeScript.BaseCost);
        Player.instance.AddMiniHeroeId(miniHeroeId);
        // The hero is added to the hired list before activation, so the UpdateDamage inside
        // UpdateAndActivateMiniHeroe already counts it.
        RegisterMiniHeroe(miniHeroeScript);
        UpdateAndActivateMiniHeroe(miniHeroeId, miniHeroeScript, true);
        miniHeroeScript.PlaySpawnVFX();
        ShowDps();
        BroadcastMiniHeroeHired(miniHeroeId);
      }
    }

    private MiniHeroe GetAndRegisterMiniHeroe(int miniHeroeId) {
      MiniHeroe miniHeroeScript = GetMiniHeroe(miniHeroeId);
      RegisterMiniHeroe(miniHeroeScript);
      return miniHeroeScript;
    }

    private void RegisterMiniHeroe(MiniHeroe miniHeroeScript) {
      // The hero reports to both the game manager and this manager, which receives skill unlock,
      // activation and evolution events through IMiniHeroeListener.
      miniHeroeScript.AddMiniHeroeListener(gameManagerScript);
      miniHeroeScript.AddMiniHeroeListener(this);
      miniHeroesHiredScripts.Add(miniHeroeScript);
    }

    private void UpdateAndActivateMiniHeroe(int miniHeroeId, MiniHeroe miniHeroeScript, bool firstTime) {
      UpdateMiniHeroeInfoPanel(miniHeroeId, miniHeroeScript);
      ActivateMiniHeroe(miniHeroeScript, firstTime);
      UpdateDamage();
    }

    /// <summary>
    /// A dead hero is still shown, but it plays its death effect instead of unlocking and adding
    /// its skill factors; a restored hero that died earlier stays dead.
    /// </summary>
    private void ActivateMiniHeroe(MiniHeroe miniHeroeScript, bool firstTime) {
      miniHeroeScript.gameObject.SetActive(true);
      miniHeroeScript.AnimateMiniHeroe();
      if (!miniHeroeScript.IsDead()) {
        miniHeroeScript.UnlockMiniHeroe();
        miniHeroeScript.BroadCastAddSkillFactors();
      } else {
        miniHeroeScript.PlayDieVFX(false);
      }
      UpdateLastMiniHeroeHiredId(miniHeroeScript.MiniHeroeId);    
    }

    /// <summary>
    /// Accepts 1, 10 or 100 levels. Cost is checked before anything is charged, and the same cost
    /// is then recomputed for the charge. For example, with 500 coins and a NextLevelCost of 600
    /// the method returns with nothing changed and no damage update.
    /// </summary>
    private void UpgradeMiniHeroe(int miniHeroeId, int levelsToUpgrade) {
      MiniHeroe miniHeroeScript = GetHiredMiniHeroe(miniHeroeId);
      if (miniHeroeScript != null) {
        // Once the hero is at max level, the same call evolves it if it is not already evolved; a
        // hero that is evolved and at max level is left unchanged.
        if (!miniHeroeScript.IsAtMaxLevel()) {
          double nextLevelCost;
          switch (levelsToUpgrade) {
            case 1:
              nextLevelCost = miniHeroeScript.NextLevelCost;
              if (Player.instance.Coins < nextLevelCost)
                return;
              break;
            case 10:
              nextLevelCost = miniHeroeScript.ComputeCostForNextLevels(10);
              if (Player.instance.Coins < nextLevelCost)
                return;
              break;
            case 100:
              nextLevelCost = miniHeroeScript.ComputeCostForNextLevels(100);
              if (Player.instance.Coins < nextLevelCost)
                return;
              break;
          }
          switch (levelsToUpgrade) {
            case 1:
              Player.instance.RemoveCoins(miniHeroeScript.NextLevelCost);
              break;
            case 10:
              Player.instance.RemoveCoins(miniHeroeScript.ComputeCostForNextLevels(10));
              break;
            case 100:
              Player.instance.RemoveCoins(miniHeroeScript.ComputeCostForNextLevels(100));
              break;
          }
          // A single-level request levels up by the hero's LevelMultiplier, so the x1 button
          // follows the multiplier set by UpdatePrices.
          miniHeroeScript.LevelUp(levelsToUpgrade == 1 ? miniHeroeScript.LevelMultiplier : levelsToUpgrade);
          BroadcastMiniHeroeUpgraded(miniHeroeId);
          if (gameManagerListeners != null) {
            foreach (var lManager in gameManagerListeners) {
              lManager.OnMiniHeroeLevelUp(levelsToUpgrade);
            }
          }
        }
        else if (!miniHeroeScript.IsEvolved()) {
          // Evolution pays ComputeEvolutionCost, which is checked first; only listeners hear of
          // it, not gameManagerListeners.
          if (Player.instance.Coins < miniHeroeScript.ComputeEvolutionCost()) {
            return;
          }
          if (Player.instance != null) {
            Player.instance.RemoveCoins(miniHeroeScript.ComputeEvolutionCost());
          }
          miniHeroeScript.Evolve();
          BroadcastMiniHeroeEvolved(miniHeroeId);
        }
      }
      UpdateDamage();
    }

    private void UpdateMiniHeroeInfoPanel(int miniHeroeId, MiniHeroe miniHeroeScript) {
    }

    /// <summary>
    /// Rebuilds both totals from scratch over living hired heroes. A hero is added only while the
    /// running total is below the cap, so the last addition may pass the cap. For example, with a
    /// cap of 100, a total of 90 plus a hero of 30 gives 120, and every later hero adds nothing. An
    /// exception from GetDamage pins the total to the cap.
    /// </summary>
    public void UpdateDamage()
    {
      if (inited)
      {
        totalDamageMadeByMiniHeroes = 0;
        allDamageFactor = 0;
        for (int index = 0; index < miniHeroesHiredScripts.Count; index++)
        {
          if (!miniHeroesHiredScripts[index].IsDead())
          {
            try
            {
              if (totalDamageMadeByMiniHeroes < Calculator.MINI_HEROE_MAX_BASE_DAMAGE)
              {
                totalDamageMadeByMiniHeroes += miniHeroesHiredScripts[index].GetDamage();
              }
            }
            catch (Exception)
            {
              totalDamageMadeByMiniHeroes = Calculator.MINI_HEROE_MAX_BASE_DAMAGE;
            }
            // Skill all-damage factors are summed even after the damage total reaches the cap.
            allDamageFactor += miniHeroesHiredScripts[index].SkillAllDamageFactor;
          }
        }
      }
    }

    /// <summary>
    /// Passes the purchase multiplier to each hired hero; UpgradeMiniHeroe reads it back through
    /// LevelMultiplier for single-level buys.
    /// </summary>
    public void UpdatePrices(int multiplier) {
      for (int index = 0; index < miniHeroesHiredScripts.Count; index++) {
        if (miniHeroesHiredScripts[index] != null) {
          miniHeroesHiredScripts[index].SetLevelMultiplier(multiplier);
        }
      }
    }

    public void ShowMiniHeroeFullInformation(int miniHeroeID) {
      MiniHeroe lMiniHeroeScript = GetMiniHeroe(miniHeroeID);
      // The panel opens only for an unlocked hero; the analytics call is made either way, and its
      // exceptions are swallowed so logging cannot break the UI.
      if (lMiniHeroeScript != null && lMiniHeroeScript.IsUnlocked() && fullInfoPanel != null) {
        fullInfoPanel.ShowInfoPanel(lMiniHeroeScript);
      }
      try {
        GPAnalyticProxy.Instance.LogButtonPressed("MiniHeroeFullInfo");
      }
      catch (Exception) {}
    }

    /// <summary>
    /// True only when the hero exists, is dead, Player exists and holds at least reviveValue
    /// jewels; every other case yields false.
    /// </summary>
    public bool CanReviveMiniHeroe(int miniHeroeID, double reviveValue) {
      bool lCanRevive = false;
      MiniHeroe lMiniHeroeScript = GetMiniHeroe(miniHeroeID);
      if (lMiniHeroeScript != null) {
        if (!lMiniHeroeScript.IsDead()) {
          lCanRevive = false;
        }
        else if (Player.instance != null) {
          if (Player.instance.GetJewels() >= reviveValue) {
            lCanRevive = true;
          }
          else {
            lCanRevive = false;
          }
        }
        else {
          lCanRevive = false;
        }
      } else {
        lCanRevive = false;
      }
      return lCanRevive;
    }

    /// <summary>
    /// Repeats the CanReviveMiniHeroe checks, then revives the hero before charging jewels and
    /// broadcasting.
    /// </summary>
    public void ReviveMiniHeroe(int miniHeroeID, double reviveValue) {
      MiniHeroe lMiniHeroeScript = GetMiniHeroe(miniHeroeID);
      if (lMiniHeroeScript != null) {
        if (!lMiniHeroeScript.IsDead()) {
          return;
        }
        if (Player.instance != null) {
          if (Player.instance.GetJewels() >= reviveValue) {
            lMiniHeroeScript.Revive();
            Player.instance.RemoveJewels(reviveValue);
            BroadcastMiniHeroeRevived(miniHeroeID);
          }
        }
      }
    }

    /// <summary>
    /// Offline revivals are shown here, not where they are computed, so the display runs on a frame
    /// of its own; while paused the flag stays set until resume.
    /// </summary>
    private void Update() {
      if (paused) {
        return;
      }
      if (showHeroesRevived) {
          if (gameManagerScript != null) {
            gameManagerScript.ShowMiniHeroesRevived(revivedScript);
          }
          showHeroesRevived = false;
      }
    }

    /// <summary>
    /// True as soon as any hero that is not yet unlocked costs no more than the coins held; the
    /// loop stops at the first match.
    /// </summary>
    public bool CheckForHire() {
      bool lCanRevive = false;
      for (int index = 0; index < miniHeroesScripts.Count && lCanRevive == false; index++) {
        MiniHeroe miniHeroeScript = miniHeroesScripts[index];
        if (!miniHeroeScript.IsUnlocked()) {
          if (miniHeroeScript.BaseCost <= Player.instance.Coins) {
            lCanRevive = true;
          }
        }
      }
      return lCanRevive;
    }

    public void SetGameManager(GameManager theGameManagerScript) {
      gameManagerScript = theGameManagerScript;
    }

    public void SetStage(Stage theStageScript) {
      stageScript = theStageScript;
    }

    /// <summary>
    /// Hired heroes save their own state; the item loader saves the equipment afterwards.
    /// </summary>
    public void SaveMiniHeroes() {
      if (miniHeroesHiredScripts != null) {
        for (int index = 0; index < miniHeroesHiredScripts.Count; index++) {
          miniHeroesHiredScripts[index].SaveMiniHeroe();
        }
      }
      MiniHeroeItemLoader.Instance.SaveMiniHeroesItems();
    }

    public MiniHeroe GetMiniHeroe(int miniHeroeId) {
      return GetMiniHeroeScript(miniHeroeId);
    }

    /// <summary>
    /// Heroes without a weapon are skipped; the first hero whose weapon id matches is returned, or
    /// null if none matches.
    /// </summary>
    public MiniHeroe GetMiniHeroe(MiniHeroeWeapon weapon) {
      MiniHeroe lMiniHeroeScript = null;
      if (miniHeroesScripts != null) {
        bool lFound = false;
        for (int lIndex = 0; lIndex < miniHeroesScripts.Count && !lFound; lIndex++) {
          if (miniHeroesScripts[lIndex].weapon != null && miniHeroesScripts[lIndex].weapon.WeaponId == weapon.WeaponId) {
            lMiniHeroeScript = miniHeroesScripts[lIndex];
            lFound = true;
          }
        }
      }
      return lMiniHeroeScript;
    }

    public MiniHeroe GetFirstMiniHeroe() {
      // Hero id 1 is the first one.
      return GetMiniHeroeScript(1);
    }

    /// <summary>
    /// Linear search by id that returns null when no hero matches.
    /// </summary>
    private MiniHeroe GetMiniHeroeScript(int theMiniHeroeID) {
      MiniHeroe miniHeroeScript = null;
      if (miniHeroesScripts != null) {
        bool found = false;
        for (int i = 0; i < miniHeroesScripts.Count && !found; i++) {
          if (miniHeroesScripts[i].MiniHeroeId == theMiniHeroeID) {
            miniHeroeScript = miniHeroesScripts[i];
            found = true;
          }
        }
      }
      return miniHeroeScript;
    }

    private MiniHeroe GetHiredMiniHeroe(int theMiniHeroeID) {
      MiniHeroe miniHeroeScript = null;
      if (miniHeroesHiredScripts != null) {
        bool found = false;
        for (int i = 0; i < miniHeroesHiredScripts.Count && !found; i++) {
          if (miniHeroesHiredScripts[i].MiniHeroeId == theMiniHeroeID) {
            miniHeroeScript = miniHeroesHiredScripts[i];
            found = true;
          }
        }
      }
      return miniHeroeScript;
    }

    public int GetMiniHeroesCount() {
      if (miniHeroesScripts != null) {
        return miniHeroesScripts.Count;
      }
      return 0;
    }

    public int GetMiniHeroesHiredCount() {
      if (miniHeroesHiredScripts != null) {
        return miniHeroesHiredScripts.Count;
      }
      return 0;  
    }

    public void IncreaseMiniHeroesAttackRate(double speedFactor) {
      for (int lIndex = 0; lIndex < miniHeroesHiredScripts.Count; lIndex++) {
        miniHeroesHiredScripts[lIndex].IncreaseAttackRate(speedFactor);
      }
    }

    public void DecreaseMiniHeroesAttackRate(double speedFactor) {
      for (int lIndex = 0; lIndex < miniHeroesHiredScripts.Count; lIndex++) {
        miniHeroesHiredScripts[lIndex].DecreaseAttackRate();
      }
    }

    public void EquipItem(int miniheroeId, MiniHeroeItem theItem) {
      MiniHeroe miniHeroeScript = GetMiniHeroe(miniheroeId);
      if (miniHeroeScript != null) {
        miniHeroeScript.EquipItem(theItem);
      }
      UpdateDamage();
    }

    public void RemoveItem(int miniheroeId, MiniHeroeItem theItem) {
      MiniHeroe miniHeroeScript = GetMiniHeroe(miniheroeId);
      if (miniHeroeScript != null) {
        miniHeroeScript.RemoveEquippedItem(theItem);
      }
      UpdateDamage();
    }

    /// <summary>
    /// Draws random hired ids without replacement until one is alive, able to take damage and not
    /// protected by an item shield. For example, with three hired heroes where the first draw is
    /// dead, that id is dropped and the next draw is made from the other two. If no hero qualifies,
    /// nothing is killed and nothing is broadcast.
    /// </summary>
    public void KillRandomMiniHeroe() {
      MiniHeroe lMiniHeroeScript = null;
      int lMiniHeroeId = -1;
      bool lCanKill = false;
      if (miniHeroesHiredScripts != null && miniHeroesHiredScripts.Count > 0) {
        List<int> lIds = new List<int>();
        for (int lIndex = 0; lIndex < miniHeroesHiredScripts.Count; lIndex++) {
          lIds.Add(miniHeroesHiredScripts[lIndex].miniHeroeId);
        }
        if (lIds.Count > 0) {
          while (lIds.Count > 0 && !lCanKill) {
            lMiniHeroeId = lIds[UnityEngine.Random.Range(0, lIds.Count)];
            lMiniHeroeScript = GetHiredMiniHeroe(lMiniHeroeId);
            if (lMiniHeroeScript != null && !lMiniHeroeScript.IsDead() && lMiniHeroeScript.CanTakeDamage && !lMiniHeroeScript.ItemShieldActive) {
              // The stage supplies the revive time given to the killed hero.
              lMiniHeroeScript.KillMiniHeroe(stageScript.GetReviveTime());
              lCanKill = true;
            }
            lIds.Remove(lMiniHeroeId);
          }
        }
      }
      if (lCanKill) {
        DoKillEffects();
        BroadcastMiniHeroeKilled(lMiniHeroeId);
      }
    }

    private void DoKillEffects() {
      if (stageScript != null) {
        stageScript.ShowBlackBackground();
      }
    }

    /// <summary>
    /// Resets every hero, not just hired ones, and saves while the hired list still holds them, so
    /// their reset state is written before the list is cleared.
    /// </summary>
    public void RestartMiniHeroes() {
      for (int index = 0; index < miniHeroesScripts.Count; index++) {
        miniHeroesScripts[index].RestartMiniHeroe();
        miniHeroesScripts[index].gameObject.SetActive(false);
      }
      SaveMiniHeroes();
      totalDamageMadeByMiniHeroes = 0;
      unlockedSkills.Clear();
      lastMiniHeroeHiredId = -1;
      ResetSkillsFactors();
      miniHeroesHiredScripts.Clear();
    }

    /// <summary>
    /// Counts levels of unlocked, living heroes only; dead heroes add nothing.
    /// </summary>
    public int GetMiniHeroesLevels()
    {
      int lLevels = 0;
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++)
      {
        if (miniHeroesScripts[lIndex].IsUnlocked() && !miniHeroesScripts[lIndex].IsDead())
        {
          lLevels += miniHeroesScripts[lIndex].Level;
        }
      }
      return lLevels;
    }

    /// <summary>
    /// The paused flag also holds back the revived-heroes display in Update.
    /// </summary>
    public void OnPauseGame() {
      paused = true;
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        miniHeroesScripts[lIndex].OnPauseGame();
      }
    }

    public void OnResumeGame() {
      paused = false;
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        miniHeroesScripts[lIndex].OnResumeGame();
      }
    }

    /// <summary>
    /// Keeps the maximum, so restoring ids 3 and then 1 leaves 3.
    /// </summary>
    private void UpdateLastMiniHeroeHiredId(int miniHeroeId) {
      if (lastMiniHeroeHiredId <= miniHeroeId) {
        lastMiniHeroeHiredId = miniHeroeId;
      }
    }

    public int LastMiniHeroeHiredId {
      get {
        return lastMiniHeroeHiredId;
      }
      set {
        lastMiniHeroeHiredId = value;
      }
    }

    public List<IGameManager> GameManagerListeners {
      get {
        return gameManagerListeners;
      }
      set {
        gameManagerListeners = value;
      }
    }

    public double TotalDamageMadeByMiniHeroes {
      get {
        return totalDamageMadeByMiniHeroes;
      }
    }

    /// <summary>
    /// Applies the skill and item all-damage factors as separate multipliers. For example, a total
    /// of 1000 with factors 0.5 and 0.2 gives 1000 × 1.5 × 1.2 = 1800.
    /// </summary>
    public double TotalDamageMadeByMiniHeroesForShop() {
      return(totalDamageMadeByMiniHeroes * (1 + allDamageFactor) * (1 + itemAllDamageFactor));
    }

    public double AllDamageFactor {
      get {
        return allDamageFactor;
      }
      set {
        allDamageFactor = value;
      }
    }

    public double TapDamageFactor {
      get {
        return tapDamageFactor;
      }
      set {
        tapDamageFactor = value;
      }
    }

    public double DpsToTapDamageFactor {
      get {
        return dpsToTapDamageFactor;
      }
      set {
        dpsToTapDamageFactor = value;
      }
    }

    public double BossDamageFactor {
      get {
        return bossDamageFactor;
      }
      set {
        bossDamageFactor = value;
      }
    }

    public double GoldFactor {
      get {
        return goldFactor;
      }
      set {
        goldFactor = value;
      }
    }

    public double ChestFactor {
      get {
        return chestFactor;
      }
      set {
        chestFactor = value;
      }
    }

    public double ItemAllDamageFactor {
      get {
        return itemAllDamageFactor;
      }
      set {
        itemAllDamageFactor = value;
      }
    }

    public double ItemTapDamageFactor {
      get {
        return itemTapDamageFactor;
      }
      set {
        itemTapDamageFactor = value;
      }
    }

    public double ItemBossGoldFactor {
      get {
        return itemBossGoldFactor;
      }
      set {
        itemBossGoldFactor = value;
      }
    }

    public double ItemEnemyGoldFactor {
      get {
        return itemEnemyGoldFactor;
      }
      set {
        itemEnemyGoldFactor = value;
      }
    }

    /// <summary>
    /// False on an empty or missing hired list without searching it.
    /// </summary>
    public bool IsMiniHeroeHired(int miniHeroeId) {
      bool lIsHired = false;
      if (miniHeroesHiredScripts != null && miniHeroesHiredScripts.Count > 0) {
        MiniHeroe lMiniHeroe = GetHiredMiniHeroe(miniHeroeId);
        lIsHired = lMiniHeroe != null;
      }
      return lIsHired;
    }

    /// <summary>
    /// Stops at the first locked hero; an empty roster counts as all unlocked.
    /// </summary>
    public bool IsAllUnlocked() {
      bool lIsAllUnlocked = true;
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count && lIsAllUnlocked != false; lIndex++) {
        lIsAllUnlocked = lIsAllUnlocked && miniHeroesScripts[lIndex].IsUnlocked();
      }
      return lIsAllUnlocked;
    }

    /// <summary>
    /// Sums CurrentDamage divided by AttackRate over unlocked heroes, dead ones included; for
    /// example, a damage of 50 at a rate of 2 adds 25.
    /// </summary>
    public double GetMiniHeroesDPS() {
      double lMiniHeroesDPS = 0;
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked()) {
          lMiniHeroesDPS += miniHeroesScripts[lIndex].CurrentDamage / miniHeroesScripts[lIndex].AttackRate;
        }
      }
      return lMiniHeroesDPS;
    }

    /// <summary>
    /// Only unlocked dead heroes have their offline timers advanced. Those whose timer reaches zero
    /// or below are collected into revivedScript, which replaces the previous batch, and are then
    /// handed to Update through showHeroesRevived.
    /// </summary>
    public void UpdateMiniHeroesOffLineTimes(float elapsedTime) {
      List<int> lHeroesRevivedIds = new List<int>();
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked() && miniHeroesScripts[lIndex].IsDead()) {
          miniHeroesScripts[lIndex].UpdateOffLineTime(elapsedTime);
          if (miniHeroesScripts[lIndex].OffLineTimeInternal <= 0) {
            lHeroesRevivedIds.Add(miniHeroesScripts[lIndex].MiniHeroeId);
          }
        }
      }
      if (lHeroesRevivedIds.Count > 0) {
        if (revivedScript == null) {
          revivedScript = new List<MiniHeroe>();
        }
        else {
          revivedScript.Clear();
        }
        for (int lIndex = 0; lIndex < lHeroesRevivedIds.Count; lIndex++) {
          revivedScript.Add(GetMiniHeroe(lHeroesRevivedIds[lIndex]));
        }
        showHeroesRevived = true;
      }
    }

    /// <summary>
    /// The first verified time after Init is applied; later calls only keep the flag set.
    /// </summary>
    public void OnElapsedOffLineTimeVerified(double elapsedOffLineTime) {
      if (!offLineTimeUpdated) {
        UpdateMiniHeroesOffLineTimes((float)elapsedOffLineTime);
      }
      offLineTimeUpdated = true;
    }

    public void OnDateVerified(DateTime currentDate) {
    }

    public void OnMoreThanADayPassedSinceLastSession(int daysPassed) {
    }

    public void HeroeDefeated(int heroeId) {
      UpdateDamage();
    }

    public void HeroeRevived(int heroeId) {
      UpdateDamage();
    }

    /// <summary>
    /// The value is not added here; the skill factor is rebuilt from living heroes and the combined
    /// factor is pushed to Player.
    /// </summary>
    public void IncreaseAllDamageFactor(double value) {
      UpdateDamage();
      BroadCastAllDamageFactor();
    }

    public void DecreaseAllDamageFactor(double value) {
      UpdateDamage();
      BroadCastAllDamageFactor();
    }

    public void IncreaseDPSToTapDamageFactor(double value) {
      dpsToTapDamageFactor += value;
    }

    /// <summary>
    /// The Decrease methods clamp at zero; for example, a factor of 0.3 decreased by 0.5 becomes 0.
    /// </summary>
    public void DecreaseDPSToTapDamageFactor(double value) {
      dpsToTapDamageFactor -= value;
      if (dpsToTapDamageFactor < 0) {
        dpsToTapDamageFactor = 0;
      }
    }

    public void IncreaseTapDamageFactor(double value) {
      tapDamageFactor += value;
    }

    public void DecreaseTapDamageFactor(double value) {
      tapDamageFactor -= value;
      if (tapDamageFactor < 0) {
        tapDamageFactor = 0;
      }
    }

    public void IncreaseBossDamageFactor(double value) {
      bossDamageFactor += value;
    }

    public void DecreaseBossDamageFactor(double value) {
      bossDamageFactor -= value;
      if (bossDamageFactor < 0) {
        bossDamageFactor = 0;
      }
    }

    public void IncreaseGoldFactor(double value) {
      goldFactor += value;
    }

    public void DecreaseGoldFactor(double value) {
      goldFactor -= value;
      if (goldFactor < 0) {
        goldFactor = 0;
      }
    }

    public void IncreaseChestFactor(double value) {
      chestFactor += value;
    }

    public void DecreaseChestFactor(double value) {
      chestFactor -= value;
      if (chestFactor < 0) {
        chestFactor = 0;
      }
    }

    public void IncreasePlayerCriticalDamage(double value) {
      if (Player.instance != null) {
        Player.instance.IncreaseCriticalDamage(value);
      }
    }

    public void DecreasePlayerCriticalDamage(double value) {
      if (Player.instance != null) {
        Player.instance.DecreaseCriticalDamage(value);
      }
    }

    public void IncreasePlayerCriticalHitChance(double value) {
      if (Player.instance != null) {
        Player.instance.IncreaseCriticalHitChance(value);
      }
    }

    public void DecreasePlayerCriticalHitChance(double value) {
      if (Player.instance != null) {
        Player.instance.DecreaseCriticalHitChance(value);
      }
    }

    public void ApplyHeroeDamage(double damage) {
    }

    public void IncreaseDPSDamageListener()
    {
      UpdateDamage();
    }

    /// <summary>
    /// Player receives the sum of the hero skill and item all-damage factors, and the damage totals
    /// are then rebuilt.
    /// </summary>
    private void BroadCastAllDamageFactor() {
      if (Player.instance != null) {
        Player.instance.SetAllDamageFactor(allDamageFactor + itemAllDamageFactor);
      }
      UpdateDamage();
    }

    public void OnMiniHeroeSkillUnlocked(int miniheroeID, int skillId) {
      AddUnlockedSkills(miniheroeID, skillId);
    }

    /// <summary>
    /// The first skill for a hero creates its list; later skills are appended, and the same id can
    /// appear more than once.
    /// </summary>
    private void AddUnlockedSkills(int miniheroeId, int skillId) {
      List<int> lSkills = null;
      if (unlockedSkills != null) {
        if (unlockedSkills.ContainsKey(miniheroeId)) {
          if (unlockedSkills.TryGetValue(miniheroeId, out lSkills)) {
            lSkills.Add(skillId);
          }
        } else {
          lSkills = new List<int>();
          lSkills.Add(skillId);
          unlockedSkills.Add(miniheroeId, lSkills);
        }
      }
    }

    public void OnMiniHeroeSkillActive(int miniheroeID, int skillId) {
      RemoveUnlockedSkills(miniheroeID, skillId);
    }

    /// <summary>
    /// Removes the first occurrence of the skill id; a missing hero or id is ignored.
    /// </summary>
    private void RemoveUnlockedSkills(int miniheroeId, int skillId) {
      List<int> lSkills = null;
      if (unlockedSkills != null && unlockedSkills.ContainsKey(miniheroeId)) {
        if (unlockedSkills.TryGetValue(miniheroeId, out lSkills)) {
          if (lSkills.Count > 0) {
            lSkills.Remove(skillId);
          }
        }
      }
    }

    public void OnMiniHeroeEvolved(int miniheroeID) {
      RemoveAllUnlockedSkills(miniheroeID);
    }

    /// <summary>
    /// Empties the hero's pending list but keeps its key, so ActivateAllSkills still visits it and
    /// finds nothing to buy.
    /// </summary>
    private void RemoveAllUnlockedSkills(int miniheroeId) {
      List<int> lSkills = null;
      if (unlockedSkills != null && unlockedSkills.ContainsKey(miniheroeId)) {
        if (unlockedSkills.TryGetValue(miniheroeId, out lSkills)) {
          lSkills.Clear();
        }
      }
    }

    public void OnNewHeadItemAvailable()
    {
    }

    public void OnNewEyeItemAvailable()
    {
    }

    public void OnNewNeckItemAvailable()
    {
    }

    public void OnNewPawItemAvailable()
    {
    }

    public void OnNewAuraItemAvailable()
    {
    }
    
    /// <summary>
    /// Only ALL_DAMAGE changes reach Player at once; the gold and tap item factors are read by
    /// others through their properties.
    /// </summary>
    public void OnAddItemFactor(Item.ItemFactorType type, double factor) {
      switch (type) {
        case Item.ItemFactorType.ALL_DAMAGE:
          itemAllDamageFactor += factor;
          BroadCastAllDamageFactor();
          break;
        case Item.ItemFactorType.BOSS_GOLD:
          itemBossGoldFactor += factor;
          break;
        case Item.ItemFactorType.ENEMY_GOLD:
          itemEnemyGoldFactor += factor;
          break;
        case Item.ItemFactorType.TAP_DAMAGE:
          itemTapDamageFactor += factor;
          break;
      }
    }

    /// <summary>
    /// Mirrors OnAddItemFactor and clamps each factor at zero, so removing more than was added
    /// leaves zero.
    /// </summary>
    public void OnRemoveItemFactor(Item.ItemFactorType type, double factor) {
      switch (type) {
        case Item.ItemFactorType.ALL_DAMAGE:
          itemAllDamageFactor -= factor;
          if (itemAllDamageFactor < 0) {
            itemAllDamageFactor = 0;
          }
          BroadCastAllDamageFactor();
          break;
        case Item.ItemFactorType.BOSS_GOLD:
          itemBossGoldFactor -= factor;
          if (itemBossGoldFactor < 0) {
            itemBossGoldFactor = 0;
          }
          break;
        case Item.ItemFactorType.ENEMY_GOLD:
          itemEnemyGoldFactor -= factor;
          if (itemEnemyGoldFactor < 0) {
            itemEnemyGoldFactor = 0;
          }
          break;
        case Item.ItemFactorType.TAP_DAMAGE:
          itemTapDamageFactor -= factor;
          if (itemTapDamageFactor < 0) {
            itemTapDamageFactor = 0;
          }
          break;
      }
    }

    /// <summary>
    /// Null listeners are ignored; the same listener can be added twice and then hears each event
    /// twice.
    /// </summary>
    public void AddListener(IMiniHeroesManager theListener) {
      if (theListener == null) {
        return;
      }
      if (listeners == null) {
        listeners = new List<IMiniHeroesManager>();
      }
      listeners.Add(theListener);
    }

    /// <summary>
    /// Only unlocked, living heroes are shielded; dead heroes keep their current CanTakeDamage.
    /// </summary>
    public void ShieldMiniHeroes() {
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked() && !miniHeroesScripts[lIndex].IsDead()) {
          miniHeroesScripts[lIndex].CanTakeDamage = false;
        }
      }
    }

    /// <summary>
    /// True when each unlocked, living hero cannot take damage or has an item shield; with no such
    /// hero it is true.
    /// </summary>
    public bool IsAllMiniHeroesShielded() {
      bool lIsAllUnlocked = true;
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked() && !miniHeroesScripts[lIndex].IsDead()) {
          lIsAllUnlocked = lIsAllUnlocked && (!miniHeroesScripts[lIndex].CanTakeDamage || miniHeroesScripts[lIndex].ItemShieldActive);
        }
      }
      return lIsAllUnlocked;
    }

    /// <summary>
    /// Equips an item of the named factor type on each unlocked hero and then rebuilds damage;
    /// ResetStrategy goes back to each hero's previous item.
    /// </summary>
    public void AttackRateStrategy() {
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked()) {
          miniHeroesScripts[lIndex].EquipItem(MiniHeroeItem.MiniHeroeItemFactorType.ATTACK_RATE);
        }
      }
      UpdateDamage();
    }

    public void DamageStrategy() {
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked()) {
          miniHeroesScripts[lIndex].EquipItem(MiniHeroeItem.MiniHeroeItemFactorType.DAMAGE);
        }
      }
      UpdateDamage();
    }

    public void ShieldStrategy() {
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked()) {
          miniHeroesScripts[lIndex].EquipItem(MiniHeroeItem.MiniHeroeItemFactorType.SHIELD);
        }
      }
      UpdateDamage();
    }

    public void CoolDownStrategy() {
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked()) {
          miniHeroesScripts[lIndex].EquipItem(MiniHeroeItem.MiniHeroeItemFactorType.REGEN_RATE);
        }
      }
      UpdateDamage();
    }

    public void ResetStrategy() {
      for (int lIndex = 0; lIndex < miniHeroesScripts.Count; lIndex++) {
        if (miniHeroesScripts[lIndex].IsUnlocked()) {
          miniHeroesScripts[lIndex].EquipPreviousItem();
        }
      }
      UpdateDamage();
    }

    /// <summary>
    /// Draws random hired heroes, dropping those that already have every item, until one with a
    /// locked item is found. That item is unlocked through the loader and returned. When none is
    /// found the result is null, and the out value then holds the last hero examined.
    /// </summary>
    public MiniHeroeItem GetItemLockedForReward(out MiniHeroe theMiniHeroe) {
      MiniHeroeItem lItem = null;
      int lItemID = -1;
      theMiniHeroe = null;
      bool lItemLocked = false;
      int lMiniHeroeId = -1;
      if (miniHeroesHiredScripts != null && miniHeroesHiredScripts.Count > 0) {
        List<int> lIds = new List<int>();
        for (int lIndex = 0; lIndex < miniHeroesHiredScripts.Count; lIndex++) {
          lIds.Add(miniHeroesHiredScripts[lIndex].MiniHeroeId);
        }
        while (lIds.Count > 0 && !lItemLocked) {
          lMiniHeroeId = lIds[UnityEngine.Random.Range(0, lIds.Count)];
          theMiniHeroe = GetHiredMiniHeroe(lMiniHeroeId);
          if (theMiniHeroe != null) {
            if (!theMiniHeroe.HasAllItemsUnlocked()) {
              lItemID = theMiniHeroe.GetLockedItemId();
              lItemLocked = true;
            }
            else {
              lIds.Remove(lMiniHeroeId);
            }
          }
          else {
            lIds.Remove(lMiniHeroeId);
          }
        }
      }
      if (lItemLocked) {
        MiniHeroeItemLoader.Instance.UnlockItem(theMiniHeroe.miniHeroeId, lItemID);
        lItem = MiniHeroeItemLoader.Instance.GetUnLockedItem(theMiniHeroe.miniHeroeId, lItemID);
      }
      return lItem;
    }

    /// <summary>
    /// Hiring is the only event sent to both listener lists; it expects GameManagerListeners to be
    /// set, since a foreach over a null list throws.
    /// </summary>
    public void BroadcastMiniHeroeHired(int miniheroeId) {
      foreach (var lListener in listeners) {
        lListener.OnMiniHeroeHired(miniheroeId);
      }
      foreach (var lListener in gameManagerListeners) {
        lListener.OnMiniHeroeHired(miniheroeId);
      }
    }

    public void BroadcastMiniHeroeUpgraded(int miniheroeId) {
      foreach (var lListener in listeners) {
        lListener.OnMiniHeroeUpgraded(miniheroeId);
      }
    }

    public void BroadcastMiniHeroeEvolved(int miniheroeId) {
      foreach (var lListener in listeners) {
        lListener.OnMiniHeroeEvolved(miniheroeId);
      }
    }

    public void BroadcastMiniHeroeKilled(int miniheroeId) {
      foreach (var lListener in listeners) {
        lListener.OnMiniHeroeKilled(miniheroeId);
      }
    }

    public void BroadcastMiniHeroeRevived(int miniheroeId) {
      foreach (var lListener in listeners) {
        lListener.OnMiniHeroeRevived(miniheroeId);
      }
    }

    /// <summary>
    /// For each hero with pending skills, ids are taken in list order while each cost is within the
    /// coins held, and the scan stops at the first unaffordable one. The chosen skills are bought
    /// only after the scan. For example, with 100 coins and costs 40, 150 and 30, only the first is
    /// chosen and the third is never checked. Each cost is compared with the coins held before this
    /// hero's purchases.
    /// </summary>
    public void ActivateAllSkills() {
      List<int> lSkillsIds = null;
      List<int> lUnlockedSkills = new List<int>();
      MiniHeroe lMiniHeroeScript = null;
      bool lHasCoins = false;
      foreach (int lMiniHeroeId in unlockedSkills.Keys) {
        if (unlockedSkills.TryGetValue(lMiniHeroeId, out lSkillsIds)) {
          lMiniHeroeScript = GetMiniHeroeScript(lMiniHeroeId);
          if (lMiniHeroeScript != null) {
            lHasCoins = false;
            int lIndex = 0;
            for (lIndex = 0; lIndex < lSkillsIds.Count && !lHasCoins; lIndex++) {
              if (Player.instance.Coins >= lMiniHeroeScript.GetSkillCost(lSkillsIds[lIndex])) {
                lUnlockedSkills.Add(lSkillsIds[lIndex]);
              }
              else {
                lHasCoins = true;
              }
            }
            foreach (int lSkillId in lUnlockedSkills) {
              lMiniHeroeScript.BuySkill(lSkillId);
            }
            lUnlockedSkills.Clear();
          }
        }
      }
    }

    /// <summary>
    /// Returns on the first affordable skill that is unlocked, inactive and not an evolve skill;
    /// this scans the heroes' skills directly instead of the unlockedSkills map.
    /// </summary>
    public bool HasSkillsToUnlock()
    {
      if (miniHeroesHiredScripts != null) {
        for (int lIndex = 0; lIndex < miniHeroesHiredScripts.Count; lIndex++) {
          for (int lSkillIndex = 0; lSkillIndex < miniHeroesHiredScripts[lIndex].Skills.Count; lSkillIndex++) {
            if (miniHeroesHiredScripts[lIndex].Skills[lSkillIndex].IsUnlocked &&
                !miniHeroesHiredScripts[lIndex].Skills[lSkillIndex].SkillActive &&
                !miniHeroesHiredScripts[lIndex].Skills[lSkillIndex].IsEvolveSkill() &&
                Player.instance.Coins >= miniHeroesHiredScripts[lIndex].GetSkillCost(miniHeroesHiredScripts[lIndex].Skills[lSkillIndex].SkillId)) {
              return true;
            }
          }
        }  
      }
      return false;
    }

    /// <summary>
    /// The DPS panel is optional; without it, showing and hiding do nothing.
    /// </summary>
    private void ShowDps() {
      if (dpsHud != null) {
        dpsHud.ShowHeroesDPSPanel();
      }
    }

    private void HideDps() {
      if (dpsHud != null) {
        dpsHud.HideHeroesDPSPanel();
      }
    }
  }
}
