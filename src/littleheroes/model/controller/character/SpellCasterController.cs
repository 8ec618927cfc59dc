/*
 * Drives a caster's animator through a timed casting flag, separate triggers for simple and
 * complex spells, and a two-second evolve spin. Attack raises the flag and restarts a half-second
 * countdown, and Update sends the flag every frame and clears it when the countdown runs out.
 * Evolve turns the spin flag on and starts a coroutine that turns it off later. Die, Revive, Spawn
 * and LevelUp only show their effects, and the weapon getters return null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class SpellCasterController : MyCharacterController
    {
        /// <summary>
        /// True while a cast started by Attack is inside its countdown.
        /// </summary>
        private bool attacking;
        private float attackingTime;

        private void Start()
        {
            attacking = false;
            attackingTime = 0.5f;
        }

        void Update()
        {
            // Sent before the countdown check, so a cleared flag reaches the animator one frame
            // after the timer runs out.
            SetAnimatorBoolValue(castingAnimation, attacking);

            // For example, at 30 frames per second the 0.5 set by Attack runs out after about 15
            // frames, and then the flag is reset.
            if (attackingTime > 0)
            {
                attackingTime -= Time.deltaTime;
            }
            else if(attacking == true)
            {
                attacking = false;
            }
        }

        public override void TakeDamage()
        {
        }

        public override void Die()
        {
            ShowVFX(dieVFX);
        }

        public override void Idle()
        {
        }

        public override void Attack()
        {
            // A repeat call restarts the countdown, which keeps the flag on longer.
            attackingTime = 0.5f;
            attacking = true;
        }

        public override void Revive()
        {
            ShowVFX(reviveVFX);
        }

        public override void CastSimpleSpell()
        {
            SetAnimatorTrigger(castSpellAnimation01);
        }

        public override void CastComplexSpell()
        {
            // Unlike the simple cast, this uses the second cast trigger.
            SetAnimatorTrigger(castSpellAnimation02);
        }

        public override void Evolve()
        {
            SetAnimatorBoolValue(spinAttackAnimation, true);
            // Each call starts its own coroutine. A second Evolve within two seconds is still
            // switched off by the first coroutine, which cuts the second spin short.
            StartCoroutine(WaitAndStopEvolve());
            ShowVFX(evolveVFX);
        }

        IEnumerator WaitAndStopEvolve()
        {
            yield return new WaitForSeconds(2f);
            SetAnimatorBoolValue(spinAttackAnimation, false);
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
            // A jump attack trigger is fired as the mega strike.
            SetAnimatorTrigger(jumpRightAttackAnimation01);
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
