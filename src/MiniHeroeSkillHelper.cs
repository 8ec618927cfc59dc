/*
 * Builds the numeric constants and localized text lines used to describe mini hero skills. Each
 * private label field fetches a template by key from LanguajeManager.Instance. The public fields
 * below it pass that template to string.Format with a fixed number, so every text is formatted
 * once and then read as a plain field. C# runs these static initializers in textual order on first
 * use of the class, so the language manager must be ready by then. A label must also stay above
 * the fields that format it, or it is still null and the resulting throw surfaces as a
 * TypeInitializationException.
 */
using UnityEngine;
using com.garlator.util.languaje;
using com.garlator.model;

namespace com.garlator
{
	/// <summary>
	/// Everything useful here is static. The public constructor makes an instance that holds no
	/// data of its own, so callers read the fields through the class name.
	/// </summary>
	public class MiniHeroeSkillHelper
	{
		public MiniHeroeSkillHelper ()
		{
		}

		/// <summary>
		/// The P_ values are plain doubles, public and not readonly, so any code can overwrite them
		/// for the whole program. From P_01 upward the value is the name's digits divided by 100,
		/// so P_10 is 0.1 and P_1000 is 10. P_004 and P_005 hold 0.004 and 0.005.
		/// </summary>
		public static double P_004 = 0.004;		
		public static double P_005 = 0.005;
		public static double P_01 = 0.01;
		public static double P_02 = 0.02;
		public static double P_03 = 0.03;
		public static double P_04 = 0.04;
		public static double P_05 = 0.05;
		public static double P_07 = 0.07;
		public static double P_10 = 0.1;
		public static double P_15 = 0.15;
		public static double P_20 = 0.2;
		public static double P_25 = 0.25;
		public static double P_30 = 0.3;
		public static double P_35 = 0.35;
		public static double P_40 = 0.4;
		public static double P_45 = 0.45;
		public static double P_50 = 0.5;
		public static double P_60 = 0.6;
		public static double P_70 = 0.7;
		public static double P_80 = 0.8;
		public static double P_90 = 0.9;
		public static double P_100 = 1;
		public static double P_150 = 1.5;
		public static double P_200 = 2;
		public static double P_250 = 2.5;
		public static double P_300 = 3;
		public static double P_350 = 3.5;
		public static double P_400 = 4;
		public static double P_500 = 5;
		public static double P_600 = 6;
		public static double P_700 = 7;
		public static double P_800 = 8;
		public static double P_850 = 8.5;
		public static double P_900 = 9;
		public static double P_1000 = 10;
		public static double P_1100 = 11;
		public static double P_1200 = 12;
		public static double P_1300 = 13;
		public static double P_1900 = 19;
		public static double P_2000 = 20;
		public static double P_3800 = 38;
		public static double P_5000 = 50;
		public static double P_9000 = 90;
		public static double P_10000 = 100;
		public static double P_12000 = 120;
		public static double P_15000 = 150;

		/// <summary>
		/// Level thresholds stored as ints equal to their names. Like the P_ values they are public
		/// and writable, so code comparing against them sees any change made at run time.
		/// </summary>
		public static int LEVEL_10 = 10; 
		public static int LEVEL_25 = 25; 
		public static int LEVEL_50 = 50; 
		public static int LEVEL_100 = 100;	
		public static int LEVEL_200 = 200;
		public static int LEVEL_400 = 400;	
		public static int LEVEL_800 = 800;	
		public static int LEVEL_1000 = 1000;
		public static int LEVEL_1010 = 1010;
		public static int LEVEL_1025 = 1025;
		public static int LEVEL_1050 = 1050;
		public static int LEVEL_1100 = 1100;
		public static int LEVEL_1200 = 1200;
		public static int LEVEL_1400 = 1400;
		public static int LEVEL_1800 = 1800;	
		public static int LEVEL_2000 = 2000;

		/// <summary>
		/// The fetched template is kept private and only its formatted forms are public.
		/// string.Format puts the number into a {0} placeholder. A template without one yields the
		/// same text for all four variants, and one that uses {1} or higher throws FormatException
		/// while the class initializes.
		/// </summary>
		static string megaDamageLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("megaDamageLabel");
		public static string MEGA_DAMAGE = string.Format(megaDamageLabel, 1);
		public static string MEGA_DAMAGE_2 = string.Format(megaDamageLabel, 2);
		public static string MEGA_DAMAGE_3 = string.Format(megaDamageLabel, 3);
		public static string MEGA_DAMAGE_4 = string.Format(megaDamageLabel, 4);

		static string helpLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("helpLabel");
		public static string HELP = string.Format(helpLabel, 1);
		public static string HELP_2 = string.Format(helpLabel, 2);
		public static string HELP_3 = string.Format(helpLabel, 3);
		public static string HELP_4 = string.Format(helpLabel, 4);

