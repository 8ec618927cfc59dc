/*
 * Base component for player skills: it holds the state machine they share and the link to their
 * saved data. Init loads a PlayerSkillModel by skillId from storage, picks IDLE or RELOADING from
 * the saved recharge time, and has the subclass compute factors and cost. Subclasses then call
 * CheckState every frame, which counts the active duration and the recharge down in the model and
 * calls SkillExecutionEnd and SkillReady on the transitions. Listeners must be added after Init,
 * because Init replaces the listener list. Block, reset and restart calls adjust the state from
 * outside, and SaveSkill writes the model back through the DAO.
 */
using System.Collections.Generic;
using com.garlator.storage;
using UnityEngine;
using com.garlator.model.game;

namespace com.garlator.model.skill.player
{
	public abstract class PlayerSkill : GameEntity, IPausable
	{

		public enum PlayerSkillType
		{
			DAMAGE, MULTIPLIER, GOLD, CHANCE, RESET
		}

		public enum PlayerSkillState
		{
			IDLE, ACTIVE, RELOADING, BLOQUED
		}

		/// <summary>
		/// Static and shared by all skills; subclass LevelUp methods and IsAtMaxLevel compare
		/// against it.
		/// </summary>
		protected static int PLAYER_SKILL_MAX_LEVEL = 20;
		/// <summary>
		/// Id that LoadSkill uses to fetch the model; the SkillId property reads the loaded model's
		/// id instead.
		/// </summary>
		public int skillId;

		/// <summary>
		/// Saved data for this skill: every timer, the level and the unlock flag live here so that
		/// SaveSkill can store them. It is null until LoadSkill runs, and most properties
		/// dereference it.
		/// </summary>
		protected PlayerSkillModel skillModel;

		[SerializeField]
		protected PlayerSkillType skillType;

		/// <summary>
		/// Cost and the two factors are derived from the level by the subclass Calculate methods
		/// and are not part of the saved model.
		/// </summary>
		protected double skillNextLevelCost;

		protected double skillCurrentFactor;

		protected double skillNextFactor;
		
		protected PlayerSkillState skillState;
		
		/// <summary>
		/// State restored by UnBlockSkill; CheckState also uses it to keep a blocked reload
		/// counting down.
		/// </summary>
		protected PlayerSkillState skillPrevState;

		public PlayerSkillButtonInfo skillInfoButton;

		protected List<IPlayerSkillListener> skillListeners;

		protected bool hudUpdated;

		/// <summary>
		/// Fraction added to 1 to scale the base recharge time, see GetRechargeTime.
		/// </summary>
		protected double coolDownFactor;

		/// <summary>
		/// Fraction added to 1 to scale the base duration, see GetDurationTime.
		/// </summary>
		protected double durationFactor;

		/// <summary>
		/// Scales the next-level cost above level 0 in the subclass CalculateNextLevelCost.
		/// </summary>
		protected double discountFactor;

		public Sprite skillEnabledImage;

		public Sprite skillDisabledImage;

		protected bool paused;

		public ParticleSystem skillVFX;

		void Awake() 
		{
			
		}

		// Use this for initialization
		void Start ()
		{
			hudUpdated = false;
			paused = false;
		}
		
		public void Init()
		{
			LoadSkill();
			
			// A locked skill keeps whatever state it already had; the field's default is IDLE.
			if(skillModel.skillUnlocked)
			{
				// A positive saved recharge resumes the cooldown where it stopped; a value of 0,
				// or the -1 left by UpdateSkillCurrentRechargeTime, gives IDLE.
				if(skillModel.skillCurrentRechargeTime > 0)
				{	
					skillState = PlayerSkillState.RELOADING;
				}
				else
				{
					skillState = PlayerSkillState.IDLE;
				}
				
				// Any saved remaining duration is replaced with a full one, since Init never
				// restores a skill as ACTIVE.
				skillModel.skillDurationTimeInternal = GetDurationTime();
			}
			
			
			CalculateNextLevelFactor();
			CalculateCurrentLevelFactor();
			CalculateNextLevelCost();
			
			
			
			// Replaces the list, which drops any listeners added before Init.
			skillListeners = new List<IPlayerSkillListener>();
			StopVFX();

			if(skillInfoButton != null)
			{
				skillInfoButton.SkillImage.sprite = skillEnabledImage;
			}

		}

