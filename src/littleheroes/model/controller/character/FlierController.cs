/*
 * Drives a flying character's animations, hover height, facing and one reusable projectile effect
 * on top of the shared base controller. Start caches the wings animator, records the starting
 * position as the hover height, enters the live idle state and prepares the projectile hidden.
 * Die, Idle and Revive set currentState, which Update reads each frame to sink the body while dead
 * and lift it back while live. MoveLeft, MoveRight and Stop share three movement flags and turn
 * the transform in 45 degree steps so that Stop can turn it back. Attack starts a coroutine that
 * shows the projectile after a delay and later hides it.
 */
using UnityEngine;
using System.Collections;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// The Flier character controller.
    /// </summary>
    public class FlierController : MyCharacterController
    {
        /// <summary>
        /// Height recorded in Start; Update lifts a live character back up to this y.
        /// </summary>
        private Vector3 originalPosition;
        /// <summary>
        /// Set to DEAD or LIVE in this class; Update acts on those two values.
        /// </summary>
        private ControllerState currentState;

        public Transform bulletSpawnPoint;
        public GameObject bulletPrefab;
        public Transform bulletTarget;
        /// <summary>
        /// One projectile instance reused by every shot; it stays null when no prefab is set or
        /// instantiation yields null, and then Shoot does nothing.
        /// </summary>
        private ParticleSystem bulletPS;
        public GameObject wings;
        private Animator wingsAnimator;
        /// <summary>
        /// After any move or stop call at most one of isMovingLeft and isMovingRight is true, and
        /// isMoving is true exactly when one of them is.
        /// </summary>
        private bool isMoving, isMovingLeft, isMovingRight;
        private float degree;

        /// <summary>
        /// Initializes a new instance of the <see cref="com.garlator.littleheroes.model.controller.character.FlierController"/> class.
        /// </summary>
        public FlierController() : base(){}

        // Use this for initialization
        void Start ()
        {
            if (wings != null) {
                wingsAnimator = wings.GetComponent<Animator>();
            }
            // Must be read before anything moves the character, because Update's rising and
            // sinking are measured against it.
            originalPosition = transform.position;
            Idle();
            InitBullet();
            isMoving = false;
            isMovingLeft = false;
            isMovingRight = false;
            attackTimer = new WaitForSeconds(0.6f);
        }

        private void InitBullet()
        {
            if (bulletPrefab != null) {

                bulletPS = InstantiateVFXPS(bulletPrefab);
                if (bulletPS != null) {
                    // The prefab needs a MoveTo component and bulletSpawnPoint must be assigned,
                    // or these lines fail.
                    bulletPS.gameObject.GetComponent<MoveTo>().target = bulletTarget;
                    bulletPS.gameObject.transform.position = bulletSpawnPoint.position;
                    // Kept hidden until WaitAndShootBullet shows it.
                    bulletPS.gameObject.SetActive(false);
                }
            }
        }

        void Update ()
        {
            if (currentState == ControllerState.DEAD) {
                // Sinks at 3 units per second until y falls below 0.8; from y 2.0 this takes about
                // 0.4 s.
                if (transform.position.y >= 0.8f) {
                    transform.Translate(new Vector3(0, -1, 0) * Time.deltaTime * 3f);
                }
            }

            if (currentState == ControllerState.LIVE) {
                // Rises at 1 unit per second while y is at or below the start height, so it
                // settles at most one frame's step above it; climbing from 0.8 to 2.0 takes about
                // 1.2 s.
                if (transform.position.y <= originalPosition.y) {
                    transform.Translate(new Vector3(0, 1, 0) * Time.deltaTime);
                }
            }
        }

        /// <summary>
        /// The character has taken a damage.
        /// </summary>
        public override void TakeDamage ()
        {
            SetAnimatorTrigger (flyTakeDamageAnimation);
        }

        /// <summary>
        /// The Character Dies.
        /// </summary>
        public override void Die()
        {
            SetAnimatorTrigger (flyDieAnimation);
            // Switches Update to sinking.
            currentState = ControllerState.DEAD;
            ShowVFX (dieVFX);
            StopWings();
        }

        /// <summary>
        /// The Character gives an idle.
        /// </summary>
        public override void Idle()
        {
            // A bool rather than a trigger, so the idle pose holds until something else clears it.
            SetAnimatorBoolValue(flyIdleAnimation, true);
            MoveWings();
            currentState = ControllerState.LIVE;
        }

        /// <summary>
        /// The Character Attacks.
        /// </summary>
        public override void Attack ()
        {
            SetAnimatorTrigger (flyProjectileRightAttackAnimation);
            Shoot();
            StartCoroutine (WaitAndShowVFXAttack ());
        }

        /// <summary>
        /// The Character gets Revived.
        /// </summary>
        public override void Revive ()
        {
            currentState = ControllerState.LIVE;
            SetAnimatorTrigger (reviveAnimation);
            ShowVFX (reviveVFX);
            MoveWings();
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
            ShowHalo ();
        }

        /// <summary>
        /// The Character gets spawned.
        /// </summary>
        public override void Spawn()
        {
            // Idle first restores the live state and wing motion.
            Idle();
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
            if (!isMovingLeft) {
                // Turns 45 degrees from facing forward, or 90 when already turned right: right
                // (+45) then left (-90) leaves a net -45.
                degree = -45 * (!isMoving ? 1 : 2);
                transform.Rotate(Vector3.up, degree, Space.Self);
            }

            SetAnimatorBoolValue(flyForwardAnimation, true);
            isMoving = true;
            isMovingLeft = true;
            isMovingRight = false;
        }

        /// <summary>
        /// The Character moves to the right.
        /// </summary>
        public override void MoveRight()
        {
            if (!isMovingRight) {
                degree = 45 * (!isMoving ? 1 : 2);
                transform.Rotate(Vector3.up, degree, Space.Self);
            }

            SetAnimatorBoolValue(flyForwardAnimation, true);
            isMoving = true;
            isMovingLeft = false;
            isMovingRight = true;
        }

        /// <summary>
        /// The Character stops.
        /// </summary>
        public override void Stop()
        {
            if (isMovingLeft) {
                // Undoes the single 45 degree turn recorded by the flags.
                transform.Rotate(Vector3.up, 45, Space.Self);
            }
            if (isMovingRight) {
                transform.Rotate(Vector3.up, -45, Space.Self);
            }

            degree = 0;
            SetAnimatorBoolValue(flyForwardAnimation, false);
            isMoving = false;
            isMovingLeft = false;
            isMovingRight = false;
        }

        /// <summary>
        /// The Character is moving.
        /// </summary>
        /// <returns><c>true</c>, if moving, <c>false</c> otherwise.</returns>
        public override bool IsMoving()
        {
            return isMoving;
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

        private void Shoot()
        {
            if (bulletPS != null) {

                StartCoroutine(WaitAndShootBullet());
            }
        }

        private IEnumerator WaitAndShootBullet() {
            // Waits 0.5 s, places the projectile at the spawn point, shows it for 1 s, then hides
            // it; attacks closer than 1.5 s apart run overlapping coroutines on the same object.
            yield return new WaitForSeconds(0.5f);
            bulletPS.gameObject.transform.position = bulletSpawnPoint.position;
            bulletPS.gameObject.SetActive(true);
            yield return new WaitForSeconds(1f);

            if (bulletPS != null) {
                bulletPS.gameObject.SetActive(false);
                // Reset to the local origin while hidden; the next shot sets the world position
                // again before showing it.
                bulletPS.gameObject.transform.localPosition = Vector3.zero;
            }
        }

        private void MoveWings()
        {
            // Wings are optional, so wing motion is skipped when no animator was found.
            if (wingsAnimator != null) {
                wingsAnimator.SetBool(moveWingsAnimation, true);
            }
        }

        private void StopWings()
        {
            if (wingsAnimator != null) {
                wingsAnimator.SetBool(moveWingsAnimation, false);
            }
        }
    }
}
