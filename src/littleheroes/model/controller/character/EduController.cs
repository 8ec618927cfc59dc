/*
 * Drives a character's animator triggers, animator bools and facing from the controller calls it
 * overrides. Attack only sets a request flag, and Update turns it into either a timed casting pose
 * (wand) or one trigger from a cycling combo list (sword, staff). Moving left or right turns the
 * character about world up by 45 degrees from standing, or by 90 when switching sides, and Stop
 * turns it back by 45. Evolve pauses Update for two seconds through a coroutine. SetWeapon picks
 * the attack mode from the weapon's exact runtime type.
 */
using System.Collections;
using com.garlator.clicker.space.model.weapon;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class EduController : MyCharacterController
    {
        /// <summary>
        /// Request flag set by Attack; sword and staff modes clear it after firing one trigger,
        /// while wand mode keeps it until attackingTime runs out.
        /// </summary>
        private bool attacking;

        /// <summary>
        /// Seconds left of the wand casting pose, reset to 0.5 by each Attack.
        /// </summary>
        private float attackingTime;

        private string runAnimation = "Dash";
        public float rotationSpeed;

        public bool isMoving;

        /// <summary>
        /// Yaw applied by the last Move call that changed side; Stop resets it to 0.
        /// </summary>
        private float degree = 0;
        private float angle = 0;

        private bool isMovingLeft;
        private bool isMovingRight;

        public WeaponBeignUsed currentWeapon = WeaponBeignUsed.WAND;

        public enum WeaponBeignUsed
        {
            WAND,
            SWORD,
            STAFF,
        }

        /// <summary>
        /// Trigger ids stepped through in order by currentAttackIndex.
        /// </summary>
        private int[] rightAttacks;
        private int[] spearAttacks;

        /// <summary>
        /// Shared by both combo lists; SetWeapon resets it to 0 because the sword list has two
        /// entries and the spear list has one.
        /// </summary>
        private int currentAttackIndex;

        private bool isEvolving;

        void Start()
        {
            attacking = false;
            attackingTime = 0.5f;

            isMoving = false;

            isMovingLeft = false;
            isMovingRight = false;

            isEvolving = false;

            rightAttacks = new int[]
            {
                meleeRightAttackAnimation02,
                meleeRightAttackAnimation03,
            };

            currentAttackIndex = 0;

            spearAttacks = new int[]
            {
                spearMeleeAttackAnimation02,
            };

            if (evolveVFX != null)
            {
                evolveVFX.transform.localPosition = new Vector3(0.3f, 1.5f, -1);
            }
        }

        void Update()
        {
            // Skipping the whole frame leaves any pending attack request set, so it takes effect
            // once the coroutine clears isEvolving.
            if (isEvolving)
            {
                return;
            }

            if (currentWeapon == WeaponBeignUsed.WAND)
            {
                // The bool mirrors attacking every frame, so the pose holds while the timer runs;
                // after Attack sets 0.5, about half a second of frames brings attackingTime to 0
                // or below, the next frame clears attacking, and the bool drops on the frame after
                // that.
                SetAnimatorBoolValue(castingAnimation, attacking);

                if (attackingTime > 0)
                {
                    attackingTime -= Time.deltaTime;
                }
                else if (attacking)
                {
                    attacking = false;
                }
            }
            else if (currentWeapon == WeaponBeignUsed.SWORD)
            {
                if (attacking)
                {
                    // One trigger per Attack; with two sword entries the attacks alternate between
                    // the first and second entry.
                    SetAnimatorTrigger(rightAttacks[currentAttackIndex]);

                    currentAttackIndex++;

                    if (currentAttackIndex >= rightAttacks.Length)
                    {
                        currentAttackIndex = 0;
                    }

                    attacking = false;
                }
            }
            else if (currentWeapon == WeaponBeignUsed.STAFF)
            {
                if (attacking)
                {
                    SetAnimatorTrigger(spearAttacks[currentAttackIndex]);

                    currentAttackIndex++;

                    if (currentAttackIndex >= spearAttacks.Length)
                    {
                        currentAttackIndex = 0;
                    }

                    attacking = false;
                }
            }
        }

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

        public override void Attack()
        {
            attackingTime = 0.5f;
            attacking = true;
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

        public override void Evolve()
        {
            // Update checks this flag before anything else.
            isEvolving = true;
            
            SetAnimatorBoolValue(drinkPotionAnimation, true);

            // Runs on this MonoBehaviour, holding the drink bool true for two seconds before
            // showing the evolve effect.
            StartCoroutine(WaitAndStopEvolve());
        }

        IEnumerator WaitAndStopEvolve()
        {
            yield return new WaitForSeconds(2);

            SetAnimatorBoolValue(drinkPotionAnimation, false);

            ShowVFX(evolveVFX);

            isEvolving = false;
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

        public override void MoveLeft()
        {
            // Turning happens only on a change of side; repeated MoveLeft calls just keep the run
            // animation on. From standing this turns by -45, and from moving right it turns by
            // -90, which cancels the earlier +45 and then applies -45.
            if (!isMovingLeft)
            {
                if (isMoving)
                {
                    degree = -45 * 2;
                }
                else
                {
                    degree = -45;
                }

                transform.Rotate(Vector3.up, degree, Space.World);
            }

            SetAnimatorBoolValue(runAnimation, true);

            isMoving = true;

            isMovingLeft = true;
            isMovingRight = false;
        }

        public override void MoveRight()
        {
            if (!isMovingRight)
            {
                if (isMoving)
                {
                    degree = 45 * 2;
                }
                else
                {
                    degree = 45;
                }

                transform.Rotate(Vector3.up, degree, Space.World);
            }

            SetAnimatorBoolValue(runAnimation, true);

            isMoving = true;

            isMovingLeft = false;
            isMovingRight = true;
        }

        public override void Stop()
        {
            // Turning back by the same 45 degrees restores the yaw held before movement started,
            // since a side switch leaves the net turn at 45.
            if (isMovingLeft)
            {
                transform.Rotate(Vector3.up, 45, Space.World);
            }

            if (isMovingRight)
            {
                transform.Rotate(Vector3.up, -45, Space.World);
            }

            degree = 0;
            
            SetAnimatorBoolValue(runAnimation, false);

            isMoving = false;

            isMovingLeft = false;
            isMovingRight = false;
        }

        public override bool IsMoving()
        {
            return isMoving;
        }

        public override void SetWeapon(Weapon weapon)
        {
            if (weapon != null)
            {
                // Exact type comparison, so a subclass of SwordWeapon or SpearWeapon falls through
                // to WAND; a null weapon leaves both mode and index unchanged.
                if (weapon.GetType().Equals(typeof(SwordWeapon)))
                {
                    currentWeapon = WeaponBeignUsed.SWORD;
                }
                else if (weapon.GetType().Equals(typeof(SpearWeapon)))
                {
                    currentWeapon = WeaponBeignUsed.STAFF;
                }
                else
                {
                    currentWeapon = WeaponBeignUsed.WAND;
                }

                currentAttackIndex = 0;
            }
        }

        public override Weapon GetWeapon()
        {
            return null;
        }

        public override Weapon GetMegaWeapon()
        {
            return null;
        }

        public void DrinkPotion()
        {
            SetAnimatorTrigger(drinkPotionAnimation);
        }
    }
}
