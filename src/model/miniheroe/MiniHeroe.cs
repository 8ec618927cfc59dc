using System;
using UnityEngine;
using System.Collections.Generic;
using com.garlator.model.skill.miniheroe;
using com.garlator.model.item.miniheroe;
using com.garlator.model.manager;
using com.garlator.model.player;
using com.garlator.storage;


namespace com.garlator.model.miniheroe
{
	// The root com.garlator.MiniHeroeItem would otherwise hide the item class for this namespace.
	using MiniHeroeItem = com.garlator.model.item.miniheroe.MiniHeroeItem;

	/// <summary>
	/// Scene component for one hired mini hero. It loads its record by miniHeroeId, levels up,
	/// evolves, dies and revives, attacks every AttackRate seconds and tells its listeners about
	/// damage, skill factors and state changes.
	/// </summary>
	public class MiniHeroe : MonoBehaviour, IArtifactListener, IPausable
	{
		public int miniHeroeId;
		MiniHeroeModel miniHeroeModel;

		/// <summary>
		/// Base damage of the current level, before skill, item, artifact and weapon factors.
		/// </summary>
		[SerializeField]
		double baseDamage;
		double nextLevelBaseDamage;
		double nextLevelCost;
		int levelMultiplier = 1;

		MiniHeroeState state;
		float offLineTimeInternal;

		List<MiniHeroeSkill> skills;
		List<IMiniHeroeListener> miniHeroeListeners;

		bool paused;
		float attackTimer;

		bool canTakeDamage = true;
		bool itemShieldActive;

		MiniHeroeItem equippedItem;
		MiniHeroeItem previousItem;
		bool previousItemKnown;

		double attackRateFactor;
		double artifactAllDamageFactor;
		double discountFactor;

		MinHeroeInfoPanel infoPanelScript;

		public MiniHeroeWeapon weapon;
		public Sprite heroeSprite;

		/// <summary>
		/// Skill sprites by position in Skills (the seven slots, then the evolve skill).
		/// </summary>
		public Sprite[] skillsUnlockedSprites;
		public Sprite[] skillsLockedSprites;

		public GameObject spawnVFX;
		public GameObject dieVFX;
		public GameObject deadVFX;
		public GameObject evolveVFX;
		public GameObject levelUpVFX;

		#region YOUR CODE

		public MiniHeroe ()
		{
		}

		/// <summary>
		/// Unevolved heroes stop at level 1000, where the evolve skill unlocks; evolved heroes go
		/// on to 2000.
		/// </summary>
		static int MINI_HEROE_MAX_LEVEL = MiniHeroeSkillHelper.LEVEL_1000;
		static int MINI_HEROE_EVOLVED_MAX_LEVEL = MiniHeroeSkillHelper.LEVEL_2000;

		/// <summary>
		/// Slot skills 0 to 6 come from MiniHeroeHelper; the evolve skill is added after them.
		/// </summary>
		static int MINI_HEROE_SKILL_SLOTS = 7;

		/// <summary>
		/// Diamonds asked per started hour of revive time left.
		/// </summary>
		static double REVIVE_COST_PER_HOUR = 10;

		static float SECONDS_PER_HOUR = 3600f;

		/// <summary>
		/// Order matters: the model must be loaded before the skills and items are built from it,
		/// and the costs and damage are computed last.
		/// </summary>
		public void Init ()
		{
			LoadMiniHeroe ();
			paused = false;
			attackTimer = 0;
			canTakeDamage = true;
			levelMultiplier = 1;
			CreateMiniHeroeSkills ();
			LoadEquippedItem ();
			Compute ();
		}

		void Start ()
		{
		}

		/// <summary>
		/// A dead hero counts its revive time down (faster with a regen item) and revives at zero;
		/// a living hero attacks each time AttackRate seconds have passed. Nothing runs while
		/// paused or locked.
		/// </summary>
		void Update ()
		{
			if (paused || miniHeroeModel == null || !miniHeroeModel.unlocked) {
				return;
			}
			if (state == MiniHeroeState.DEATH) {
				offLineTimeInternal -= Time.deltaTime * (float)(1 + GetItemFactor (MiniHeroeItem.MiniHeroeItemFactorType.REGEN_RATE));
				if (offLineTimeInternal <= 0) {
					Revive ();
				}
				return;
			}
			attackTimer += Time.deltaTime;
			if (attackTimer >= AttackRate) {
				attackTimer -= (float)AttackRate;
				Attack ();
			}
		}

		/// <summary>
		/// One hit: the hero's damage with the team factors, reported to every listener.
		/// </summary>
		void Attack ()
		{
			BroadCastApplyHeroeDamage (GetDamageForShop ());
		}

		public void LoadMiniHeroe ()
		{
			// This replaces the model object, so any unsaved changes to the previous one are lost.
			miniHeroeModel = StorageManager.Instance.DaoManager.MiniHeroeDao.LoadMiniHeroeById (miniHeroeId);
			state = ParseState (miniHeroeModel.state);
			offLineTimeInternal = miniHeroeModel.offLineTime;
		}

