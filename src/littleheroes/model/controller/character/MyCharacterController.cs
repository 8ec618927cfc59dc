using System.Collections;
using UnityEngine;
using com.garlator.clicker.space.model.weapon;

namespace com.garlator.littleheroes.model.controller.character
{
    /// <summary>
    /// Base for every body (player, mini hero, enemy, spirit): the animator helpers and animation
    /// ids, the one-shot particle effects and their sounds. Each subclass decides which animation
    /// and effect every action plays.
    /// </summary>
    public abstract class MyCharacterController : MonoBehaviour
    {
        public enum ControllerState
        {
            LIVE,
            DEAD
        }

        /// <summary>
        /// Taken from this object or its children in Awake when the scene leaves it unassigned.
        /// </summary>
        public Animator animator;

        /// <summary>
        /// Which side the body attacks from; picks the left or right attack animations.
        /// </summary>
        public bool isLeft;

        public GameObject spawnVFXPrefab;
        public GameObject dieVFXPrefab;
        public GameObject reviveVFXPrefab;
        public GameObject evolveVFXPrefab;
        public GameObject levelUpVFXPrefab;
        public GameObject haloVFXPrefab;
        public GameObject hitVFXPrefab;
        public GameObject chargeVFXPrefab;
        /// <summary>
        /// Parent of the instantiated effects; the body itself when unassigned.
        /// </summary>
        public GameObject VFXContainer;

        protected ParticleSystem spawnVFX;
        protected ParticleSystem dieVFX;
        protected ParticleSystem reviveVFX;
        protected ParticleSystem evolveVFX;
        protected ParticleSystem levelUpVFX;
        protected ParticleSystem haloVFX;
        protected ParticleSystem hitVFX;
        protected ParticleSystem chargeVFX;

        /// <summary>
        /// Played by the subclasses when their attack lands.
        /// </summary>
        public AudioSource attackSound;

        /// <summary>
        /// Delay between the attack trigger and its effect; each subclass sets its own in Start.
        /// </summary>
        protected WaitForSeconds attackTimer;

        #region Animation ids
        protected int takeDamageAnimation;
        protected int dieAnimation;
        protected int reviveAnimation;
        protected int castingAnimation;
        protected int castSpellAnimation01;
        protected int castSpellAnimation02;
        protected int drinkPotionAnimation;
        protected int biteAttackAnimation;
        protected int spinAttackAnimation;
        protected int stabAttackAnimation;
        protected int shockwaveAttackAnimation;
        protected int projectileAttackAnimation;
        protected int jumpRightAttackAnimation01;
        protected int leftPunchAttackAnimation;
        protected int rightPunchAttackAnimation;
        protected int meleeAttackAnimation;
        protected int meleeAttackAnimation01;
        protected int meleeAttackAnimation02;
        protected int meleeLeftAttackAnimation01;
        protected int meleeLeftAttackAnimation02;
        protected int meleeLeftAttackAnimation03;
        protected int meleeRightAttackAnimation01;
        protected int meleeRightAttackAnimation02;
        protected int meleeRightAttackAnimation03;
        protected int slashAttackAnimation01;
        protected int slashAttackAnimation02;
        protected int spearIdleAnimation;
        protected int spearTakeDamageAnimation;
        protected int spearDieAnimation;
        protected int spearMeleeAttackAnimation01;
        protected int spearMeleeAttackAnimation02;
        protected int flyIdleAnimation;
        protected int flyForwardAnimation;
        protected int flyTakeDamageAnimation;
        protected int flyDieAnimation;
        protected int flyBiteAttackAnimation;
        protected int flyProjectileRightAttackAnimation;
        protected int moveWingsAnimation;
        #endregion

        /// <summary>
        /// Runs before the subclasses' Start, which read the animation ids and effects set here.
        /// </summary>
        protected void Awake()
        {
            if (animator == null)
            {
                animator = GetComponentInChildren<Animator>();
            }

            InitAnimationIds();
            InitVFX();
        }

