/*
 * Forwards UI button clicks to the matching SoundManager effect. Each method does nothing when
 * there is no SoundManager instance.
 */
using UnityEngine;

namespace com.garlator
{
	public class SoundOnClick : MonoBehaviour 
	{
		public void PlayClickSound()
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlayButtonSFX();
			}
		}

		public void PlayPlayerSkillButtonSound()
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlayPlayerSkillSFX();
			}
		}

		public void PlayLevelUpButtonSound()
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlayLevelUpSFX();
			}
		}
	}
}
