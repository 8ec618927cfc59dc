/*
 * Shows a popup for a newly gained skill or artifact. Each public Show method turns the item into
 * a localized type title, name and sprite, fills the UI, then drives the Animator's "show" bool.
 * If the animator is still in the NewSkillAnimation state, it is snapped back to Idle and replayed
 * after a short delay, so a second item restarts the animation instead of being lost. In both
 * paths "show" is cleared one second after it is set.
 */
using System.Collections;
using com.garlator.model.artifact;
using com.garlator.model.skill.player;
using com.garlator.util;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
	public class NewItemAnimation : MonoBehaviour 
	{
		public GameObject animationPanel;
		private Animator itemAnimator;
		public Text newItemType;
		public Text newItemName;
		public Image newItemImage;

		void Awake()
		{
			Init();
		}

		public void Init()
		{
			itemAnimator = GetComponent<Animator>();
		}

		public void ShowNewSkillAnimation(PlayerSkill theNewPlayerSkill)
		{
			if (theNewPlayerSkill != null)
			{
				ShowNewItemAnimation(LanguajeManager.Instance.GetText("skill.title"), LanguajeManager.Instance.GetPlayerSkillText(theNewPlayerSkill.SkillName), theNewPlayerSkill.skillEnabledImage);
			}
		}

		public void ShowNewArtifactAnimation(Artifact theNewArtifact)
		{
			if (theNewArtifact != null)
			{
				ShowNewItemAnimation(LanguajeManager.Instance.GetText("artifact.title"), LanguajeManager.Instance.GetArtifactText(theNewArtifact.ArtifactName), theNewArtifact.ArtifactImage);
			}
		}

		/// <summary>
		/// The "item.new.title" text is used as a format string with the item type as its first
		/// argument. The fields are filled even when no Animator was found, but then nothing
		/// animates.
		/// </summary>
		private void ShowNewItemAnimation(string itemType, string itemName, Sprite itemImage)
		{
			newItemType.text = string.Format(LanguajeManager.Instance.GetText("item.new.title"), itemType);
			newItemName.text = itemName;
			newItemImage.sprite = itemImage;
			if (itemAnimator != null)
			{
				// The crossfade takes 0.05 s, and the 0.1 s wait lets it finish before show is set
				// again.
				if (itemAnimator.GetCurrentAnimatorStateInfo(0).IsName("NewSkillAnimation"))
				{
					itemAnimator.CrossFadeInFixedTime("Idle", 0.05f);
					StartCoroutine(WaitAndShowAnimation(0.1f));
				}
				else
				{
					itemAnimator.SetBool("show", true);
					StartCoroutine(WaitAndStopAnimation(1.0f));
				}
			}
		}

		IEnumerator WaitAndStopAnimation(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			itemAnimator.SetBool("show", false);
		}

		IEnumerator WaitAndShowAnimation(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			itemAnimator.SetBool("show", true);
			StartCoroutine(WaitAndStopAnimation(1.0f));
		}

		public void ShowAnimationPanel()
		{
			if(animationPanel != null)
			{
				animationPanel.gameObject.SetActive (true);
			}
		}

		public void HideAnimationPanel()
		{
			if(animationPanel != null)
			{
				animationPanel.gameObject.SetActive (false);
			}
		}

		public void ShowForTest()
		{
		}
	}
}
