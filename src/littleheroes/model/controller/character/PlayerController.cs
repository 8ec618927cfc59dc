/*
 * Routes the player's input into one active character body, plus the wand, mega-shot weapon,
 * equipment and effects attached to it. Init must run once before Update does anything: it picks
 * body 0, hides every piece of gear, equips the first wand and selects a mega shot from that
 * wand's colour. Taps go through Attack, which fires the current wand at most once per fireRate
 * seconds. Holding a finger accumulates chargeTime in Update, and releasing after a quarter of
 * megaShotChargeTime fires the mega weapon. Potions call ChangeBody, which stores the default
 * body's wand, mega shot and charge effect in the prev fields while another body is active, then
 * restores them on return.
 */
using com.garlator.model.controller.tap;
using com.garlator.retroclicker.model.armor;
using com.garlator.retroclicker.model.helmet;
using System.Collections;
using UnityEngine;

namespace com.garlator.littleheroes.model.controller.character
{
    public class PlayerController : MonoBehaviour, com.garlator.model.controller.input.IHandInput, ITapControl
    {
        #region MyCharacter
        /// <summary>
        /// Candidate bodies; only one is active at a time. InitBody keeps index 0 and hides the
        /// rest, and ChangeBody(0) is how the player returns to it.
        /// </summary>
        public MyCharacterController[] controllers;
        private MyCharacterController currentController;

        public MoveAround moveAround;
        /// <summary>
        /// Inspector slider for the orbit speed: MoveCharacterLeft passes it to moveAround
        /// unchanged and MoveCharacterRight passes its negation.
        /// </summary>
        [Range(-100, 100)]
        public float moveSpeed;

        public Helmet[] helmets;
        private Helmet currentHelmet;

        public Armor[] armors;
        private Armor currentArmor;
        /// <summary>
        /// Only the first renderer is used; ChangeArmor puts the armor's material on it.
        /// </summary>
        public SkinnedMeshRenderer[] bodyRenderers;
        private SkinnedMeshRenderer currentBodyRenderer;

        public com.garlator.clicker.space.model.weapon.Weapon[] wands;
        private com.garlator.clicker.space.model.weapon.Weapon currentWand;

        public com.garlator.clicker.space.model.aura.Aura[] auras;
        private com.garlator.clicker.space.model.aura.Aura currentAura;

        public com.garlator.clicker.space.model.spirit.Spirit[] wisps;
        private com.garlator.clicker.space.model.spirit.Spirit currentWisp;

        private int currentBodyIndex;

        /// <summary>
        /// Created once in Start and reused, so each spell cooldown waits 1.35 s without a new
        /// allocation.
        /// </summary>
        private WaitForSeconds castSpellWaitTime;
        /// <summary>
        /// Set by every spell call and cleared by WaitForSpellToCast. Overlapping casts each start
        /// their own coroutine, so the first to finish clears the flag.
        /// </summary>
        private bool isCastingASpell;

        public GameObject[] basicSpellVFXs;
        /// <summary>
        /// Round-robin position in basicSpellVFXs, advanced by each WaintAndShowBasicSpellVFX and
        /// wrapped to 0.
        /// </summary>
        private int basicSpellVFXIndex;

        public GameObject[] explosionSpellVFXs;
        private int explosionSpellVFXIndex;

        public GameObject[] wandSpellVFXs;
        private int wandSpellVFXIndex;

        public GameObject transformVFX;
        private AudioSource transformSFX;

        /// <summary>
        /// Starting at -1 lets the first shot through as soon as Time.time exceeds fireRate - 1.
        /// </summary>
        private float lastFireTime;
        /// <summary>
        /// Minimum seconds between wand shots. Shoot compares against lastFireTime + fireRate.
        /// </summary>
        public float fireRate;

        private bool charging;

        /// <summary>
        /// Seconds the finger has been held, counted up in Update and reset on press and release.
        /// </summary>
        private float chargeTime;
        /// <summary>
        /// Set to 2 in InitMegaShots, so the charge effect and the mega-shot threshold both sit at
        /// 0.5 s.
        /// </summary>
        private float megaShotChargeTime;
        public com.garlator.clicker.space.model.weapon.Weapon[] megaShotWeapons;
        private com.garlator.clicker.space.model.weapon.Weapon currentMegaShot;

