/*
 * A skill with no level, factor or timer of its own: using it asks the first registered listener
 * to restart the game. Its upgrade, calculation and notification overrides are empty, and UseSkill
 * sets no state or timer.
 */
using UnityEngine;
using com.garlator.model.skill.player;

namespace com.garlator.model.skill.player
{
	public class ResetSkill : PlayerSkill
	{
		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update () 
		{
			if(paused)
			{
				return;
			}

			CheckState();
			UpdateHUD();
		}
		
		public override void UpdateHUD()
		{
			if(skillInfoButton != null)
			{
				skillInfoButton.UpdateSkillButtonInfo(this);
			}
		}
		
		public override void UpgradeSkill()
		{
		}
		
		public override void UseSkill()
		{
			//Notify All listener
			if(skillListeners != null && skillListeners.Count > 0)
			{
				// Only the first listener is told, and nothing happens when no listener has been
				// added.
				skillListeners[0].OnRestartGame();
			}
		}
		
		public override void UnlockSkill()
		{
			// No level is granted, and a repeat call only sets the flag again.
			SkillUnlocked = true;
		}
		
		public override double GetSkillFactor()
		{
			return 0;
		}
		
		public override void CalculateNextLevelFactor()
		{
		}
		
		public override void CalculateCurrentLevelFactor()
		{
		}
		
		public override void CalculateNextLevelCost()
		{
		}
		
		public override void SkillExecutionEnd()
		{
		}
		
		public override void SkillReady()
		{
		}
		
		public override double GetSkillFactorToShow()
		{
			return 0; 
		}
		
		public override double GetSkillFactorDiferenceToShow()
		{
			return 0;
		}		
	}
}