		/// <summary>
		/// Writes state, revive time left and the skills' unlocked and active flags into the model
		/// before storing it. Items are saved by MiniHeroeItemLoader.
		/// </summary>
		public void SaveMiniHeroe ()
		{
			miniHeroeModel.state = state.ToString ();
			miniHeroeModel.offLineTime = offLineTimeInternal;
			miniHeroeModel.damage = baseDamage;
			List<MiniHeroeSkillModel> skillModels = new List<MiniHeroeSkillModel> ();
			if (skills != null) {
				for (int i = 0; i < skills.Count; i++) {
					skillModels.Add (new MiniHeroeSkillModel (skills [i].SkillId, skills [i].IsUnlocked, skills [i].SkillActive));
				}
			}
			miniHeroeModel.skills = skillModels;
			StorageManager.Instance.DaoManager.MiniHeroeDao.Update (miniHeroeModel);
		}

		/// <summary>
		/// A locked hero is always LOCKED.
		/// </summary>
		MiniHeroeState ParseState (string theState)
		{
			if (!miniHeroeModel.unlocked) {
				return MiniHeroeState.LOCKED;
			}
			return (MiniHeroeState)Enum.Parse (typeof (MiniHeroeState), theState);
		}

		/// <summary>
		/// Sets how many levels the next purchase buys and recomputes its cost and damage.
		/// </summary>
		public void SetLevelMultiplier (int theMultiplier)
		{
			levelMultiplier = theMultiplier < 1 ? 1 : theMultiplier;
			Compute ();
		}

		void Compute ()
		{
			ComputeLevelCost ();
			ComputeDamage ();
		}

		/// <summary>
		/// While locked the next purchase is the hire, so it costs BaseCost.
		/// </summary>
		void ComputeLevelCost ()
		{
			if (!miniHeroeModel.unlocked) {
				nextLevelCost = miniHeroeModel.baseCost;
			} else {
				nextLevelCost = ComputeCostForNextLevels (levelMultiplier);
			}
		}

		/// <summary>
		/// Sums the cost of each of the next levels up to the level cap, scaled by
		/// (1 + discount). At the cap the result is 0.
		/// </summary>
		public double ComputeCostForNextLevels (int levels)
		{
			double cost = 0;
			int maxLevel = GetMaxLevel ();
			for (int i = miniHeroeModel.level + 1; i <= miniHeroeModel.level + levels && i <= maxLevel; i++) {
				cost += GetLevelCost (i);
			}
			return cost * (1 + discountFactor);
		}

		double GetLevelCost (int level)
		{
			if (miniHeroeModel.evolved) {
				return Calculator.MiniHeroeEvolvedLevelCost (miniHeroeModel.baseCost, level);
			}
			return Calculator.MiniHeroeLevelCost (miniHeroeModel.baseCost, level);
		}

		/// <summary>
		/// Evolving buys the first evolved level, so it costs that level's evolved price.
		/// </summary>
		public double ComputeEvolutionCost ()
		{
			return Calculator.MiniHeroeEvolvedLevelCost (miniHeroeModel.baseCost, MINI_HEROE_MAX_LEVEL + 1) * (1 + discountFactor);
		}

		/// <summary>
		/// A locked hero does no damage; its next-level damage is what hiring gives.
		/// </summary>
		void ComputeDamage ()
		{
			if (!miniHeroeModel.unlocked) {
				baseDamage = 0;
				nextLevelBaseDamage = GetBaseDamage (Math.Max (miniHeroeModel.level, 1));
				return;
			}
			baseDamage = GetBaseDamage (miniHeroeModel.level);
			nextLevelBaseDamage = GetBaseDamage (Math.Min (miniHeroeModel.level + levelMultiplier, GetMaxLevel ()));
		}

		double GetBaseDamage (int level)
		{
			if (miniHeroeModel.evolved) {
				return Calculator.MiniHeroeEvolvedBaseDamage (miniHeroeModel.evolvedBaseCost, level, miniHeroeId);
			}
			return Calculator.MiniHeroeBaseDamage (miniHeroeModel.baseCost, level, miniHeroeId);
		}

		int GetMaxLevel ()
		{
			return miniHeroeModel.evolved ? MINI_HEROE_EVOLVED_MAX_LEVEL : MINI_HEROE_MAX_LEVEL;
		}

		#region STATE METHODS

		/// <summary>
		/// Marks the hero as hired. Hiring buys level 1, so a lower level is raised to 1. Calling
		/// it again on a hired hero changes nothing; a dead hero stays dead.
		/// </summary>
		public void UnlockMiniHeroe ()
		{
			miniHeroeModel.unlocked = true;
			if (miniHeroeModel.level < 1) {
				miniHeroeModel.level = 1;
			}
			if (state == MiniHeroeState.LOCKED) {
				state = MiniHeroeState.NORMAL;
			}
			Compute ();
			RefreshInfoPanel ();
		}

		/// <summary>
		/// Adds levels up to the cap (1000, or 2000 once evolved). Skills whose unlock level is
		/// reached are unlocked and reported. Payment is the caller's job.
		/// </summary>
		public void LevelUp (int levels)
		{
			if (!miniHeroeModel.unlocked || levels <= 0 || IsAtMaxLevel ()) {
				return;
			}
			miniHeroeModel.level = Math.Min (miniHeroeModel.level + levels, GetMaxLevel ());
			Compute ();
			CheckUnlockedSkills ();
			ShowVFX (levelUpVFX);
			BroadCastDPSDamage ();
			RefreshInfoPanel ();
		}

