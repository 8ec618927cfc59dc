/*
 * Maps character events straight to animator triggers. TakeDamage, Die and Attack each fire one
 * trigger, Die also shows dieVFX, and both spell casts share castSpellAnimation01. Every other
 * action is empty, IsMoving is always false, and both weapon getters return null.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class SlimeController : MyCharacterController
    {
        private void Start()
        {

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
            // The trigger fires first and the die effect is shown in the same call.
            ShowVFX(dieVFX);
        }

        public override void Idle()
        {
        }

        public override void Attack()
        {
            // Always fires the same single melee trigger; no attack sequence is tracked.
            SetAnimatorTrigger(meleeAttackAnimation);
        }

        public override void Revive()
        {
        }

        public override void CastSimpleSpell()
        {
            SetAnimatorTrigger(castSpellAnimation01);
        }

        /// <summary>
        /// Uses the same trigger as CastSimpleSpell, so the two casts cannot be told apart.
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
        /// No weapon is held, so callers get null here and from GetMegaWeapon.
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