		/// <summary>
		/// bossLabel is a different key from damageBossLabel further down, so the BOSS_DAMAGE and
		/// DAMAGE_ON_BOSS texts are translated separately.
		/// </summary>
		static string bossLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("bossLabel");
		public static string BOSS_DAMAGE = string.Format(bossLabel, 1);
		public static string BOSS_DAMAGE_2 = string.Format(bossLabel, 2);

		static string fingerLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("fingerLabel");
		public static string EXTRA_FINGER = string.Format(fingerLabel, 1);
		public static string EXTRA_FINGER_2 = string.Format(fingerLabel, 2);

		static string punchLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("punchLabel");
		public static string EXTRA_PUNCH = string.Format(punchLabel, 1);
		public static string EXTRA_PUNCH_2 = string.Format(punchLabel, 2);

		/// <summary>
		/// moneyLabel is the only one of these short templates formatted with 1 to 3; the others
		/// stop at 2 or 4.
		/// </summary>
		static string moneyLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("moneyLabel");
		public static string EXTRA_MONEY = string.Format(moneyLabel, 1);
		public static string EXTRA_MONEY_2 = string.Format(moneyLabel, 2);
		public static string EXTRA_MONEY_3 = string.Format(moneyLabel, 3);

		/// <summary>
		/// The key fairyLabel feeds the EXTRA_MONEY_CHEST fields, so searching for a key that
		/// matches the field name will not find it.
		/// </summary>
		static string fairyLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("fairyLabel");
		public static string EXTRA_MONEY_CHEST = string.Format(fairyLabel, 1);
		public static string EXTRA_MONEY_CHEST_2 = string.Format(fairyLabel, 2);

		static string criticalChanceLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("criticalChanceLabel");
		public static string CRITICAL_CHANCE = string.Format(criticalChanceLabel, 1);
		public static string CRITICAL_CHANCE_2 = string.Format(criticalChanceLabel, 2);

		static string hitLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("hitLabel");
		public static string CRITICAL_HIT = string.Format(hitLabel, 1);
		public static string CRITICAL_HIT_2 = string.Format(hitLabel, 2);

		/// <summary>
		/// Unlike the label fields, evolve is public and stored as fetched, with no string.Format,
		/// so any placeholder in the template stays in the text as written.
		/// </summary>
		public static string evolve = LanguajeManager.Instance.GetMiniHeroesSkillText("evolve");

		// evolve skills

		static string dpsLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("dpsLabel");
		/// <summary>
		/// The DPS_ texts reuse the digits of the P_ names, so DPS_1000 shows 1000 where P_1000
		/// holds 10. The number is passed as an int, so it prints without decimals unless the
		/// template's placeholder carries a format.
		/// </summary>
		public static string DPS_20 = string.Format(dpsLabel, 20);
		public static string DPS_40 = string.Format(dpsLabel, 40);
		public static string DPS_50 = string.Format(dpsLabel, 50);
		public static string DPS_100 = string.Format(dpsLabel, 100);
		public static string DPS_150 = string.Format(dpsLabel, 150);
		public static string DPS_200 = string.Format(dpsLabel, 200);
		public static string DPS_250 = string.Format(dpsLabel, 250);
		public static string DPS_300 = string.Format(dpsLabel, 300);
		public static string DPS_350 = string.Format(dpsLabel, 350);
		public static string DPS_400 = string.Format(dpsLabel, 400);
		public static string DPS_500 = string.Format(dpsLabel, 500);
		public static string DPS_600 = string.Format(dpsLabel, 600);
		public static string DPS_700 = string.Format(dpsLabel, 700);
		public static string DPS_800 = string.Format(dpsLabel, 800);
		public static string DPS_850 = string.Format(dpsLabel, 850);
		public static string DPS_900 = string.Format(dpsLabel, 900);
		public static string DPS_1000 = string.Format(dpsLabel, 1000);
		public static string DPS_1100 = string.Format(dpsLabel, 1100);
		public static string DPS_1200 = string.Format(dpsLabel, 1200);
		public static string DPS_1300 = string.Format(dpsLabel, 1300);
		public static string DPS_1900 = string.Format(dpsLabel, 1900);
		public static string DPS_2000 = string.Format(dpsLabel, 2000);
		public static string DPS_3800 = string.Format(dpsLabel, 3800);
		public static string DPS_5000 = string.Format(dpsLabel, 5000);
		public static string DPS_9000 = string.Format(dpsLabel, 9000);
		public static string DPS_10000 = string.Format(dpsLabel, 10000);
		public static string DPS_12000 = string.Format(dpsLabel, 12000);
		public static string DPS_15000 = string.Format(dpsLabel, 15000);

		/// <summary>
		/// Only the listed steps exist. Showing any other value means adding a field, since nothing
		/// here formats on demand.
		/// </summary>
		static string allDamageLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("allDamageLabel");
		public static string ALL_DAMAGE_10 = string.Format(allDamageLabel, 10);
		public static string ALL_DAMAGE_15 = string.Format(allDamageLabel, 15);
		public static string ALL_DAMAGE_20 = string.Format(allDamageLabel, 20);
		public static string ALL_DAMAGE_25 = string.Format(allDamageLabel, 25);
		public static string ALL_DAMAGE_30 = string.Format(allDamageLabel, 30);
		public static string ALL_DAMAGE_40 = string.Format(allDamageLabel, 40);