		/// <summary>
		/// Only at the unevolved cap. The active skills' factors are taken back, the slot skills
		/// are reset to their evolved unlock levels and the evolve skill becomes active. The hero
		/// moves to the first evolved level. Payment is the caller's job.
		/// </summary>
		public void Evolve ()
		{
			if (!miniHeroeModel.unlocked || miniHeroeModel.evolved || !IsAtMaxLevel ()) {
				return;
			}
			if (!IsDead ()) {
				BroadCastRemoveSkillFactors ();
			}
			miniHeroeModel.evolved = true;
			miniHeroeModel.level = MINI_HEROE_MAX_LEVEL + 1;
			for (int i = 0; i < skills.Count; i++) {
				if (skills [i].IsEvolveSkill ()) {
					skills [i].IsUnlocked = true;
					skills [i].SkillActive = true;
				} else {
					skills [i].ResetSkill ();
				}
			}
			ComputeSkillCosts ();
			Compute ();
			CheckUnlockedSkills ();
			ShowVFX (evolveVFX);
			BroadCastEvolved ();
			BroadCastDPSDamage ();
			RefreshInfoPanel ();
		}

		/// <summary>
		/// Kills a living hired hero: its skill factors are taken back and it revives after
		/// reviveSeconds (counted down in Update, or by UpdateOffLineTime).
		/// </summary>
		public void KillMiniHeroe (float reviveSeconds)
		{
			if (!miniHeroeModel.unlocked || state == MiniHeroeState.DEATH) {
				return;
			}
			// The state changes first, so listeners that recount living heroes leave this one out.
			state = MiniHeroeState.DEATH;
			offLineTimeInternal = Math.Max (reviveSeconds, 0f);
			miniHeroeModel.offLineTime = offLineTimeInternal;
			BroadCastRemoveSkillFactors ();
			PlayDieVFX (true);
			BroadCastHeroeDefeated ();
			RefreshInfoPanel ();
		}

		/// <summary>
		/// Brings a dead hero back and gives its skill factors again. Payment, if any, is the
		/// caller's job.
		/// </summary>
		public void Revive ()
		{
			if (state != MiniHeroeState.DEATH) {
				return;
			}
			state = MiniHeroeState.NORMAL;
			offLineTimeInternal = 0;
			miniHeroeModel.offLineTime = 0;
			attackTimer = 0;
			if (deadVFX != null) {
				deadVFX.SetActive (false);
			}
			PlaySpawnVFX ();
			BroadCastAddSkillFactors ();
			BroadCastHeroeRevived ();
			RefreshInfoPanel ();
		}

		/// <summary>
		/// Takes time spent away off the revive countdown (faster with a regen item). A hero whose
		/// countdown reaches zero is revived, and OffLineTimeInternal then reads 0.
		/// </summary>
		public void UpdateOffLineTime (float elapsedTime)
		{
			if (state != MiniHeroeState.DEATH) {
				return;
			}
			offLineTimeInternal -= elapsedTime * (float)(1 + GetItemFactor (MiniHeroeItem.MiniHeroeItemFactorType.REGEN_RATE));
			if (offLineTimeInternal <= 0) {
				Revive ();
			}
		}

		/// <summary>
		/// Back to locked at level 0, as seeded, not evolved, with fresh skills. The factors of its active
		/// skills are taken back first. Nothing is saved until SaveMiniHeroe is called.
		/// </summary>
		public void RestartMiniHeroe ()
		{
			if (miniHeroeModel.unlocked && state != MiniHeroeState.DEATH) {
				BroadCastRemoveSkillFactors ();
			}
			miniHeroeModel.level = 0;
			miniHeroeModel.unlocked = false;
			miniHeroeModel.evolved = false;
			state = MiniHeroeState.LOCKED;
			offLineTimeInternal = 0;
			miniHeroeModel.offLineTime = 0;
			attackTimer = 0;
			canTakeDamage = true;
			CreateMiniHeroeSkills ();
			Compute ();
			if (deadVFX != null) {
				deadVFX.SetActive (false);
			}
			RefreshInfoPanel ();
		}

		/// <summary>
		/// Diamonds to revive now: REVIVE_COST_PER_HOUR for each started hour left. A living hero
		/// costs nothing.
		/// </summary>
		public double GetReviveCost ()
		{
			if (state != MiniHeroeState.DEATH || offLineTimeInternal <= 0) {
				return 0;
			}
			return Math.Ceiling (offLineTimeInternal / SECONDS_PER_HOUR) * REVIVE_COST_PER_HOUR;
		}

		public void IncreaseAttackRate (double factor)
		{
			attackRateFactor += factor;
		}

		/// <summary>
		/// Takes no factor: the attack-rate boost ends as a whole.
		/// </summary>
		public void DecreaseAttackRate ()
		{
			attackRateFactor = 0;
		}

		#endregion

		#region VFX METHODS

		/// <summary>
		/// Restarts the animation cycle: the attack timer starts over and the dead look follows the
		/// state.
		/// </summary>
		public void AnimateMiniHeroe ()
		{
			attackTimer = 0;
			if (deadVFX != null) {
				deadVFX.SetActive (IsDead ());
			}
		}

		public void PlaySpawnVFX ()
		{
			ShowVFX (spawnVFX);
		}

