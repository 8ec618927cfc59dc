using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Fighter character controller.
    /// </summary>
    public class FighterController : MyCharacterController
    {
        /// <summary>
        /// Each array holds the animation used for every attack on one side.
        /// </summary>
        private int[] leftAttacks;
        private int[] rightAttacks;

        /// <summary>
        /// Only 0 or 1 is ever stored here. 0 means the next attack uses the left side and 1 means
        /// the right side.
        /// </summary>
        private int currentAttackIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.FighterController"/> class.
        /// </summary>
        public FighterController() : base(){}

        /// <summary>
        /// The arrays are built here, not in field initializers, because they read animation ids
        /// from the base class. Attack must not run before Start, or the arrays are still null.
        /// </summary>
        void Start ()
        {
            currentAttackIndex = 0;
            leftAttacks = new int[]{leftPunchAttackAnimation};
            rightAttacks = new int[]{rightPunchAttackAnimation};
            // This character uses a 0.8 second attack timer.
            attackTimer = new WaitForSeconds(0.8f);
        }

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
            // The death effect plays together with the death animation.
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
            // The attacks alternate strictly: left, right, left, and so on. Each branch flips the
            // index for the next call.
            if (currentAttackIndex == 0) {
                SetAnimatorTrigger (leftAttacks [0]);
                currentAttackIndex = 1;
            } else if (currentAttackIndex == 1) {
                SetAnimatorTrigger (rightAttacks [0]);
                currentAttackIndex = 0;
            }

            // The attack effect is started as a coroutine after the trigger is set, so it can
            // appear later than the animation start.
            StartCoroutine (WaitAndShowVFXAttack ());
        }

        /// <summary>
        /// The Character gets Revived.
        /// </summary>
        public override void Revive ()
        {
            SetAnimatorTrigger (reviveAnimation);
            ShowVFX (reviveVFX);
        }

        /// <summary>
        /// The Character cast a complex spell with the left hand.
        /// </summary>
        public override void CastComplexSpell ()
        {

        }

        /// <summary>
        /// The Character cast a simple spell with the left hand.
        /// </summary>
        public override void CastSimpleSpell ()
        {

        }

        /// <summary>
        /// The Chracter gets Evolved.
        /// </summary>
        public override void Evolve ()
        {
            ShowVFX (evolveVFX);
            // Evolving shows both the evolve effect and the halo.
            ShowHalo ();
        }

        /// <summary>
        /// The Character gets spawned.
        /// </summary>
        public override void Spawn()
        {
            ShowVFX (spawnVFX);
        }

        /// <summary>
        /// The Character levels up.
        /// </summary>
        public override void LevelUp()
        {
            ShowVFX (levelUpVFX);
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
            return false;
        }

        public override void SetWeapon (Weapon weapon)
        {

        }

        public override Weapon GetWeapon ()
        {
            return null;
        }

        public override Weapon GetMegaWeapon ()
        {
            return null;
        }
    }
}
