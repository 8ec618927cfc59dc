/*
 * Controls a melee character whose attacks run through three-step combos, picked from a left or
 * right set by the inherited isLeft flag. Start builds both combo arrays and stores a 0.6 second
 * wait in attackTimer. Each Attack fires the current step for the facing side, advances a shared
 * wrapping index, and starts WaitAndShowVFXAttack. Revive, Evolve, Spawn and LevelUp play their
 * effects, and Evolve also calls ShowHalo. Spells, movement and weapons do nothing.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class WarriorController : MyCharacterController
    {
        private int[] leftAttacks;
        private int[] rightAttacks;
        /// <summary>
        /// Shared by both arrays, so switching sides continues the combo. After two right attacks
        /// the index is 2, and a left attack then plays leftAttacks[2].
        /// </summary>
        private int currentAttackIndex;

        private void Start()
        {
            currentAttackIndex = 0;

            leftAttacks = new int[] { meleeLeftAttackAnimation01, meleeLeftAttackAnimation02, meleeLeftAttackAnimation03 };
            rightAttacks = new int[] { meleeRightAttackAnimation01, meleeRightAttackAnimation02, meleeRightAttackAnimation03 };

            attackTimer = new WaitForSeconds(0.6f);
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
            // isLeft is read on each call, so the side can change between steps.
            if(isLeft)
            {
                SetAnimatorTrigger(leftAttacks[currentAttackIndex]);
            }
            else
            {
                SetAnimatorTrigger(rightAttacks[currentAttackIndex]);
            }

            
            currentAttackIndex++;
            // Wraps on rightAttacks.Length for both sides. This stays in range only while both
            // arrays keep the same length, which is three here.
            if (currentAttackIndex >= rightAttacks.Length)
            {
                currentAttackIndex = 0;
            }

            // Each call starts its own coroutine, so quick repeated attacks run several at once.
            StartCoroutine(WaitAndShowVFXAttack());
        }

        public override void Revive()
        {
            // The trigger and the effect start together.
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
