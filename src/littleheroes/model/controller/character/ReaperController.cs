/*
 * Plays a character's reactions through animator triggers and alternates between two slash
 * attacks. Start fills the attack list, and each Attack call fires the current entry and then
 * advances a wrapping index. TakeDamage and Die fire their triggers, and Die also shows dieVFX.
 * Spawning, reviving, movement and weapons do nothing, and both weapon getters return null.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class ReaperController : MyCharacterController
    {
        /// <summary>
        /// Filled in Start, so Attack must not run before Start has run.
        /// </summary>
        private int[] rightAttacks;
        private int currentAttackIndex;

        private void Start()
        {
            currentAttackIndex = 0;
            rightAttacks = new int[]{ slashAttackAnimation01, slashAttackAnimation02 };
        }

        void Update()
        {

        }

        public override void TakeDamage()
        {
            SetAnimatorTrigger(takeDamageAnimation);
        }

        public override void Die()
        {
            SetAnimatorTrigger(dieAnimation);
            ShowVFX(dieVFX);
        }

        public override void Idle()
        {
        }

        public override void Attack()
        {
            // The current entry is fired before the index moves, so the first call plays
            // slashAttackAnimation01.
            SetAnimatorTrigger(rightAttacks[currentAttackIndex]);

            currentAttackIndex++;
            // The index wraps at the array length: calls use 0, 1, 0, 1, so the two slashes
            // alternate.
            if (currentAttackIndex >= rightAttacks.Length)
            {
                currentAttackIndex = 0;
            }
        }

        public override void Revive()
        {
        }

        public override void CastSimpleSpell()
        {
            SetAnimatorTrigger(castSpellAnimation01);
        }

        /// <summary>
        /// Shares the simple cast's trigger, so both casts look the same.
        /// </summary>
        public override void CastComplexSpell()
        {
            SetAnimatorTrigger(castSpellAnimation01);
        }

        public override void Evolve()
        {
        }

        public override void Spawn()
        {
        }

        public override void LevelUp()
        {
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

        /// <summary>
        /// This controller holds no weapon, so callers get null here and from GetMegaWeapon.
        /// </summary>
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
