using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Mage Skeleton character controller.
    /// </summary>
    public class MageSkeletonController : MyCharacterController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.MageSkeletonController"/> class.
        /// </summary>
        public MageSkeletonController() : base(){}

        // Use this for initialization
        void Start ()
        {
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
            // The mage skeleton only triggers animations and shows no effects.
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
            // Every attack uses the single melee animation. There is no cycle.
            SetAnimatorTrigger (meleeAttackAnimation);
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
            // The mage skeleton never reports movement, because its movement methods do nothing.
            return false;
        }

        public override void SetWeapon (Weapon weapon)
        {

        }

        public override Weapon GetWeapon ()
        {
            // The mage skeleton carries no weapon, so callers must handle null here.
            return null;
        }

        public override Weapon GetMegaWeapon ()
        {
            // The mage skeleton has no mega weapon, so callers must handle null here.
            return null;
        }
    }
}
