/*
 * Drives a character's visuals. Init creates one instance of each effect prefab under
 * VFXContainer, hides them, reads their audio sources, resets armor and weapon to the first
 * entries and starts the engine effect. Event methods such as Spawn, Die, Revive, Evolve, LevelUp
 * and UnlockSkill then show an effect and play its sound. Each shown effect is hidden again by a
 * timed coroutine tracked in hideRoutines. Init must run before the event methods, since until
 * then every effect and sound field is null and those methods do nothing. Subclasses supply Attack
 * and the multiple-death and multiple-revive hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.clicker.space.model.controller {
    public abstract class BasicCharacterController : MonoBehaviour {

        public GameObject currentBody;

        protected GameObject currentBodyArmor;
        protected GameObject currentWeapon;

        /// <summary>
        /// Positions in armors and weapons of the piece now in use; Init resets both to 0 and the
        /// Change methods advance them with wraparound.
        /// </summary>
        protected int armorIndex;
        protected int weaponIndex;

        public List<GameObject> armors;
        public List<GameObject> weapons;

        public GameObject dieVFXPrefab;
        public GameObject deadVFXPrefab;
        public GameObject levelUpVFXPrefab;
        public GameObject evolveVFXPrefab;
        public GameObject spawnVFXPrefab;
        public GameObject reviveVFXPrefab;
        public GameObject unlockVFXPrefab;
        public GameObject VFXContainer;

        /// <summary>
        /// Scene instances made from the prefabs above by InitVFX; each stays null when its prefab
        /// is unset, and the code that uses them checks for that.
        /// </summary>
        protected ParticleSystem dieVFX;
        protected ParticleSystem deadVFX;
        protected ParticleSystem levelUpVFX;
        protected ParticleSystem evolveVFX;
        protected ParticleSystem spawnVFX;
        protected ParticleSystem reviveVFX;
        protected ParticleSystem unlockSkillVFX;

        public GameObject engineVFX;

        /// <summary>
        /// AudioSource components read from the effect instances; deadVFX has no matching sound.
        /// </summary>
        private AudioSource dieSound;
        private AudioSource levelUpSound;
        private AudioSource evolveSound;
        private AudioSource spawnSound;
        private AudioSource reviveSound;
        private AudioSource unlockSkillSound;

        /// <summary>
        /// Holds the pending hide coroutine for each effect, so showing an effect again can cancel
        /// the earlier timer before that timer hides the restarted effect.
        /// </summary>
        private Dictionary<ParticleSystem, Coroutine> hideRoutines = new Dictionary<ParticleSystem, Coroutine>();

        void Awake() {
        }


        public void Init() {
            InitVFX();
            armorIndex = 0;
            weaponIndex = 0;
            // All armor pieces are switched off, then only the first is shown; with a null or
            // empty list the current armor stays unset.
            if (armors != null && armors.Count > 0) {
                foreach (var armor in armors) {
                    armor.SetActive(false);
                }
                currentBodyArmor = armors[armorIndex];
                currentBodyArmor.SetActive(true);
            }
            // Weapons are all switched off and the first is selected but left inactive; it is
            // switched on later by ChangeWeapon or by a subclass's Attack.
            if (weapons != null && weapons.Count > 0) {
                foreach (var weapon in weapons) {
                    weapon.SetActive(false);
                }
                currentWeapon = weapons[weaponIndex];
            }
            StartEngines();
        }

        private void InitVFX() {
            spawnVFX = InstantiateVFXPS(spawnVFXPrefab);
            dieVFX = InstantiateVFXPS(dieVFXPrefab);
            reviveVFX = InstantiateVFXPS(reviveVFXPrefab);
            evolveVFX = InstantiateVFXPS(evolveVFXPrefab);
            levelUpVFX = InstantiateVFXPS(levelUpVFXPrefab);
            deadVFX = InstantiateVFXPS(deadVFXPrefab);
            unlockSkillVFX = InstantiateVFXPS(unlockVFXPrefab);
            // Every new instance starts hidden so nothing plays until an event shows it; the
            // engine effect is hidden here too and switched back on by StartEngines at the end of
            // Init.
            HideVFX(spawnVFX);
            HideVFX(dieVFX);
            HideVFX(reviveVFX);
            HideVFX(evolveVFX);
            HideVFX(levelUpVFX);
            HideVFX(deadVFX);
            HideVFX(unlockSkillVFX);
            HideEnginesVFX();

            if (spawnVFX != null) {
                spawnSound = InitVFXAudioSource(spawnVFX.gameObject);
            }

            if (dieVFX != null) {
                dieSound = InitVFXAudioSource(dieVFX.gameObject);
            }

            if (reviveVFX != null) {
                reviveSound = InitVFXAudioSource(reviveVFX.gameObject);
            }

            if (evolveVFX != null) {
                evolveSound = InitVFXAudioSource(evolveVFX.gameObject);
            }

            if (levelUpVFX != null) {
                levelUpSound = InitVFXAudioSource(levelUpVFX.gameObject);
            }

            if (unlockSkillVFX != null) {
                unlockSkillSound = InitVFXAudioSource(unlockSkillVFX.gameObject);
            }
        }

        private AudioSource InitVFXAudioSource(GameObject vfx) {
            if (vfx != null) {
                return vfx.GetComponent<AudioSource>();
            }
            return null;
        }

        /// <summary>
        /// Creates one instance of the prefab, parents it under VFXContainer at its local origin
        /// and returns its ParticleSystem, or null when no prefab is set.
        /// </summary>
        private ParticleSystem InstantiateVFXPS(GameObject vfxPrefab) {
            GameObject tmpVFXAsset = null;
            ParticleSystem tmpVFX = null;
            if (vfxPrefab != null) {
                tmpVFXAsset = Instantiate(vfxPrefab) as GameObject;
                tmpVFX = tmpVFXAsset.GetComponent<ParticleSystem>();
                tmpVFX.gameObject.transform.parent = VFXContainer.transform;
                tmpVFX.gameObject.transform.localPosition = Vector3.zero;
            }
            return tmpVFX;
        }

        private void HideVFX(ParticleSystem vfx) {
            if (vfx != null) {
                vfx.gameObject.SetActive(false);
            }
        }

        private void HideEnginesVFX() {
            if (engineVFX != null)
                engineVFX.SetActive(false);
        }

        /// <summary>
        /// Hides the current weapon and shows the next one, wrapping to the start: with three
        /// weapons an index of 2 becomes 3 and then 0.
        /// </summary>
        public void ChangeWeapon() {
            if (currentWeapon != null) {
                currentWeapon.SetActive(false);
            }
            weaponIndex++;
            if (weaponIndex >= weapons.Count) {
                weaponIndex = 0;
            }
            currentWeapon = weapons[weaponIndex];
            currentWeapon.SetActive(true);
        }


        /// <summary>
        /// Same cycle as ChangeWeapon, applied to armor pieces.
        /// </summary>
        public void ChangeArmor() {
            if (currentBodyArmor != null) {
                currentBodyArmor.SetActive(false);
            }
            armorIndex++;
            if (armorIndex >= armors.Count) {
                armorIndex = 0;
            }
            currentBodyArmor = armors[armorIndex];
            currentBodyArmor.SetActive(true);
        }

        public void Spawn() {
            ShowVFX(spawnVFX);
            PlayVFXSound(spawnSound);
            StartCoroutine(WaitAndHideVFX(spawnVFX));
        }

        /// <summary>
        /// An effect that is already playing is left alone, so repeated calls during the effect
        /// don't restart it.
        /// </summary>
        protected void ShowVFX(ParticleSystem vfx) {
            if (vfx != null && !vfx.isPlaying) {
                Coroutine pending;
                if (hideRoutines.TryGetValue(vfx, out pending) && pending != null) {
                    StopCoroutine(pending);
                }
                // Switching the object off and on makes it go through enabling again, which starts
                // the effect over from its beginning.
                vfx.gameObject.SetActive(false);
                vfx.gameObject.SetActive(true);
                // The new hide timer replaces the old entry, so at most one tracked timer per
                // effect is kept.
                hideRoutines[vfx] = StartCoroutine(WaitAndHideVFX(vfx));
            }
        }

        private void StartEngines() {
            if (engineVFX != null)
                engineVFX.SetActive(true);
        }

        /// <summary>
        /// Hides the given effect five seconds after the coroutine starts.
        /// </summary>
        IEnumerator WaitAndHideVFX(ParticleSystem vfx) {
            yield return new WaitForSeconds(5);
            HideVFX(vfx);
        }

        protected void PlayVFXSound(AudioSource theVFXSound) {
            // Plays only when the sound exists and the global SoundManager has sound switched on.
            if (theVFXSound != null && SoundManager.instance.SoundActive) {
                theVFXSound.Play();
            }
        }

        /// <summary>
        /// With showVFX false nothing happens. Otherwise the die effect plays on its timer, while
        /// the shown dead effect and the hidden engines stay that way until Revive.
        /// </summary>
        public void Die(bool showVFX) {
            if (showVFX) {
                ShowVFX(dieVFX);
                PlayVFXSound(dieSound);
                ShowDeadVFX();
                HideEnginesVFX();
            }
        }

        private void ShowDeadVFX() {
            if (deadVFX != null) {
                deadVFX.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Undoes Die by playing the revive effect, hiding the lingering dead effect and switching
        /// the engines back on.
        /// </summary>
        public void Revive() {
            ShowVFX(reviveVFX);
            PlayVFXSound(reviveSound);
            if (deadVFX != null) {
                deadVFX.gameObject.SetActive(false);
            }
            StartEngines();
        }

        public void Evolve() {
            StartCoroutine(StopEvolve());
            ShowVFX(evolveVFX);
            PlayVFXSound(evolveSound);
        }


        IEnumerator StopEvolve() {
            float waitTime = 0.25f;
            yield return new WaitForSeconds(waitTime);
        }

        public void Hurt() {
            StartCoroutine(StopHurt());
        }

        IEnumerator StopHurt() {
            float waitTime = 0.1f;
            yield return new WaitForSeconds(waitTime);
        }

        public void LevelUp() {
            ShowVFX(levelUpVFX);
            PlayVFXSound(levelUpSound);
        }

        public void UnlockSkill() {
            ShowVFX(unlockSkillVFX);
            PlayVFXSound(unlockSkillSound);
        }

        /// <summary>
        /// Left to subclasses, together with the handling of several deaths or revivals at once.
        /// </summary>
        public abstract void Attack();

        public abstract void DieMultiple();

        public abstract void ReviveMultiple();

    }
}