		/// <summary>
		/// Shows the dead look; showVFX also plays the death effect (false for a hero restored
		/// already dead).
		/// </summary>
		public void PlayDieVFX (bool showVFX)
		{
			if (showVFX) {
				ShowVFX (dieVFX);
			}
			if (deadVFX != null) {
				deadVFX.SetActive (true);
			}
		}

		/// <summary>
		/// Switching the effect off and on again restarts it.
		/// </summary>
		void ShowVFX (GameObject theVFX)
		{
			if (theVFX != null) {
				theVFX.SetActive (false);
				theVFX.SetActive (true);
			}
		}

		#endregion

		#region SKILL METHODS

		/// <summary>
		/// Buys an unlocked, inactive slot skill with coins. The skill's factor is given at once
		/// to a living hero (a dead one gives it when revived). Returns null when nothing was
		/// bought; the evolve skill is never bought here.
		/// </summary>
		public MiniHeroeSkill BuySkill (int skillId)
		{
			MiniHeroeSkill theSkill = FindSkillById (skillId);
			if (theSkill == null || !theSkill.IsUnlocked || theSkill.SkillActive || theSkill.IsEvolveSkill ()) {
				return null;
			}
			if (Player.instance == null || Player.instance.Coins < theSkill.SkillCost) {
				return null;
			}
			Player.instance.RemoveCoins (theSkill.SkillCost);
			theSkill.SkillActive = true;
			if (!IsDead ()) {
				BroadCastSkillFactor (theSkill, true);
			}
			BroadCastSkillActive (skillId);
			RefreshInfoPanel ();
			return theSkill;
		}

		public MiniHeroeSkill FindSkillById (int skillId)
		{
			MiniHeroeSkill theSkill = null;
			if (skills != null) {
				for (int i = 0; i < skills.Count && theSkill == null; i++) {
					if (skills [i].SkillId == skillId) {
						theSkill = skills [i];
					}
				}
			}
			return theSkill;
		}

		/// <summary>
		/// Builds the seven slot skills for the current level and evolution, then the evolve
		/// skill, and restores the active flags saved in the model.
		/// </summary>
		void CreateMiniHeroeSkills ()
		{
			skills = new List<MiniHeroeSkill> ();
			for (int slot = 0; slot < MINI_HEROE_SKILL_SLOTS; slot++) {
				MiniHeroeSkill theSkill = MiniHeroeHelper.CreateMiniHeroeSkill (miniHeroeId, slot, miniHeroeModel.level, miniHeroeModel.evolved, miniHeroeModel.unlocked);
				if (theSkill != null) {
					skills.Add (theSkill);
				}
			}
			MiniHeroeSkill evolveSkill = MiniHeroeHelper.CreateEvolveSkill (miniHeroeModel.level);
			skills.Add (evolveSkill);

			if (miniHeroeModel.unlocked) {
				for (int i = 0; i < miniHeroeModel.skills.Count; i++) {
					MiniHeroeSkill theSkill = FindSkillById (miniHeroeModel.skills [i].skillId);
					if (theSkill != null && theSkill.IsUnlocked) {
						theSkill.SkillActive = miniHeroeModel.skills [i].skillActive;
					}
				}
			}
			if (miniHeroeModel.evolved) {
				evolveSkill.IsUnlocked = true;
				evolveSkill.SkillActive = true;
			}
			SetMiniHeroeSkillSprites ();
			ComputeSkillCosts ();
		}

		/// <summary>
		/// Unlocks every skill whose unlock level is reached and tells the listeners.
		/// </summary>
		void CheckUnlockedSkills ()
		{
			for (int i = 0; i < skills.Count; i++) {
				if (!skills [i].IsUnlocked && miniHeroeModel.level >= skills [i].UnlockedAtLevel) {
					skills [i].IsUnlocked = true;
					BroadCastSkillUnlocked (skills [i].SkillId);
				}
			}
		}

		/// <summary>
		/// Each skill costs five times the level price at its unlock level (the evolved curve once
		/// evolved), scaled by (1 + discount).
		/// </summary>
		void ComputeSkillCosts ()
		{
			for (int i = 0; i < skills.Count; i++) {
				skills [i].SkillCost = GetSkillCost (skills [i]);
			}
		}

		public double GetSkillCost (int skillId)
		{
			MiniHeroeSkill theSkill = FindSkillById (skillId);
			if (theSkill == null) {
				// An unknown skill can never be afforded.
				return Calculator.MINI_HEROE_MAX_LEVEL_COST;
			}
			return theSkill.SkillCost;
		}

		public double GetSkillCost (MiniHeroeSkill skill)
		{
			double skillCost;
			if (miniHeroeModel.evolved) {
				skillCost = Calculator.MiniHeroeEvolvedSkillCost (miniHeroeModel.baseCost, skill.UnlockedAtLevel);
			} else {
				skillCost = Calculator.MiniHeroeSkillCost (miniHeroeModel.baseCost, skill.UnlockedAtLevel);
			}
			return skillCost * (1 + discountFactor);
		}

		public List<MiniHeroeSkill> Skills { 
			get {
				return skills;
			}
		}

		public bool HasAllSkillsActive ()
		{
			var allActive = true;
			for (int i = 0; i < skills.Count && allActive; i++) {
				allActive = skills [i].SkillActive;
			}
			return allActive;
		}

