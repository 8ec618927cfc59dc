/*
 * Plays a character's reactions through animator triggers and cycles through three different
 * attacks. Start builds the attack list, and each Attack call fires the current entry and advances
 * a wrapping index. Die pairs its trigger with dieVFX. Spawning, reviving, movement and weapons do
 * nothing, and both weapon getters return null.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class TreantController : MyCharacterController
    {
        /// <summary>
        /// Must be filled by Start before Attack is called.
        /// </summary>
        private int[] attacks;
        private int currentAttackIndex;

        private void Start()
        {
            currentAttackIndex = 0;
            // The order sets the cycle: bite, projectile, shockwave, then back to bite on the
            // fourth call.
            attacks = new int[]{ biteAttackAnimation, projectileAttackAnimation, shockwaveAttackAnimation };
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
            // The current entry is fired before the index advances, so the first call after Start
            // plays the bite.
            SetAnimatorTrigger(attacks[currentAttackIndex]);

            currentAttackIndex++;
            // Index 3 equals the length and resets to 0, which keeps the lookup in range.
            if (currentAttackIndex >= attacks.Length)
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

        public override void CastComplexSpell()
        {
            // Both casts share castSpellAnimation01.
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
        /// No weapon is held, so callers get null.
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