		static string dpsToTapLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("dpsToTapLabel");
		/// <summary>
		/// These three take floats rather than whole numbers, so how they print depends on the
		/// template's format and the current culture. DPS_TO_TAP_10 passes 1.0.
		/// </summary>
		public static string DPS_TO_TAP_04 = string.Format(dpsToTapLabel, 0.4f);
		public static string DPS_TO_TAP_05 = string.Format(dpsToTapLabel, 0.5f);
		public static string DPS_TO_TAP_10 = string.Format(dpsToTapLabel, 1.0f);

		static string tapDamageLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("tapDamageLabel");
		/// <summary>
		/// The suffix 05 means the int 5 here, not 0.5 as in DPS_TO_TAP_05 just above, so the same
		/// digits carry different values in the two groups.
		/// </summary>
		public static string TAP_DAMAGE_05 = string.Format(tapDamageLabel, 5);
		public static string TAP_DAMAGE_10 = string.Format(tapDamageLabel, 10);
		public static string TAP_DAMAGE_20 = string.Format(tapDamageLabel, 20);
		public static string TAP_DAMAGE_60 = string.Format(tapDamageLabel, 60);

		static string damageBossLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("damageBossLabel");
		public static string DAMAGE_ON_BOSS_05 = string.Format(damageBossLabel, 5);
		public static string DAMAGE_ON_BOSS_07 = string.Format(damageBossLabel, 7);
		public static string DAMAGE_ON_BOSS_10 = string.Format(damageBossLabel, 10);

		static string goldDroppedLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("goldDroppedLabel");
		/// <summary>
		/// GOLD_DROPPED runs from 10 to 60 in steps of 5, eleven fields in all, each formatted the
		/// same way.
		/// </summary>
		public static string GOLD_DROPPED_10 = string.Format(goldDroppedLabel, 10);
		public static string GOLD_DROPPED_15 = string.Format(goldDroppedLabel, 15);
		public static string GOLD_DROPPED_20 = string.Format(goldDroppedLabel, 20);
		public static string GOLD_DROPPED_25 = string.Format(goldDroppedLabel, 25);
		public static string GOLD_DROPPED_30 = string.Format(goldDroppedLabel, 30);
		public static string GOLD_DROPPED_35 = string.Format(goldDroppedLabel, 35);
		public static string GOLD_DROPPED_40 = string.Format(goldDroppedLabel, 40);
		public static string GOLD_DROPPED_45 = string.Format(goldDroppedLabel, 45);
		public static string GOLD_DROPPED_50 = string.Format(goldDroppedLabel, 50);
		public static string GOLD_DROPPED_55 = string.Format(goldDroppedLabel, 55);
		public static string GOLD_DROPPED_60 = string.Format(goldDroppedLabel, 60);

		static string chestLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("chestLabel");
		public static string CHEST_GOLD_05 = string.Format(chestLabel, 5);
		public static string CHEST_GOLD_10 = string.Format(chestLabel, 10);
		public static string CHEST_GOLD_20 = string.Format(chestLabel, 20);
		public static string CHEST_GOLD_25 = string.Format(chestLabel, 25);

		/// <summary>
		/// chanceLabel is separate from criticalChanceLabel above. The CRITICAL_CHACE fields use it
		/// with 1 to 3, while CRITICAL_CHANCE uses the other key with 1 and 2, so the two sets can
		/// read differently.
		/// </summary>
		static string chanceLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("chanceLabel");
		public static string CRITICAL_CHACE_01 = string.Format(chanceLabel, 1);
		public static string CRITICAL_CHACE_02 = string.Format(chanceLabel, 2);
		public static string CRITICAL_CHACE_03 = string.Format(chanceLabel, 3);

		static string criticalLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("criticalLabel");
		/// <summary>
		/// CRITICAL_DAMAGE goes from 5 to 40 in steps of 5, eight fields.
		/// </summary>
		public static string CRITICAL_DAMAGE_05 = string.Format(criticalLabel, 5);
		public static string CRITICAL_DAMAGE_10 = string.Format(criticalLabel, 10);
		public static string CRITICAL_DAMAGE_15 = string.Format(criticalLabel, 15);
		public static string CRITICAL_DAMAGE_20 = string.Format(criticalLabel, 20);
		public static string CRITICAL_DAMAGE_25 = string.Format(criticalLabel, 25);
		public static string CRITICAL_DAMAGE_30 = string.Format(criticalLabel, 30);
		public static string CRITICAL_DAMAGE_35 = string.Format(criticalLabel, 35);
		public static string CRITICAL_DAMAGE_40 = string.Format(criticalLabel, 40);

		/// <summary>
		/// evolveLabel, like evolve, is public and unformatted. The two come from different keys
		/// and can hold different text.
		/// </summary>
		public static string evolveLabel = LanguajeManager.Instance.GetMiniHeroesSkillText("evolveLabel");
	}
}
