/*
 * Controls a spear-wielding character through spear-specific animator triggers and a persistent
 * idle flag. Start sets up two alternating melee triggers and turns the idle flag on, and Spawn
 * turns it on again after showing its effect. Attack alternates between the two spear strikes.
 * Revive, Evolve and LevelUp play triggers or effects, and Evolve also calls ShowHalo. Spell
 * casts, movement and weapons are empty or return fixed values.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class SpearmanController : MyCharacterController
    {
        /// <summary>
        /// Filled in Start, so Attack depends on Start having run first.
        /// </summary>
        private int[] spearAttacks;
        private int currentAttackIndex;

        private void Start()
        {
            currentAttackIndex = 0;

            spearAttacks = new int[] { spearMeleeAttackAnimation01, spearMeleeAttackAnimation02 };
            // Called here as well as in Spawn, so the idle flag is on even if Spawn is never
            // called.
            Idle();
        }

        void Update()
        {
        }

        public override void TakeDamage()
        {
            SetAnimatorTrigger(spearTakeDamageAnimation);
        }

        public override void Die()
        {
            SetAnimatorTrigger(spearDieAnimation);
            ShowVFX(dieVFX);
        }

        public override void Idle()
        {
            // Only ever sets the flag to true; nothing in this class clears it.
            SetAnimatorBoolValue(spearIdleAnimation, true);
        }

        public override void Attack()
        {
            // The strike is fired before the index moves, and the index wraps at two, so strikes
            // go 01, 02, 01.
            SetAnimatorTrigger(spearAttacks[currentAttackIndex]);

            currentAttackIndex++;
            if (currentAttackIndex >= spearAttacks.Length)
            {
                currentAttackIndex = 0;
            }
        }

        public override void Revive()
        {
            // Uses the shared revive trigger rather than a spear-specific one.
            SetAnimatorTrigger(reviveAnimation);
            ShowVFX(reviveVFX);
        }

        public override void CastComplexSpell()
        {
        }

        public override void CastSimpleSpell()
        {
        }

        public override void Evolve()
        {
            ShowVFX(evolveVFX);
            ShowHalo();
        }

        public override void Spawn()
        {
            ShowVFX(spawnVFX);
            // Idle is called after the spawn effect so the idle flag is set again on every spawn.
            Idle();
        }

        public override void LevelUp()
        {
            ShowVFX(levelUpVFX);
        }

        public override void MegaStrike()
        {
        }

        public override void MoveLeft()
        {
        }

        public override void MoveRight()
        {
        }

        public override void Stop()
        {
        }

        public override bool IsMoving()
        {
            return false;
        }

        public override void SetWeapon(garlator.clicker.space.model.weapon.Weapon weapon)
        {

        }

        public override garlator.clicker.space.model.weapon.Weapon GetWeapon()
        {
            return null;
        }

        public override garlator.clicker.space.model.weapon.Weapon GetMegaWeapon()
        {
            return null;
        }
    }
}
