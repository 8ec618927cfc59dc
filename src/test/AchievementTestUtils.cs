/*
 * Drives an achievement manager by hand for testing. Init prepares the options, player and manager
 * and registers this component as the manager's listener. After that, each AddValueTo... method
 * forwards a count for one achievement property type and keeps its own running total for the debug
 * log. The manager calls back through the IAchievementListener methods, which write to
 * achievementText and toggle the alert image. Claimed rewards add up in a private currency value,
 * which is pushed back to the manager and passed to ShowAchievements. The AddValueTo... methods
 * call achievementManager without a null check, so it must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.player;
using com.zentedor.commons.model.achievements;
using com.garlator.model.options;
using com.garlator.utils.logger;

namespace com.garlator.test
{
	/// <summary>
	/// Implements IAchievementListener so the manager can report unlocks and reward state back
	/// here; registration happens in Init, so callbacks can only start after Init has run with a
	/// manager assigned.
	/// </summary>
	public class AchievementTestUtils : MonoBehaviour, IAchievementListener
	{
		// Managers and utils
		public AchievementManager achievementManager;
		public Options options;
		public Player player;

		// Achievement Counters
		public double goldCount;
		public double clickCount;
		public double heroeLevelUpCount;
		public double playerLeveUpCount;
		public double stageCount;
		public double enemyCount;
		public double bossCount;
		public double relicsCount;
		public double restartCount;
		public double heroesCount;

		public double megahitskill;
		public double clonskill;
		public double criticalhitskill;
		public double warcryskill;
		public double rageskill;
		public double killenemyperk;
		public double resetskillperk;
		public double heroesskills;
		public double playermegashot;
		public double weapons;

		// UI Texts
		public Text textElement;
		public Text achievementText;
		public Text consoleText;
		public Image achievementAlert;
		/// <summary>
		/// Sum of every reward claimed through OnRewardClaimed since the last Init; this total, not
		/// a single reward, is what the manager receives for display and currency updates.
		/// </summary>
		private double currency;

		// Use this for initialization
		void Start () 
		{
			// Hiding the alert at start means it only appears once a callback calls
			// ShowAchievementAlert.
			HideAchievementAlert();
		}

		public void Init()
		{		
			// Each dependency is initialised only if assigned, so a scene can test the manager
			// without options or player; the listener is added after the manager's own Init call.
			if(options != null)
			{
				options.Init();
			}

			if(player != null)
			{
				player.Init();
			}

			if(achievementManager != null)
			{
				achievementManager.Init();
				achievementManager.AddAchievementListener(this);
			}

			// The local totals restart at zero on every Init, so the logged figures count only
			// AddValueTo... calls made since then, whatever progress the manager itself holds.
			goldCount = 0;
			clickCount = 0;
			heroeLevelUpCount = 0;
			playerLeveUpCount = 0;
			stageCount = 0;
			enemyCount = 0;
			bossCount = 0;
			relicsCount = 0;
			restartCount = 0;
			heroesCount = 0;

			megahitskill = 0;
			clonskill = 0;
			criticalhitskill = 0;
			warcryskill = 0;
			rageskill = 0;
			killenemyperk = 0;
			resetskillperk = 0;
			heroesskills = 0;
			playermegashot = 0;
			weapons = 0;

			currency = 0;
		}

		// Update is called once per frame
		void Update () 
		{
		}

		/*
		 * Gold
		 * */
		public void AddValueToGoldAchivement(int count)
		{
			// Every AddValueTo... method follows this pattern: forward the count to the manager
			// under one property type, add it to a local double, then log the running total rather
			// than the increment. For example, two calls with 5 log 5 and then 10.
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.GOLD, count);

			goldCount += count;

			ShowMessage (string.Format ("Adding {0} to Gold Achievements", goldCount));
		}

		/*
		 * Clicks
		 * */
		public void AddValueToClickAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.CLICKS, count);
			// Clicks, stages, enemies, relics and restarts are sent both through AddValue and as
			// social values; the other types go through only one of the two calls.
			achievementManager.AddSocialValue (AchievementProperty.AchievementPropertyType.CLICKS, count);

			clickCount += count;

			ShowMessage (string.Format ("Adding {0} to Click Achievements", clickCount));
		}

		/*
		 * Heroes Stuff
		 * */
		public void AddValueToLevelUpHeroeAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.HEROES, count);

			heroeLevelUpCount += count;

			ShowMessage (string.Format ("Adding {0} to Level Up Heroe Achievements", heroeLevelUpCount));
		}

		/*
		 * Player Stuff
		 * */
		public void AddValueToLevelUpPlayerAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER, count);

			playerLeveUpCount += count;

			ShowMessage (string.Format ("Adding {0} to Level Up Player Achievements", playerLeveUpCount));
		}

		/*
		 * STAGE
		 * */
		public void AddValueToStageAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.STAGE, count);
			achievementManager.AddSocialValue (AchievementProperty.AchievementPropertyType.STAGE, count);

			stageCount += count;

			ShowMessage (string.Format ("Adding {0} to Stage Achievements", stageCount));
		}

		/*
		 * ENEMY
		 * */
		public void AddValueToEnemyAchivement(int count)
		{ 
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.ENEMY, count);
			achievementManager.AddSocialValue (AchievementProperty.AchievementPropertyType.ENEMY, count);

			enemyCount += count;

			ShowMessage (string.Format ("Adding {0} to Enemy Kill Achievements", enemyCount));		
		}

		/*
		 * BOSS
		 * */
		public void AddValueToBossAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.BOSS, count);

			bossCount += count;

			ShowMessage (string.Format ("Adding {0} to Boss Kill Achievements", bossCount));
		}

		/*
		 * RELIC
		 * */
		public void AddValueToRelicAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.RELICS, count);
			achievementManager.AddSocialValue (AchievementProperty.AchievementPropertyType.RELICS, count);

			relicsCount += count;

			ShowMessage (string.Format ("Adding {0} to Relics Achievements", relicsCount));
		}

		/*
		 * RESTART
		 * */
		public void AddValueToRestartAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.RESTART, count);			
			achievementManager.AddSocialValue (AchievementProperty.AchievementPropertyType.RESTART, count);

			restartCount += count;

			ShowMessage (string.Format ("Adding {0} to Relics Achievements", restartCount));
		}

		/*
		 * FAIRY
		 * */
		public void AddValueToFairyAchivement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.FAIRY, count);

			restartCount += count;

			ShowMessage (string.Format ("Adding {0} to Fairy Achievements", restartCount));
		}

		/*
		 * HEROES
		 * */
		public void AddValueToHeroesHireAchievement(int count)
		{
			// Hiring heroes is sent only as a social value under the HEROES type, while
			// AddValueToLevelUpHeroeAchivement sends HEROES through AddValue only, so the two
			// methods share one property type on separate tracks.
			achievementManager.AddSocialValue (AchievementProperty.AchievementPropertyType.HEROES, count);

			heroesCount += count;

			ShowMessage (string.Format ("Adding {0} to Hire Heroes Achievements", heroesCount));
		}

		/*
		 * PLAYER SKILLS
		 * */
		public void AddValueToMegaHitSkillAchievement(int count)
		{ 
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER_SKILL_MEGA_HIT, count);

			megahitskill += count;

			ShowMessage (string.Format ("Adding {0} to MegaHit Skill Achievement", megahitskill));
		}

		public void AddValueToClonSkillAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER_SKILL_CLON, count);

			clonskill += count;

			ShowMessage (string.Format ("Adding {0} to Clon Skill Achievement", clonskill));		
		}

		public void AddValueToCriticalHitSkillAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER_SKILL_CRITICAL_HIT, count);

			criticalhitskill += count;

			ShowMessage (string.Format ("Adding {0} to Critical Hit Skill Achievement", criticalhitskill));
		}

		public void AddValueToWarCrySkillAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER_SKILL_WAR_CRY, count);

			warcryskill += count;

			ShowMessage (string.Format ("Adding {0} to War Cry Skill Achievement", warcryskill));		
		}

		public void AddValueToRageSkillAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER_SKILL_RAGE, count);

			rageskill += count;

			ShowMessage (string.Format ("Adding {0} to Rage Skill Achievement", rageskill));		
		}

		/*
		 * PLAYER PERKS
		 * */
		public void AddValueToKillPerkAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PERK_KILL_ENEMY, count);

			killenemyperk += count;

			ShowMessage (string.Format ("Adding {0} to Kill Enemy Perk Achievement", killenemyperk));		
		}

		public void AddValueToResetPerkAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PERK_RESET_SKILL, count);

			resetskillperk += count;

			ShowMessage (string.Format ("Adding {0} to Reset SKill Perk Achievement", resetskillperk));		
		}

		/*
		 * Heroes Upgrade
		 * */
		public void AddValueToHeroesSkillsAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.HEROES_SKILL, count);

			heroesskills += count;

			ShowMessage (string.Format ("Adding {0} to Heroes SKill Achievement", heroesskills));		
		}

		public void AddValueToPlayerMegaShotAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.PLAYER_MEGA_SHOT, count);

			playermegashot += count;

			ShowMessage (string.Format ("Adding {0} to Player Mega Shot Achievement", playermegashot));		
		}

		public void AddValueToWeaponAchievement(int count)
		{
			achievementManager.AddValue (AchievementProperty.AchievementPropertyType.HEROES_WEAPONS, count);

			weapons += count;

			ShowMessage (string.Format ("Adding {0} to Weapons Achievement", weapons));
		}

		public void ShowAchievements()
		{
			if(achievementManager != null)
			{
				// The manager gets the currency claimed so far, so the shown value reflects only
				// rewards claimed through OnRewardClaimed since Init.
				achievementManager.ShowAchievements(currency);
			}
		}

		/*
		 * Achievement Alerts
		 * */
		public void OnAchievementUnlocked(AchievementProperty theAchievementProperty)
		{
			LoggerUtils.Instance.LogDebug("OnAchievementUnlocked(" + theAchievementProperty.ToString() + ")");
			// Each unlock replaces the previous text instead of appending, so only the latest
			// event stays visible.
			achievementText.text = string.Format ("Achievement UNLOCKED {0} ", theAchievementProperty);
			ShowAchievementAlert ();
		}

		public void OnSocialAchievementUnlocked(AchievementProperty theAchievementProperty)
		{
			LoggerUtils.Instance.LogDebug("OnSocialAchievementUnlocked(" + theAchievementProperty.ToString() + ")");
			// Social unlocks update the text but, unlike the other unlock callbacks, leave the
			// alert image as it is.
			achievementText.text = string.Format ("SOCIAL Achievement UNLOCKED {0} ", theAchievementProperty);
		}


		public void OnAllAchievementOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType)
		{
			LoggerUtils.Instance.LogDebug("OnAllAchievementOfTypeUnlocked(" + theAchievementType.ToString() + ")");
			achievementText.text = string.Format ("ALL Achievements UNLOCKED of TYPE {0}", theAchievementType);
			ShowAchievementAlert ();
		}

		public void OnAllAchievementsUnlocked()
		{
			LoggerUtils.Instance.LogDebug("OnAllAchievementsUnlocked()");
			achievementText.text = "ALL Achievements UNLOCKED ";
			ShowAchievementAlert ();
		}

		public void OnRewardUnclaimed ()
		{
			// An unclaimed reward raises the alert; in this class only OnRewardClaimed and Start
			// hide it again.
			achievementText.text = "Hay recompensas esperando a ser cobradas.";
			ShowAchievementAlert ();
		}

		public void OnRewardClaimed (double rewardValue)
		{
			LoggerUtils.Instance.LogDebug("OnRewardClaimed()");
			achievementText.text = "Recompensa cobrada.";
			// Rewards accumulate: claims of 50 and then 25 leave currency at 75, and that total is
			// what UpdateCurrencyValue receives.
			currency += rewardValue;

			if(achievementManager != null)
			{
				achievementManager.UpdateCurrencyValue (currency);
			}

			HideAchievementAlert ();
		}
			
		public void ShowAchievementAlert()
		{
			// isActiveAndEnabled is also false when the image's GameObject is inactive, so in that
			// case the component gets enabled but stays invisible until the object is activated.
			if (achievementAlert != null && !achievementAlert.isActiveAndEnabled) {
				achievementAlert.enabled = true;
			}
		}

		public void HideAchievementAlert()
		{
			if (achievementAlert != null) {
				achievementAlert.enabled = false;
			}
		}

		/*
		 * Trigger Save
		 * */
		public void SaveAllAchievements()
		{
			if(achievementManager != null)
			{
				achievementManager.SaveAchievements ();
			}
		}

		/*
		 * Log stuff
		 * */
		public void ShowSocialAchievementsRaw()
		{
			if (achievementManager != null) {
				// The raw social data goes to the debug log through ShowMessage, not to
				// consoleText.
				ShowMessage (achievementManager.GetSocialAchievementsRawData ());
			}
		}

		private void ShowMessage(string message)
		{
			// Messages go only to the logger; consoleText is never written here, so ClearLog and
			// this method affect different outputs.
			LoggerUtils.Instance.LogDebug(message);
		}

		public void ClearLog()
		{
			if(consoleText != null)
			{
				consoleText.text = string.Empty;
			}
		}
	}
}
