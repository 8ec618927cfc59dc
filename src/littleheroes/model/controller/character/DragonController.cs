/*
 * Drives a dragon's animator with its flying animation set. Start and Spawn both enter the
 * fly-idle state. Damage, death and attack fire fly triggers, and the remaining controller calls
 * do nothing or return defaults.
 */
using com.garlator.clicker.space.model.weapon;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class DragonController : MyCharacterController
    {
        void Start()
        {
            Idle();
        }

        void Update()
        {
        }

        public override void TakeDamage()
        {
            SetAnimatorTrigger(flyTakeDamageAnimation);
        }

        public override void Die()
        {
            SetAnimatorTrigger(flyDieAnimation);
        }

        public override void Idle()
        {
            // Idle sets a persistent bool rather than a one-shot trigger. Nothing in this class
            // sets it back to false.
            SetAnimatorBoolValue(flyIdleAnimation, true);
        }

        public override void Attack()
        {
            SetAnimatorTrigger(flyBiteAttackAnimation);
        }

        public override void Revive()
        {
        }

        public override void CastSimpleSpell()
        {
        }

        public override void CastComplexSpell()
        {
        }

        public override void Evolve()
        {
        }

        public override void Spawn()
        {
            // Spawning puts the dragon in fly-idle, just as Start does.
            Idle();
        }

        public override void LevelUp()
        {
        }

        public override void MegaStrike()
        {
        }

        public override void MoveLeft()
        {
        }

        public override void MoveRight()
        {
        }

        public override void Stop()
        {
        }

        public override bool IsMoving()
        {
            // Always false, because MoveLeft, MoveRight and Stop do nothing here.
            return false;
        }

        public override void SetWeapon(Weapon weapon)
        {
        }

        public override Weapon GetWeapon()
        {
            // Null, because SetWeapon stores nothing.
            return null;
        }

        public override Weapon GetMegaWeapon()
        {
            return null;
        }
    }
}
