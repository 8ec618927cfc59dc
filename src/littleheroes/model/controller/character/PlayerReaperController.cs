/*
 * Drives a player character's animator through a timed casting flag and runs the lifecycle of two
 * attached weapons. Attack raises the flag and restarts a half-second countdown, and each Update
 * sends the flag to the animator through SetAnimatorBoolValue, clearing it once the countdown has
 * run out. Spawn calls Init on whichever of simpleAttack and megaAttack are assigned and hides
 * ChargeVFX, while Die calls Close on those same weapons. Movement, damage, levelling and weapon
 * swapping do nothing.
 */
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class PlayerReaperController : MyCharacterController
    {
        /// <summary>
        /// True while a cast started by Attack is still inside its countdown; Update reads it every
        /// frame.
        /// </summary>
        private bool attacking;
        private float attackingTime;

        public garlator.clicker.space.model.weapon.Weapon simpleAttack;
        public garlator.clicker.space.model.weapon.Weapon megaAttack;

        private void Start()
        {
            attacking = false;
            attackingTime = 0.5f;
        }

        void Update()
        {
            // The flag is sent before the countdown is checked, so the animator sees it cleared
            // one frame after the timer runs out.
            SetAnimatorBoolValue(castingAnimation, attacking);

            // The countdown stops at zero or below. For example, at 60 frames per second the 0.5
            // set by Attack lasts about 30 frames before attacking is reset.
            if (attackingTime > 0)
            {
                attackingTime -= Time.deltaTime;
            }
            else if (attacking == true)
            {
                attacking = false;
            }
        }

        public override void TakeDamage()
        {
        }

        public override void Die()
        {
            if (simpleAttack != null)
            {
                simpleAttack.Close();
            }

            if (megaAttack != null)
            {
                megaAttack.Close();
            }
        }

        public override void Idle()
        {
        }

        public override void Attack()
        {
            // Calling again before the countdown ends restarts it at 0.5 seconds, which keeps the
            // casting flag on longer.
            attackingTime = 0.5f;
            attacking = true;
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
            SetAnimatorTrigger(castSpellAnimation01);
        }

        public override void Evolve()
        {
        }

        public override void Spawn()
        {
            ShowVFX(spawnVFX);

            if (simpleAttack != null)
            {
                simpleAttack.Init();
            }

            if (megaAttack != null)
            {
                megaAttack.Init();
            }

            if (ChargeVFX != null)
            {
                ChargeVFX.gameObject.SetActive(false);
            }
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

        /// <summary>
        /// The argument is ignored, so the weapons come only from the public fields.
        /// </summary>
        public override void SetWeapon(garlator.clicker.space.model.weapon.Weapon weapon)
        {
            
        }

        public override garlator.clicker.space.model.weapon.Weapon GetWeapon()
        {
            return simpleAttack;
        }

        public override garlator.clicker.space.model.weapon.Weapon GetMegaWeapon()
        {
            return megaAttack;
        }
    }
}
