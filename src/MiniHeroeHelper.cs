/*
 * Builds the fixed mini hero skill table from constants in MiniHeroeSkillHelper.
 * CreateMiniHeroeSkill maps a hero id from 1 to 34 and a skill slot from 0 to 6 to a new
 * MiniHeroeSkill, and returns null for any other pair. Each skill gets a name constant, an effect
 * constant, a MiniHeroeSkillType, a level gate, a P_ value and a final flag. The gate depends only
 * on the slot and the evolved flag, and the final flag is the given level compared with that same
 * gate. CreateEvolveSkill builds one extra skill with id 99 and the EVOLVE type, gated on
 * LEVEL_1000. Both methods are static, keep no state and may be called in any order.
 */
using UnityEngine;
using com.garlator.model.skill.miniheroe;
using com.garlator.model;

namespace com.garlator
{
    /// <summary>
    /// Holder for two static factory methods; with no fields, every result depends only on the
    /// arguments, and each successful call returns a newly constructed skill object built from the
    /// same constants as any earlier call with those arguments.
    /// </summary>
    public class MiniHeroeHelper
    {
        /// <summary>
        /// Two nested switches form the table: the outer picks the hero block, the inner picks the
        /// slot, and the matching case returns at once. An unmatched hero or slot breaks out to the
        /// final return null, so callers must be ready for null. Within every block the slot fixes
        /// the gate: LEVEL_10, LEVEL_25, LEVEL_50, LEVEL_100, LEVEL_200, LEVEL_400, LEVEL_800 for
        /// slots 0 to 6, or LEVEL_1010 through LEVEL_1800 when evolved is true. The level argument
        /// never changes which skill is built; it only feeds the last constructor argument.
        /// </summary>
        public static MiniHeroeSkill CreateMiniHeroeSkill(int miniHeroeId, int skillId, int level, bool evolved, bool unlocked)
        {
            // Hero ids 1 to 34 each have a case, with no gaps; 0, negative ids and ids above 34
            // match nothing and reach return null. A new hero needs a full block of seven slots
            // here, because any slot left out silently comes back as null instead of failing.
            switch (miniHeroeId)
            {
                // Hero 1 relies mostly on damage per second: slots 0, 1, 4 and 6 are
                // DAMAGE_PER_SECOND, named MEGA_DAMAGE up to MEGA_DAMAGE_4. Slots 2 and 5 are
                // ALL_DAMAGE, named HELP and HELP_2, and slot 3 is CRITICAL_DAMAGE.
                case 1:
                    // Every hero block repeats this inner switch over skillId 0 to 6. The case
                    // value is passed on unchanged as the first constructor argument, so a built
                    // skill always carries the slot number it was requested with, and renumbering
                    // cases here changes that stored id.
                    switch (skillId)
                    {
                        case 0:
                            // Trace for CreateMiniHeroeSkill(1, 0, 40, false, x): outer case 1 and
                            // inner case 0 match, the fifth argument becomes LEVEL_10 and the last
                            // becomes the result of 40 >= LEVEL_10. With evolved true the same
                            // call passes LEVEL_1010 and 40 >= LEVEL_1010 instead. The conditional
                            // operator binds more loosely than >=, so each branch is a whole
                            // comparison and the flag is a plain bool.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_50, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_50, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10 );
                        case 1:
                            // The same gate constant appears twice in every row, once as the
                            // stored fifth argument and once inside the comparison. Both copies
                            // must be edited together, or the stored gate and the computed flag
                            // would describe different thresholds for the same skill.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_100, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_100, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // ALL_DAMAGE appears in 32 of the 34 hero blocks, named HELP, HELP_2,
                            // HELP_3 or HELP_4; only heroes 11 and 12 have none. Here it sits at
                            // slot 2, so it takes the LEVEL_50 or LEVEL_1050 gate like every other
                            // slot 2 row.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // Slot 3 always takes LEVEL_100, or LEVEL_1100 when evolved. The
                            // effect constant and the P_ value vary from row to row and have no
                            // bearing on the gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // Slot 4 rows use LEVEL_200 or LEVEL_1200. Swapping this row with slot
                            // 1 would change its gate, because the gate follows the case value and
                            // not the skill's name or effect.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_1000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_1000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // HELP_2 with ALL_DAMAGE_25 at slot 5 of this hero.
                            // CreateMiniHeroeSkill(1, 5, level, true, x) therefore stores
                            // LEVEL_1400 and compares level against LEVEL_1400.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_25, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // Slot 6 carries the highest gate names, LEVEL_800 and LEVEL_1800.
                            // DPS_10000 is used only in slot 6 rows across the whole table, in
                            // heroes 1, 2, 5, 6, 9, 15, 21 and 23. MEGA_DAMAGE_4 appears only here
                            // and in slot 5 of hero 24.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_4, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // A skillId such as 7 or -1 lands here for hero 1. This break leaves only
                        // the inner switch, not the method.
                        default:
                            break;
                    }
                    // This break leaves the outer switch, so an unknown slot for hero 1 goes
                    // straight to return null instead of moving on to hero 2's case. C# does not
                    // allow fall-through between non-empty cases, so each block must end this way
                    // or with a return.
                    break;
                // Hero 2 is one of the two heroes whose slot 0 is not DAMAGE_PER_SECOND; it opens
                // with TAP_DAMAGE. It then has DAMAGE_PER_SECOND at slots 1, 2 and 6,
                // DPS_TO_TAP_DAMAGE at 3, ALL_DAMAGE at 4 and GOLD_DROPPED at 5. Its skills differ
                // from hero 1's in type as well as value.
                case 2:
                    switch (skillId)
                    {
                        case 0:
                            // CreateMiniHeroeSkill(2, 0, level, true, x) returns this EXTRA_FINGER
                            // skill gated on LEVEL_1010. A TAP_DAMAGE skill in slot 0 gets the
                            // same gate as a DAMAGE_PER_SECOND one, because only the slot and
                            // evolved pick it.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // MEGA_DAMAGE is hero 1's slot 0 name, but here it sits at slot 1. The
                            // gate is therefore LEVEL_25 or LEVEL_1025, which shows the name
                            // constant does not carry a level with it.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_100, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_100, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_1000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_1000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // DPS_TO_TAP_DAMAGE is built only in rows named EXTRA_PUNCH. Those
                            // rows use a DPS_TO_TAP_ effect constant and, here, P_005 as the sixth
                            // argument rather than a P_ constant with the same digits.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_05, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_005, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved ? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // The only GOLD_DROPPED slot of hero 2. It sits at slot 5, so
                            // CreateMiniHeroeSkill(2, 5, level, false, x) compares level against
                            // LEVEL_400.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved ? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // Hero 2's slot 6 uses MEGA_DAMAGE_3 with DPS_10000. An unevolved call
                            // stores LEVEL_800 and an evolved one LEVEL_1800.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // An out-of-range slot for hero 2, for example CreateMiniHeroeSkill(2, 9,
                        // ...), stops here and ends in null.
                        default:
                            break;
                    }
                    break;
                // Hero 3 spreads its slots over six types: DAMAGE_PER_SECOND at 0, GOLD_DROPPED at
                // 1, ALL_DAMAGE at 2 and 6, DPS_TO_TAP_DAMAGE at 3, CHEST_GOLD at 4 and
                // CRITICAL_CHANCE at 5. Only the ALL_DAMAGE type is used twice.
                case 3:
                    switch (skillId)
                    {
                        case 0:
                            // DPS_150 is paired with P_150 in this row. The same DPS_150 slot 0
                            // skill also opens heroes 9, 10 and 17.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_150, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_150, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // An early gold bonus: the GOLD_DROPPED skill is at slot 1, so its
                            // gate is LEVEL_25 or LEVEL_1025, well before the chest skill at slot
                            // 4.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_05, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_005, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // This CHEST_GOLD skill uses the EXTRA_MONEY_CHEST name with
                            // CHEST_GOLD_20 and P_20. That combination recurs at slot 4 of heroes
                            // 5, 8, 10 and 24 and at other slots elsewhere.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // The first CRITICAL_CHANCE row in the table. Its effect constant is
                            // spelled CRITICAL_CHACE_01, and any new row must use that exact
                            // identifier to compile.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_01, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_01, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 4 has DAMAGE_PER_SECOND at slots 0, 1 and 3, CHEST_GOLD at 2 and 6,
                // CRITICAL_DAMAGE at 4 and ALL_DAMAGE at 5. The slot 6 chest skill is the only one
                // named EXTRA_MONEY_CHEST_2 apart from hero 10's slot 5.
                case 4:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_100, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_100, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_250 in slot 1 gets the LEVEL_25 or LEVEL_1025 gate. The same
                            // DPS_250 constant appears at slot 0 for heroes 12, 20 and 22, where
                            // the gate is LEVEL_10 instead.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_250, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_250, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // The chest bonus comes as early as slot 2 here. Most CHEST_GOLD rows
                            // sit at slot 4 or later; the exceptions are this row and slot 1 of
                            // hero 16.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_05, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_500, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_500, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // CRITICAL_DAMAGE_05 with P_05 at slot 4. Hero 6 uses the same row at
                            // slot 4, and heroes 9, 12 and 13 use it at slots 3 or 5.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST_2, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Any skillId other than 0 to 6 for hero 4 arrives here and leaves the
                        // inner switch without a value.
                        default:
                            break;
                    }
                    break;
                // Hero 5 mixes damage and gold: DAMAGE_PER_SECOND at 0 and 6, GOLD_DROPPED at 1
                // and 3, DPS_TO_TAP_DAMAGE at 2, CHEST_GOLD at 4 and TAP_DAMAGE at 5. Three of its
                // seven slots affect gold in some form.
                case 5:
                    switch (skillId)
                    {
                        case 0:
                            // CreateMiniHeroeSkill(5, 0, 12, false, x) returns this DPS_300 skill
                            // with LEVEL_10 stored and 12 >= LEVEL_10 as its flag.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_300, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_300, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // The DPS_TO_TAP_DAMAGE skill is at slot 2 here, one slot earlier than
                            // in heroes 2 and 3. Its gate is therefore LEVEL_50 or LEVEL_1050.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_05, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_005, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // EXTRA_MONEY_2 is a different name constant from the EXTRA_MONEY at
                            // slot 1. The hero's two GOLD_DROPPED skills are told apart by name as
                            // well as by slot and effect.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_2, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // EXTRA_FINGER appears at slot 5, the latest TAP_DAMAGE slot among the
                            // heroes. It is gated on LEVEL_400 or LEVEL_1400.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 6 has DAMAGE_PER_SECOND at slots 0, 1 and 6, then two ALL_DAMAGE slots in a
                // row at 2 and 3 (HELP then HELP_2), then CRITICAL_DAMAGE at 4 and CRITICAL_CHANCE
                // at 5. It covers both critical types.
                case 6:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_700, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_700, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // The HELP and ALL_DAMAGE_10 row at slot 2 is shared word for word
                            // with heroes 1, 3, 22 and 27. Only the hero case differs, so changing
                            // one copy leaves the others as they are.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // CRITICAL_CHACE_02 with P_02 at slot 5, the same pairing used by
                            // heroes 23 and 28 at slot 5.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Same exit as every other block: an unmatched slot breaks out and the
                        // method returns null.
                        default:
                            break;
                    }
                    break;
                // Hero 7 is the first block with DAMAGE_ON_BOSS, at slots 1 and 2 under
                // BOSS_DAMAGE and BOSS_DAMAGE_2. The rest are DAMAGE_PER_SECOND at 0 and 3,
                // TAP_DAMAGE at 4, CHEST_GOLD at 5 and ALL_DAMAGE at 6.
                case 7:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DAMAGE_ON_BOSS_05 with P_05 is the common boss row, used by heroes
                            // 7, 9, 10, 12, 15, 16, 18, 26 and 27 at varying slots.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // Trace for CreateMiniHeroeSkill(7, 2, 300, true, x): this
                            // BOSS_DAMAGE_2 skill is built with LEVEL_1050 stored and 300 >=
                            // LEVEL_1050 as its last argument. With evolved false it would carry
                            // LEVEL_50 and 300 >= LEVEL_50.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE_2, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_07, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_07, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // DPS_600 at slot 3 is gated on LEVEL_100 or LEVEL_1100. The same
                            // effect appears at slot 1 of heroes 20 and 26 with the LEVEL_25 gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_600, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_600, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // ALL_DAMAGE_30 at slot 6 uses the plain HELP name here, while heroes
                            // 3 and 30 use HELP_2 or HELP_3 for their ALL_DAMAGE_30 at slot 6. The
                            // name constant is chosen per row, not derived from the value.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 8 has DAMAGE_PER_SECOND at 0 and 5, ALL_DAMAGE at 1 and 6,
                // DPS_TO_TAP_DAMAGE at 2, GOLD_DROPPED at 3 and CHEST_GOLD at 4. Its slot 5
                // effect, DPS_1900, is used in no other block.
                case 8:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // This is the first row built with DPS_TO_TAP_04 and P_004; later
                            // EXTRA_PUNCH rows mostly use this pair rather than the _05 and P_005
                            // pair of heroes 2, 3, 5 and 19.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // MEGA_DAMAGE_2 normally sits at slot 1 or 3, but here it is at slot
                            // 5. CreateMiniHeroeSkill(8, 5, level, false, x) therefore compares
                            // level with LEVEL_400.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_1900, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_1900, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 9 has DAMAGE_PER_SECOND at 0, 4 and 6, DAMAGE_ON_BOSS at 1, ALL_DAMAGE at 2
                // and 5, and CRITICAL_DAMAGE at 3. It is one of the heroes with three damage per
                // second slots.
                case 9:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_150, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_150, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // ALL_DAMAGE_25 with P_25 at slot 2. The same effect appears at slot 5
                            // of hero 1 and slot 4 of hero 34 under other names and gates.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_25, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // DPS_5000 at slot 4 takes LEVEL_200. Hero 34 uses the same DPS_5000
                            // at slot 1 with LEVEL_25, which shows again that the gate follows the
                            // slot.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_5000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_5000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Falling out here for hero 9 gives null, just as an unknown hero id does.
                        default:
                            break;
                    }
                    break;
                // Hero 10 has DAMAGE_PER_SECOND at 0, CRITICAL_CHANCE at 1, DAMAGE_ON_BOSS at 2
                // and GOLD_DROPPED at 3. It then puts two CHEST_GOLD skills next to each other at
                // 4 and 5 and keeps ALL_DAMAGE for slot 6 alone.
                case 10:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_150, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_150, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // CRITICAL_CHANCE this early, at slot 1 with the LEVEL_25 or
                            // LEVEL_1025 gate. Other heroes mostly place it at slot 4 or 5.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_01, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_01, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // The second chest slot uses the EXTRA_MONEY_CHEST_2 name with
                            // CHEST_GOLD_25 and P_25. The slot 4 row before it keeps
                            // EXTRA_MONEY_CHEST with the _20 values.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST_2, MiniHeroeSkillHelper.CHEST_GOLD_25, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // ALL_DAMAGE_15 with P_15 at slot 6. Heroes 18 and 24 end on the same
                            // HELP and ALL_DAMAGE_15 row.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_15, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 11 has DAMAGE_PER_SECOND at 0, 1 and 6, TAP_DAMAGE at 2, DPS_TO_TAP_DAMAGE
                // at 3, GOLD_DROPPED at 4 and CRITICAL_CHANCE at 5. It is one of two heroes, with
                // hero 12, that have no ALL_DAMAGE slot.
                case 11:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_850 with P_850 at slot 1. The same row opens slot 1 of hero 13.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_850, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_850, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_01, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_01, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // DPS_3800 is used only in this slot 6 row. Like every slot 6 row, it
                            // is gated on LEVEL_800 or LEVEL_1800.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_3800, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_3800, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 12 ends on GOLD_DROPPED at slot 6 and has no ALL_DAMAGE slot. Before that
                // come DAMAGE_PER_SECOND at 0 and 1, DAMAGE_ON_BOSS at 2, CRITICAL_DAMAGE at 3,
                // DPS_TO_TAP_DAMAGE at 4 and TAP_DAMAGE at 5.
                case 12:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_250, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_250, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_1300 with P_1300 appears only in this row.
                            // CreateMiniHeroeSkill(12, 1, level, true, x) stores LEVEL_1025.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_1300, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_1300, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // GOLD_DROPPED_20 with P_20 at slot 6 under the plain EXTRA_MONEY
                            // name. Hero 14 ends with the same effect under EXTRA_MONEY_2.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_20, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 13 has DAMAGE_PER_SECOND at 0, 1 and 6, TAP_DAMAGE at 2, ALL_DAMAGE at 3
                // and 4 (HELP then HELP_2) and CRITICAL_DAMAGE at 5. Its slot 6 effect, DPS_12000,
                // is used in no other block.
                case 13:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_150, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_250, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_850, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_850, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // The EXTRA_FINGER, TAP_DAMAGE_05 and P_05 row recurs in many blocks.
                            // Here it is at slot 2, so its gate is LEVEL_50 or LEVEL_1050.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // ALL_DAMAGE_30 appears at slot 4 here, gated on LEVEL_200, while most
                            // ALL_DAMAGE_30 rows sit at slot 5 or 6.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_12000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_12000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 14 has DAMAGE_PER_SECOND at 0, 1 and 3, DPS_TO_TAP_DAMAGE at 2,
                // GOLD_DROPPED at 4 and 6 (EXTRA_MONEY then EXTRA_MONEY_2) and CRITICAL_DAMAGE at
                // 5.
                case 14:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_1100 with P_1100 is used only here, at slot 1 with the LEVEL_25
                            // or LEVEL_1025 gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_1100, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_1100, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // MEGA_DAMAGE_3 with DPS_400 at slot 3. Heroes 18 and 20 repeat this
                            // row at the same slot, so the three copies share a gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_400, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_400, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // CRITICAL_DAMAGE_10 at slot 5, gated on LEVEL_400 or LEVEL_1400. Hero
                            // 17 uses the same row at slot 5.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_2, MiniHeroeSkillHelper.GOLD_DROPPED_20, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 15 carries both critical types, CRITICAL_CHANCE at 3 and CRITICAL_DAMAGE at
                // 4. It also has DAMAGE_PER_SECOND at 0 and 6, ALL_DAMAGE at 1, DAMAGE_ON_BOSS at
                // 2 and CHEST_GOLD at 5.
                case 15:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_300, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_300, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // ALL_DAMAGE_40 is used here at slot 1 and otherwise only at slot 6 of
                            // heroes 33 and 34. This copy is therefore gated far earlier, on
                            // LEVEL_25 or LEVEL_1025.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_40, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_40, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // CRITICAL_DAMAGE_15 with P_15 appears only in this row.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_15, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Unmatched slots for hero 15 exit here; the caller receives null.
                        default:
                            break;
                    }
                    break;
                // Hero 16 has DAMAGE_PER_SECOND at 0, a CHEST_GOLD skill at slot 1 and a
                // GOLD_DROPPED skill at slot 2. It also has DAMAGE_ON_BOSS at 3 and 4 (BOSS_DAMAGE
                // then BOSS_DAMAGE_2) and ALL_DAMAGE at 5 and 6 (HELP then HELP_2).
                case 16:
                    switch (skillId)
                    {
                        case 0:
                            // DPS_350 with P_350 opens this hero at slot 0. Heroes 26 and 28 open
                            // with the same row.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_350, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_350, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.CHEST_GOLD_25, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.GOLD_DROPPED_20, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // BOSS_DAMAGE_2 with DAMAGE_ON_BOSS_07 and P_07 is the same row as
                            // hero 7's slot 2. Here it sits at slot 4, so its gate is LEVEL_200 or
                            // LEVEL_1200.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE_2, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_07, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_07, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_15, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 17 has three GOLD_DROPPED slots at 2, 3 and 6, named EXTRA_MONEY,
                // EXTRA_MONEY_2 and EXTRA_MONEY_3. The rest are DAMAGE_PER_SECOND at 0 and 1,
                // TAP_DAMAGE at 4 and CRITICAL_DAMAGE at 5. EXTRA_MONEY_3 is used only in this
                // block.
                case 17:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_150, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_150, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_900 with P_900 at slot 1. Hero 31 uses the same effect at slot
                            // 0, where the gate is LEVEL_10.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_900, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_900, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_2, MiniHeroeSkillHelper.GOLD_DROPPED_20, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // GOLD_DROPPED_25 at slot 6 gives this hero its last gold skill.
                            // CreateMiniHeroeSkill(17, 6, level, true, x) stores LEVEL_1800.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_3, MiniHeroeSkillHelper.GOLD_DROPPED_25, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // A skillId outside 0 to 6 for hero 17 ends here and the method returns
                        // null.
                        default:
                            break;
                    }
                    break;
                // Hero 18 has DAMAGE_PER_SECOND at 0, 1 and 3, DAMAGE_ON_BOSS at 2, TAP_DAMAGE at
                // 4, CHEST_GOLD at 5 and ALL_DAMAGE at 6.
                case 18:
                    switch (skillId)
                    {
                        case 0:
                            // DPS_400 at slot 0 is used in this row only. DPS_400 appears at later
                            // slots for heroes 14, 20 and 28.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_400, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_400, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_500 at slot 1 with MEGA_DAMAGE_2. The same row is hero 24's and
                            // hero 29's slot 1, so the three share a gate of LEVEL_25 or
                            // LEVEL_1025.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_500, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_500, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_400, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_400, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_15, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 19 has DAMAGE_PER_SECOND at 0 and 1, DPS_TO_TAP_DAMAGE at 2, TAP_DAMAGE at
                // 3, ALL_DAMAGE at 4 and 6, and GOLD_DROPPED at 5. HELP_3 first appears in source
                // order at this hero's slot 6.
                case 19:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_1000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_1000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // This is the last EXTRA_PUNCH row using the _05 and P_005 pair; the
                            // rows from hero 20 onward use _04 and P_004, or _10 and P_01 for hero
                            // 33.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_05, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_005, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // TAP_DAMAGE at slot 3 takes LEVEL_100 or LEVEL_1100, the same as hero
                            // 29's TAP_DAMAGE_10 and the two TAP_DAMAGE_60 rows at slot 3.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.CHEST_GOLD_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // HELP_3 with ALL_DAMAGE_10 and P_10 at slot 6. The name differs from
                            // the slot 4 row even though the effect constant is the same.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_3, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 20 has DAMAGE_PER_SECOND at 0, 1 and 3, CRITICAL_DAMAGE at 2,
                // DPS_TO_TAP_DAMAGE at 4, TAP_DAMAGE at 5 and GOLD_DROPPED at 6. Like heroes 11
                // and 12 it has no ALL_DAMAGE slot in this block.
                case 20:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_250, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_250, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_600, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_600, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // CRITICAL_DAMAGE_20 with P_20 as early as slot 2, gated on LEVEL_50
                            // or LEVEL_1050. Heroes 23 and 28 place the same effect at slot 3 or
                            // 4.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_400, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_400, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // TAP_DAMAGE_10 with P_10 at slot 5. Heroes 29 and 30 use
                            // TAP_DAMAGE_10 at slot 3 and slot 1.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Out-of-range slots for hero 20 stop here and leave the inner switch.
                        default:
                            break;
                    }
                    break;
                // Hero 21 has DAMAGE_PER_SECOND at 0 and 6, TAP_DAMAGE at 1, ALL_DAMAGE at 2 and
                // 4, a CRITICAL_CHANCE skill at 3 and a CHEST_GOLD skill at 5.
                case 21:
                    switch (skillId)
                    {
                        case 0:
                            // CreateMiniHeroeSkill(21, 0, 5, false, x) returns this DPS_200 skill
                            // with LEVEL_10 stored and 5 >= LEVEL_10 as the flag. DPS_200 opens
                            // heroes 6, 7, 8, 11, 14, 19, 21 and 24.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // ALL_DAMAGE_30 at slot 2 is the earliest slot where that effect
                            // appears. The gate is LEVEL_50 or LEVEL_1050.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 22 alternates damage types: DAMAGE_PER_SECOND at 0, 1 and 3, ALL_DAMAGE at
                // 2, 4 and 6 (HELP, HELP_2, HELP_3) and CRITICAL_DAMAGE at 5.
                case 22:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_250, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_250, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_700, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_700, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_500, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_500, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // CRITICAL_DAMAGE_30 with P_30 at slot 5. The identical row appears at
                            // slot 5 of hero 27, so both share the LEVEL_400 or LEVEL_1400 gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // HELP_3 with ALL_DAMAGE_20 at slot 6, a different effect from hero
                            // 19's HELP_3 row. The name constant alone does not fix the effect
                            // value.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_3, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 23 has DAMAGE_PER_SECOND at 0, 1 and 6, DPS_TO_TAP_DAMAGE at 2,
                // CRITICAL_DAMAGE at 3, a TAP_DAMAGE skill at 4 and CRITICAL_CHANCE at 5.
                case 23:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_300, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_300, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_800 with P_800 appears only in this row, at slot 1.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_800, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_800, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.TAP_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // The final DPS_10000 row at slot 6. A caller asking for
                            // CreateMiniHeroeSkill(23, 6, level, true, x) gets LEVEL_1800 stored
                            // and level >= LEVEL_1800 as the flag.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_10000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 24 has four DAMAGE_PER_SECOND slots, 0, 1, 2 and 5, named MEGA_DAMAGE
                // through MEGA_DAMAGE_4. It also has GOLD_DROPPED at 3, CHEST_GOLD at 4 and
                // ALL_DAMAGE at 6.
                case 24:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_500, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_500, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // DPS_1200 with P_1200 appears only here. At slot 2 it takes LEVEL_50
                            // or LEVEL_1050.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_1200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_1200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // MEGA_DAMAGE_4 with DPS_9000 at slot 5, gated on LEVEL_400 or
                            // LEVEL_1400. Hero 34 uses DPS_9000 at slot 3 under MEGA_DAMAGE_3.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_4, MiniHeroeSkillHelper.DPS_9000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_9000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_15, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Slots beyond 6 for hero 24 land here; the block ends with the break
                        // below and the method returns null.
                        default:
                            break;
                    }
                    break;
                // Hero 25 is the other hero whose slot 0 is TAP_DAMAGE. It opens with two
                // TAP_DAMAGE slots, EXTRA_FINGER and EXTRA_FINGER_2, and EXTRA_FINGER_2 is used
                // only here. DAMAGE_PER_SECOND appears only at slot 6.
                case 25:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // Both of this hero's first two rows use TAP_DAMAGE_05 and P_05. They
                            // differ in slot, name and gate: LEVEL_10 against LEVEL_25, or
                            // LEVEL_1010 against LEVEL_1025 when evolved.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER_2, MiniHeroeSkillHelper.TAP_DAMAGE_05, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // EXTRA_MONEY with GOLD_DROPPED_15 at slot 4, the same row as hero
                            // 11's slot 4. The gate is LEVEL_200 or LEVEL_1200.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // DPS_15000 with P_15000, used only here, sits at slot 6 under the
                            // plain MEGA_DAMAGE name. Elsewhere that name appears only at slot 0,
                            // so the gate here is LEVEL_800 or LEVEL_1800.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_15000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_15000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 26 has DAMAGE_PER_SECOND at 0 and 1, DPS_TO_TAP_DAMAGE at 2, DAMAGE_ON_BOSS
                // at 3 and 5 (BOSS_DAMAGE then BOSS_DAMAGE_2), ALL_DAMAGE at 4 and GOLD_DROPPED at
                // 6.
                case 26:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_350, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_350, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_600, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_600, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            // BOSS_DAMAGE_2 here uses DAMAGE_ON_BOSS_05 and P_05, not the _07
                            // values of heroes 7 and 16. The effect constant is chosen per row.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE_2, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // As in every block, an unmatched slot breaks out toward return null.
                        default:
                            break;
                    }
                    break;
                // Hero 27 has DAMAGE_PER_SECOND at 0 and 1, ALL_DAMAGE at 2, DAMAGE_ON_BOSS at 3,
                // CRITICAL_CHANCE at 4, CRITICAL_DAMAGE at 5 and CHEST_GOLD at 6. Like hero 4, it
                // ends on a CHEST_GOLD skill.
                case 27:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_300, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_300, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_700 with P_700 at slot 1, the same row as slot 1 of heroes 6 and
                            // 22.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_700, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_700, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_05, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_05, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // CRITICAL_CHANCE at slot 4 with the _02 values. Hero 32 has the same
                            // row at slot 4, so the two share the LEVEL_200 or LEVEL_1200 gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_20, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 28 has DAMAGE_PER_SECOND at 0, 2 and 3, ALL_DAMAGE at 1 and 6,
                // CRITICAL_DAMAGE at 4 and CRITICAL_CHANCE at 5.
                case 28:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_350, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_350, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // MEGA_DAMAGE_2 with DPS_400 at slot 2. Its gate is LEVEL_50 or
                            // LEVEL_1050, unlike the slot 3 DPS_400 rows of heroes 14, 18 and 20.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_400, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_400, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_600, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_600, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_HIT, MiniHeroeSkillHelper.CRITICAL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // HELP_2 with ALL_DAMAGE_15 at slot 6. Other ALL_DAMAGE_15 rows use
                            // the plain HELP name.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_15, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 29 has three GOLD_DROPPED slots at 2, 4 and 6. The last two are both named
                // EXTRA_MONEY_2 and differ only in slot, effect constant and gate. The rest are
                // DAMAGE_PER_SECOND at 0 and 1, TAP_DAMAGE at 3 and ALL_DAMAGE at 5.
                case 29:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_300, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_300, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_500, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_500, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_10, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // TAP_DAMAGE_10 at slot 3 gets LEVEL_100 or LEVEL_1100.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_2, MiniHeroeSkillHelper.GOLD_DROPPED_20, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // GOLD_DROPPED_30 with P_30 appears only in this row.
                            // CreateMiniHeroeSkill(29, 6, level, false, x) stores LEVEL_800.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_2, MiniHeroeSkillHelper.GOLD_DROPPED_30, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // A skillId outside 0 to 6 for hero 29 ends here.
                        default:
                            break;
                    }
                    break;
                // Hero 30 ends with three ALL_DAMAGE slots in a row at 4, 5 and 6 (HELP to
                // HELP_3). Before them come DAMAGE_PER_SECOND at 0, TAP_DAMAGE at 1,
                // DPS_TO_TAP_DAMAGE at 2 and GOLD_DROPPED at 3.
                case 30:
                    switch (skillId)
                    {
                        case 0:
                            // DPS_1000 at slot 0 takes the lowest gate, LEVEL_10 or LEVEL_1010.
                            // The same effect appears at slot 1, 2 or 4 for other heroes, each
                            // with that slot's gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_1000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_1000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_04, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_004, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_20, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // HELP_3 with ALL_DAMAGE_30 at slot 6 ends the three-step ALL_DAMAGE
                            // run of this hero. The run's gates are LEVEL_200, LEVEL_400 and
                            // LEVEL_800, or their evolved counterparts.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_3, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 31 has DAMAGE_PER_SECOND at 0 and 1, CRITICAL_CHANCE at 2, TAP_DAMAGE at 3,
                // CHEST_GOLD at 4, ALL_DAMAGE at 5 and GOLD_DROPPED at 6. TAP_DAMAGE_60 at slot 3
                // is used here and by hero 32 only.
                case 31:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_900, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_900, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // DPS_2000 at slot 1 under MEGA_DAMAGE_2. Heroes 33 and 34 use
                            // DPS_2000 at slot 0, so their copies take LEVEL_10 instead of
                            // LEVEL_25.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_2000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_2000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_01, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_01, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_60, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_60, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            // CHEST_GOLD_25 with P_25 at slot 4, gated on LEVEL_200 or LEVEL_1200.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY_CHEST, MiniHeroeSkillHelper.CHEST_GOLD_25, MiniHeroeSkill.MiniHeroeSkillType.CHEST_GOLD, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_10, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_15, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_15, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 32 is the only hero whose slot 6 is DAMAGE_ON_BOSS, with DAMAGE_ON_BOSS_10,
                // used nowhere else. Its slot 0 uses DPS_40, also unique. The other slots are
                // DAMAGE_PER_SECOND at 1, GOLD_DROPPED at 2, TAP_DAMAGE at 3, CRITICAL_CHANCE at 4
                // and ALL_DAMAGE at 5.
                case 32:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_40, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_40, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_200, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_200, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // GOLD_DROPPED_25 at slot 2, the earliest slot for that effect. Hero
                            // 33 places the same row at slot 3.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_25, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_60, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_60, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_02, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_02, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.BOSS_DAMAGE, MiniHeroeSkillHelper.DAMAGE_ON_BOSS_10, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_ON_BOSS, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_10, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        // Unmatched slots for hero 32 break here and yield null.
                        default:
                            break;
                    }
                    break;
                // Hero 33 closes with three ALL_DAMAGE slots at 4, 5 and 6 (HELP to HELP_3).
                // Before them come DAMAGE_PER_SECOND at 0, TAP_DAMAGE at 1, DPS_TO_TAP_DAMAGE at 2
                // and GOLD_DROPPED at 3.
                case 33:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_2000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_2000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            // TAP_DAMAGE_20 with P_20 appears only here, at slot 1.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_FINGER, MiniHeroeSkillHelper.TAP_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            // The only EXTRA_PUNCH row that uses DPS_TO_TAP_10 and P_01 rather
                            // than one of the _05 or _04 pairs. It still takes slot 2's LEVEL_50
                            // or LEVEL_1050 gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_PUNCH, MiniHeroeSkillHelper.DPS_TO_TAP_10, MiniHeroeSkill.MiniHeroeSkillType.DPS_TO_TAP_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_01, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.EXTRA_MONEY, MiniHeroeSkillHelper.GOLD_DROPPED_25, MiniHeroeSkill.MiniHeroeSkillType.GOLD_DROPPED, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP, MiniHeroeSkillHelper.ALL_DAMAGE_20, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_20, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // HELP_3 with ALL_DAMAGE_40 at slot 6. Hero 34 ends on the same effect
                            // under HELP_4.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_3, MiniHeroeSkillHelper.ALL_DAMAGE_40, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_40, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    break;
                // Hero 34 is the last id handled. It has DAMAGE_PER_SECOND at 0, 1 and 3,
                // CRITICAL_CHANCE at 2, and ALL_DAMAGE at 4, 5 and 6 named HELP_2, HELP_3 and
                // HELP_4. HELP_4 is used only in this block.
                case 34:
                    switch (skillId)
                    {
                        case 0:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE, MiniHeroeSkillHelper.DPS_2000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1010 : MiniHeroeSkillHelper.LEVEL_10, MiniHeroeSkillHelper.P_2000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1010 : level >= MiniHeroeSkillHelper.LEVEL_10);
                        case 1:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_2, MiniHeroeSkillHelper.DPS_5000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1025 : MiniHeroeSkillHelper.LEVEL_25, MiniHeroeSkillHelper.P_5000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1025 : level >= MiniHeroeSkillHelper.LEVEL_25);
                        case 2:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.CRITICAL_CHANCE, MiniHeroeSkillHelper.CRITICAL_CHACE_01, MiniHeroeSkill.MiniHeroeSkillType.CRITICAL_CHANCE, evolved? MiniHeroeSkillHelper.LEVEL_1050 : MiniHeroeSkillHelper.LEVEL_50, MiniHeroeSkillHelper.P_01, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1050 : level >= MiniHeroeSkillHelper.LEVEL_50);
                        case 3:
                            // MEGA_DAMAGE_3 with DPS_9000 at slot 3, gated on LEVEL_100 or
                            // LEVEL_1100. The same effect sits at slot 5 of hero 24 with the
                            // LEVEL_400 gate.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.MEGA_DAMAGE_3, MiniHeroeSkillHelper.DPS_9000, MiniHeroeSkill.MiniHeroeSkillType.DAMAGE_PER_SECOND, evolved? MiniHeroeSkillHelper.LEVEL_1100 : MiniHeroeSkillHelper.LEVEL_100, MiniHeroeSkillHelper.P_9000, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1100 : level >= MiniHeroeSkillHelper.LEVEL_100);
                        case 4:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_2, MiniHeroeSkillHelper.ALL_DAMAGE_25, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1200 : MiniHeroeSkillHelper.LEVEL_200, MiniHeroeSkillHelper.P_25, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1200 : level >= MiniHeroeSkillHelper.LEVEL_200);
                        case 5:
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_3, MiniHeroeSkillHelper.ALL_DAMAGE_30, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1400 : MiniHeroeSkillHelper.LEVEL_400, MiniHeroeSkillHelper.P_30, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1400 : level >= MiniHeroeSkillHelper.LEVEL_400);
                        case 6:
                            // The last table row: CreateMiniHeroeSkill(34, 6, level, true, x)
                            // returns HELP_4 with LEVEL_1800 stored and level >= LEVEL_1800 as the
                            // flag.
                            return new MiniHeroeSkill(skillId, MiniHeroeSkillHelper.HELP_4, MiniHeroeSkillHelper.ALL_DAMAGE_40, MiniHeroeSkill.MiniHeroeSkillType.ALL_DAMAGE, evolved? MiniHeroeSkillHelper.LEVEL_1800 : MiniHeroeSkillHelper.LEVEL_800, MiniHeroeSkillHelper.P_40, evolved ? level >= MiniHeroeSkillHelper.LEVEL_1800 : level >= MiniHeroeSkillHelper.LEVEL_800);
                        default:
                            break;
                    }
                    // This final break leaves the outer switch for hero 34 as well, so every
                    // unmatched path in the method ends at the same return.
                    break;
            }
            // Reached only when no hero case or no slot case matched, for example
            // CreateMiniHeroeSkill(35, 0, ...) or CreateMiniHeroeSkill(3, 7, ...). Every pair with
            // a hero id from 1 to 34 and a slot from 0 to 6 returns a skill, and every other pair
            // returns null.
            return null;
        }

        /// <summary>
        /// Builds the evolve entry that sits outside the per-hero table. Its id 99 cannot clash
        /// with the slot ids 0 to 6, its sixth argument is 0d rather than a P_ constant, and its
        /// gate is LEVEL_1000 whatever the hero or evolved state. The last argument is level &gt;=
        /// LEVEL_1000, so the stored gate and the checked gate are the same constant, as in the
        /// table rows.
        /// </summary>
        public static MiniHeroeSkill CreateEvolveSkill(int level)
        {
            // Unlike CreateMiniHeroeSkill, this never returns null. Any level, including 0 or a
            // negative value, yields a skill, and only the final flag changes with it.
            return new MiniHeroeSkill(99, MiniHeroeSkillHelper.evolve, MiniHeroeSkillHelper.evolveLabel, MiniHeroeSkill.MiniHeroeSkillType.EVOLVE, MiniHeroeSkillHelper.LEVEL_1000, 0d, level>=MiniHeroeSkillHelper.LEVEL_1000);
        }



    }
}