        private void InitAnimationIds()
        {
            takeDamageAnimation = Animator.StringToHash("TakeDamage");
            dieAnimation = Animator.StringToHash("Die");
            reviveAnimation = Animator.StringToHash("Revive");
            castingAnimation = Animator.StringToHash("Casting");
            castSpellAnimation01 = Animator.StringToHash("CastSpell01");
            castSpellAnimation02 = Animator.StringToHash("CastSpell02");
            drinkPotionAnimation = Animator.StringToHash("DrinkPotion");
            biteAttackAnimation = Animator.StringToHash("BiteAttack");
            spinAttackAnimation = Animator.StringToHash("SpinAttack");
            stabAttackAnimation = Animator.StringToHash("StabAttack");
            shockwaveAttackAnimation = Animator.StringToHash("ShockwaveAttack");
            projectileAttackAnimation = Animator.StringToHash("ProjectileAttack");
            jumpRightAttackAnimation01 = Animator.StringToHash("JumpRightAttack01");
            leftPunchAttackAnimation = Animator.StringToHash("LeftPunchAttack");
            rightPunchAttackAnimation = Animator.StringToHash("RightPunchAttack");
            meleeAttackAnimation = Animator.StringToHash("MeleeAttack");
            meleeAttackAnimation01 = Animator.StringToHash("MeleeAttack01");
            meleeAttackAnimation02 = Animator.StringToHash("MeleeAttack02");
            meleeLeftAttackAnimation01 = Animator.StringToHash("MeleeLeftAttack01");
            meleeLeftAttackAnimation02 = Animator.StringToHash("MeleeLeftAttack02");
            meleeLeftAttackAnimation03 = Animator.StringToHash("MeleeLeftAttack03");
            meleeRightAttackAnimation01 = Animator.StringToHash("MeleeRightAttack01");
            meleeRightAttackAnimation02 = Animator.StringToHash("MeleeRightAttack02");
            meleeRightAttackAnimation03 = Animator.StringToHash("MeleeRightAttack03");
            slashAttackAnimation01 = Animator.StringToHash("SlashAttack01");
            slashAttackAnimation02 = Animator.StringToHash("SlashAttack02");
            spearIdleAnimation = Animator.StringToHash("SpearIdle");
            spearTakeDamageAnimation = Animator.StringToHash("SpearTakeDamage");
            spearDieAnimation = Animator.StringToHash("SpearDie");
            spearMeleeAttackAnimation01 = Animator.StringToHash("SpearMeleeAttack01");
            spearMeleeAttackAnimation02 = Animator.StringToHash("SpearMeleeAttack02");
            flyIdleAnimation = Animator.StringToHash("FlyIdle");
            flyForwardAnimation = Animator.StringToHash("FlyForward");
            flyTakeDamageAnimation = Animator.StringToHash("FlyTakeDamage");
            flyDieAnimation = Animator.StringToHash("FlyDie");
            flyBiteAttackAnimation = Animator.StringToHash("FlyBiteAttack");
            flyProjectileRightAttackAnimation = Animator.StringToHash("FlyProjectileRightAttack");
            moveWingsAnimation = Animator.StringToHash("MoveWings");
        }

        /// <summary>
        /// Each effect is instantiated once, hidden, and reused; a missing prefab leaves its field
        /// null and the effect is skipped.
        /// </summary>
        private void InitVFX()
        {
            spawnVFX = InstantiateVFXPS(spawnVFXPrefab);
            dieVFX = InstantiateVFXPS(dieVFXPrefab);
            reviveVFX = InstantiateVFXPS(reviveVFXPrefab);
            evolveVFX = InstantiateVFXPS(evolveVFXPrefab);
            levelUpVFX = InstantiateVFXPS(levelUpVFXPrefab);
            haloVFX = InstantiateVFXPS(haloVFXPrefab);
            hitVFX = InstantiateVFXPS(hitVFXPrefab);
            chargeVFX = InstantiateVFXPS(chargeVFXPrefab);
            HideVFX(spawnVFX);
            HideVFX(dieVFX);
            HideVFX(reviveVFX);
            HideVFX(evolveVFX);
            HideVFX(levelUpVFX);
            HideVFX(haloVFX);
            HideVFX(hitVFX);
            HideVFX(chargeVFX);
        }

