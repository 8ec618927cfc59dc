/*
 * A MonoBehaviour test harness for mini heroes. Init prepares options, the player, the weapon and
 * mini hero managers, the shop and the info panel, and registers this object to receive mini hero
 * and game-manager events. NextMiniHeroe and PrevMiniHeroe select the current hero by a 1-based
 * index. Most test actions act on that hero and do nothing while none is selected. The interface
 * handlers write their own name to the debug log, except a final group of game-manager callbacks
 * whose bodies are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.database;
using com.garlator.model.gamemanager;
using com.garlator.model.item.miniheroe;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.model.options;
using com.garlator.model.player;
using com.garlator.model.shop;
using com.garlator.model.spell;
using com.garlator.storage;
using com.garlator.utils.logger;

namespace com.garlator.test {
/// <summary>
/// Mini heroes test utils.
/// </summary>
public class MiniHeoresTestUtils : MonoBehaviour, IGameManager, IMiniHeroesManager, IMiniHeroeListener, IShopButton {

 

#region ui
			
	/// <summary>
	/// Text component that ShowMessage writes to; each write replaces the previous text, and when
	/// it is unassigned messages are dropped.
	/// </summary>
	public Text						consoleText;

#endregion
	
#region managers
			
	public MiniHeroesManager		miniheroesManager;
	
	public MiniHeroesWeaponManager	weaponManager;
	
#endregion
	
#region components
	
	public Options					option;
	
	public Player					player;
		
#endregion
	
#region state
	
	/// <summary>
	/// Hero currently shown; set only by NextMiniHeroe and PrevMiniHeroe, and read by most test
	/// actions, which skip their work while it is null.
	/// </summary>
	private MiniHeroe 				currentMiniHeroe;
	
	/// <summary>
	/// 1-based position passed to GetMiniHeroe; 0 means nothing is selected yet, so the first
	/// NextMiniHeroe call lands on 1.
	/// </summary>
	private int 					miniHeroeIndex;
	
	#endregion
	
	#region shop

	public MiniHeroeFullInfoPanel 	fullInfoPanel;
	
	public MiniHeroesShopScrolled	miniHeroesShop;
	#endregion


	#region unity
	
	/// <summary>
	/// Init this instance and the dependencies.
	/// </summary>
	public void Init() {
		ShowMessage("Init Test");
		
		miniHeroeIndex				= 0;
		
		if(option != null) {
			option.Init();
		}
		
		if(player != null) {
			player.Init();
		}
		
		if(weaponManager !=null) {
			weaponManager.Init();
		}
		
		if(miniheroesManager != null) {
			miniheroesManager.Init();
			// Besides the mini hero listener, the manager's game-manager listener list is replaced
			// by a new list whose only entry is this object.
			miniheroesManager.AddListener(this);
			
			List<IGameManager> managerListeners		= new List<IGameManager>();
			managerListeners.Add(this);
			miniheroesManager.GameManagerListeners	= managerListeners;
		}
		
		if(miniHeroesShop!=null) {
			// Runs after player.Init so the shop starts from the player's initialized coin count.
			miniHeroesShop.Init(player.Coins);
		}
		
		if(fullInfoPanel!=null) {
			fullInfoPanel.TutorialViewed	= true;
		}
	}
	
	void Start() {

	}
	
	// Update is called once per frame
	void Update() {
	
	}
	#endregion
	
	#region heroes utils functions

	/// <summary>
	/// Cycles through 1..count. With 3 heroes, index 0 becomes 1, and index 3 becomes 4, which
	/// exceeds the count and wraps to 1. The old hero is hidden before the new one is fetched,
	/// given this object as listener and shown.
	/// </summary>
	public void NextMiniHeroe() {
		LoggerUtils.Instance.LogDebug("Heroe >");
		miniHeroeIndex										= miniHeroeIndex + 1;
		if(miniHeroeIndex > miniheroesManager.GetMiniHeroesCount()) {
			miniHeroeIndex									= 1;
		}
		
		if(currentMiniHeroe!=null) {
			currentMiniHeroe.gameObject.SetActive(false);
		}
		
		currentMiniHeroe									= miniheroesManager.GetMiniHeroe(miniHeroeIndex);
		currentMiniHeroe.AddMiniHeroeListener(this);
		currentMiniHeroe.gameObject.SetActive(true);
		ShowMessage(String.Format("Current Heroe {0}",currentMiniHeroe));
	}

	/// <summary>
	/// Cycles backwards. With 3 heroes, index 1 becomes 0 and wraps to 3. Starting from 0, when
	/// nothing is selected, it gives -1, which also wraps to 3.
	/// </summary>
	public void PrevMiniHeroe() {
		LoggerUtils.Instance.LogDebug("< Heroe");
		miniHeroeIndex										= miniHeroeIndex - 1;
		if(miniHeroeIndex <= 0) {
			miniHeroeIndex									= miniheroesManager.GetMiniHeroesCount();
		}
		
		if(currentMiniHeroe!=null) {
			currentMiniHeroe.gameObject.SetActive(false);
		}
		
		currentMiniHeroe									= miniheroesManager.GetMiniHeroe(miniHeroeIndex);
		currentMiniHeroe.gameObject.SetActive(true);
		ShowMessage(String.Format("Current Heroe {0}",currentMiniHeroe));		
	}
	
	public void UnlockMiniHeroe() {
		if(currentMiniHeroe != null) {
			currentMiniHeroe.UnlockMiniHeroe();
		}
	}
	
	public void LoadMiniHeroesItems() {
		LoggerUtils.Instance.LogDebug("loading items...");
		MiniHeroeItemLoader.Instance.LoadMiniHeroesItems();
	}
	
	public void SaveMiniHeroesItems() {
		LoggerUtils.Instance.LogDebug("saving items...");
		MiniHeroeItemLoader.Instance.SaveMiniHeroesItems();
	}
	
	public void SaveCurrentMiniHeroe() {
		LoggerUtils.Instance.LogDebug("saving current miniheroe...");
		if(currentMiniHeroe!=null){
			currentMiniHeroe.SaveMiniHeroe();
		}
	}

	public void SaveAll() {
		LoggerUtils.Instance.LogDebug("saving all miniheroes...");
		if(miniheroesManager!=null) {
			// Saves every hero through the manager, whereas SaveCurrentMiniHeroe saves only the
			// selected one.
			miniheroesManager.SaveMiniHeroes();
		}
	}
	#endregion
	
	#region ui functions
	/// <summary>
	/// Overwrites instead of appending, so only the latest message stays visible; ClearLog reuses
	/// this with an empty string.
	/// </summary>
	private void ShowMessage(string message) {
		if(consoleText!=null) {
			consoleText.text										= message;
		}
	}
	
	public void ClearLog() {
		ShowMessage(string.Empty);
	}
	
	public void CloseDatabase() {
		StorageManager.Instance.DatabaseManager.CloseConnection();
	}
	#endregion
	
	#region tests functions
	public void ShowMiniHeroeFullInfoPanel() {
		if(currentMiniHeroe != null && fullInfoPanel != null) {
			// The panel is refreshed with the current hero before it is activated, so it opens
			// showing that hero.
			fullInfoPanel.UpdatePanel(currentMiniHeroe);
			fullInfoPanel.gameObject.SetActive(true);
		}
	}
	
	public void ShowItemInfo(int itemId) {
		// Stays null when no hero is selected, so that case also ends in the "not found" message.
		MiniHeroeItem item = null;
		
		if(currentMiniHeroe!=null) {
			item = MiniHeroeItemLoader.Instance.GetItem(currentMiniHeroe.miniHeroeId, itemId);
		}
		if(item!=null) {
			ShowMessage(String.Format("The item is {0}",item));
		}else {
			ShowMessage(String.Format("Item {0} not found",itemId));
		}
	}
	
	public void UnlockItem(int itemId) {
		if(currentMiniHeroe != null) {
			// After unlocking through the loader by hero id and item id, the item is read again so
			// the console shows its updated state.
			MiniHeroeItemLoader.Instance.UnlockItem(currentMiniHeroe.MiniHeroeId, itemId);
			ShowItemInfo(itemId);
		}
	}
	
	/// <summary>
	/// Activates the hero with that id, plays its spawn effect, makes it damageable with the item
	/// shield off, and registers the manager, not this object, as its listener.
	/// </summary>
	public void SpawnMiniHeroe(int miniheroeId) {
		if(miniheroesManager!=null) {
			MiniHeroe miniheroe = miniheroesManager.GetMiniHeroe(miniheroeId);
			if(miniheroe!=null) {
				miniheroe.gameObject.SetActive(true);
				miniheroe.PlaySpawnVFX();
				miniheroe.CanTakeDamage				= true;
				miniheroe.ItemShieldActive			= false;
				miniheroe.AddMiniHeroeListener(miniheroesManager);
			}
		}
	}
	
	public void KillMiniHeroe() {
		if(currentMiniHeroe != null && miniheroesManager != null) {
			// Kill, revive and evolve act on the instance the manager returns for the current
			// hero's id, and skip the call when that lookup returns null.
			MiniHeroe miniheroe = miniheroesManager.GetMiniHeroe(currentMiniHeroe.miniHeroeId);
			if(miniheroe!=null) {
				miniheroe.KillMiniHeroe(600);
			}
		}
	}
	
	public void ReviveMiniHeroe() {
		if(currentMiniHeroe != null && miniheroesManager != null) {
			MiniHeroe miniheroe = miniheroesManager.GetMiniHeroe(currentMiniHeroe.miniHeroeId);
			if(miniheroe!=null) {
				miniheroe.Revive();
			}
		}
	}
	
	/// <summary>
	/// Buys the first skill in list order that is unlocked but not yet active; found stops the loop
	/// at that match. Example: skills [locked, unlocked and active, unlocked and inactive with id
	/// 7] buy skill 7. If none qualifies, skillId stays -1 and nothing is bought.
	/// </summary>
	public void BuyOneSkill(int miniheroeId) {
		if(miniheroesManager != null) {
			MiniHeroe miniheroe = miniheroesManager.GetMiniHeroe(miniheroeId);
			int skillId = -1;
			bool found = false;
			for(int i=0;i<miniheroe.Skills.Count && !found;i++) {
				if(miniheroe.Skills[i].IsUnlocked && !miniheroe.Skills[i].SkillActive) {
					skillId = miniheroe.Skills[i].SkillId;
					found = true;
				}
			}
			if(skillId>=0) {
				miniheroe.BuySkill(skillId);
			}
		}
	}
	
	public void BuyAllSkills() {
		if(miniheroesManager!=null) {
			miniheroesManager.ActivateAllSkills();
		}
	}
	
	/// <summary>
	/// LevelUp, LevelUp10 and LevelUp100 pass 1, 10 or 100 levels to the private overload, then
	/// print the current hero.
	/// </summary>
	public void LevelUp() {
		if(currentMiniHeroe!=null) {
			LevelUp(currentMiniHeroe.miniHeroeId, 1);
			ShowMessage(currentMiniHeroe.ToString());
		}
	}
	
	public void LevelUp10() {
		if(currentMiniHeroe!=null) {
			LevelUp(currentMiniHeroe.miniHeroeId, 10);
			ShowMessage(currentMiniHeroe.ToString());
		}
	}
	
	public void LevelUp100() {
		if(currentMiniHeroe!=null) {
			LevelUp(currentMiniHeroe.miniHeroeId, 100);
			ShowMessage(currentMiniHeroe.ToString());
		}
	}
	
	/// <summary>
	/// The max-level check runs once, before the loop; each iteration then calls LevelUp(1), so a
	/// request for 10 levels makes ten single-level calls.
	/// </summary>
	private void LevelUp(int heroeId, int levels) {
		if(miniheroesManager != null) {
			MiniHeroe miniheroe = miniheroesManager.GetMiniHeroe(heroeId);
			if(miniheroe!=null && !miniheroe.IsAtMaxLevel()) {
				for(int i=0;i<levels;i++) {
					miniheroe.LevelUp(1);
				}
			}
		}
	}
	
	public void EvolveMiniHeroe() {
		if(currentMiniHeroe != null && miniheroesManager != null) {
			MiniHeroe miniheroe = miniheroesManager.GetMiniHeroe(currentMiniHeroe.miniHeroeId);
			if(miniheroe!=null) {
				miniheroe.Evolve();
			}
		}
	}

	#endregion
	
	#region mini heroes manager listener
	/// <summary>
	/// Handlers in this region and the three listener regions after it only log their own name;
	/// their arguments are ignored.
	/// </summary>
	public void OnMiniHeroeHired (int miniheroeId)
	{
		LoggerUtils.Instance.LogDebug("OnMiniHeroeHired");
	}

	public void OnMiniHeroeUpgraded (int miniheroeId)
	{
		LoggerUtils.Instance.LogDebug("OnMiniHeroeUpgraded");
	}

	public void OnMiniHeroeEvolved (int miniheroeId)
	{
		LoggerUtils.Instance.LogDebug("OnMiniHeroeEvolved");
	}
	
	public void OnMiniHeroeKilled (int miniheroeId)
	{
		LoggerUtils.Instance.LogDebug("OnMiniHeroeKilled");
	}

	public void OnMiniHeroeRevived (int miniheroeId)
	{
		LoggerUtils.Instance.LogDebug("OnMiniHeroeRevived");
	}

	public void OnAllMiniHeroesHired ()
	{
		LoggerUtils.Instance.LogDebug("OnAllMiniHeroesHired");
	}

	public void OnCoinsSpawned (double value)
	{
		LoggerUtils.Instance.LogDebug("OnCoinsSpawned");
	}

	public void OnClick ()
	{
		LoggerUtils.Instance.LogDebug("OnClick");
	}

	public void OnEnemyKilled ()
	{
		LoggerUtils.Instance.LogDebug("OnEnemyKilled");
	}

	public void OnStageBossKilled ()
	{
		LoggerUtils.Instance.LogDebug("OnStageBossKilled");
	}

	public void OnDailyDungeonBossKilled ()
	{
		LoggerUtils.Instance.LogDebug("OnDailyDungeonBossKilled");
	}

	public void OnStageCleared (int stageNumber)
	{
		LoggerUtils.Instance.LogDebug("OnStageCleared");
	}

	public void OnRestartGame ()
	{
		LoggerUtils.Instance.LogDebug("OnRestartGame");
	}

	public void OnPlayerLevelUp (int value)
	{
		LoggerUtils.Instance.LogDebug("OnPlayerLevelUp");
	}

	public void OnMiniHeroeLevelUp (int value)
	{
		LoggerUtils.Instance.LogDebug("OnMiniHeroeLevelUp");
	}

	public void OnArtifactBuyed ()
	{
		LoggerUtils.Instance.LogDebug("OnArtifactBuyed");
	}

	public void OnFairyCatched ()
	{
		LoggerUtils.Instance.LogDebug("OnFairyCatched");
	}

	public void OnAmuletSpawned ()
	{
		LoggerUtils.Instance.LogDebug("OnAmuletSpawned");
	}

	public void OnCriticalHit ()
	{
		LoggerUtils.Instance.LogDebug("OnCriticalHit");
	}

	public void OnPlayerSkillUsed ()
	{
		LoggerUtils.Instance.LogDebug("OnPlayerSkillUsed");
	}

	public void OnPlatinumCoinsSpawned ()
	{
		LoggerUtils.Instance.LogDebug("OnPlatinumCoinsSpawned");
	}
	
	public void OnDiamondSpawned ()
	{
		LoggerUtils.Instance.LogDebug("OnDiamondSpawned");
	}


	public void OnGameRestartCompleted ()
	{
		LoggerUtils.Instance.LogDebug("OnGameRestartCompleted");
	}

	public void OnActionButtonClick (int itemID) {
		LoggerUtils.Instance.LogDebug("OnActionButtonClick");
	}

	public void OnReviveButtonClick (int itemID) {
		LoggerUtils.Instance.LogDebug("OnReviveButtonClick");
	}

	public void OnInfoButtonClick (int itemID) {
		LoggerUtils.Instance.LogDebug("OnInfoButtonClick");
	}

	public void HeroeDefeated (int heroeId)
	{
		LoggerUtils.Instance.LogDebug("HeroeDefeated");
	}

	public void HeroeRevived (int heroeId)
	{
		LoggerUtils.Instance.LogDebug("HeroeRevived");
	}

	public void IncreaseAllDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreaseAllDamageFactor");
	}

	public void DecreaseAllDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreaseAllDamageFactor");
	}

	public void IncreaseDPSToTapDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreaseDPSToTapDamageFactor");
	}

	public void DecreaseDPSToTapDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreaseDPSToTapDamageFactor");
	}

	public void IncreaseTapDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreaseTapDamageFactor");
	}

	public void DecreaseTapDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreaseTapDamageFactor");
	}

	public void IncreaseBossDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreaseBossDamageFactor");
	}

	public void DecreaseBossDamageFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreaseBossDamageFactor");
	}

	public void IncreaseGoldFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreaseGoldFactor");
	}

	public void DecreaseGoldFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreaseGoldFactor");
	}

	public void IncreaseChestFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreaseChestFactor");
	}

	public void DecreaseChestFactor (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreaseChestFactor");
	}

	public void IncreasePlayerCriticalDamage (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreasePlayerCriticalDamage");
	}

	public void DecreasePlayerCriticalDamage (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreasePlayerCriticalDamage");
	}

	public void IncreasePlayerCriticalHitChance (double value)
	{
		LoggerUtils.Instance.LogDebug("IncreasePlayerCriticalHitChance");
	}

	public void DecreasePlayerCriticalHitChance (double value)
	{
		LoggerUtils.Instance.LogDebug("DecreasePlayerCriticalHitChance");
	}
	#endregion
	
	#region miniheroe listener
	public void ApplyHeroeDamage (double damage) {
		LoggerUtils.Instance.LogDebug("ApplyHeroeDamage");
	}
	#endregion
	
	#region player listener

	public void IncreaseDPSDamageListener () {
		LoggerUtils.Instance.LogDebug("IncreaseDPSDamageListener");
	}
	#endregion

	#region miniheroe skills listener
	public void OnMiniHeroeSkillUnlocked (int miniheroeID, int skillId) {
		LoggerUtils.Instance.LogDebug("OnMiniHeroeSkillUnlocked");
	}

	public void OnMiniHeroeSkillActive (int miniheroeID, int skillId) {
		LoggerUtils.Instance.LogDebug("OnMiniHeroeSkillActive");
	}
	#endregion
	
	#region shop button handler

	/// <summary>
	/// Opens the scrolled shop that Init set up with the player's coins.
	/// </summary>
	public void ShowMiniHeroesShop() {
		if(miniHeroesShop!=null) {
			miniHeroesShop.ShowShop();
		}
	}
	#endregion	
	
	#region currencies managment
	/// <summary>
	/// Adds the currencies to player.
	/// </summary>
	public void AddCurrencies() {
		if(player!=null) {
			// Adds a fixed 1e13 coins on each call.
			player.AddCoins(1e13);
		}
	}
	
	/// <summary>
	/// Maxs the currencies.
	/// </summary>
	public void MaxCurrencies() {
		if(player!=null) {
			// Adds double.MaxValue to each of four currencies: coins, jewels, amulets and platinum
			// coins.
			player.AddCoins(double.MaxValue);
			player.AddJewels(double.MaxValue);
			player.AddAmulets(double.MaxValue);
			player.AddPlatinumCoins(double.MaxValue);
		}
	}
	
	/// <summary>
	/// Resets the currencies.
	/// </summary>
	public void ResetCurrencies() {
		if(player!=null) {
			player.ResetCurrencies();
		}
	}
	#endregion
	
	#region game manager
	/// <summary>
	/// Restarts the MiniHeroes and player.
	/// </summary>
	public void RestartMiniHeroes() {
		// The player is restarted first, then the mini heroes through their manager.
		if(player!=null) {
			player.RestartPlayer();
		}
		
		if(miniheroesManager!=null) {
			miniheroesManager.RestartMiniHeroes();
		}
	}

	/// <summary>
	/// These game-manager callbacks have empty bodies and return without logging, unlike the
	/// handlers above.
	/// </summary>
	public void OnPlayerMegaHitSkillUsed ()
	{
		
	}

	public void OnPlayerClonSkillUsed ()
	{
		
	}

	public void OnPlayerCriticalHitSkillUsed ()
	{
		
	}

	public void OnPlayerWarCrySkillUsed ()
	{
		
	}



	public void OnPlayerRageSkillUsed ()
	{
		
	}

	public void OnMiniHeroeSkillUnlocked ()
	{
		
	}

	public void OnMegaShootFired ()
	{
		
	}

	public void OnWeaponUnlocked ()
	{
		
	}



	public void OnKillEnemyPerkUsed ()
	{
		
	}

	public void OnResetSkillsPerkUsed ()
	{
		
	}
	#endregion
}
}