		/// <summary>
		/// True when a slot skill is unlocked, inactive and affordable.
		/// </summary>
		public bool HasSkillsToBuy ()
		{
			var skillToBuy = false;
			if (Player.instance != null) {
				for (int i = 0; i < skills.Count && !skillToBuy; i++) {
					skillToBuy = skills [i].IsUnlocked && !skills [i].SkillActive && !skills [i].IsEvolveSkill () && Player.instance.Coins >= skills [i].SkillCost;
				}
			}
			return skillToBuy;
		}

		void SetMiniHeroeSkillSprites ()
		{
			for (int i = 0; i < skills.Count; i++) {
				if (skillsUnlockedSprites != null && i < skillsUnlockedSprites.Length) {
					skills [i].SkillUnlockedSprite = skillsUnlockedSprites [i];
				}
				if (skillsLockedSprites != null && i < skillsLockedSprites.Length) {
					skills [i].SkillLockedSprite = skillsLockedSprites [i];
				}
			}
		}

		/// <summary>
		/// Sum of the hero's active skill factors of one type.
		/// </summary>
		double GetSkillFactor (MiniHeroeSkill.MiniHeroeSkillType theType)
		{
			double factor = 0;
			if (skills != null) {
				for (int i = 0; i < skills.Count; i++) {
					if (skills [i].SkillActive && skills [i].SkillType == theType) {
						factor += skills [i].SkillFactor;
					}
				}
			}
			return factor;
		}

		public double SkillAllDamageFactor {
			get {
				return GetSkillFactor (MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE);
			}
		}

		#endregion

		#region ITEM METHODS

		/// <summary>
		/// The hero's items, locked first, read fresh from MiniHeroeItemLoader.
		/// </summary>
		public List<MiniHeroeItem> Items {
			get {
				if (MiniHeroeItemLoader.Instance == null) {
					return new List<MiniHeroeItem> ();
				}
				return MiniHeroeItemLoader.Instance.GetItems (miniHeroeId);
			}
		}

		public MiniHeroeItem FindItemById (int itemId)
		{
			if (MiniHeroeItemLoader.Instance == null) {
				return null;
			}
			return MiniHeroeItemLoader.Instance.GetItem (miniHeroeId, itemId);
		}

		/// <summary>
		/// A hero wears one item at a time; the first unlocked item marked equipped is kept and
		/// any other is taken off.
		/// </summary>
		void LoadEquippedItem ()
		{
			equippedItem = null;
			previousItem = null;
			previousItemKnown = false;
			List<MiniHeroeItem> items = Items;
			for (int i = 0; i < items.Count; i++) {
				if (items [i].IsEquipped) {
					if (equippedItem == null && items [i].IsUnlocked) {
						equippedItem = items [i];
					} else {
						items [i].IsEquipped = false;
					}
				}
			}
			itemShieldActive = equippedItem != null && equippedItem.IsShieldItem ();
		}

		/// <summary>
		/// Wears an unlocked item in place of the current one, which becomes the previous item.
		/// Equipping the worn item again only refreshes its effect (after an upgrade).
		/// </summary>
		public void EquipItem (MiniHeroeItem theItem)
		{
			if (theItem == null || !theItem.IsUnlocked) {
				return;
			}
			if (equippedItem != theItem) {
				if (equippedItem != null) {
					equippedItem.IsEquipped = false;
				}
				previousItem = equippedItem;
				previousItemKnown = true;
				equippedItem = theItem;
			}
			theItem.IsEquipped = true;
			OnEquippedItemChanged ();
		}

		/// <summary>
		/// Wears the unlocked item of that factor type with the highest factor. With none, the
		/// current item stays.
		/// </summary>
		public void EquipItem (MiniHeroeItem.MiniHeroeItemFactorType theType)
		{
			MiniHeroeItem bestItem = null;
			List<MiniHeroeItem> items = Items;
			for (int i = 0; i < items.Count; i++) {
				if (items [i].IsUnlocked && items [i].MiniheroeItemFactorType == theType &&
				    (bestItem == null || items [i].MiniheroeItemFactor > bestItem.MiniheroeItemFactor)) {
					bestItem = items [i];
				}
			}
			if (bestItem != null) {
				EquipItem (bestItem);
			}
		}

		/// <summary>
		/// Goes back to what was worn before the last change (nothing, if nothing was worn).
		/// </summary>
		public void EquipPreviousItem ()
		{
			if (!previousItemKnown) {
				return;
			}
			if (previousItem != null && previousItem.IsUnlocked) {
				EquipItem (previousItem);
			} else if (equippedItem != null) {
				RemoveEquippedItem (equippedItem);
			}
		}

		public void RemoveEquippedItem (MiniHeroeItem theItem)
		{
			if (theItem == null) {
				return;
			}
			theItem.IsEquipped = false;
			if (equippedItem == theItem) {
				previousItem = theItem;
				previousItemKnown = true;
				equippedItem = null;
			}
			OnEquippedItemChanged ();
		}

		void OnEquippedItemChanged ()
		{
			itemShieldActive = equippedItem != null && equippedItem.IsShieldItem ();
			BroadCastDPSDamage ();
			RefreshInfoPanel ();
		}

