/*
 * Drives a death knight's animator through the shared character-controller interface. Damage,
 * death, attack and both spell calls each fire an animator trigger; movement, weapon, progression
 * and revive calls do nothing. Attack cycles through the two slash animations, so repeated attacks
 * alternate between them.
 */
using com.garlator.clicker.space.model.weapon;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character{
	public class DeathKnightController : MyCharacterController{
	    /// <summary>
	    /// Trigger ids in the order Attack plays them. The array is only assigned in Start, so
	    /// Attack must not run before Start.
	    /// </summary>
	    private int[] attacks;
        private int currentAttackIndex;
			
	    void Start () {
            currentAttackIndex = 0;
            attacks = new []{slashAttackAnimation01, slashAttackAnimation02};
        }
	    void Update () {
	    }

        public override void TakeDamage() {
            SetAnimatorTrigger(takeDamageAnimation);
        }

        public override void Die() {
            SetAnimatorTrigger(dieAnimation);
        }

        public override void Idle() {
        }

        public override void Attack() {
            // Fires the current slash, then advances the index and wraps it. With two entries the
            // index goes 0, then 1, then back to 0, so calls alternate slash 01 and slash 02.
            SetAnimatorTrigger(attacks[currentAttackIndex]);
            currentAttackIndex++;
            if (currentAttackIndex >= attacks.Length) {
                currentAttackIndex = 0;
            } 
        }

        public override void Revive() {
        }

        public override void CastSimpleSpell() {
            SetAnimatorTrigger(castSpellAnimation01);
        }

        public override void CastComplexSpell() {
            SetAnimatorTrigger(castSpellAnimation01);
        }

        public override void Evolve() {
        }

        public override void Spawn() {
        }

        public override void LevelUp() {
        }

        public override void MegaStrike() {
        }

        public override void MoveLeft() {
        }

        public override void MoveRight() {
        }

        public override void Stop() {
        }

        /// <summary>
        /// Always false, because MoveLeft, MoveRight and Stop do nothing here.
        /// </summary>
        public override bool IsMoving() {
            return false;
        }

        public override void SetWeapon(Weapon weapon) {
        }

        /// <summary>
        /// No weapon is kept, since SetWeapon discards its argument.
        /// </summary>
        public override Weapon GetWeapon() {
            return null;
        }

        public override Weapon GetMegaWeapon() {
            return null;
        }
    }
}
