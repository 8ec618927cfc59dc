/*
 * Base for enemies that take hits from the player and die. OnTriggerEnter catches player
 * projectiles, and ApplyPlayerDamage computes the player's damage with any mega-shot multiplier.
 * ApplyDamage then lowers hp, shows the number, and calls the subclass's Die once hp reaches zero.
 * Hurt and Attack forward to a MyCharacterController on the same object when one exists.
 * Subclasses supply Init, Spawn and Die.
 */
using com.garlator.clicker.model.explosion;
using com.garlator.clicker.space.model.combo;
using com.garlator.littleheroes.model.controller.character;
using com.garlator.model.player;
using com.garlator.model.session;
using System;
using UnityEngine;

namespace com.garlator.clicker.space.model.controller.enemy {
    public abstract class EnemyController : MonoBehaviour {

        protected MyCharacterController avatarController;

        public enum ExplosionSize {
            SMALL,
            MEDIUM,
            LARGE,
            EXTRA_LARGE
        }
        /// <summary>
        /// Chooses which explosion SpawnExplosion requests.
        /// </summary>
        public ExplosionSize explosionSize;

        public double hpMax;
        /// <summary>
        /// Remaining health; ApplyDamage lowers it, and it can go below zero.
        /// </summary>
        public double hp; 
        /// <summary>
        /// Set after the first lethal hit so Die runs only once; later normal shots against a dead
        /// enemy only reset the combo.
        /// </summary>
        public bool dead;
        public bool isChest;

        void Awake() {
            // May be null; Hurt and Attack check for that.
            avatarController = GetComponent<MyCharacterController>();
        }

        // Use this for initialization
        void Start() {
            dead = false;
        }

        // Update is called once per frame
        void Update() {

        }

        public abstract void Init(double hpMax);

        public abstract void Spawn();

        public void Danger() {

        }

        /// <summary>
        /// SMALL and MEDIUM both use the enemy explosion and LARGE the boss one; EXTRA_LARGE
        /// matches no branch, so nothing is spawned, and any exception from the manager is
        /// swallowed.
        /// </summary>
        public void SpawnExplosion()
        {
            try
            {
                if (explosionSize == ExplosionSize.SMALL)
                {
                    ExplosionManager.Instance.SpawnEnemyExplosion(transform.position);
                }
                else if (explosionSize == ExplosionSize.MEDIUM)
                {
                    ExplosionManager.Instance.SpawnEnemyExplosion(transform.position);
                }
                else if (explosionSize == ExplosionSize.LARGE)
                {
                    ExplosionManager.Instance.SpawnBossExplosion(transform.position);
                }
            }
            catch (Exception)
            {
            }
        }

        public abstract void Die();

        protected void SetAnimatorsDefaultValues() {

        }

        public void Hurt() {
            if (avatarController != null) {
                avatarController.TakeDamage();
            }
        }

        public void Attack() {
            if (avatarController != null) {
                avatarController.Attack();
            }
        }

        protected void SetAnimatorBoolValue(Animator theAnimator, string name, bool value) {
            if (theAnimator != null && theAnimator.isActiveAndEnabled) {
                theAnimator.SetBool(name, value);
            }
        }

        protected void SetAnimatorFloatValue(Animator theAnimator, string name, float value) {
            if (theAnimator != null && theAnimator.isActiveAndEnabled) {
                theAnimator.SetFloat(name, value);
            }
        }

        protected void SetAnimatorTrigger(Animator theAnimator, string triggerName) {
            if (theAnimator != null && theAnimator.isActiveAndEnabled) {
                theAnimator.SetTrigger(triggerName);
            }
        }

        void OnTriggerEnter(Collider other)
        { 
            // Hitting an already dead enemy with a normal player shot breaks the combo instead of
            // dealing damage.
            if (dead)
            {
                if (other.gameObject.CompareTag("PlayerBullet") || other.gameObject.CompareTag("PlayerMissile"))
                {
                    ComboHelper.instance.ResetCombo();
                }
                return;
            }

            // Normal shots and mega shots are told apart by tag; each hit also spawns a spell
            // explosion where the projectile touched.
            if (other.gameObject.CompareTag("PlayerBullet") || other.gameObject.CompareTag("PlayerMissile")) {
                
                ApplyPlayerDamage(false);

                ExplosionManager.Instance.SpawnSpellExplosion(other.transform.position);
            }
            
            if (other.gameObject.CompareTag("MegaShotBullet"))
            {
                ApplyPlayerDamage(true);

                ExplosionManager.Instance.SpawnSpellExplosion(other.transform.position);
            }
        }

        private void ApplyPlayerDamage(bool isMegaShot)
        {
            if (Player.instance != null)
            {
                bool isCriticalHit = false;
                // The player supplies the damage and also reports whether the roll was critical.
                double dmgDone = Player.instance.GetTotalDamage(out isCriticalHit);
                if (isMegaShot)
                {
                    // A mega shot scales the damage, e.g. 200 with a multiplier of 3 deals 600.
                    dmgDone *= Player.instance.MegaShotMultiplier;
                }
                ApplyDamage(dmgDone, true, isCriticalHit);
                ComboHelper.instance.UpdateCombo();
                if (isCriticalHit && GameSessionData.Instance != null)
                {
                    GameSessionData.Instance.OnCriticalHit();
                }
            }

            // Runs even when no player exists.
            Hurt();
            
        }

        public void ApplyDamage(double damageDone, bool showText, bool isCriticalDamage) {
            hp -= damageDone;
            if (showText) {
                ShowDamage(damageDone, isCriticalDamage);
            }
            // hp at or below zero kills: hp 60 hit for 60 leaves 0 and Die runs. With hpMax 100,
            // hp 60 hit for 20 leaves 40, so the enemy is hurt and, being under half of hpMax,
            // Danger is called.
            if (hp <= 0) {
                if (!dead) {
                    Die();
                    dead = true;
                }
            } else {
                Hurt();
                if (hp < hpMax * 0.5f) {
                    Danger();
                }
            }
        }

        /// <summary>
        /// Critical hits use the medium-size text; both kinds format the amount through
        /// CurrencyHelper.
        /// </summary>
        private void ShowDamage(double damageDone, bool isCriticalDamage) {
            if (isCriticalDamage) {
                TextSprayer.Instance.SprayMediumText(CurrencyHelper.instance.ConvertCurrency(damageDone, true));
            } else {
                TextSprayer.Instance.SprayText(CurrencyHelper.instance.ConvertCurrency(damageDone, true));
            }
            
        }

    }

}
