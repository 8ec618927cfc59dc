/*
 * Fills in a skill's localized name and sprite and fires the Animator's "show" trigger to play a
 * new-skill popup.
 */
using com.garlator.model.skill.player;
using com.garlator.util;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
	public class NewSkillAnimation : MonoBehaviour 
	{
		private Animator playerSkillAnimator;
		public Text newSkillName;
		public Image newSkillImage;

		void Awake()
		{
			Init();
		}

		public void Init()
		{
			playerSkillAnimator = GetComponent<Animator>();
		}

		public void ShowNewSkillAnimation(PlayerSkill theNewPlayerSkill)
		{
			if(theNewPlayerSkill != null)
			{
				newSkillName.text = LanguajeManager.Instance.GetPlayerSkillText(theNewPlayerSkill.SkillName);
				newSkillImage.sprite = theNewPlayerSkill.skillEnabledImage;
			}

			// The trigger fires even for a null skill, replaying the animation with whatever text
			// and image are already shown, and ShowForTest relies on this.
			if (playerSkillAnimator != null)
			{
				playerSkillAnimator.SetTrigger("show");
			}
		}

		public void ShowForTest()
		{
			ShowNewSkillAnimation(null);
		}
	}
}