        public GameObject[] chargeVFXs;
        private GameObject currentChargeVFX;
        /// <summary>
        /// Set at the end of Init. Until then Update skips all charge handling.
        /// </summary>
        private bool inited;
        #endregion

        #region Tap
        /// <summary>
        /// Set to 1 or -1 by UpdateDirection and reset to 0 in Start.
        /// </summary>
        private int moveDirection;
        private Vector3 pressPosition;

        private bool autoFire;
        /// <summary>
        /// True while ChangeBody has a body active that is not exactly an EduController.
        /// DrinkAPotion refuses to run while it is set.
        /// </summary>
        private bool transformed;
        #endregion

        #region Player

        /// <summary>
        /// True for the 2 s of DoEvolve. Attack does nothing during that time.
        /// </summary>
        bool evolving;

        /// <summary>
        /// Caches the transform effect's AudioSource so the potion and revert coroutines can play
        /// it through SoundManager.
        /// </summary>
        private void Awake()
        {
            if (transformVFX != null)
                transformSFX = transformVFX.GetComponent<AudioSource>();
        }

        /// <summary>
        /// Builds the cached waits and resets the per-session state. Gear selection is left to
        /// Init, which is called separately.
        /// </summary>
        private void Start()
        {
            castSpellWaitTime = new WaitForSeconds(1.35f);
            drinkPotionWaitTime = new WaitForSeconds(0.5f);
            transformVFXWaitTime = new WaitForSeconds(3f);
            isCastingASpell = false;

            lastFireTime = -1;

            pressPosition = transform.position;
            moveDirection = 0;
            autoFire = false;

            basicSpellVFXIndex = 0;
            explosionSpellVFXIndex = 0;
            wandSpellVFXIndex = 0;
            transformed = false;
        }

