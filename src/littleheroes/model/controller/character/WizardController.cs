/*
 * Controls a spell-casting character whose attack pairs a cast trigger with a delayed particle
 * effect and sound. Start instantiates the optional attack effect from a prefab, lifts it and
 * hides it. Attack fires the cast trigger and starts a coroutine that shows the effect and plays
 * attackSound after half a second, then hides the effect a second later. Other events play
 * triggers or effects, and the weapon getters return null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class WizardController : MyCharacterController
    {
        public GameObject attackVFXPrefab;
        /// <summary>
        /// Stays null when no prefab is assigned; the coroutine checks for this before each use.
        /// </summary>
        private ParticleSystem attackVFX;

        void Start()
        {
            if(attackVFXPrefab != null)
            {
                attackVFX = InstantiateVFXPS(attackVFXPrefab);
                // Raised two units on y from where InstantiateVFXPS placed it, then hidden until
                // an attack.
                attackVFX.transform.position += new Vector3(0f, 2f, 0f);
                attackVFX.gameObject.SetActive(false);
            }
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
            SetAnimatorTrigger(castSpellAnimation01);
            // Each call starts its own coroutine, so overlapping attacks each show and hide the
            // same effect.
            StartCoroutine(WaitAndShowSpellVFX());
        }

        IEnumerator WaitAndShowSpellVFX()
        {
            // Timeline: the effect appears 0.5 seconds after the trigger and hides at 1.5 seconds.
            yield return new WaitForSeconds(0.5f);
            if (attackVFX != null)
            {
                attackVFX.gameObject.SetActive(true);
            }
            // The sound plays even when no effect prefab was given.
            PlayVFXSound(attackSound);
            yield return new WaitForSeconds(1f);
            // If another Attack started in between, this deactivation can hide the effect that the
            // later coroutine has just shown.
            if (attackVFX != null)
            {
                attackVFX.gameObject.SetActive(false);
            }
        }

        public override void Revive()
        {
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
            // The halo is shown right after the evolve effect, as with the warrior.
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