		public float GetDurationTime()
		{
			// Example: a base of 30 s with durationFactor 0.2 gives 30 × 1.2 = 36 s.
			return skillModel.skillDurationTime * (float) (1 + durationFactor);
		}

		public float GetRechargeTime()
		{
			// Example: a base of 60 s with coolDownFactor 0.5 gives 60 × 1.5 = 90 s.
			return skillModel.skillRechargeTime * (float) (1 + coolDownFactor);
		}
		
		// Update is called once per frame
		void Update () 
		{
		
		}

		protected void CheckState()
		{
			// IDLE has no timer to run. The checks below are separate ifs rather than else-ifs, so
			// a skill that leaves ACTIVE in this frame is also handled by the RELOADING branch in
			// the same frame.
			if(skillState == PlayerSkillState.IDLE)
			{
				return;
			}

			// A block during a reload keeps the cooldown running but never ends it here; once
			// UnBlockSkill restores RELOADING, the next frame finds the time used up and switches
			// to IDLE. A block during ACTIVE freezes the duration.
			if(skillState == PlayerSkillState.BLOQUED && skillPrevState == PlayerSkillState.RELOADING  && skillModel.skillCurrentRechargeTime > 0) 
			{
				skillModel.skillCurrentRechargeTime -= Time.deltaTime;
			}
			
			if(skillState == PlayerSkillState.ACTIVE)
			{
				// The duration ends on the first frame that finds it at or below 0, which is one
				// frame after it crosses zero.
				if(skillModel.skillDurationTimeInternal > 0)
				{
					skillModel.skillDurationTimeInternal -= Time.deltaTime;
				}
				else
				{	
					ResetTimers();
				}
			}
			
			if(skillState == PlayerSkillState.RELOADING)
			{
				if(skillModel.skillCurrentRechargeTime > 0)
				{
					skillModel.skillCurrentRechargeTime -= Time.deltaTime;
				}
				else
				{	
					skillState = PlayerSkillState.IDLE;
					SkillReady();
				}
			}
		}
		
		private void ResetTimers()
		{	
			// Both timers are refilled with the artifact-scaled values, and the state is set
			// before SkillExecutionEnd, so subclasses see RELOADING while they notify listeners.
			skillModel.skillCurrentRechargeTime	= GetRechargeTime(); 	
			skillModel.skillDurationTimeInternal = GetDurationTime();
			skillState = PlayerSkillState.RELOADING;
			SkillExecutionEnd();
		}
		
		public void UpdateSkillCurrentRechargeTime(float elapsedTime)
		{
			// Applies time that passed outside the frame loop. An overshoot is clamped to -1: with
			// 10 s left and 30 s elapsed the result is -20, stored as -1, which both CheckState
			// and Init treat as finished.
			skillModel.skillCurrentRechargeTime -= elapsedTime;

			if(skillModel.skillCurrentRechargeTime < 0)
			{
				skillModel.skillCurrentRechargeTime = -1;
			}
		}

		public abstract void UpdateHUD();

		public abstract void UpgradeSkill();

		public abstract void UseSkill();

		public abstract void UnlockSkill();

		public abstract double GetSkillFactor();

		public abstract void CalculateNextLevelFactor();

		public abstract void CalculateCurrentLevelFactor();

		public abstract void CalculateNextLevelCost();

		public abstract void SkillExecutionEnd();

		public abstract void SkillReady();

		public abstract double GetSkillFactorToShow();

		public abstract double GetSkillFactorDiferenceToShow();

		public bool IsAtMaxLevel()
		{
			// This is an exact comparison, so a level above the cap would report false.
			return skillModel.skillLevel == PLAYER_SKILL_MAX_LEVEL;
		}

		public bool IsSkillActive()
		{
			return skillState == PlayerSkillState.ACTIVE;
		}
		