        /// <summary>
        /// While charging, calls the body's Attack every frame, but not this class's Attack, so no
        /// wand shot is fired. With megaShotChargeTime 2, the charge effect appears once 0.5 s have
        /// passed. chargeTime stops growing once it reaches 2, though the last frame can push it
        /// slightly past.
        /// </summary>
        private void Update()
        {
            if (inited)
            {
                if (charging)
                {
                    if (currentController != null)
                    {
                        currentController.Attack();
                    }

                    if (chargeTime >= megaShotChargeTime * 0.25f)
                    {
                        ShowCharge();
                    }
                    if (chargeTime < megaShotChargeTime)
                    {
                        chargeTime += Time.deltaTime;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters. InitBody must set currentController before InitWands, whose ChangeWand
        /// hands the wand to it. InitMegaShots then hides every mega shot, including the one
        /// ChangeWand just showed, and re-selects it from currentWand's colour.
        /// </summary>
        public void Init()
        {
            InitBody();
            InitHelmets();
            InitWands();
            InitAura();
            InitWisps();
            InitArmors();
            InitMegaShots();

            inited = true;
        }
        #endregion

        #region CharacterInput

        /// <summary>
        /// autoFire lets attacks through during a spell cooldown. Evolving always blocks them.
        /// </summary>
        public void Attack()
        {
            if (!isCastingASpell || autoFire)
            {

                if (currentController != null && !evolving)
                {
                    currentController.Attack();
                    Shoot();
                }
            }
        }

        /// <summary>
        /// A fresh cast plays the body's animation, the basic effect at 0.1 s and a wand effect at
        /// 0.6 s. During a cooldown or auto fire, only the basic effect plays. The cooldown
        /// restarts either way, even with no body.
        /// </summary>
        public void CastSimpleSpell()
        {
            if (currentController != null)
            {
                if (!isCastingASpell && !autoFire)
                {
                    currentController.CastSimpleSpell();

                    StartCoroutine(WaintAndShowBasicSpellVFX(0.1f));
                    StartCoroutine(WaintAndShowWandSpellVFX(0.6f));
                }
                else
                {
                    StartCoroutine(WaintAndShowBasicSpellVFX(0.1f));
                }
            }

            isCastingASpell = true;
            StartCoroutine(WaitForSpellToCast());
        }

        /// <summary>
        /// A fresh cast shows explosion effect 1 at 0.5 s, and it stays visible for 2 s.
        /// </summary>
        public void CastComplexSpell()
        {
            if (currentController != null)
            {
                if (!isCastingASpell && !autoFire)
                {
                    currentController.CastComplexSpell();

                    StartCoroutine(WaintAndShowBasicSpellVFX(0.1f));
                    StartCoroutine(WaitAndShowExplosionSpellVFX(0.5f, 1));
                }
                else
                {
                    StartCoroutine(WaintAndShowBasicSpellVFX(0.1f));
                }
            }
            isCastingASpell = true;
            StartCoroutine(WaitForSpellToCast());
        }

        /// <summary>
        /// The strike animation needs a fresh cast, but the basic effect at 0.5 s and explosion
        /// effect 0, visible for 0.5 s, play whenever a body exists.
        /// </summary>
        public void MegaHitAttack()
        {
            if (currentController != null)
            {
                if (!isCastingASpell && !autoFire)
                {
                    currentController.MegaStrike();
                }

                StartCoroutine(WaintAndShowBasicSpellVFX(0.5f));

                StartCoroutine(WaitAndShowExplosionSpellVFX(0.5f, 0));
            }

            isCastingASpell = true;
            StartCoroutine(WaitForSpellToCast());
        }

        public void AutoFireOn()
        {
            autoFire = true;
        }

        public void AutoFireOff()
        {
            autoFire = false;
        }

        /// <summary>
        /// The flag is set before the coroutine starts, so attacks are blocked from this call
        /// onward.
        /// </summary>
        public void Evolve()
        {
            if (currentController != null)
            {
                evolving = true;

                StartCoroutine(DoEvolve());
            }
        }

        /// <summary>
        /// Stops movement first, then lets the body evolve and holds attacks for 2 s, the same
        /// length as the spin in TwoHandController.Evolve.
        /// </summary>
        IEnumerator DoEvolve()
        {
            StopCharacter();
            currentController.Evolve();

            yield return new WaitForSeconds(2);

            evolving = false;
        }

        /// <summary>
        /// Assumes the active body is an EduController; the cast throws if it is any other type.
        /// </summary>
        public void DrinkAPotion()
        {
            if (transformed)
                return;

            if (currentController != null)
            {
                ((EduController)currentController).DrinkPotion();
            }
        }

        /// <summary>
        /// Every shot attempt stops movement, even when the rate limit rejects it. Example:
        /// fireRate 0.5 and a last shot at 10.0 allow the next shot only after 10.5.
        /// </summary>
        public void Shoot()
        {
            StopCharacter();
            if (currentWand != null && Time.time > lastFireTime + 1 * fireRate)
            {
                lastFireTime = Time.time;
                currentWand.Shoot();
            }
        }

        /// <summary>
        /// Fires the weapon selected by ChangeMegaShot or ChangeBody, plays its sound and raises
        /// "onMegaShootFired" for listeners elsewhere.
        /// </summary>
        private void ShootMegaWeapon()
        {
            if (currentMegaShot != null)
            {
                currentMegaShot.Shoot();
                SoundManager.instance.PlayAttackSFX(currentMegaShot.shootSound);
                EventManager.TriggerEvent("onMegaShootFired");
            }
        }

        /// <summary>
        /// currentBodyIndex is reset here but not updated by ChangeBody.
        /// </summary>
        private void InitBody()
        {
            currentBodyIndex = 0;
            if (controllers != null && controllers.Length > 0)
            {
                currentController = controllers[currentBodyIndex];

                for (int i = 1; i < controllers.Length; i++)
                {
                    controllers[i].gameObject.SetActive(false);
                }
            }

            if (bodyRenderers != null && bodyRenderers.Length > 0)
            {
                currentBodyRenderer = bodyRenderers[0];
            }
        }

        /// <summary>
        /// Hides every object in the array. Null or empty arrays are skipped.
        /// </summary>
        private void InitBodyPart(GameObject[] parts)
        {
            if (parts != null && parts.Length > 0)
            {
                foreach (var part in parts)
                {
                    part.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Like the aura, wisp and armor initialisers, this leaves nothing shown until the matching
        /// Change method runs. Only InitWands equips something, the first wand.
        /// </summary>
        private void InitHelmets()
        {
            if (helmets != null && helmets.Length > 0)
            {
                foreach (var helmet in helmets)
                {
                    helmet.gameObject.SetActive(false);
                }
            }
        }

        private void InitWands()
        {
            if (wands != null && wands.Length > 0)
            {
                foreach (var wand in wands)
                {
                    wand.gameObject.SetActive(false);
                }

                // Equips wands[0] by its id, which also selects the matching mega shot.
                ChangeWand(wands[0].weaponId);
            }
        }

        private void InitAura()
        {
            if (auras != null && auras.Length > 0)
            {
                foreach (var aura in auras)
                {
                    aura.gameObject.SetActive(false);
                }
            }
        }

        private void InitWisps()
        {
            if (wisps != null && wisps.Length > 0)
            {
                foreach (var wisp in wisps)
                {
                    wisp.gameObject.SetActive(false);
                }
            }
        }

        private void InitArmors()
        {
            if (armors != null && armors.Length > 0)
            {
                foreach (var armor in armors)
                {
                    armor.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Iterates megaShotWeapons and chargeVFXs without a null check, so both arrays must be
        /// assigned in the inspector.
        /// </summary>
        private void InitMegaShots()
        {
            megaShotChargeTime = 2f;
            foreach (var megaShot in megaShotWeapons)
            {
                megaShot.Init();
                megaShot.gameObject.SetActive(false);
            }

            foreach (var chargeVFX in chargeVFXs)
            {
                chargeVFX.SetActive(false);
            }

            if (currentWand != null)
            {
                ChangeMegaShot(currentWand.weaponColor);
            }
        }

        /// <summary>
        /// With duplicate ids the last match wins. An unknown id leaves the old helmet hidden but
        /// still referenced.
        /// </summary>
        public void ChangeHelmet(int helmetId)
        {
            if (currentHelmet != null)
            {
                currentHelmet.gameObject.SetActive(false);
            }

            Helmet newHelmet = null;

            for (int i = 0; i < helmets.Length; i++)
            {
                if (helmets[i].helmetId == helmetId)
                {
                    newHelmet = helmets[i];
                }
            }

            if (newHelmet != null)
            {
                currentHelmet = newHelmet;
                currentHelmet.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Only hides the helmet. currentHelmet keeps the reference, so a later ChangeHelmet just
        /// hides it again.
        /// </summary>
        public void RemoveHelmet()
        {
            if (currentHelmet != null)
            {
                currentHelmet.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// PutWandAway runs first, so the previous wand is closed and kept in prevWand. If no wand
        /// has this id, no wand is active and the body receives null through SetWeapon.
        /// </summary>
        public void ChangeWand(int wandId)
        {
            PutWandAway();
            com.garlator.clicker.space.model.weapon.Weapon newWand = null;

            for (int i = 0; i < wands.Length; i++)
            {
                if (wands[i].weaponId == wandId)
                {
                    newWand = wands[i];
                }
            }

            if (newWand != null)
            {
                currentWand = newWand;
                currentWand.gameObject.SetActive(true);

                currentWand.Init();

                ChangeMegaShot(currentWand.weaponColor);
            }

            if (currentController != null)
            {
                currentController.SetWeapon(newWand);
            }

        }

        /// <summary>
        /// Reverts to the first wand rather than leaving the player empty-handed. ChangeWand
        /// already re-selects the mega shot when wands[0] is found.
        /// </summary>
        public void RemoveWand()
        {
            if (currentWand != null)
            {
                currentWand.gameObject.SetActive(false);
            }
            ChangeWand(wands[0].weaponId);
            ChangeMegaShot(wands[0].weaponColor);
        }

        /// <summary>
        /// Closes and hides the wand, then keeps it in prevWand so ChangeBody can restore it when
        /// the default body comes back.
        /// </summary>
        private void PutWandAway()
        {
            if (currentWand != null)
            {
                currentWand.Close();
                currentWand.gameObject.SetActive(false);
                prevWand = currentWand;
                currentWand = null;

            }
        }

        /// <summary>
        /// Maps the wand colour to a slot: blue is 0, red is 1 and white is 2, so both arrays need
        /// three entries. Example: a red wand selects megaShotWeapons[1] and chargeVFXs[1]. Any
        /// other colour leaves no mega shot, and currentChargeVFX keeps its earlier, now hidden,
        /// object.
        /// </summary>
        private void ChangeMegaShot(Color megaShotColor)
        {
            PutMegaShotAway();
            if (megaShotColor == Color.blue)
            {
                currentMegaShot = megaShotWeapons[0];
                currentChargeVFX = chargeVFXs[0];
            }
            else if (megaShotColor == Color.red)
            {
                currentMegaShot = megaShotWeapons[1];
                currentChargeVFX = chargeVFXs[1];
            }
            else if (megaShotColor == Color.white)
            {
                currentMegaShot = megaShotWeapons[2];
                currentChargeVFX = chargeVFXs[2];
            }

            if (currentMegaShot != null)
            {
                currentMegaShot.gameObject.SetActive(true);
            }
            ChangeExplosionColor(megaShotColor);
        }

        /// <summary>
        /// Skipped when no ExplosionManager instance exists.
        /// </summary>
        private void ChangeExplosionColor(Color megaShotColor)
        {
            if (com.garlator.clicker.model.explosion.ExplosionManager.Instance != null)
            {
                com.garlator.clicker.model.explosion.ExplosionManager.Instance.ChangeSpellExplosion(megaShotColor);
            }
        }

        /// <summary>
        /// Hides the mega shot and its charge effect, and keeps both in the prev fields for
        /// ChangeBody.
        /// </summary>
        private void PutMegaShotAway()
        {
            if (currentMegaShot != null)
            {
                currentMegaShot.gameObject.SetActive(false);
                if (currentChargeVFX != null)
                {
                    currentChargeVFX.SetActive(false);
                }
                prevChargeVFX = currentChargeVFX;
                prevMegaShot = currentMegaShot;
                currentMegaShot = null;
            }
        }

        /// <summary>
        /// The armor's material goes onto the first body renderer. If no armor has this id,
        /// currentArmor still points at the old one, and the final block shows it again.
        /// </summary>
        public void ChangeArmor(int armorId)
        {
            if (currentArmor != null)
            {
                currentArmor.gameObject.SetActive(false);
            }

            Armor newArmor = null;

            for (int i = 0; i < armors.Length; i++)
            {
                if (armors[i].armorId == armorId)
                {
                    newArmor = armors[i];
                }
            }

            if (newArmor != null)
            {
                currentArmor = newArmor;
                if (currentBodyRenderer != null)
                {
                    currentBodyRenderer.material = currentArmor.armorMaterial;
                }
            }

            if (currentArmor != null)
            {
                currentArmor.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Falls back to armors[0] instead of showing no armor.
        /// </summary>
        public void RemoveArmor()
        {
            if (currentArmor != null)
            {
                currentArmor.gameObject.SetActive(false);
            }
            ChangeArmor(armors[0].armorId);
        }

        /// <summary>
        /// Works like ChangeHelmet: the last matching id wins, and an unknown id leaves nothing
        /// shown.
        /// </summary>
        public void ChangeAura(int auraId)
        {
            if (currentAura != null)
            {
                currentAura.gameObject.SetActive(false);
            }

            com.garlator.clicker.space.model.aura.Aura newAura = null;

            for (int i = 0; i < auras.Length; i++)
            {
                if (auras[i].auraId == auraId)
                {
                    newAura = auras[i];
                }
            }

            if (newAura != null)
            {
                currentAura = newAura;
                currentAura.gameObject.SetActive(true);
            }
        }

        public void RemoveAura()
        {
            if (currentAura != null)
            {
                currentAura.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The wisp chosen here also follows MoveCharacterLeft, MoveCharacterRight and
        /// StopCharacter.
        /// </summary>
        public void ChangeWisp(int wispId)
        {
            if (currentWisp != null)
            {
                currentWisp.gameObject.SetActive(false);
            }

            com.garlator.clicker.space.model.spirit.Spirit newWisp = null;

            for (int i = 0; i < wisps.Length; i++)
            {
                if (wisps[i].spiritId == wispId)
                {
                    newWisp = wisps[i];
                }
            }

            if (newWisp != null)
            {
                currentWisp = newWisp;
                currentWisp.gameObject.SetActive(true);
            }
        }

        public void RemoveWisp()
        {
            if (currentWisp != null)
            {
                currentWisp.gameObject.SetActive(false);
            }
        }



        public void OnTap()
        {
            Attack();
        }

        /// <summary>
        /// Records the tap point as the reference that the next swipe is compared against in
        /// UpdateDirection.
        /// </summary>
        public void OnTap(Vector3 tapPosition)
        {
            pressPosition = tapPosition;
            Attack();
        }

        public void OnTapOverCurrency()
        {
        }

        /// <summary>
        /// UpdateDirection must run before pressPosition is overwritten, because it compares the
        /// finger against the previous point.
        /// </summary>
        public void OnSwipe(Vector3 fingerPosition)
        {
            UpdateDirection(fingerPosition);

            pressPosition = fingerPosition;
        }

        public void OnFingerDown()
        {
            chargeTime = 0f;
            charging = true;
        }

        /// <summary>
        /// Fires only past a quarter of megaShotChargeTime. With 2 s, a 0.3 s hold fires nothing
        /// and a 0.6 s hold fires the mega weapon. The effect appears at exactly 0.5 s, but firing
        /// needs more than 0.5 s.
        /// </summary>
        public void OnFingerUp()
        {
            charging = false;
            if (chargeTime > megaShotChargeTime * 0.25f)
            {
                ShootMegaWeapon();
            }

            chargeTime = 0f;

            HideCharge();
        }
        #endregion

        #region SimulateTouch

        /// <summary>
        /// Changes direction only when the finger is past both the last press point and the player
        /// on the same side. Example: press at x 2, player at x 0, finger at x 3 gives 1. A finger
        /// at x 1 leaves the direction unchanged.
        /// </summary>
        private void UpdateDirection(Vector3 tapPosition)
        {
            if ((tapPosition.x > pressPosition.x && tapPosition.x > transform.position.x))
            {
                moveDirection = 1;
            }
            else if ((tapPosition.x < pressPosition.x && tapPosition.x < transform.position.x))
            {
                moveDirection = -1;
            }
        }

        /// <summary>
        /// Positive moveSpeed spins moveAround one way; MoveCharacterRight uses the negated value.
        /// </summary>
        public void MoveCharacterLeft()
        {
            if (currentController != null)
            {
                currentController.MoveLeft();
            }

            if (moveAround != null)
            {
                moveAround.rotate = true;
                moveAround.rotateSpeed = moveSpeed;
            }

            if (currentWisp != null)
            {
                currentWisp.MoveWispLeft();
            }
        }

        public void MoveCharacterRight()
        {
            if (currentController != null)
            {
                currentController.MoveRight();
            }

            if (moveAround != null)
            {
                moveAround.rotate = true;
                moveAround.rotateSpeed = -moveSpeed;
            }

            if (currentWisp != null)
            {
                currentWisp.MoveWispRight();
            }
        }

        /// <summary>
        /// Called by Shoot and DoEvolve as well as by input, so firing and evolving freeze the
        /// orbit.
        /// </summary>
        public void StopCharacter()
        {
            if (currentController != null)
            {
                currentController.Stop();
            }

            if (moveAround != null)
            {
                moveAround.rotate = false;
                moveAround.rotateSpeed = 0f;
            }

            if (currentWisp != null)
            {
                currentWisp.StopWisp();
            }
        }
        #endregion

        public void LevelUp()
        {
            if (currentController != null)
            {
                currentController.LevelUp();
            }
        }

        /// <summary>
        /// Plays only the next basic spell effect, without touching the cooldown.
        /// </summary>
        public void ShowAufoFireSpellVFX()
        {
            StartCoroutine(WaintAndShowBasicSpellVFX(0.1f));
        }

        #region coroutine
        private IEnumerator WaitForSpellToCast()
        {
            yield return castSpellWaitTime;

            isCastingASpell = false;
        }

        /// <summary>
        /// Effect 0 stays visible for 0.5 s and any other id for 2 s. An out-of-range id only
        /// waits.
        /// </summary>
        private IEnumerator WaitAndShowExplosionSpellVFX(float seconds, int vfxId)
        {
            yield return new WaitForSeconds(seconds);

            if (vfxId >= 0 && vfxId < explosionSpellVFXs.Length)
            {
                explosionSpellVFXs[vfxId].SetActive(true);
            }

            if (vfxId == 0)
            {
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                yield return new WaitForSeconds(2f);
            }

            if (vfxId >= 0 && vfxId < explosionSpellVFXs.Length)
            {
                explosionSpellVFXs[vfxId].SetActive(false);
            }
        }

        /// <summary>
        /// Activates the next effect and leaves it active. With three effects the index runs 0, 1,
        /// 2, 0. With an empty array nothing is shown and the index stays 0.
        /// </summary>
        private IEnumerator WaintAndShowBasicSpellVFX(float seconds)
        {
            yield return new WaitForSeconds(seconds);

            if (basicSpellVFXIndex >= 0 && basicSpellVFXIndex < basicSpellVFXs.Length)
            {
                basicSpellVFXs[basicSpellVFXIndex].SetActive(true);
            }

            basicSpellVFXIndex++;
            if (basicSpellVFXIndex >= basicSpellVFXs.Length)
            {
                basicSpellVFXIndex = 0;
            }
        }

        /// <summary>
        /// The same round-robin as the basic effect, over explosionSpellVFXs with its own index.
        /// </summary>
        private IEnumerator WaintAndShowExplosionSpellVFX(float seconds)
        {
            yield return new WaitForSeconds(seconds);

            if (explosionSpellVFXIndex >= 0 && explosionSpellVFXIndex < explosionSpellVFXs.Length)
            {
                explosionSpellVFXs[explosionSpellVFXIndex].SetActive(true);
            }

            explosionSpellVFXIndex++;
            if (explosionSpellVFXIndex >= explosionSpellVFXs.Length)
            {
                explosionSpellVFXIndex = 0;
            }
        }

        private IEnumerator WaintAndShowWandSpellVFX(float seconds)
        {
            yield return new WaitForSeconds(seconds);

            if (wandSpellVFXIndex >= 0 && wandSpellVFXIndex < wandSpellVFXs.Length)
            {
                wandSpellVFXs[wandSpellVFXIndex].SetActive(true);
            }

            wandSpellVFXIndex++;
            if (wandSpellVFXIndex >= wandSpellVFXs.Length)
            {
                wandSpellVFXIndex = 0;
            }
        }
        #endregion
        #region charge

        /// <summary>
        /// Called every frame while charging. The activeInHierarchy check makes the effect and
        /// sound start only once per charge.
        /// </summary>
        private void ShowCharge()
        {
            if (currentChargeVFX != null && !currentChargeVFX.activeInHierarchy)
            {
                currentChargeVFX.SetActive(true);
                SoundManager.instance.PlaySFX(chargeAS);
            }

        }

        private void HideCharge()
        {
            if (currentChargeVFX != null)
            {
                currentChargeVFX.SetActive(false);
                SoundManager.instance.StopSFX(chargeAS);
            }
        }
        #endregion
        /// <summary>
        /// Taps are ignored while a press is being held, so a held press doesn't also fire the
        /// wand.
        /// </summary>
        public void OnTapped()
        {
            if (!charging)
                Attack();
        }

        /// <summary>
        /// ITapControl counterpart of OnFingerDown, with the same state change.
        /// </summary>
        public void OnPresing()
        {
            chargeTime = 0f;
            charging = true;
        }

        /// <summary>
        /// Same release logic as OnFingerUp.
        /// </summary>
        public void OnReleased()
        {
            charging = false;
            if (chargeTime > megaShotChargeTime * 0.25f)
            {
                ShootMegaWeapon();
            }

            chargeTime = 0f;

            HideCharge();
        }

        public void OnSwipeLeft()
        {
        }

        public void OnSwipeRight()
        {
        }

        public void OnSwipeEnded()
        {
        }

        /// <summary>
        /// The potion id is used directly as an index into controllers.
        /// </summary>
        public void UsePotion(int potionId)
        {
            StartCoroutine(DrinkAndChange(potionId));
        }

        WaitForSeconds drinkPotionWaitTime;
        WaitForSeconds transformVFXWaitTime;

        /// <summary>
        /// Timeline: the drink animation at 0 s, the transform effect at 0.5 s, the body swap at
        /// 1.0 s and the effect hidden at 4.0 s. DrinkAPotion returns early when already
        /// transformed, but the swap still happens.
        /// </summary>
        private IEnumerator DrinkAndChange(int bodyIndex)
        {
            DrinkAPotion();

            yield return drinkPotionWaitTime;

            if (transformVFX != null)
            {
                transformVFX.gameObject.SetActive(true);
                SoundManager.instance.PlaySFX(transformSFX);
            }
            yield return drinkPotionWaitTime;

            ChangeBody(bodyIndex);

            yield return transformVFXWaitTime;

            if (transformVFX != null)
            {
                transformVFX.gameObject.SetActive(false);
            }
        }

        public void ChangeBackToNormal()
        {
            StartCoroutine(WaitAndBackToNormal());
        }

        public bool Transformed { get { return transformed; } }

        /// <summary>
        /// Timeline: the effect at 0 s, the default body at 0.5 s and the effect hidden at 3.5 s.
        /// </summary>
        private IEnumerator WaitAndBackToNormal()
        {
            if (transformVFX != null)
            {
                transformVFX.gameObject.SetActive(true);
                SoundManager.instance.PlaySFX(transformSFX);
            }

            yield return drinkPotionWaitTime;

            ChangeBody(0);

            yield return transformVFXWaitTime;

            if (transformVFX != null)
            {
                transformVFX.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Ignores a null array, an out-of-range index or an empty slot. Otherwise the old body
        /// dies and is hidden before the new one spawns.
        /// </summary>
        public void ChangeBody(int bodyIndex)
        {
            if (controllers == null)
                return;
            if (bodyIndex < 0 || bodyIndex >= controllers.Length)
                return;


            if (controllers[bodyIndex] == null)
            {
                return;
            }

            if (currentController != null)
            {
                currentController.Die();

                currentController.gameObject.SetActive(false);
            }

            currentController = controllers[bodyIndex];
            if (currentController != null)
            {
                //simulate prev wand weapon
                if (currentController.GetType().Equals(typeof(EduController)))
                {
                    // Brings back the gear stored by PutWandAway and PutMegaShotAway when the
                    // default body was left.
                    if (prevWand != null)
                    {
                        currentWand = prevWand;
                        currentWand.Init();
                        currentWand.gameObject.SetActive(true);

                        ChangeExplosionColor(currentWand.weaponColor);
                    }

                    if (prevMegaShot != null)
                    {
                        currentMegaShot = prevMegaShot;
                        currentMegaShot.gameObject.SetActive(true);
                    }

                    if (prevChargeVFX != null)
                    {
                        if (currentChargeVFX != null)
                            currentChargeVFX.SetActive(false);

                        currentChargeVFX = prevChargeVFX;
                    }

                    currentController.gameObject.SetActive(true);

                    currentController.Spawn();

                    transformed = false;
                }
                else
                {
                    // Stores the default body's gear before hiding it. When already transformed,
                    // PutWandAway would overwrite prev with the other body's weapon. Example:
                    // default wand A, then body 2 with W2, then body 3: prevWand would become W2,
                    // so it is reset to A.
                    var keptWand = prevWand;
                    var keptMegaShot = prevMegaShot;
                    var keptChargeVFX = prevChargeVFX;
                    PutWandAway();
                    PutMegaShotAway();
                    if (transformed)
                    {
                        prevWand = keptWand;
                        prevMegaShot = keptMegaShot;
                        prevChargeVFX = keptChargeVFX;
                    }

                    currentController.gameObject.SetActive(true);

                    currentController.Spawn();

                    // The new body supplies its own weapons. A null result leaves the player
                    // without a wand, so Shoot does nothing.
                    currentWand = currentController.GetWeapon();

                    currentMegaShot = currentController.GetMegaWeapon();

                    if (currentController.ChargeVFX != null)
                    {
                        currentChargeVFX = currentController.ChargeVFX.gameObject;
                    }
                    else
                    {
                        currentChargeVFX = null;
                    }

                    if (currentWand != null)
                    {
                        ChangeExplosionColor(currentWand.weaponColor);
                    }

                    transformed = true;
                }
            }
        }

        #region prev weapon
        /// <summary>
        /// The default body's gear, held while a transformed body is active.
        /// </summary>
        com.garlator.clicker.space.model.weapon.Weapon prevWand;
        com.garlator.clicker.space.model.weapon.Weapon prevMegaShot;
        GameObject prevChargeVFX;
        #endregion
        /// <summary>
        /// Started by ShowCharge and stopped by HideCharge through SoundManager.
        /// </summary>
        public AudioSource chargeAS;
    }
}
