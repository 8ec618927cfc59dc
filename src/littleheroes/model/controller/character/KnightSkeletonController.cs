using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Knight Skeleton character controller.
    /// </summary>
    public class KnightSkeletonController : MyCharacterController
    {
        /// <summary>
        /// These two melee attacks are played in turn.
        /// </summary>
        int[] attacks;

        /// <summary>
        /// This always points at the next entry of attacks and stays below attacks.Length.
        /// </summary>
        int currentAttackIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.KnightSkeletonController"/> class.
        /// </summary>
        public KnightSkeletonController() : base(){}

        // Use this for initialization
        void Start ()
        {
            currentAttackIndex = 0;
            // This is built in Start because it reads animation ids from the base class. Attack
            // must not run before Start.
            attacks = new int[]{meleeAttackAnimation01, meleeAttackAnimation02};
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
            // The sequence is melee 1, melee 2, melee 1, and so on.
            SetAnimatorTrigger (attacks[currentAttackIndex]);
            currentAttackIndex++;
            // The index wraps to 0 after the last entry, so the index never goes past the array.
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
        /// The Character cast a complex spell with the left hand.
        /// </summary>
        public override void CastComplexSpell()
        {

        }

        /// <summary>
        /// The Character cast a simple spell with the left hand.
        /// </summary>
        public override void CastSimpleSpell()
        {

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
            // On spawn the skeleton is placed in world space, 10 units along the forward axis, at
            // (0, 0, 10). Its previous position is ignored.
            transform.position = Vector3.forward * 10;
            // A 180 degree yaw turns it to face back toward the origin.
            transform.rotation = Quaternion.Euler(0, 180, 0);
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
            // The knight skeleton never reports movement, because its movement methods do nothing.
            return false;
        }

        public override void SetWeapon (Weapon weapon)
        {

        }

        public override Weapon GetWeapon ()
        {
            // The knight skeleton carries no weapon, so callers must handle null here.
            return null;
        }

        public override Weapon GetMegaWeapon ()
        {
            // The knight skeleton has no mega weapon, so callers must handle null here.
            return null;
        }
    }
}