		public bool IsSkillUnlocked()
		{
			return skillModel.skillUnlocked;
		}
		
		public bool IsSkillReloading()
		{
			return skillState == PlayerSkillState.RELOADING;
		}

		public void AddSkillListener(IPlayerSkillListener theSkillListener)
		{
			// Null listeners are ignored, but duplicates are not checked, so a listener added
			// twice is notified twice.
			if(theSkillListener == null) 
			{
				return;
			}
			if(skillListeners == null) 
			{
				skillListeners = new List<IPlayerSkillListener>();
			}
			skillListeners.Add(theSkillListener);
		}
		
		public void LoadSkill()
		{		
			skillModel = StorageManager.Instance.DaoManager.PlayerSkillDao.LoadSkillById(skillId);
		}
		
		public void SaveSkill()
		{
			// An ACTIVE skill is ended first, which fires SkillExecutionEnd and starts a full
			// reload, so the saved data never holds a partly used active period.
			if(skillState == PlayerSkillState.ACTIVE) {
				ResetTimers();
			}
			StorageManager.Instance.DaoManager.PlayerSkillDao.Update(skillModel);
		}
		
		public void StringToSkillType(string fuckingParameter)
		{
			// Exact, case-sensitive match; any other string leaves skillType unchanged.
			if(fuckingParameter.Equals("DAMAGE"))
			{
				skillType = PlayerSkillType.DAMAGE;
			} 
			else if (fuckingParameter.Equals("CHANCE"))
			{
				skillType = PlayerSkillType.CHANCE;
			}
			else if (fuckingParameter.Equals("GOLD"))
			{
				skillType = PlayerSkillType.GOLD;
			}
			else if (fuckingParameter.Equals("MULTIPLIER"))
			{
				skillType = PlayerSkillType.MULTIPLIER;
			}
			else if (fuckingParameter.Equals("RESET"))
			{
				skillType = PlayerSkillType.RESET;
			}
		}
		
		public void BlockSkill()
		{
			// The previous state is overwritten on every call, including a call made while the
			// skill is already BLOQUED.
			skillPrevState = skillState;	
			skillState = PlayerSkillState.BLOQUED;
		}
		
		public void UnBlockSkill()
		{
			// Only undoes a block; in any other state the call does nothing.
			if(skillState == PlayerSkillState.BLOQUED)
			{
				skillState = skillPrevState;
			}
		}
		
		public void ResetSkill()
		{	
			// A running cooldown ends at once and readiness is announced. For a blocked skill the
			// cooldown is cleared and the return state is set to IDLE, with no SkillReady call.
			// ACTIVE and IDLE skills are left untouched.
			if(skillState == PlayerSkillState.RELOADING)
			{
				skillModel.skillCurrentRechargeTime = 0;
				skillState = PlayerSkillState.IDLE;
				SkillReady();
			}
			
			else if(skillState == PlayerSkillState.BLOQUED)
			{	
				skillModel.skillCurrentRechargeTime = 0;
				skillPrevState = PlayerSkillState.IDLE;
			}
			
		}
		
		
		public void RestartSkill()
		{
			// Returns the skill to a locked level 0: listeners are dropped, timers are cleared,
			// and derived values are recomputed for level 0, where the cost uses no discount.
			// skillListeners must not be null here, which Init ensures.
			StopVFX();
			skillModel.skillLevel = 0;
			skillNextLevelCost =  0;
			
			skillModel.skillUnlocked = false;
			
			skillListeners.Clear();
			
			skillState = PlayerSkillState.IDLE;
			skillPrevState = PlayerSkillState.IDLE;
			
			skillModel.skillCurrentRechargeTime = 0;
			skillModel.skillDurationTimeInternal = GetDurationTime();
			
			CalculateNextLevelFactor();
			CalculateCurrentLevelFactor();
			CalculateNextLevelCost();
			
			hudUpdated = false;
		}

		public void OnPauseGame()
		{
			paused = true;
		}
		
		public void OnResumeGame()
		{
			paused = false;
		}

