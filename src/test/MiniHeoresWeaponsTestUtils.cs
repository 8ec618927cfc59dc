/*
 * A MonoBehaviour test harness for mini hero weapons. Init prepares options, the player, the hero
 * and weapon managers and the weapon shop. NextMiniHeroeWeapon and PrevMiniHeroeWeapon select the
 * current weapon by a 1-based index. The test actions save, kill, revive or unlock weapons, or
 * change the player's currencies, and messages accumulate in a text console. Of the interface
 * handlers, the hero, player and skill listener callbacks throw NotImplementedException when
 * called, while the weapon manager and game-manager callbacks have empty bodies.
 */
using System;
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
public class MiniHeoresWeaponsTestUtils: MonoBehaviour, IGameManager, IMiniHeroesManager, IWeaponListener, IShopButton {
	
	#region ui
	
	/// <summary>
	/// Console that ShowMessage appends to line by line; ClearLog empties it.
	/// </summary>
	public Text						consoleText;
	
	#endregion
	
	#region managers
	
	public MiniHeroesWeaponManager	weaponManager;
	public MiniHeroesManager		heroesManager;
	
	#endregion
	
	#region components
	
	public Options					option;
	
	public Player					player;
	
	#endregion
	
	#region state
	
	/// <summary>
	/// Weapon currently shown; set only by the Next/Prev methods and read by the save, kill and
	/// revive actions, which do nothing while it is null.
	/// </summary>
	private MiniHeroeWeapon 		currentWeapon;
	
	/// <summary>
	/// 1-based position passed to GetMiniHeroeWeapon; 0 means nothing is selected, so the first
	/// NextMiniHeroeWeapon call picks 1.
	/// </summary>
	private int 					weaponIndex;
	
	#endregion
	
	#region shop
	
	public MiniHeroesWeaponShopScrolled	weaponsShop;
	#endregion
	
	#region unity
	
	/// <summary>
	/// Init this instance and the dependencies.
	/// </summary>
	public void Init() {
		ShowMessage("Init Test");
		
		weaponIndex						= 0;
		
		if(option!=null) {
			option.Init();
		}
		
		if(player!=null) {
			player.Init();
		}
		
		if(heroesManager!=null) {
			heroesManager.Init();
		}
		
		if(weaponManager!=null) {
			weaponManager.Init();
		}
		
		if(weaponsShop!=null) {
			// Runs after player.Init so the shop starts from the player's initialized coin count.
			weaponsShop.Init(player.Coins);
		}
	}
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#endregion
	
	#region heroes utils functions
	
	/// <summary>
	/// Cycles through 1..count. With 4 weapons, index 4 becomes 5, which exceeds the count and
	/// wraps to 1. The previous weapon is hidden before the next one is fetched and shown.
	/// </summary>
	public void NextMiniHeroeWeapon() {
		LoggerUtils.Instance.LogDebug("Weapon >");
		weaponIndex										= weaponIndex + 1;
		if(weaponIndex > weaponManager.GetMiniHeroesWeaponCount()) {
			weaponIndex									= 1;
		}
		
		if(currentWeapon!=null) {
			currentWeapon.gameObject.SetActive(false);
		}
		
		currentWeapon									= weaponManager.GetMiniHeroeWeapon(weaponIndex);
		currentWeapon.gameObject.SetActive(true);
		ShowMessage(String.Format("Current Weaopn {0}",currentWeapon));
	}
	
	/// <summary>
	/// Cycles backwards. With 4 weapons, index 1 becomes 0 and wraps to 4; starting from 0 also
	/// wraps to 4.
	/// </summary>
	public void PrevMiniHeroeWeapon() {
		LoggerUtils.Instance.LogDebug("< Weapon");
		weaponIndex										= weaponIndex - 1;
		if(weaponIndex <= 0) {
			weaponIndex									= weaponManager.GetMiniHeroesWeaponCount();
		}
		
		if(currentWeapon!=null) {
			currentWeapon.gameObject.SetActive(false);
		}
		
		currentWeapon									= weaponManager.GetMiniHeroeWeapon(weaponIndex);
		currentWeapon.gameObject.SetActive(true);
		ShowMessage(String.Format("Current Weapon {0}",currentWeapon));		
	}
	#endregion
	
	#region ui functions
	/// <summary>
	/// Each message is followed by a newline, so the console keeps a running history until ClearLog
	/// runs.
	/// </summary>
	private void ShowMessage(string message) {
		if(consoleText!=null) {
			consoleText.text								+= (message+"\n");
		}
	}
	
	public void ClearLog() {
		if(consoleText!=null) {
			consoleText.text								= string.Empty;
		}
	}
	#endregion
	
	#region tests functions	
	
	public void ShowWeaponsShop() {
		if(weaponsShop!=null) {
			weaponsShop.ShowShop();
		}
	}
	
	/// <summary>
	/// Adds the currencies to player.
	/// </summary>
	public void AddCurrencies() {
		if(player!=null) {
			player.AddCoins(1e13);
		}
	}
	
