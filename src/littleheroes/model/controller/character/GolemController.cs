using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Golem character controller.
    /// </summary>
    public class GolemController : MyCharacterController
    {
        /// <summary>
        /// This is the cycle of attack animations, played in order and then repeated.
        /// </summary>
        int[] attacks;

        /// <summary>
        /// This always points at the next entry of attacks and stays below attacks.Length.
        /// </summary>
        int currentAttackIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.GolemController"/> class.
        /// </summary>
        public GolemController() : base(){}

        // Use this for initialization
        void Start ()
        {
            currentAttackIndex = 0;
            // This is built in Start because it reads animation ids from the base class. Attack
            // before Start would index a null array.
            attacks = new int[]{leftPunchAttackAnimation, rightPunchAttackAnimation};
        }

        // Update is called once per frame
        void Update ()
        {

        }

        /// <summary>
        /// The character has taken a damage.
        /// </summary>
        public override void TakeDamage ()
        {
            SetAnimatorTrigger (takeDamageAnimation);
        }

        /// <summary>
        /// The Character Dies.
        /// </summary>
        public override void Die()
        {
            SetAnimatorTrigger (dieAnimation);
        }

        /// <summary>
        /// The Character gives an idle.
        /// </summary>
        public override void Idle()
        {

        }

        /// <summary>
        /// The Character Attacks.
        /// </summary>
        public override void Attack ()
        {
            // With two entries the golem alternates left punch and right punch, starting with the
            // left.
            SetAnimatorTrigger (attacks[currentAttackIndex]);
            currentAttackIndex++;
            // The index wraps to 0 after the last entry, so the cycle repeats without going past
            // the end of the array.
            if (currentAttackIndex >= attacks.Length) {
                currentAttackIndex = 0;
            }
        }

        /// <summary>
        /// The Character gets Revived.
        /// </summary>
        public override void Revive()
        {

        }

        /// <summary>
        /// The Character cast a simple spell with the left hand.
        /// </summary>
        public override void CastSimpleSpell()
        {
            // The simple spell and the complex spell use the same animation.
            SetAnimatorTrigger (castSpellAnimation01);
        }

        /// <summary>
        /// The Character cast a complex spell with the left hand.
        /// </summary>
        public override void CastComplexSpell()
        {
            // This plays the same trigger as CastSimpleSpell.
            SetAnimatorTrigger (castSpellAnimation01);
        }

        /// <summary>
        /// The Chracter gets Evolved.
        /// </summary>
        public override void Evolve()
        {

        }

        /// <summary>
        /// The Character gets spawned.
        /// </summary>
        public override void Spawn()
        {

        }

        /// <summary>
        /// The Character levels up.
        /// </summary>
        public override void LevelUp()
        {

        }

        /// <summary>
        /// The Character does a Mega Stike.
        /// </summary>
        public override void MegaStrike()
        {

        }


        /// <summary>
        /// The Character moves to the left.
        /// </summary>
        public override void MoveLeft()
        {

        }

        /// <summary>
        /// The Character moves to the right.
        /// </summary>
        public override void MoveRight()
        {

        }

        /// <summary>
        /// The Character stops.
        /// </summary>
        public override void Stop()
        {

        }

        /// <summary>
        /// The Character is moving.
        /// </summary>
        /// <returns><c>true</c>, if moving, <c>false</c> otherwise.</returns>
        public override bool IsMoving()
        {
            // The golem never reports movement, because its movement methods do nothing.
            return false;
        }

        public override void SetWeapon (Weapon weapon)
        {

        }

        public override Weapon GetWeapon ()
        {
            // The golem carries no weapon, so callers must handle null here.
            return null;
        }

        public override Weapon GetMegaWeapon ()
        {
            // The golem has no mega weapon, so callers must handle null here.
            return null;
        }
    }
}