		public int SkillId
		{
			get {return skillModel.skillId;}
			set {skillModel.skillId = value;}
		}

		public string SkillName
		{
			get {return skillModel.skillName;}
			set {skillModel.skillName = value;}
		}

		public string SkillDescription
		{
			get {return skillModel.skillDescription;}
			set {skillModel.skillDescription = value;}
		}

		public string SkillFullDescription
		{
			// Appends the fixed suffix ".full" to the stored description.
			get{return skillModel.skillDescription + ".full";}
		}

		public int SkillLevel
		{
			get {return skillModel.skillLevel;}
			set {skillModel.skillLevel = value;}
		}

		public double SkillBaseCost
		{
			get {return skillModel.skillBaseCost;}
			set {skillModel.skillBaseCost = value;}
		}

		public double SkillNextLevelCost
		{
			get {return skillNextLevelCost;}
			set {skillNextLevelCost = value;}
		}

		public float SkillDurationTime
		{
			get {return skillModel.skillDurationTime;}
			set {skillModel.skillDurationTime = value;}
		}

		public float SkillRechargeTime
		{
			get {return skillModel.skillRechargeTime;}
			set {skillModel.skillRechargeTime = value;}
		}

		public float SkillCurrentRechargeTime
		{
			get {return skillModel.skillCurrentRechargeTime;}
			set {skillModel.skillCurrentRechargeTime = value;}
		}

		public double SkillFactor
		{
			get {return skillModel.skillFactor;}
			set {skillModel.skillFactor = value;}
		}

		public double SkillCurrentFactor
		{
			get {return skillCurrentFactor;}
			set {skillCurrentFactor = value;}
		}

		public double SkillNextFactor
		{
			get {return skillNextFactor;}
			set {skillNextFactor = value;}
		}

		public bool SkillUnlocked
		{
			get {return skillModel.skillUnlocked;}
			set {skillModel.skillUnlocked = value;}
		}

		public int SkillUnlockedLevel
		{
			get {return skillModel.skillUnlockedLevel;}
			set {skillModel.skillUnlockedLevel = value;}
		}

		public PlayerSkillType SkillType
		{
			get {return skillType;}
			set {skillType = value;}
		}

		public PlayerSkillState SkillState
		{
			get {return skillState;}
			set {skillState = value;}
		}

		public PlayerSkillState SkillPrevState
		{
			get {return skillPrevState;}
			set {skillPrevState = value;}
		}

		public float SkillDurationTimeInternal
		{
			get {return skillModel.skillDurationTimeInternal;}
			set {skillModel.skillDurationTimeInternal = value;}
		}

		public override string ToString ()
		{
			return string.Format ("[PlayerSkill: skillId={0}, skillName={1}, skillDescription={2}, skillLevel={3}, skillBaseCost={4}, skillNextLevelCost={5}, skillDurationTime={6}, skillDurationTimeInternal={7}, skillRechargeTime={8}, skillCurrentRechargeTime={9}, skillFactor={10}, skillCurrentFactor={11}, skillNextFactor={12}, skillUnlocked={13}, skillUnlockedLevel={14}, skillType={15}, skillState={16}, skillPrevState={17}]", 
				skillModel.skillId, skillModel.skillName, skillModel.skillDescription, skillModel.skillLevel, skillModel.skillBaseCost, skillNextLevelCost, skillModel.skillDurationTime, skillModel.skillDurationTimeInternal, skillModel.skillRechargeTime, skillModel.skillCurrentRechargeTime, skillModel.skillFactor, skillCurrentFactor, skillNextFactor, skillModel.skillUnlocked, skillModel.skillUnlockedLevel, skillType, skillState, skillPrevState);
		}
		
		protected void PlayVFX()
		{
			// The effect is shown or hidden by toggling the particle system's GameObject, and a
			// missing VFX is skipped.
			if(skillVFX != null)
			{
				skillVFX.gameObject.SetActive(true);
			}
		}
		
		protected void StopVFX()
		{
			if(skillVFX != null)
			{
				skillVFX.gameObject.SetActive(false);
			}
		}
	}
}