	/// <summary>
	/// Maxs the currencies.
	/// </summary>
	public void MaxCurrencies() {
		if(player!=null) {
			// Here only coins receive double.MaxValue.
			player.AddCoins(double.MaxValue);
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
	
	/// <summary>
	/// Resets the player first, then the mini heroes, then the weapons, each only if its reference
	/// is assigned.
	/// </summary>
	public void RestartWeapons() {
		if(player!=null) {
			player.RestartPlayer();
		}
		
		if(heroesManager!=null) {
			heroesManager.RestartMiniHeroes();
		}
		
		if(weaponManager!=null) {
			weaponManager.RestartWeapons();
		}
	}
	
	public void SaveCurrentWeapon() {
		LoggerUtils.Instance.LogDebug("saving current weapon...");
		if(currentWeapon!=null){
			currentWeapon.SaveWeapon();
		}
	}
	
	public void SaveAll() {
		LoggerUtils.Instance.LogDebug("saving all miniheroes...");
		if(weaponManager!=null) {
			// Saves every weapon through the manager, whereas SaveCurrentWeapon saves only the
			// selected one.
			weaponManager.SaveWeapons();
		}
	}
	
	public void KillWeapon() {
		if(currentWeapon!=null) {
			// Looks the weapon up again by the current weapon's id; Die is called only when that
			// weapon reports itself unlocked.
			MiniHeroeWeapon weapon = weaponManager.GetMiniHeroeWeapon(currentWeapon.weaponId);
			if(weapon!=null && weapon.IsUnlocked()) {
				weapon.Die();
			}
		}
	}
	
	public void ReviveWeapon() {
		if(currentWeapon!=null) {
			// Revive is called only on a weapon that reports itself dead.
			MiniHeroeWeapon weapon = weaponManager.GetMiniHeroeWeapon(currentWeapon.weaponId);
			if(weapon!=null && weapon.IsDead()) {
				weapon.Revive();
			}
		}
	}
	
	public void UnlockAWeapon() {
		// A null result from the manager is reported as "No more weapons to upgrade".
		MiniHeroeWeapon weapon = weaponManager.UnlockAWeapon();
		if(weapon!=null) {
			ShowMessage(weapon.ToString());
		}else {
			ShowMessage("No more weapons to upgrade");
		}
	}
	#endregion

	#region mini heroes manager listener
	/// <summary>
	/// Every handler from here through OnWeaponEvolved throws NotImplementedException when called.
	/// </summary>
	public void OnMiniHeroeHired (int miniheroeId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnMiniHeroeUpgraded (int miniheroeId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnMiniHeroeEvolved (int miniheroeId)
	{
		throw new System.NotImplementedException ();
	}
	
	public void OnMiniHeroeKilled (int miniheroeId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnMiniHeroeRevived (int miniheroeId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnAllMiniHeroesHired ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnCoinsSpawned (double value)
	{
		throw new System.NotImplementedException ();
	}

	public void OnClick ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnEnemyKilled ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnStageBossKilled ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnDailyDungeonBossKilled ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnStageCleared (int stageNumber)
	{
		throw new System.NotImplementedException ();
	}

	public void OnRestartGame ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnPlayerLevelUp (int value)
	{
		throw new System.NotImplementedException ();
	}

	public void OnMiniHeroeLevelUp (int value)
	{
		throw new System.NotImplementedException ();
	}

	public void OnArtifactBuyed ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnFairyCatched ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnAmuletSpawned ()
	{
		throw new System.NotImplementedException ();
	}
	
	public void OnDiamondSpawned ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnPlatinumCoinsSpawned ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnCriticalHit ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnPlayerSkillUsed ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnGameRestartCompleted ()
	{
		throw new System.NotImplementedException ();
	}

	public void OnActionButtonClick (int itemID)
	{
		throw new System.NotImplementedException ();
	}

	public void OnReviveButtonClick (int itemID)
	{
		throw new System.NotImplementedException ();
	}

	public void OnInfoButtonClick (int itemID)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreaseAllDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreaseAllDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreaseDPSToTapDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreaseDPSToTapDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreaseTapDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreaseTapDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreaseBossDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreaseBossDamageFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreaseGoldFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreaseGoldFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreaseChestFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreaseChestFactor (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreasePlayerCriticalDamage (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreasePlayerCriticalDamage (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void IncreasePlayerCriticalHitChance (double value)
	{
		throw new System.NotImplementedException ();
	}
	
	public void DecreasePlayerCriticalHitChance (double value)
	{
		throw new System.NotImplementedException ();
	}
	#endregion
	
	#region miniheroe listener
	public void ApplyHeroeDamage (double damage)
	{
		throw new System.NotImplementedException ();
	}
	#endregion
	
	#region player listener
	public void IncreaseDPSDamageListener ()
	{
		throw new System.NotImplementedException ();
	}
	#endregion
	
	#region miniheroe skills listener
	public void WeaponDefeated (int heroeId)
	{
		throw new System.NotImplementedException ();
	}

	public void WeaponRevived (int heroeId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnWeaponSkillUnlocked (int miniheroeID, int skillId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnWeaponSkillActive (int miniheroeID, int skillId)
	{
		throw new System.NotImplementedException ();
	}

	public void OnWeaponEvolved (int miniheroeID)
	{
		throw new System.NotImplementedException ();
	}
	#endregion

	#region weapon manager listener
	/// <summary>
	/// Weapon manager callbacks have empty bodies and return at once.
	/// </summary>
	public void OnWeaponActive (int weaponId)
	{
		
	}

	public void OnWeaponLevelUp (int weaponId)
	{
		
	}
	#endregion

	#region game manager
	/// <summary>
	/// Game-manager callbacks with empty bodies; unlike the listener handlers above, they do not
	/// throw.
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