		/// <summary>
		/// The worn item's factor when it is of that type, else 0. Read live, so upgrades count at
		/// once.
		/// </summary>
		double GetItemFactor (MiniHeroeItem.MiniHeroeItemFactorType theType)
		{
			if (equippedItem != null && equippedItem.IsEquipped && equippedItem.MiniheroeItemFactorType == theType) {
				return equippedItem.MiniheroeItemFactor;
			}
			return 0;
		}

		public bool IsWearingAnyItem ()
		{
			return equippedItem != null;
		}

		/// <summary>
		/// A hero without items counts as having all of them unlocked.
		/// </summary>
		public bool HasAllItemsUnlocked ()
		{
			List<MiniHeroeItem> items = Items;
			for (int i = 0; i < items.Count; i++) {
				if (!items [i].IsUnlocked) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The first locked item's id, or -1 when all are unlocked.
		/// </summary>
		public int GetLockedItemId ()
		{
			List<MiniHeroeItem> items = Items;
			for (int i = 0; i < items.Count; i++) {
				if (!items [i].IsUnlocked) {
					return items [i].MiniheroeItemId;
				}
			}
			return -1;
		}

		#endregion

		public bool IsUnlocked ()
		{
			return miniHeroeModel.unlocked;
		}

		public bool IsEvolved ()
		{
			return miniHeroeModel.evolved;
		}

		public bool IsDead ()
		{
			return state == MiniHeroeState.DEATH;
		}

		public bool IsAtMaxLevel ()
		{
			return miniHeroeModel.level >= GetMaxLevel ();
		}

		public bool HasWeaponActive ()
		{
			return weapon != null && weapon.IsUnlocked ();
		}

		/// <summary>
		/// The legacy fixed shop hands the hero its row; the row is redrawn now and after each
		/// change of the hero.
		/// </summary>
		public void SetInfoPanelScript (MinHeroeInfoPanel theInfoPanelScript)
		{
			infoPanelScript = theInfoPanelScript;
			RefreshInfoPanel ();
		}

		void RefreshInfoPanel ()
		{
			if (infoPanelScript != null) {
				infoPanelScript.Data = this;
				infoPanelScript.RefreshCellView ();
			}
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Own damage factor: DPS skills, a damage item and artifacts add to 1.
		/// </summary>
		double GetDamageFactor ()
		{
			return 1 + GetSkillFactor (MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND) + GetItemFactor (MiniHeroeItem.MiniHeroeItemFactorType.DAMAGE) + artifactAllDamageFactor;
		}

		/// <summary>
		/// The weapon adds its damage as a fraction of the base damage (0.5 gives +50%).
		/// </summary>
		double GetWeaponFactor ()
		{
			return HasWeaponActive () ? weapon.GetDamage () : 0;
		}

		static double CapDamage (double damage)
		{
			if (double.IsNaN (damage) || damage > Calculator.MINI_HEROE_MAX_BASE_DAMAGE) {
				return Calculator.MINI_HEROE_MAX_BASE_DAMAGE;
			}
			return damage;
		}

		/// <summary>
		/// Damage of one hit, weapon included, before the team factors. A locked hero does 0.
		/// </summary>
		public double GetDamage ()
		{
			return CapDamage (baseDamage * (GetDamageFactor () + GetWeaponFactor ()));
		}

		/// <summary>
		/// GetDamage with the team's all-damage factors, as MiniHeroesManager counts its shop
		/// total.
		/// </summary>
		public double GetDamageForShop ()
		{
			double damage = GetDamage ();
			if (MiniHeroesManager.Instance != null) {
				damage *= (1 + MiniHeroesManager.Instance.AllDamageFactor) * (1 + MiniHeroesManager.Instance.ItemAllDamageFactor);
			}
			return CapDamage (damage);
		}

		/// <summary>
		/// Damage after the next purchase (LevelMultiplier levels, up to the cap).
		/// </summary>
		public double GetNextLevelDamage ()
		{
			return CapDamage (nextLevelBaseDamage * (GetDamageFactor () + GetWeaponFactor ()));
		}

		public double GetWeaponDamage ()
		{
			return CapDamage (baseDamage * GetWeaponFactor ());
		}

		public int MiniHeroeId {
			get {
				return miniHeroeId;
			}
		}

		/// <summary>
		/// Language key of the name.
		/// </summary>
		public string MiniHeroeName {
			get {
				return miniHeroeModel.miniHeroeName;
			}
		}

		/// <summary>
		/// Language key of the description.
		/// </summary>
		public string MiniHeroeDescription {
			get {
				return miniHeroeModel.miniHeroeDescription;
			}
		}

		public int Level {
			get {
				return miniHeroeModel.level;
			}
		}

		public MiniHeroeState State {
			get {
				return state;
			}
		}

		public enum MiniHeroeState
		{
			LOCKED,
			NORMAL,
			DEATH
		}

		public bool Evolved {
			get {
				return miniHeroeModel.evolved;
			}
		}

		public bool Unlocked {
			get {
				return miniHeroeModel.unlocked;
			}
		}

		public int LevelMultiplier {
			get {
				return levelMultiplier;
			}
		}

		/// <summary>
		/// The hire price.
		/// </summary>
		public double BaseCost {
			get {
				return miniHeroeModel.baseCost;
			}
		}

		/// <summary>
		/// Price of the next purchase at the current multiplier; the hire price while locked.
		/// </summary>
		public double NextLevelCost {
			get {
				return nextLevelCost;
			}
		}

		public double CurrentDamage {
			get {
				return GetDamage ();
			}
		}

		/// <summary>
		/// Seconds between two hits. Battle cry and an attack-rate item make it shorter.
		/// </summary>
		public double AttackRate {
			get {
				return miniHeroeModel.attackRate / (1 + attackRateFactor + GetItemFactor (MiniHeroeItem.MiniHeroeItemFactorType.ATTACK_RATE));
			}
		}

		/// <summary>
		/// Revive time as stored in the model: set on death and updated on save.
		/// </summary>
		public float OffLineTime {
			get {
				return miniHeroeModel.offLineTime;
			}
		}

		/// <summary>
		/// Seconds left before a dead hero revives.
		/// </summary>
		public float OffLineTimeInternal {
			get {
				return offLineTimeInternal;
			}
		}

		/// <summary>
		/// False while a shield helper protects the hero.
		/// </summary>
		public bool CanTakeDamage {
			get {
				return canTakeDamage;
			}
			set {
				canTakeDamage = value;
			}
		}

		/// <summary>
		/// True while a shield item is worn.
		/// </summary>
		public bool ItemShieldActive {
			get {
				return itemShieldActive;
			}
			set {
				itemShieldActive = value;
			}
		}

		#endregion

		#region MINIHEROE LISTENERS METHODS

		/// <summary>
		/// Null and duplicate listeners are ignored, so each one is notified at most once per
		/// event.
		/// </summary>
		public void AddMiniHeroeListener (IMiniHeroeListener theListener)
		{
			if (theListener == null) {
				return;
			}
			if (miniHeroeListeners == null) {
				miniHeroeListeners = new List<IMiniHeroeListener> ();
			}
			if (!miniHeroeListeners.Contains (theListener)) {
				miniHeroeListeners.Add (theListener);
			}
		}

		/// <summary>
		/// Gives every active skill's factor to the listeners.
		/// </summary>
		public void BroadCastAddSkillFactors ()
		{
			if (skills != null) {
				for (int i = 0; i < skills.Count; i++) {
					if (skills [i].SkillActive) {
						BroadCastSkillFactor (skills [i], true);
					}
				}
			}
		}

		void BroadCastRemoveSkillFactors ()
		{
			if (skills != null) {
				for (int i = 0; i < skills.Count; i++) {
					if (skills [i].SkillActive) {
						BroadCastSkillFactor (skills [i], false);
					}
				}
			}
		}

		/// <summary>
		/// Each skill type goes to its own listener call; DPS skills change the hero's own damage,
		/// so the listeners are told to recount it. The evolve skill has no factor.
		/// </summary>
		void BroadCastSkillFactor (MiniHeroeSkill theSkill, bool add)
		{
			if (miniHeroeListeners == null) {
				return;
			}
			double factor = theSkill.SkillFactor;
			int size = miniHeroeListeners.Count;
			for (int i = 0; i < size; ++i) {
				IMiniHeroeListener listener = miniHeroeListeners [i];
				switch (theSkill.SkillType) {
				case MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE:
					if (add) {
						listener.IncreaseAllDamageFactor (factor);
					} else {
						listener.DecreaseAllDamageFactor (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE:
					if (add) {
						listener.IncreaseDPSToTapDamageFactor (factor);
					} else {
						listener.DecreaseDPSToTapDamageFactor (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE:
					if (add) {
						listener.IncreaseTapDamageFactor (factor);
					} else {
						listener.DecreaseTapDamageFactor (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS:
					if (add) {
						listener.IncreaseBossDamageFactor (factor);
					} else {
						listener.DecreaseBossDamageFactor (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED:
					if (add) {
						listener.IncreaseGoldFactor (factor);
					} else {
						listener.DecreaseGoldFactor (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD:
					if (add) {
						listener.IncreaseChestFactor (factor);
					} else {
						listener.DecreaseChestFactor (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE:
					if (add) {
						listener.IncreasePlayerCriticalDamage (factor);
					} else {
						listener.DecreasePlayerCriticalDamage (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE:
					if (add) {
						listener.IncreasePlayerCriticalHitChance (factor);
					} else {
						listener.DecreasePlayerCriticalHitChance (factor);
					}
					break;
				case MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND:
					listener.IncreaseDPSDamageListener ();
					break;
				}
			}
		}

		void BroadCastDPSDamage ()
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].IncreaseDPSDamageListener ();
				}
			}
		}

		void BroadCastApplyHeroeDamage (double damage)
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].ApplyHeroeDamage (damage);
				}
			}
		}

		void BroadCastHeroeDefeated ()
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].HeroeDefeated (miniHeroeId);
				}
			}
		}

		void BroadCastHeroeRevived ()
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].HeroeRevived (miniHeroeId);
				}
			}
		}

		void BroadCastSkillUnlocked (int skillId)
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].OnMiniHeroeSkillUnlocked (miniHeroeId, skillId);
				}
			}
		}

		void BroadCastSkillActive (int skillId)
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].OnMiniHeroeSkillActive (miniHeroeId, skillId);
				}
			}
		}

		void BroadCastEvolved ()
		{
			if (miniHeroeListeners != null) {
				int size = miniHeroeListeners.Count;
				for (int i = 0; i < size; ++i) {
					miniHeroeListeners [i].OnMiniHeroeEvolved (miniHeroeId);
				}
			}
		}

		#endregion

		#region PAUSE METHODS

		public void OnPauseGame ()
		{
			paused = true;
		}

		public void OnResumeGame ()
		{
			paused = false;
		}

		#endregion

		public override string ToString ()
		{
			if (miniHeroeModel != null) {
				return string.Format ("[MiniHeroe: MiniHeroeId={0}, MiniHeroeName={1}, Level={2}, State={3}, Evolved={4}, Damage={5}, NextLevelCost={6}, AttackRate={7}]",
				                      miniHeroeId, MiniHeroeName, Level, State, Evolved, GetDamage (), NextLevelCost, AttackRate);
			}
			// Used when the model is not loaded yet, for example before Init has run.
			return string.Format ("MiniHeroe{0}", miniHeroeId);
		}

		#region Artifact effect on miniheroe

		/// <summary>
		/// Artifact all-damage raises the hero's own damage.
		/// </summary>
		public void IncreaseAllDamage (double factor)
		{
			artifactAllDamageFactor += factor;
			BroadCastDPSDamage ();
		}
		
		public void DecreaseAllDamage (double factor)
		{
			artifactAllDamageFactor -= factor;
			if (artifactAllDamageFactor < 0) {
				artifactAllDamageFactor = 0;
			}
			BroadCastDPSDamage ();
		}

		public void IncreaseBossHPFactor (double factor)
		{
			// N/A
		}
		
		public void DecreaseBossHPFactor (double factor)
		{
			// N/A
		}
		
		public void IncreasePlayerCriticalChance(double factor)
		{
			// N/A: the player handles it
		}
		
		public void DecreasePlayerCriticalChance(double factor)
		{
			// N/A: the player handles it
		}
		
		public void IncreasePlayerCriticalHit(double factor)
		{
			// N/A: the player handles it
		}
		
		public void DecreasePlayerCriticalHit(double factor)
		{
			// N/A: the player handles it
		}

		public void IncreaseClonSkillCoolDown (double factor)
		{
			// N/A
		}

		public void DecreaseClonSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void IncreaseClonSkillDuration (double factor)
		{
			// N/A
		}
		
		public void DecreaseClonSkillDuration (double factor)
		{
			// N/A
		}
		
		public void IncreaseCriticalHitSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void DecreaseCriticalHitSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void IncreaseCriticalHitSkillDuration (double factor)
		{
			// N/A
		}
		
		public void DecreaseCriticalHitSkillDuration (double factor)
		{
			// N/A
		}
		
		public void IncreaseBattleCrySkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void DecreaseBattleCrySkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void IncreaseBattleCrySkillDuration (double factor)
		{
			// N/A
		}
		
		public void DecreaseBattleCrySkillDuration (double factor)
		{
			// N/A
		}
		
		public void IncreaseRageSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void DecreaseRageSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void IncreaseRageSkillDuration (double factor)
		{
			// N/A
		}
		
		public void DecreaseRageSkillDuration (double factor)
		{
			// N/A
		}
		
		public void IncreaseGoldenTimeSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void DecreaseGoldenTimeSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void IncreaseGoldenTimeSkillDuration (double factor)
		{
			// N/A
		}
		
		public void DecreaseGoldenTimeSkillDuration (double factor)
		{
			// N/A
		}
		
		public void IncreaseMegaHitSkillCoolDown (double factor)
		{
			// N/A
		}
		
		public void DecreaseMegaHitSkillCoolDown (double factor)
		{
			// N/A
		}

		public void IncreaseMiniHeroeReviveTime (double factor)
		{
			// N/A: Stage.GetReviveTime already applies it to the time handed to KillMiniHeroe
		}

		public void DecreaseMiniHeroeReviveTime (double factor)
		{
			// N/A: Stage.GetReviveTime already applies it to the time handed to KillMiniHeroe
		}
		
		public void IncreaseChanceOfTenTimesGold (double factor)
		{
			// N/A
		}
		
		public void DecreaseChanceOfTenTimesGold (double factor)
		{
			// N/A
		}
		
		public void IncreaseChanceOfDropAmulet (double factor)
		{
			// N/A
		}
		
		public void DecreaseChanceOfDropAmulet (double factor)
		{
			// N/A
		}
		
		public void IncreaseSubStageCount (double factor)
		{
			// N/A
		}
		
		public void DecreaseSubStageCount (double factor)
		{
			// N/A
		}
		
		/// <summary>
		/// Scales level, evolution and skill prices by (1 + discount), as the player's are.
		/// </summary>
		public void IncreaseDiscount (double factor)
		{
			discountFactor += factor;
			OnDiscountChanged ();
		}
		
		public void DecreaseDiscount (double factor)
		{
			discountFactor -= factor;
			if (discountFactor <= 0) {
				discountFactor = 0;
			}
			OnDiscountChanged ();
		}

		void OnDiscountChanged ()
		{
			// Artifacts can be wired before Init has loaded the model.
			if (miniHeroeModel != null && skills != null) {
				ComputeLevelCost ();
				ComputeSkillCosts ();
			}
		}

		#endregion

	}



}
