/*
 * Implements a character body that reacts only through effects and animator flags. Dying,
 * reviving, spawning and levelling up each show an effect. Spells and the mega strike set animator
 * triggers, and Evolve spins for 2 s. Movement, attacks and damage do nothing. It ignores
 * SetWeapon and returns no weapons, so while it is active PlayerController.ChangeBody leaves the
 * player with no wand or mega shot.
 */
using com.garlator.clicker.space.model.weapon;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class TwoHandController : MyCharacterController
    {
        #region Player
        /// <summary>
        /// Declared with new, which hides the base Start with an empty body.
        /// </summary>
        private new void Start()
        {

        }

        private void Update()
        {

        }
        #endregion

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
        #region CharacterInput
        public override void Attack()
        {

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
            SetAnimatorTrigger(castSpellAnimation02);
        }

        /// <summary>
        /// The spin flag is cleared after 2 s, the same length that PlayerController.DoEvolve
        /// blocks attacks.
        /// </summary>
        public override void Evolve()
        {
            SetAnimatorBoolValue(spinAttackAnimation, true);
            StartCoroutine(WaitAndStopEvolve());

            ShowVFX(evolveVFX);
        }

        System.Collections.IEnumerator WaitAndStopEvolve()
        {
            yield return new WaitForSeconds(2);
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
            SetAnimatorTrigger(jumpRightAttackAnimation01);
        }
        #endregion

        #region SimulateTouch
        public override void MoveLeft()
        {

        }
        public override void MoveRight()
        {

        }
        public override void Stop()
        {
        }
        #endregion

        public override bool IsMoving()
        {
            return false;
        }

        /// <summary>
        /// A wand passed by PlayerController.ChangeWand is not kept by this body.
        /// </summary>
        public override void SetWeapon(Weapon weapon)
        {

        }

        /// <summary>
        /// Null here means PlayerController.Shoot has no wand to fire while this body is active.
        /// </summary>
        public override Weapon GetWeapon()
        {
            return null;
        }

        public override Weapon GetMegaWeapon()
        {
            return null;
        }
    }
}
