/*
 * Wraps one artifact's persisted ArtifactModel, loaded from the storage DAO by the inspector-set
 * artifactId, and works out its costs and per-level effect values through Calculator. Init must
 * run before anything touches the model, because it loads the model and then computes the base
 * cost, the next-level cost and the current-level factor values. The factor list is the shared
 * state: AddFactors pushes its values to every registered IArtifactListener and RemoveFactors
 * takes the same values back, so an upgrade removes, recomputes and then re-adds. The class is
 * itself a listener that reacts only to discount changes, and it sorts by descending purchase
 * order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.garlator.util.languaje;
using com.garlator.storage;

namespace com.garlator.model.artifact
{
	public class Artifact : MonoBehaviour, IArtifactListener, IComparable
	{
		/// <summary>
		/// Kinds of effect an artifact factor can have. AddFactors and RemoveFactors have no case
		/// for UNKNOWN, BOSS_GOLD, BOSS_TIME, ENEMY_GOLD, CHEST_ENEMY_GOLD, MINI_HEROE_DEATH_CHANCE
		/// or TAP_DAMAGE, so factors of those kinds reach no listener. Unity serializes enum fields
		/// by their integer value, so inserting or reordering members shifts what saved inspector
		/// data points to.
		/// </summary>
		[Serializable]
		public enum ArtifactType{
			UNKNOWN,
			PLAYER_CRITICAL_HIT,
			PLAYER_CRITICAL_CHANCE,
			RAGE_SKILL_COOL_DOWN,
			RAGE_SKILL_DURATION,
			MEGA_HIT_SKILL_COOL_DOWN,
			CLON_SKILL_COOL_DOWN,
			CLON_SKILL_DURATION,
			CRITICAL_HIT_SKILL_DURATION,
			CRITICAL_HIT_SKILL_COOL_DOWN,
			GOLDEN_TIME_SKILL_DURATION, 
			GOLDEN_TIME_SKILL_COOL_DOWN,
			BATTLE_CRY_SKILL_DURATION,
			BATTLE_CRY_SKILL_COOL_DOWN,
			BOSS_GOLD,
			BOSS_TIME,
			BOSS_HP,
			ENEMY_GOLD,
			ENEMY_COUNT,	
			CHEST_ENEMY_GOLD,
			CHANCE_OF_TEN_TIMES_GOLD,
			MINI_HEROE_REVIVE_TIME,
			MINI_HEROE_DEATH_CHANCE,
			ALL_DAMAGE,
			TAP_DAMAGE,
			UPGRADE_COST,
			AMULET_BONUS
		}

		/// <summary>
		/// One effect of the artifact: its kind, a text key whose localized form is a format string
		/// with a {0} slot, and a value that is shown multiplied by 100.
		/// </summary>
		[Serializable]
		public class ArtifactFactorDescription{
			public ArtifactType factorType;
			public string factorDescription;
			public double factorValue;

			/// <summary>
			/// The getter and setter are not symmetric: set stores the raw key, while get returns
			/// the text that LanguajeManager looks up for that key.
			/// </summary>
			public string FactorDescription{
				get{
					return LanguajeManager.Instance.GetArtifactText (factorDescription);
				}
				set{
					factorDescription = value;
				}
			}

			public double FactorValue{
				get{
					return factorValue;
				}
				set{
					factorValue = value;
				}
			}

			public ArtifactType FactorType{
				get{
					return factorType;
				}
				set{
					factorType = value;
				}
			}

			public override string ToString()
			{
				// The value is scaled to a percentage and its sign is dropped, so 0.15 and -0.15
				// both fill {0} with 15.
				return string.Format (FactorDescription, Mathf.Abs((float)(FactorValue * 100)));
			}
		}
		
		
		// Parameter that give the infinite level of artifact
		private static int ARTIFACT_LEVEL_INFINITE = -1;
		
		/// <summary>
		/// Id set in the inspector and read only by LoadArtifact; the ArtifactId property reads the
		/// loaded model's id instead.
		/// </summary>
		public int artifactId;
		/// <summary>
		/// Stays null until LoadArtifact runs; every property and method that reads it depends on
		/// that.
		/// </summary>
		private ArtifactModel artifactModel;
		/// <summary>
		/// Kept only in memory and rebuilt by CalculateNextLevelCost; SaveArtifact does not persist
		/// it.
		/// </summary>
		private double artifactNextLevelCost;

		public Sprite artifactImage;
		
		public Sprite artifactLockedImage;
		
		public int artifactWeight;

		/// <summary>
		/// Configured in the inspector. Index i here lines up with index i of the value list that
		/// Calculator returns for a level.
		/// </summary>
		[SerializeField]
		private List<ArtifactFactorDescription> artifactFactors;
		
		/// <summary>
		/// Input to the base cost. Changing it has no effect until Init or UpdateArtifactCost
		/// recalculates.
		/// </summary>
		private int artifactsOwned;
		
		/// <summary>
		/// Created on the first AddListener call; while null, AddFactors and RemoveFactors do
		/// nothing.
		/// </summary>
		private List<IArtifactListener> artifactListeners;
		
		/// <summary>
		/// Running total of the UPGRADE_COST values received through IncreaseDiscount;
		/// DecreaseDiscount never lets it drop below zero.
		/// </summary>
		private double discountFactor;
	
		
		// Use this for initialization
		public void Init ()
		{
			// The model must be loaded first, because every cost and factor calculation reads it.
			LoadArtifact ();
			CalculateCosts ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		public bool IsArtifactUnlocked()
		{
			return artifactModel.artifactUnlocked;
		}

		/// <summary>
		/// Changes the flag in memory only and pushes the current factor values to listeners;
		/// SaveArtifact is needed to persist the unlock.
		/// </summary>
		public void UnlockArtifact()
		{
			artifactModel.artifactUnlocked = true;
			AddFactors();
		}
		
		/// <summary>
		/// Does nothing while the artifact is locked or at its max level. A max level of -1 means
		/// no cap. Nothing is saved here.
		/// </summary>
		public void UpgradeArtifact ()
		{
			if (artifactModel.artifactUnlocked) {
				if (artifactModel.artifactLevel < artifactModel.artifactMaxLevel ||
					artifactModel.artifactMaxLevel == ARTIFACT_LEVEL_INFINITE) {
					
					// Example: level 3 becomes 4, so the next-level cost below is then computed
					// for level 5, the next upgrade.
					artifactModel.artifactLevel = artifactModel.artifactLevel + 1;
					CalculateNextLevelCost();
					// Remove current level factors to apply the upgrade
					RemoveFactors();
				
					CalculateCurrentLevelFactors();
					// Add the new factors after the upgrade.
					AddFactors();
				}
			}
		}

		/// <summary>
		/// Compares for equality, so with an uncapped max of -1 it is true only if the level itself
		/// is -1.
		/// </summary>
		public bool IsAtMaxLevel()
		{
			return artifactModel.artifactLevel == artifactModel.artifactMaxLevel;
		}
		
		/// <summary>
		/// Refreshes only the base cost, for example after ArtifactsOwned changes; the next-level
		/// cost and factor values are left as they are.
		/// </summary>
		public void UpdateArtifactCost (){
			CalculateBaseCost();
		}
		
		private void CalculateCosts(){
			CalculateBaseCost();
			CalculateNextLevelCost();
			CalculateCurrentLevelFactors();
		}
		
		private void CalculateBaseCost ()
		{
			// Depends only on how many artifacts are owned, not on this artifact's id or level. It
			// is stored in the model, so SaveArtifact persists it.
			artifactModel.artifactBaseCost = Calculator.ArtifactCost (artifactsOwned);
		}

		private void CalculateNextLevelCost()
		{
			
			// From level 1 up, the Calculator cost is scaled by (1 + discountFactor) and floored:
			// 1000 with a discountFactor of 0.1 gives floor(1100) = 1100. At level 0 the raw value
			// is used.
			if (artifactModel.artifactLevel > 0) {
				artifactNextLevelCost = Mathf.Floor ((float)(Calculator.ArtifactNextLevelCost (artifactModel.artifactId, artifactModel.artifactLevel + 1) * (1.0 + discountFactor)));	
			}else {
				artifactNextLevelCost = Calculator.ArtifactNextLevelCost (artifactModel.artifactId, artifactModel.artifactLevel + 1);	
			}


		}
		
		private void CalculateCurrentLevelFactors (){
			CalculateFactors(artifactModel.artifactLevel);
		}
		
		private void CalculateNextLevelFactors (){
			CalculateFactors(artifactModel.artifactLevel + 1);
		}
		
		/// <summary>
		/// Copies values by index into the existing factors. Extra values from Calculator are
		/// ignored, and factors with no matching value keep their previous value.
		/// </summary>
		private void CalculateFactors (int level){
			
			List<double> nextFactorValues = Calculator.ArtifactNextLevelFactors(artifactModel.artifactId, level);
			
			for(int i = 0; i < nextFactorValues.Count; i++){
				if(i >= 0 && i < artifactFactors.Count){
					artifactFactors[i].FactorValue = nextFactorValues[i];
				}
			}
		}
		
		/// <summary>
		/// Appends a factor and creates the list if it is missing. Listeners are not notified. The
		/// string is stored as a lookup key, not as display text.
		/// </summary>
		public void AddArtifactFactorDescription (ArtifactType factorType, string factorDescription, double factorValue)
		{
			ArtifactFactorDescription factor = new ArtifactFactorDescription ();

			factor.FactorType = factorType;
			factor.FactorDescription = factorDescription;
			factor.FactorValue = factorValue;
			
			if (ArtifactFactors == null) {
				ArtifactFactors = new List<ArtifactFactorDescription> ();		
			}

			ArtifactFactors.Add (factor);			
		}
		
		public void LoadArtifact ()
		{
			// Replaces the model reference with whatever the DAO returns for the inspector id;
			// costs and factors are not recalculated here.
			artifactModel = StorageManager.Instance.DaoManager.ArtifactDao.LoadArtifactById(artifactId);
		}
		
		public void SaveArtifact ()
		{
			// Only model fields are written. Next-level cost, owned count, factor values and
			// discount live outside the model and are not saved.
			StorageManager.Instance.DaoManager.ArtifactDao.Update(artifactModel);
		}
		
		/// <summary>
		/// Setting this changes only the model's id, not the artifactId field that LoadArtifact
		/// uses.
		/// </summary>
		public int ArtifactId {
			set {
				artifactModel.artifactId = value;
			}
			get {
				return artifactModel.artifactId;
			}
		}
		
		public string ArtifactName {
			set {
				artifactModel.artifactName = value;
			}
			get {
				return artifactModel.artifactName;
			}
		}
		
		public string ArtifactDescription {
			set {
				artifactModel.artifactDescription = value;
			}
			get {
				return artifactModel.artifactDescription;
			}
		}
		
		public int ArtifactLevel {
			set {
				artifactModel.artifactLevel = value;
			}
			get {
				return artifactModel.artifactLevel;
			}
		}
		
		public int ArtifactMaxLevel {
			set {
				artifactModel.artifactMaxLevel = value;
			}
			get {
				return artifactModel.artifactMaxLevel;
			}
		}
		
		public double ArtifactBaseCost {
			set {
				artifactModel.artifactBaseCost = value;
			}
			get {
				return artifactModel.artifactBaseCost;
			}
		}
		
		/// <summary>
		/// A value set here is overwritten the next time CalculateNextLevelCost runs, including on
		/// any discount change.
		/// </summary>
		public double ArtifactNextLevelCost {
			set {
				artifactNextLevelCost = value;
			}
			get {
				return artifactNextLevelCost;
			}
		}
		
		
		public bool ArtifactUnlocked {
			set {
				artifactModel.artifactUnlocked = value;
			}
			get {
				return artifactModel.artifactUnlocked;
			}
		}
		
		/// <summary>
		/// Replacing the list does not notify listeners. RemoveFactors later subtracts the new
		/// list's values, not the ones that were added.
		/// </summary>
		public List<ArtifactFactorDescription> ArtifactFactors {
			set {
				artifactFactors = value;
			}
			get {
				return artifactFactors;
			}
		}
		
		public int ArtifactsOwned {
			set {
				artifactsOwned = value;
			}
			get {
				return artifactsOwned;
			}
		}
		
		public Sprite ArtifactImage {
			set {
				artifactImage = value;
			}
			get {
				return artifactImage;
			}
		}
		
		public Sprite ArtifactLockedImage {
			set {
				artifactLockedImage = value;
			}
			get {
				return artifactLockedImage;
			}
		}

		/// <summary>
		/// The key that CompareTo sorts by.
		/// </summary>
		public int ArtifactBuyedOrder {
			set {
				artifactModel.artifactBuyedOrder = value;
			}
			get {
				return artifactModel.artifactBuyedOrder;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[Artifact: ArtifactId={0}, ArtifactName={1}, ArtifactDescription={2}, ArtifactLevel={3}, ArtifactMaxLevel{4}, ArtifactBaseCost={5}, ArtifactNextLevelCost={6}, ArtifactUnlocked={7}, ArtifactBuyedOrder={8}]", ArtifactId, ArtifactName, ArtifactDescription, ArtifactLevel, ArtifactMaxLevel, ArtifactBaseCost, ArtifactNextLevelCost, ArtifactUnlocked, ArtifactBuyedOrder);
		}
		
		/// <summary>
		/// Joins the localized factor lines with newlines between them, with no trailing newline;
		/// an empty list gives an empty string.
		/// </summary>
		public string GetCurrentFactorsToShow (){
			string currentFactors = string.Empty;
			
			for(int i = 0; i < artifactFactors.Count; i++){
				currentFactors += artifactFactors[i].ToString();
				if(i < artifactFactors.Count - 1){
					currentFactors += "\n";
				}
			}
			
			return currentFactors;
		}
		
		/// <summary>
		/// A preview only: it formats the next level's values through each factor's description and
		/// leaves the stored factor values untouched.
		/// </summary>
		public string GetNextFactorsToShow (){
			List<double> nextFactorValues = Calculator.ArtifactNextLevelFactors(artifactModel.artifactId, artifactModel.artifactLevel + 1);
			
			string nextFactors = string.Empty;
			
			for(int i = 0; i < nextFactorValues.Count; i++){
				if(i >= 0 && i < artifactFactors.Count){
					nextFactors += string.Format(artifactFactors[i].FactorDescription,
					                             Mathf.Abs ((float)(nextFactorValues[i])) * 100f);
					if(i < artifactFactors.Count - 1){
						nextFactors += "\n";
					}
				}
			}
			
			return nextFactors;
		}
		
		/// <summary>
		/// Null is ignored. Duplicates are not checked, so a listener added twice receives every
		/// factor twice.
		/// </summary>
		public void AddListener (IArtifactListener theArtifactListener)
		{
			if (theArtifactListener == null) {
				return;	
			}
			
			if (artifactListeners == null) {
				artifactListeners = new List<IArtifactListener> ();	
			}
			
			artifactListeners.Add (theArtifactListener);
		}

		/// <summary>
		/// Sends each factor's current value to each listener. Neither the unlocked flag nor the
		/// level is checked here, so callers decide when the values apply.
		/// </summary>
		private void AddFactors (){
			if (artifactListeners != null &&
				artifactListeners.Count > 0) {
				
				foreach (IArtifactListener artifactListener in artifactListeners) {
					foreach (ArtifactFactorDescription theArtifactFactor in artifactFactors) {
						switch (theArtifactFactor.FactorType) {
						case ArtifactType.ALL_DAMAGE:
							artifactListener.IncreaseAllDamage (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.BOSS_HP:
							artifactListener.IncreaseBossHPFactor (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.PLAYER_CRITICAL_CHANCE:
							artifactListener.IncreasePlayerCriticalChance (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.PLAYER_CRITICAL_HIT:
							artifactListener.IncreasePlayerCriticalHit (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CLON_SKILL_COOL_DOWN:
							artifactListener.IncreaseClonSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CLON_SKILL_DURATION:
							artifactListener.IncreaseClonSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CRITICAL_HIT_SKILL_COOL_DOWN:
							artifactListener.IncreaseCriticalHitSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CRITICAL_HIT_SKILL_DURATION:
							artifactListener.IncreaseCriticalHitSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.BATTLE_CRY_SKILL_COOL_DOWN:
							artifactListener.IncreaseBattleCrySkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.BATTLE_CRY_SKILL_DURATION:
							artifactListener.IncreaseBattleCrySkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.RAGE_SKILL_COOL_DOWN:
							artifactListener.IncreaseRageSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.RAGE_SKILL_DURATION:
							artifactListener.IncreaseRageSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.GOLDEN_TIME_SKILL_COOL_DOWN:
							artifactListener.IncreaseGoldenTimeSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.GOLDEN_TIME_SKILL_DURATION:
							artifactListener.IncreaseGoldenTimeSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.MEGA_HIT_SKILL_COOL_DOWN:
							artifactListener.IncreaseMegaHitSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.MINI_HEROE_REVIVE_TIME:
							artifactListener.IncreaseMiniHeroeReviveTime (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CHANCE_OF_TEN_TIMES_GOLD:
							artifactListener.IncreaseChanceOfTenTimesGold (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.AMULET_BONUS:
							artifactListener.IncreaseChanceOfDropAmulet(theArtifactFactor.FactorValue);
							break;
						case ArtifactType.ENEMY_COUNT:
							artifactListener.IncreaseSubStageCount(theArtifactFactor.FactorValue);
							break;
						case ArtifactType.UPGRADE_COST:
							artifactListener.IncreaseDiscount(theArtifactFactor.FactorValue);
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Mirrors AddFactors with the matching Decrease calls. It undoes an earlier add exactly
		/// only if artifactFactors still holds the values that were added.
		/// </summary>
		private void RemoveFactors(){
			
			if (artifactListeners != null &&
			    artifactListeners.Count > 0) {
				
				foreach (IArtifactListener artifactListener in artifactListeners) {
					foreach (ArtifactFactorDescription theArtifactFactor in artifactFactors) {
						switch (theArtifactFactor.FactorType) {
						case ArtifactType.ALL_DAMAGE:
							artifactListener.DecreaseAllDamage (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.BOSS_HP:
							artifactListener.DecreaseBossHPFactor (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.PLAYER_CRITICAL_CHANCE:
							artifactListener.DecreasePlayerCriticalChance (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.PLAYER_CRITICAL_HIT:
							artifactListener.DecreasePlayerCriticalHit (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CLON_SKILL_COOL_DOWN:
							artifactListener.DecreaseClonSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CLON_SKILL_DURATION:
							artifactListener.DecreaseClonSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CRITICAL_HIT_SKILL_COOL_DOWN:
							artifactListener.DecreaseCriticalHitSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CRITICAL_HIT_SKILL_DURATION:
							artifactListener.DecreaseCriticalHitSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.BATTLE_CRY_SKILL_COOL_DOWN:
							artifactListener.DecreaseBattleCrySkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.BATTLE_CRY_SKILL_DURATION:
							artifactListener.DecreaseBattleCrySkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.RAGE_SKILL_COOL_DOWN:
							artifactListener.DecreaseRageSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.RAGE_SKILL_DURATION:
							artifactListener.DecreaseRageSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.GOLDEN_TIME_SKILL_COOL_DOWN:
							artifactListener.DecreaseGoldenTimeSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.GOLDEN_TIME_SKILL_DURATION:
							artifactListener.DecreaseGoldenTimeSkillDuration (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.MEGA_HIT_SKILL_COOL_DOWN:
							artifactListener.DecreaseMegaHitSkillCoolDown (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.MINI_HEROE_REVIVE_TIME:
							artifactListener.DecreaseMiniHeroeReviveTime (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.CHANCE_OF_TEN_TIMES_GOLD:
							artifactListener.DecreaseChanceOfTenTimesGold (theArtifactFactor.FactorValue);
							break;
						case ArtifactType.AMULET_BONUS:
							artifactListener.DecreaseChanceOfDropAmulet(theArtifactFactor.FactorValue);
							break;
						case ArtifactType.ENEMY_COUNT:
							artifactListener.DecreaseSubStageCount(theArtifactFactor.FactorValue);
							break;
						case ArtifactType.UPGRADE_COST:
							artifactListener.DecreaseDiscount(theArtifactFactor.FactorValue);
							break;
						}
					}
				}
			}			
		}
		
		/// <summary>
		/// Public entry to AddFactors; with no listeners registered it does nothing.
		/// </summary>
		public void BroadCastAllFactors(){
			AddFactors();
		}

		/// <summary>
		/// True as soon as any factor is of the UPGRADE_COST kind; an empty list gives false.
		/// </summary>
		public bool IsDiscountArtifact(){
			foreach (ArtifactFactorDescription theArtifactFactor in artifactFactors){
				if(theArtifactFactor.FactorType == ArtifactType.UPGRADE_COST){
					return true;
				}
			}

			return false;
		}		

		public double GetArtifactSellCost(){
			return Calculator.GetArtifactSellCost(artifactModel.artifactId, artifactModel.artifactLevel);
		}

		/// <summary>
		/// At level 1 or below this is just the base cost. Above that, the undiscounted Calculator
		/// cost for the current level is added: at level 3, base cost plus the cost for level 3.
		/// </summary>
		public double GetArtifactSellValue(){
			
			if (artifactModel.artifactLevel <= 1) {
				return ArtifactBaseCost;
			} else {
				return ArtifactBaseCost + Calculator.ArtifactNextLevelCost (artifactModel.artifactId, artifactModel.artifactLevel);
			}
		}

		/// <summary>
		/// Factors are removed while they still hold the old level's values. The stored factor
		/// values and next-level cost are not recalculated, so they stay at the old level's numbers
		/// until something recomputes them.
		/// </summary>
		public void ResetArtifact(){
			RemoveFactors ();
			artifactModel.artifactUnlocked = false;
			artifactModel.artifactLevel = 1;
			SaveArtifact ();
		}
		
		#region implemented abstract methods
		
		/// <summary>
		/// As a listener the artifact ignores every effect except discount, whose handlers are
		/// below.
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
		
		public void IncreasePlayerCriticalChance (double factor)
		{
		}
		
		public void DecreasePlayerCriticalChance (double factor)
		{
		}
		
		public void IncreasePlayerCriticalHit (double factor)
		{
		}
		
		public void DecreasePlayerCriticalHit (double factor)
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
		
		/// <summary>
		/// Values add up: 0.1 then 0.05 gives 0.15. The next-level cost is recomputed at once, so
		/// from level 1 up it is scaled by 1.15.
		/// </summary>
		public void IncreaseDiscount (double factor)
		{	
			discountFactor += factor;

			CalculateNextLevelCost();
		}
		
		public void DecreaseDiscount (double factor)
		{
			// Example: 0.1 minus 0.15 would be -0.05, and the check below clamps it to 0.
			discountFactor -= factor;

			if(discountFactor <= 0){
				discountFactor = 0;
			}

			CalculateNextLevelCost();
		}

		#endregion

		#region IComparable implementation


		/// <summary>
		/// Sorts in descending buy order: an artifact with order 5 compared to one with order 2
		/// returns -1, so List.Sort puts it first. An argument that is not an Artifact throws
		/// InvalidCastException.
		/// </summary>
		public int CompareTo (object obj)
		{
			Artifact checkArtifact = (Artifact)obj;
			
			if(ArtifactBuyedOrder < checkArtifact.ArtifactBuyedOrder)
				return 1;

			if(ArtifactBuyedOrder > checkArtifact.ArtifactBuyedOrder)
				return -1;
			
			return 0;
		}

		#endregion		
	}
}
