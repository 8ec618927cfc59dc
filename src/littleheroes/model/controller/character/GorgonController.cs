using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Gorgon character controller.
    /// </summary>
    public class GorgonController : MyCharacterController
    {
        /// <summary>
        /// This is the cycle of attack animations. It holds only the stab for now.
        /// </summary>
        int[] attacks;

        /// <summary>
        /// With one entry this index returns to 0 after every attack.
        /// </summary>
        int currentAttackIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.GorgonController"/> class.
        /// </summary>
        public GorgonController() : base(){}

        // Use this for initialization
        void Start ()
        {
            currentAttackIndex = 0;
            // This is built in Start because it reads animation ids from the base class. Attack
            // before Start would index a null array.
            attacks = new int[]{stabAttackAnimation};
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
            // The gorgon plays a death effect in addition to the death animation.
            ShowVFX (dieVFX);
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
            // The next animation in the cycle is played, then the index moves forward. With a
            // single entry every attack is a stab.
            SetAnimatorTrigger (attacks[currentAttackIndex]);
            currentAttackIndex++;
            // The index wraps back to 0 at the end, so adding more animations to the array needs
            // no other change.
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
            // The gorgon never reports movement, because its movement methods do nothing.
            return false;
        }

        public override void SetWeapon (Weapon weapon)
        {

        }

        public override Weapon GetWeapon ()
        {
            // The gorgon carries no weapon, so callers must handle null here.
            return null;
        }

        public override Weapon GetMegaWeapon ()
        {
            // The gorgon has no mega weapon, so callers must handle null here.
            return null;
        }
    }
}
