/*
 * Plays a character's reactions through animator triggers, using an indexed attack list that holds
 * a single bite. Start builds the list. Attack fires the current entry and advances an index that
 * wraps back to zero. Die pairs its trigger with dieVFX. Spawning, reviving, movement and weapons
 * do nothing, and both weapon getters return null.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class SnakeController : MyCharacterController
    {
        /// <summary>
        /// Holds only the bite trigger, so Attack always plays the same animation. It must be
        /// filled by Start before Attack is first called.
        /// </summary>
        private int[] attacks;
        private int currentAttackIndex;

        void Start()
        {
            currentAttackIndex = 0;
            attacks = new int[]{ biteAttackAnimation };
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
            // With one entry the index goes from 0 to 1, fails the length check and drops back to
            // 0 on every call.
            SetAnimatorTrigger(attacks[currentAttackIndex]);

            currentAttackIndex++;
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

        /// <summary>
        /// Shares castSpellAnimation01 with the simple cast.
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
        /// No weapon is held; callers must cope with null here and from GetMegaWeapon.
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