        #region Actions
        public abstract void TakeDamage();

        public abstract void Die();

        public abstract void Idle();

        public abstract void Attack();

        public abstract void Revive();

        public abstract void CastSimpleSpell();

        public abstract void CastComplexSpell();

        public abstract void Evolve();

        public abstract void Spawn();

        public abstract void LevelUp();

        public abstract void MegaStrike();

        public abstract void MoveLeft();

        public abstract void MoveRight();

        public abstract void Stop();

        public abstract bool IsMoving();

        public abstract void SetWeapon(Weapon weapon);

        public abstract Weapon GetWeapon();

        public abstract Weapon GetMegaWeapon();
        #endregion

        /// <summary>
        /// The charge effect the player shows while a mega shot charges; null without a prefab.
        /// </summary>
        public ParticleSystem ChargeVFX
        {
            get
            {
                return chargeVFX;
            }
        }

        #region Animator helpers
        protected void SetAnimatorTrigger(int animationId)
        {
            if (animator != null && animator.isActiveAndEnabled)
            {
                animator.SetTrigger(animationId);
            }
        }

        protected void SetAnimatorBoolValue(int animationId, bool value)
        {
            if (animator != null && animator.isActiveAndEnabled)
            {
                animator.SetBool(animationId, value);
            }
        }

        protected void SetAnimatorBoolValue(string animationName, bool value)
        {
            if (animator != null && animator.isActiveAndEnabled)
            {
                animator.SetBool(animationName, value);
            }
        }
        #endregion

        #region Effects
        /// <summary>
        /// The copy is placed at the centre of VFXContainer (or of the body) and returned active;
        /// the prefab must carry a ParticleSystem on its root. Null for a null prefab.
        /// </summary>
        protected ParticleSystem InstantiateVFXPS(GameObject vfxPrefab)
        {
            GameObject tmpVFXAsset = null;
            ParticleSystem tmpVFX = null;
            if (vfxPrefab != null)
            {
                tmpVFXAsset = Instantiate(vfxPrefab) as GameObject;
                tmpVFX = tmpVFXAsset.GetComponent<ParticleSystem>();
                tmpVFXAsset.transform.parent = VFXContainer != null ? VFXContainer.transform : this.transform;
                tmpVFXAsset.transform.localPosition = Vector3.zero;
            }
            return tmpVFX;
        }

        /// <summary>
        /// An effect already playing is left alone; otherwise it is switched on and off again
        /// after 5 seconds.
        /// </summary>
        protected void ShowVFX(ParticleSystem vfx)
        {
            if (vfx != null && !vfx.isPlaying)
            {
                vfx.gameObject.SetActive(true);
                StartCoroutine(WaitAndHideVFX(vfx));
            }
        }

        private void HideVFX(ParticleSystem vfx)
        {
            if (vfx != null)
            {
                vfx.gameObject.SetActive(false);
            }
        }

        IEnumerator WaitAndHideVFX(ParticleSystem vfx)
        {
            yield return new WaitForSeconds(5);
            HideVFX(vfx);
        }

        /// <summary>
        /// The glow shown when the body evolves.
        /// </summary>
        protected void ShowHalo()
        {
            ShowVFX(haloVFX);
        }

        /// <summary>
        /// Respects the global sound toggle; silent without a sound or a SoundManager.
        /// </summary>
        protected void PlayVFXSound(AudioSource theVFXSound)
        {
            if (theVFXSound != null && SoundManager.instance != null && SoundManager.instance.SoundActive)
            {
                theVFXSound.Play();
            }
        }

        /// <summary>
        /// Waits attackTimer (one frame when unset), then shows the hit effect and plays the attack
        /// sound, so both land with the attack animation rather than with the tap.
        /// </summary>
        protected IEnumerator WaitAndShowVFXAttack()
        {
            yield return attackTimer;
            ShowVFX(hitVFX);
            PlayVFXSound(attackSound);
        }
        #endregion
    }
}
