using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Player Dead Knight character controller.
    /// </summary>
    public class PlayerDeadKnightController : MyCharacterController
    {
        /// <summary>
        /// While this is true, the casting pose is shown.
        /// </summary>
        private bool attacking;
        /// <summary>
        /// These are the seconds left before the casting pose may end. Each Attack resets them to
        /// 0.5.
        /// </summary>
        private float attackingTime;

        /// <summary>
        /// Both weapons are optional. Each use checks for null, and the getters may return null.
        /// </summary>
        public Weapon simpleAttack, megaAttack;

        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.PlayerDeadKnightController"/> class.
        /// </summary>
        public PlayerDeadKnightController() : base(){}

        // Use this for initialization
        void Start ()
        {
            attacking = false;
            // The timer starts at 0.5 with attacking false, so the first half second only counts
            // down and shows nothing.
            attackingTime = 0.5f;
        }

        // Update is called once per frame
        void Update ()
        {
            // The casting flag is sent to the animator every frame, so it follows attacking with
            // at most a one-frame delay.
            SetAnimatorBoolValue(castingAnimation, attacking);
            // The pose ends on the first frame after the timer reaches zero or below. For example,
            // at 60 fps it lasts about 31 frames after the last attack.
            if (attackingTime > 0) {
                attackingTime -= Time.deltaTime;
            } else if (attacking) {
                attacking = false;
            }
        }

        /// <summary>
        /// The character has taken a damage.
        /// </summary>
        public override void TakeDamage ()
        {

        }

        /// <summary>
        /// The Character Dies.
        /// </summary>
        public override void Die()
        {
            // Both weapons are closed on death and are opened again only by Spawn.
            if (simpleAttack != null) {
                simpleAttack.Close();
            }
            if (megaAttack != null) {
                megaAttack.Close();
            }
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
            // Repeated attacks within 0.5 seconds keep restarting the timer, so the casting pose
            // stays on without a break.
            attackingTime = 0.5f;
            attacking = true;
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
        public override void Spawn ()
        {	
            ShowVFX(spawnVFX);

            // Spawn opens the weapons that Die closed, so each spawn after a death restores them.
            if (simpleAttack != null) {
                simpleAttack.Init();
            }
            if (megaAttack != null) {
                megaAttack.Init();
            }			
			
			// The charge effect is hidden on every spawn, so a charge left over from before does
			// not stay visible.
			if (ChargeVFX != null) {
				ChargeVFX.gameObject.SetActive(false);
			}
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
            return false;
        }

        public override void SetWeapon (Weapon weapon)
        {

        }

        public override Weapon GetWeapon ()
        {
            // This returns null when no simple weapon is assigned.
            return simpleAttack;
        }

        public override Weapon GetMegaWeapon ()
        {
            return megaAttack;
        }
    }
}
