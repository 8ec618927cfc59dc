/*
 * Plays a character's reactions through animator triggers, using an indexed attack list that holds
 * a single bite. Start builds the list. Attack fires the current entry and advances an index that
 * wraps to zero. Die pairs its trigger with dieVFX. Spawning, reviving, movement and weapons do
 * nothing, and both weapon getters return null.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class WildBoardController : MyCharacterController
    {
        /// <summary>
        /// Holds only the bite trigger, so every attack looks the same. Start must fill it before
        /// Attack runs.
        /// </summary>
        private int[] attacks;
        private int currentAttackIndex;

        private void Start()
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
            // With one entry the index moves from 0 to 1, reaches the length and is reset to 0, so
            // the lookup always uses index 0.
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

        public override void CastComplexSpell()
        {
            // Shares castSpellAnimation01 with the simple cast.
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
        /// No weapon is held; callers get null here and from GetMegaWeapon.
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
