/*
 * Drives the in-game HUD: it shows and hides alert icons, the quest and leaderboard buttons and
 * the item strategy panel, and turns dropdown choices into strategy changes. Init sets the
 * starting visibility and caches the tutorial flag. A dropdown selection is mapped by index to one
 * of five strategy methods. Each of those forwards the choice to every IItemStrategy registered
 * through AddStrategyListener, swaps the strategy icon and, for the four non-normal strategies,
 * shows a VFX object for three seconds. The IGameManager and IMiniHeroeItem callbacks reveal the
 * quest button and the strategy panel as the game progresses, and hide the panel again on restart.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.garlator.model.item.miniheroe;
using System.Collections.Generic;
using com.zentedor.commons.model.quest;
using com.garlator.clicker.tutorial;
using com.garlator.util.languaje;
using com.garlator.social.services;

namespace com.garlator
{
	/// <summary>
	/// Receives game events through IGameManager, most of which are empty here, and receives
	/// OnItemStrategiesReady through IMiniHeroeItem.
	/// </summary>
	public class InGameHUD : MonoBehaviour, IMiniHeroeItem, IGameManager
	{
		public Button optionButton;
		public Button achievementButton;
		public Button leaderBoardButton;
		public Dropdown itemStrategyDropdown;
		public Button questButton;
		public Image achievementAlertIcon;
		public Image questAlertIcon;
		public Image strategyAlertIcon;

		/// <summary>
		/// Stays null until the first AddStrategyListener call. Every strategy method checks for
		/// null, so a selection made before any registration only changes the icon and VFX.
		/// </summary>
		private List<IItemStrategy> strategyListeners;

		//Strategy Panel
		public GameObject strategyPanel;

		public Image strategyImage;
		public Sprite normalStrategyIcon;
		public Sprite attackRateStrategyIcon;
		public Sprite damageStrategyIcon;
		public Sprite shieldStrategyIcon;
		public Sprite cooldownStrategyIcon;

		public GameObject attackRateVFX;
		public GameObject damageVFX;
		public GameObject shieldVFX;
		public GameObject coolDownVFX;

		/// <summary>
		/// Read once in Init and never updated in this class. CheckTutorial relies on it, so
		/// calling CheckTutorial before Init sees false and triggers the helper.
		/// </summary>
		private bool strategyPanelTutorialViewed;

		/// <summary>
		/// The quest button starts hidden and is revealed only by OnStageCleared. The leaderboard
		/// button starts visible. The achievement alert is not touched here, so it keeps whatever
		/// state it already had.
		/// </summary>
		public void Init()
		{
			InitStrategyPanel();
			ShowLeaderBoardButton();
			HideQuestButton();
			HideQuestAlert();
			HideStrategyAlert();

			strategyPanelTutorialViewed = ScreenHelperManager.Instance.StrategyPanelTutorialViewed();
		}

		public void ShowAchievementAlert()
		{
			// isActiveAndEnabled is also false when the icon's GameObject is inactive. In that
			// case the component is enabled but stays invisible until the object is activated.
			if (achievementAlertIcon != null && !achievementAlertIcon.isActiveAndEnabled)
			{
				achievementAlertIcon.enabled = true;
			}
		}

		public void HideAchievementAlert()
		{
			if (achievementAlertIcon != null)
			{
				achievementAlertIcon.enabled = false;
			}
		}

		public void ShowQuestAlert()
		{
			if (questAlertIcon != null)
			{
				questAlertIcon.enabled = true;
			}
		}

		public void HideQuestAlert()
		{
			if (questAlertIcon != null)
			{
				questAlertIcon.enabled = false;
			}
		}

		public void ShowStrategyAlert()
		{
			if (strategyAlertIcon != null)
			{
				strategyAlertIcon.enabled = true;
			}
		}

		public void HideStrategyAlert()
		{
			if (strategyAlertIcon != null)
			{
				strategyAlertIcon.enabled = false;
			}
		}

		/// <summary>
		/// Resets the icon to normal without changing the dropdown's selected value. Whether the
		/// panel starts visible is left to MiniHeroeItemLoader.
		/// </summary>
		private void InitStrategyPanel()
		{
			if (strategyImage != null)
			{
				strategyImage.sprite = normalStrategyIcon;
			}

			if (MiniHeroeItemLoader.Instance.CanShowStrategyPanel())
			{
				ShowStrategyPanel();
			}
			else
			{
				HideStrategyPanel();
			}
		}

		/// <summary>
		/// Builds the five icon-only options in the same order as the cases in
		/// DropdownValueChangedHandler (0 normal, 1 attack rate, 2 damage, 3 shield, 4 cooldown).
		/// Reordering the options here would apply the wrong strategy for each icon.
		/// </summary>
		private void CreateOptions()
		{
			itemStrategyDropdown.options.Clear();

			Dropdown.OptionData normalStartegy = new Dropdown.OptionData();
			normalStartegy.text = string.Empty;
			normalStartegy.image = normalStrategyIcon;
			
			Dropdown.OptionData attackRateStrategy = new Dropdown.OptionData();
			attackRateStrategy.text = string.Empty;
			attackRateStrategy.image = attackRateStrategyIcon;

			Dropdown.OptionData damageStrategy = new Dropdown.OptionData();
			damageStrategy.text = string.Empty;
			damageStrategy.image = damageStrategyIcon;

			Dropdown.OptionData shieldStrategy = new Dropdown.OptionData();
			shieldStrategy.text = string.Empty;
			shieldStrategy.image = shieldStrategyIcon;

			Dropdown.OptionData cooldownStrategy = new Dropdown.OptionData();
			cooldownStrategy.text = string.Empty;
			cooldownStrategy.image = cooldownStrategyIcon;

			itemStrategyDropdown.options.Add(normalStartegy);
			itemStrategyDropdown.options.Add(attackRateStrategy);
			itemStrategyDropdown.options.Add(damageStrategy);
			itemStrategyDropdown.options.Add(shieldStrategy);
			itemStrategyDropdown.options.Add(cooldownStrategy);
		}

		public void ShowStrategyPanel()
		{
			if (strategyPanel != null)
			{
				// Hiding works through CanvasGroup alpha rather than SetActive, so the panel stays
				// active. Setting the dropdown non-interactable is what stops selection while the
				// panel is invisible. GetComponent requires a CanvasGroup on the panel.
				strategyPanel.GetComponent<CanvasGroup>().alpha = 1;
				itemStrategyDropdown.interactable = true;
			}
		}

		public void HideStrategyPanel()
		{
			if (strategyPanel != null)
			{
				strategyPanel.GetComponent<CanvasGroup>().alpha = 0;
				itemStrategyDropdown.interactable = false;
			}
		}

		public void ShowQuestButton()
		{
			if (questButton != null)
			{
				// Uses the same alpha-plus-interactable pattern as the strategy panel, and the
				// button needs a CanvasGroup component.
				questButton.GetComponent<CanvasGroup>().alpha = 1;
				questButton.interactable = true;
			}
		}

		public void HideQuestButton()
		{
			if (questButton != null)
			{
				questButton.GetComponent<CanvasGroup>().alpha = 0;
				questButton.interactable = false;
			}
		}

		/// <summary>
		/// Maps the dropdown index to a strategy, in the order of the options. The default
		/// branch only sets the message text and leaves the listeners and icon unchanged.
		/// </summary>
		public void DropdownValueChangedHandler(Dropdown target)
		{
			string strategyName = string.Empty;
			switch (target.value)
			{
				case 0:
					strategyName = LanguajeManager.Instance.GetText("strategy.panel.option.normal");
					ResetStrategy();
					break;
				case 1:
					strategyName = LanguajeManager.Instance.GetText("strategy.panel.option.attackRate");
					AttackRateStrategy();
					break;
				case 2:
					strategyName = LanguajeManager.Instance.GetText("strategy.panel.option.damage");
					DamageStrategy();
					break;
				case 3:
					strategyName = LanguajeManager.Instance.GetText("strategy.panel.option.shield");
					ShieldStrategy();
					break;
				case 4:
					strategyName = LanguajeManager.Instance.GetText("strategy.panel.option.coolDown");
					CooldownStrategy();
					break;
				default:
					strategyName = LanguajeManager.Instance.GetText("strategy.panel.option.normal");
					break;
			}

			// The strategy has already been applied by this point; only the confirmation message
			// depends on the pooler existing. For example, a title text of "Strategy:" and a name
			// of "Shield" produce "Strategy: Shield".
			if (MessageTextPoolerScript.instance != null)
			{
				MessageTextPoolerScript.instance.ShowMessage(string.Format("{0} {1}", LanguajeManager.Instance.GetText("strategy.panel.title"), strategyName));
			}
		}

		/// <summary>
		/// Unlike the other four strategies, the reset plays no VFX and no sound.
		/// </summary>
		private void ResetStrategy()
		{
			if (strategyListeners != null)
			{
				foreach(var listener in strategyListeners)
				{
					listener.ResetStrategy();
				}
			}

			if (strategyImage != null)
			{
				strategyImage.sprite = normalStrategyIcon;
			}
		}

		/// <summary>
		/// The sound and the three-second VFX run only when a VFX object is assigned. If the same
		/// strategy is picked at t=0 and again at t=2, the first coroutine still hides the VFX at
		/// t=3, so the second showing lasts one second.
		/// </summary>
		private void AttackRateStrategy()
		{
			if (strategyListeners != null)
			{
				foreach(var listener in strategyListeners)
				{
					listener.AttackRateStrategy();
				}
			}

			if (strategyImage != null)
			{
				strategyImage.sprite = attackRateStrategyIcon;
			}

			if (attackRateVFX != null)
			{
				attackRateVFX.SetActive(true);
				SoundManager.instance.PlayStrategySFX();
				StartCoroutine(WaitAndHideVFX(attackRateVFX, 3f));
			}
		}

		/// <summary>
		/// Follows the same order as AttackRateStrategy: listeners first, then the icon, then the
		/// VFX with its sound and timed hide.
		/// </summary>
		private void DamageStrategy()
		{
			if (strategyListeners != null)
			{
				foreach(var listener in strategyListeners)
				{
					listener.DamageStrategy();
				}
			}

			if (strategyImage != null)
			{
				strategyImage.sprite = damageStrategyIcon;
			}

			if (damageVFX != null)
			{
				damageVFX.SetActive(true);
				SoundManager.instance.PlayStrategySFX();
				StartCoroutine(WaitAndHideVFX(damageVFX, 3f));
			}
		}

		/// <summary>
		/// Follows the same listener, icon and VFX sequence as AttackRateStrategy, using the shield
		/// assets.
		/// </summary>
		private void ShieldStrategy()
		{
			if (strategyListeners != null)
			{
				foreach(var listener in strategyListeners)
				{
					listener.ShieldStrategy();
				}
			}

			if (strategyImage != null)
			{
				strategyImage.sprite = shieldStrategyIcon;
			}

			if (shieldVFX != null)
			{
				shieldVFX.SetActive(true);
				SoundManager.instance.PlayStrategySFX();
				StartCoroutine(WaitAndHideVFX(shieldVFX, 3f));
			}
		}

		/// <summary>
		/// Calls the listener's CoolDownStrategy method; the capital D differs from this method's
		/// name.
		/// </summary>
		private void CooldownStrategy()
		{
			if (strategyListeners != null)
			{
				foreach(var listener in strategyListeners)
				{
					listener.CoolDownStrategy();
				}
			}

			if (strategyImage != null)
			{
				strategyImage.sprite = cooldownStrategyIcon;
			}

			if (coolDownVFX != null)
			{
				coolDownVFX.SetActive(true);
				SoundManager.instance.PlayStrategySFX();
				StartCoroutine(WaitAndHideVFX(coolDownVFX, 3f));
			}
		}

		/// <summary>
		/// Null listeners are ignored and nothing is deduplicated. A listener added twice receives
		/// each strategy call twice, and there is no way to remove one.
		/// </summary>
		public void AddStrategyListener(IItemStrategy theListener)
		{
			if (theListener == null)
			{
				return;
			}

			if (strategyListeners == null)
			{
				strategyListeners = new List<IItemStrategy>();
			}

			strategyListeners.Add(theListener);
		}

		/// <summary>
		/// WaitForSeconds uses scaled time, so a time scale of 0 delays the hide. If this HUD's
		/// GameObject is deactivated or destroyed during the wait, the coroutine stops and the VFX
		/// stays active. The null check skips a VFX object destroyed during the wait.
		/// </summary>
		private IEnumerator WaitAndHideVFX(GameObject vfx, float waitTime)
		{
			yield return new WaitForSeconds(waitTime);

			if (vfx != null)
			{
				vfx.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Calls the helper unconditionally, unlike CheckTutorial, which first checks the cached
		/// tutorial flag.
		/// </summary>
		public void OnItemStrategiesReady()
		{
			ShowStrategyPanel();
			ShowStrategyAlert();

			ScreenHelperManager.Instance.ShowStrategyPanel();
		}

		/// <summary>
		/// Any exception from the social service is swallowed, so a failed call leaves the screen
		/// unchanged with no message.
		/// </summary>
		public void ShowSocialLeaderBoards()
		{
			try
			{
				SocialServices.Instance.ProxyImpl.ShowScores();
			}
			catch (System.Exception)
			{
				
			}
		}

		private void ShowLeaderBoardButton()
		{
			if (leaderBoardButton != null)
			{
				leaderBoardButton.GetComponent<CanvasGroup>().alpha = 1;
				leaderBoardButton.interactable = true;
			}
		}

		private void HideLeaderBoardButton()
		{
			if (leaderBoardButton != null)
			{
				leaderBoardButton.GetComponent<CanvasGroup>().alpha = 0;
				leaderBoardButton.interactable = false;
			}
		}

		#region IGameManager implementation

		public void OnCoinsSpawned(double value)
		{
			
		}

		public void OnClick()
		{
			
		}

		public void OnEnemyKilled()
		{
			
		}

		public void OnStageBossKilled()
		{
			
		}

		public void OnDailyDungeonBossKilled()
		{
		}

		public void OnStageCleared(int stageNumber)
		{
			// Once stageNumber reaches QuestManager.QUESTS_START_STAGE, the button is shown on
			// every later clear. Nothing in this class hides it again except Init.
			if (stageNumber >= QuestManager.QUESTS_START_STAGE)
			{
				ShowQuestButton();
			}
		}

		/// <summary>
		/// Only hides the panel. The icon, the dropdown value and the registered listeners are
		/// kept. The panel reappears through OnItemStrategiesReady or a new Init.
		/// </summary>
		public void OnRestartGame()
		{
			HideStrategyPanel();
		}

		public void OnPlayerLevelUp(int value)
		{
			
		}

		public void OnMiniHeroeLevelUp(int value)
		{
			
		}

		public void OnMiniHeroeHired(int miniheroeID)
		{
			
		}

		public void OnArtifactBuyed()
		{
			
		}

		public void OnFairyCatched()
		{
			
		}

		public void OnAmuletSpawned()
		{
			
		}

		public void OnDiamondSpawned()
		{
			
		}

		public void OnCriticalHit()
		{
			
		}

		public void OnPlayerSkillUsed()
		{
			
		}

		public void OnPlatinumCoinsSpawned()
		{
			
		}

		public void OnGameRestartCompleted()
		{
		}

		public void OnPlayerMegaHitSkillUsed()
		{
			
		}

		public void OnPlayerClonSkillUsed()
		{
			
		}

		public void OnPlayerCriticalHitSkillUsed()
		{
			
		}

		public void OnPlayerWarCrySkillUsed()
		{
			
		}

		public void OnPlayerRageSkillUsed()
		{
			
		}

		public void OnMiniHeroeSkillUnlocked()
		{
			
		}

		public void OnMegaShootFired()
		{
			
		}

		public void OnWeaponUnlocked()
		{
			
		}

		public void OnKillEnemyPerkUsed()
		{
			
		}

		public void OnResetSkillsPerkUsed()
		{
			
		}

		public void CheckTutorial()
		{
			if (!strategyPanelTutorialViewed)
			{
				ScreenHelperManager.Instance.ShowStrategyPanel();
			}
		}

		#endregion
	}
}
