/*
 * Runtime component for one mini hero weapon, attached to a Unity object. Init loads the weapon's
 * record by weaponId through the storage DAO and derives currentDamage from it. UnlockWeapon,
 * LevelUp and RestartWeapon then change that record in memory and recompute damage, and the first
 * two also notify registered IWeaponListener objects. Nothing reaches storage until SaveWeapon is
 * called. weaponModel stays null until LoadWeapons runs, so weaponId must be set and Init called
 * before any member that reads the model.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.garlator.model.skill.miniheroe;
using com.garlator.model.artifact;
using com.garlator.storage;
using System.Linq;


namespace com.garlator.model.miniheroe
{
	public class MiniHeroeWeapon : MonoBehaviour, IArtifactListener
	{        
		public int weaponId;		
		/// <summary>
		/// Null until LoadWeapons. Of the members that read weaponModel, only ToString checks it
		/// for null; ComputeDamage, IsUnlocked, Level, WeaponName and the rest dereference it
		/// directly.
		/// </summary>
		MiniHeroeWeaponModel weaponModel;	
		
		[SerializeField]
		double currentDamage;
		
		List<IWeaponListener> weaponListeners;
		
		bool paused;	

		public GameObject physicalWeapon;
		public Sprite weaponSprite;

		bool weaponViewed;

		#region YOUR CODE

		public MiniHeroeWeapon ()
		{
		}

		/// <summary>
		/// LoadWeapons must come before ComputeDamage, which reads weaponModel.unlocked and level.
		/// weaponViewed is set last, so a freshly loaded weapon starts as viewed.
		/// </summary>
		public void Init ()
		{
			LoadWeapons ();
			ComputeDamage ();
			weaponViewed = true;
		}

		/// <summary>
		/// LevelUp stops raising the level here, so with WEAPON_DPS_FACTOR at 0.5 the highest
		/// damage LevelUp can reach is 10 * 0.5 = 5.
		/// </summary>
		static int WEAPON_MAX_LEVEL = 10;

		static double WEAPON_DPS_FACTOR = 0.5;

		/// <summary>
		/// Damage depends only on level and the unlocked flag. An unlocked weapon at level 4 gets 4
		/// * 0.5 = 2, and a locked one gets 0 whatever its level.
		/// </summary>
		public void ComputeDamage ()
		{
			if (weaponModel.unlocked) {
				currentDamage = weaponModel.level * WEAPON_DPS_FACTOR;
			} else {
				currentDamage = 0;
			}
		}

		void Start ()
		{	
		}

		void Update ()
		{
		}

		public void LoadWeapons ()
		{
			weaponModel = StorageManager.Instance.DaoManager.MiniheroeWeaponDao.LoadMiniHeroeWeaponById (weaponId);
			SetBaseCost ();
		}

		/// <summary>
		/// Writes the whole current model through the DAO. Level and flag changes from the methods
		/// below exist only in memory until then.
		/// </summary>
		public void SaveWeapon ()
		{
			StorageManager.Instance.DaoManager.MiniheroeWeaponDao.Update (weaponModel);
		}

		void SetBaseCost ()
		{
		}

		/// <summary>
		/// The argument is not read; the call only reruns Compute, which refreshes damage from the
		/// current level.
		/// </summary>
		public void SetLevelMultiplier (int theMultiplier)
		{
			Compute ();
		}

		void Compute ()
		{
			ComputeLevelCost ();
			ComputeDamage ();
		}

		void ComputeLevelCost ()
		{
		}

		public double ComputeEvolutionCost ()
		{
			return 1;
		}

		#region STATE METHODS

		/// <summary>
		/// unlocked is set before ComputeDamage so the damage becomes level * 0.5 instead of 0. The
		/// method does not check the current state, so a second call activates the object again and
		/// notifies listeners a second time.
		/// </summary>
		public void UnlockWeapon ()
		{
			weaponModel.unlocked = true;
			ComputeDamage ();
			ComputeLevelCost ();

			if (physicalWeapon != null) {
				physicalWeapon.SetActive (true);
			}
			weaponViewed = false;
			BroadCastWeaponActive ();
		}

		/// <summary>
		/// The level rises only when the weapon is unlocked and below 10. Compute, the broadcast
		/// and weaponViewed = false still run on every call, so at level 10 or while locked,
		/// listeners still get OnWeaponLevelUp with no change in level.
		/// </summary>
		public void LevelUp ()
		{
			if (weaponModel.unlocked && weaponModel.level < WEAPON_MAX_LEVEL) {
				weaponModel.level++;
			}
			Compute ();
			BroadCastWeaponLevelUp ();
			weaponViewed = false;
		}

		public void Evolve ()
		{
			
			
		}

		/// <summary>
		/// Sets level 1, clears both flags and sets currentDamage to 0 directly, matching what
		/// ComputeDamage gives for a locked weapon. It sends no broadcast and does not save.
		/// </summary>
		public void RestartWeapon ()
		{		
			weaponModel.level = 1;
			weaponModel.unlocked = false;
			weaponModel.evolved = false;
			SetBaseCost ();

			currentDamage = 0;

			if (physicalWeapon != null) {
				physicalWeapon.SetActive (false);
			}
		}

		public void Die ()
		{
		}

		public void Revive ()
		{
		}

		#endregion

		#region SKILL METHODS

		public MiniHeroeSkill BuySkill (int skillId)
		{
			return null;
		}

		public MiniHeroeSkill FindSkillById (int skillId)
		{
			MiniHeroeSkill theSkill = null;
			return theSkill;
		}

		void CreateMiniHeroeWeaponSkills ()
		{
			

		}

		public double GetSkillCost (int skillId)
		{
			return 1;
		}

		public double GetSkillCost (MiniHeroeSkill skill)
		{
			var skillCost = 0d;
			return skillCost;
		}

		public void CreateWeaponSkill (int skillId, bool skillUnlocked, bool skillActive)
		{
		}

		public List<MiniHeroeSkill> Skills { 
			get {
				return null;
			}
		}

		public bool HasAllSkillsActive ()
		{
			var state = true;
			
			return state;
		}

		public bool HasSkillsToBuy ()
		{
			var state = false;

			return state;
		}

		void SetWeaponSkillSprites ()
		{
			
		}

		#endregion

		public bool IsUnlocked ()
		{
			return weaponModel.unlocked;
		}

		public bool IsEvolved ()
		{
			return weaponModel.evolved;
		}

		public bool IsDead ()
		{
			return false;
		}

		public bool IsAtMaxLevel ()
		{
			// Uses ==, so a level pushed above 10 through the Level setter reports false; LevelUp
			// itself never goes past 10.
			return weaponModel.level == WEAPON_MAX_LEVEL;
		}

		#endregion

		#region PROPERTIES

		public double GetDamage ()
		{
			return currentDamage;
		}

		public double GetNextLevelDamage ()
		{
			return 0;
		}

		public int WeaponId {
			get {
				return weaponId;
			}
			set {
				weaponId = value;
			}
		}

		public string WeaponName {
			get {
				return weaponModel.weaponName;
			}
			set {
				weaponModel.weaponName = value;
			}
		}

		/// <summary>
		/// The setter writes the model directly without recomputing, so call ComputeDamage
		/// afterwards for currentDamage to follow.
		/// </summary>
		public int Level {
			get {
				return weaponModel.level;
			}
			set {
				weaponModel.level = value;
			}
		}

		public WeaponState State {
			get {
				return WeaponState.NORMAL;
			}
		}

		public enum WeaponState
		{
			LOCKED,
			NORMAL,
			DEATH
		}

		public bool Evolved {
			get {
				return weaponModel.evolved;
			}
			set {
				weaponModel.evolved = value;
			}
		}

		public int LevelMultiplier {
			get {
				return 1;
			}
		}

		public double BaseCost {
			get {
				return weaponModel.baseCost;
			}
		}

		public double CurrentDamage {
			get {
				return currentDamage;
			}
		}


		public bool WeaponViewed {
			get {
				return weaponViewed;
			}
			set {
				weaponViewed = value;
			}
		}

		#endregion

		#region WEAPON LISTENERS METHODS

		/// <summary>
		/// Null listeners are ignored, and Contains keeps the same listener from being added twice,
		/// so it is notified once per broadcast.
		/// </summary>
		public void AddWeaponListener (IWeaponListener theListener)
		{
			if (theListener == null) {
				return;
			}
			if (weaponListeners == null) {
				weaponListeners = new List<IWeaponListener> ();
			}        
			if (!weaponListeners.Contains (theListener)) {
				weaponListeners.Add (theListener);
			}
		}

		/// <summary>
		/// The count is read once before the loop, so a listener added during a callback is not
		/// called in this round.
		/// </summary>
		void BroadCastWeaponActive ()
		{
			if (weaponListeners != null) {
				int size = weaponListeners.Count;
				for (int i = 0; i < size; ++i) {
					weaponListeners [i].OnWeaponActive (WeaponId);
				}
			}                
		}

		void BroadCastWeaponLevelUp ()
		{
			if (weaponListeners != null) {
				int size = weaponListeners.Count;
				for (int i = 0; i < size; ++i) {
					weaponListeners [i].OnWeaponLevelUp (WeaponId);
				}
			}                
		}

		#endregion


		/// <summary>
		/// Before LoadWeapons it falls back to the field, giving for example MiniHeroeWeapon3 for
		/// weaponId 3.
		/// </summary>
		public override string ToString ()
		{
			if (weaponModel != null) {
				return weaponModel.ToString ();
			}
			return string.Format ("MiniHeroeWeapon{0}", weaponId);
		}

		#region Artifact effect on miniweapon

		/// <summary>
		/// These IArtifactListener handlers take a factor but leave currentDamage and weaponModel
		/// untouched, so weapon damage still comes only from level through ComputeDamage.
		/// </summary>
		public void IncreaseAllDamage (double factor)
		{
		}
		
		public void DecreaseAllDamage (double factor)
		{
		}

		public void IncreaseBossHPFactor (double factor)
		{
		}
		
		public void DecreaseBossHPFactor (double factor)
		{
		}
		
		public void IncreasePlayerCriticalChance(double factor)
		{
			
		}
		
		public void DecreasePlayerCriticalChance(double factor)
		{
			
		}
		
		public void IncreasePlayerCriticalHit(double factor)
		{
			
		}
		
		public void DecreasePlayerCriticalHit(double factor)
		{
			
		}

		public void IncreaseClonSkillCoolDown (double factor)
		{
			
		}
		public void DecreaseClonSkillCoolDown (double factor)
		{
			
		}
		
		public void IncreaseClonSkillDuration (double factor)
		{
			
		}
		
		public void DecreaseClonSkillDuration (double factor)
		{
			
		}
		
		public void IncreaseCriticalHitSkillCoolDown (double factor)
		{
			
		}
		
		public void DecreaseCriticalHitSkillCoolDown (double factor)
		{
			
		}
		
		public void IncreaseCriticalHitSkillDuration (double factor)
		{
			
		}
		
		public void DecreaseCriticalHitSkillDuration (double factor)
		{
			
		}
		
		public void IncreaseBattleCrySkillCoolDown (double factor)
		{
			
		}
		
		public void DecreaseBattleCrySkillCoolDown (double factor)
		{
			
		}
		
		public void IncreaseBattleCrySkillDuration (double factor)
		{
			
		}
		
		public void DecreaseBattleCrySkillDuration (double factor)
		{
			
		}
		
		public void IncreaseRageSkillCoolDown (double factor)
		{
			
		}
		
		public void DecreaseRageSkillCoolDown (double factor)
		{
			
		}
		
		public void IncreaseRageSkillDuration (double factor)
		{
			
		}
		
		public void DecreaseRageSkillDuration (double factor)
		{
			
		}
		
		public void IncreaseGoldenTimeSkillCoolDown (double factor)
		{
			
		}
		
		public void DecreaseGoldenTimeSkillCoolDown (double factor)
		{
			
		}
		
		public void IncreaseGoldenTimeSkillDuration (double factor)
		{
			
		}
		
		public void DecreaseGoldenTimeSkillDuration (double factor)
		{
			
		}
		
		public void IncreaseMegaHitSkillCoolDown (double factor)
		{
			
		}
		
		public void DecreaseMegaHitSkillCoolDown (double factor)
		{
			
		}

		public void IncreaseMiniHeroeReviveTime (double factor)
		{
		}

		public void DecreaseMiniHeroeReviveTime (double factor)
		{
		}
		
		public void IncreaseChanceOfTenTimesGold (double factor)
		{
			
		}
		
		public void DecreaseChanceOfTenTimesGold (double factor)
		{
			
		}
		
		public void IncreaseChanceOfDropAmulet (double factor)
		{
			
		}
		
		public void DecreaseChanceOfDropAmulet (double factor)
		{
			
		}
		
		public void IncreaseSubStageCount (double factor)
		{
			
		}
		
		public void DecreaseSubStageCount (double factor)
		{
			
		}
		
		public void IncreaseDiscount (double factor)
		{
			
		}
		
		public void DecreaseDiscount (double factor)
		{
			
		}

		#endregion

	}



}
