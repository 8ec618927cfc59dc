/*
 * Controls the player ship. It keeps lists of interchangeable bodies, weapons, wisps, auras and
 * techs, and swaps the current one of each by hiding the old object and showing the new one. Taps
 * and swipes from ITapControl set a horizontal target that Update eases the ship toward; taps also
 * fire, and holding a finger charges a mega shot. Update does nothing until Inited is true, and
 * Init must run so a body and a weapon exist. After 5 seconds without input the ship sways left
 * and right.
 */
using System.Collections;
using System.Collections.Generic;
using com.garlator.clicker.space.model.aura;
using com.garlator.clicker.space.model.body;
using com.garlator.clicker.space.model.spirit;
using com.garlator.clicker.space.model.tech;
using com.garlator.clicker.space.model.weapon;
using com.garlator.model.controller.tap;
using com.garlator.utils.logger;
using UnityEngine;

namespace com.garlator.clicker.space.model.controller.player {

	public class PlayerController : MonoBehaviour, ITapControl {

		[SerializeField]
		Body		currentBody = null;
		[SerializeField]
		Weapon		currentWeapon = null;
		[SerializeField]
		ParticleSystem currentAttack = null;
		[SerializeField]
		Tech				currentTech = null;
		[SerializeField]
		Aura				currentAura = null;
		[SerializeField]
		Spirit				currentWisp = null;
		[SerializeField]
		int					bodyIndex = 0;
		[SerializeField]
		int					weaponIndex = 0;
		[SerializeField]
		int					wispIndex = 0;
		public List<Body>		bodies = null;
		public List<Weapon>		weapons = null;
		public List<Spirit>		wisps = null;
		public List<Aura>		auras = null;
		public List<Tech>		techs = null;
		public AudioSource		attackSound;
		public AudioSource		megaShotSound;
		public AudioSource		megaShotChargedSound;
		private bool			paused;
		private bool			sound;
		public bool				VFXEnabled;
		public GameObject		missileMuzzle;
		public GameObject		missileTurret;
		public GameObject[]		missileTargets;

		/// <summary>
		/// Gates all of Update: nothing moves, idles or charges until Inited is set true from
		/// outside.
		/// </summary>
		private bool	inited = false;

		/// <summary>
		/// The point Update eases the ship toward. Taps and swipes set its x, while y stays at the
		/// starting height and z stays at 0.
		/// </summary>
		private Vector3 pressedPosition;
		private Vector3 originalPosition;
		/// <summary>
		/// Lerp rate per second: 2 after Init, and bodyId + 1 after ChangeBody or SetDefaultBody.
		/// </summary>
		private float	moveSpeed;
		private float 	idleTimer;
		private bool	isIdle;
		private Vector3 startPos;
		/// <summary>
		/// The idle sway moves at most 0.35 units to either side of startPos. Period divides time,
		/// so with a period of 1 a full cycle takes about 6.28 seconds.
		/// </summary>
		private float	amplitude = 0.35f;
		private float	period = 1f;
		private float	theta;
		private float	distance;

		private bool	charging = false;
		private float	chargeTime;
		[Range(2.0f, 5.0f)]
		public float	megaShotChargeTime;
		public Weapon	megaShotWeapon = null;
		public GameObject evolveVFX = null;
		public GameObject levelUpVFX = null;
		public GameObject chargeVFX = null;

		public GameObject bombers;

		private void Awake() {
			this.HideBombers();
		}

		// Use this for initialization
		void Start () {
			originalPosition = this.transform.position;
			// The target starts at the spawn position, so the ship stays put until the first tap.
			pressedPosition = originalPosition;
			this.ResetIdleTimer();
		}

		void ResetIdleTimer() {
			idleTimer = 5;
			isIdle = false;
		}

		public void Init() {
			LoggerUtils.Instance.LogDebug("PlayerController::Init()");

			this.bodyIndex		= 0;
			this.weaponIndex	= 0;
			this.wispIndex 		= 0;

			if (this.techs != null && this.techs.Count > 0) {
				foreach (Tech tech in this.techs) {
					tech.gameObject.SetActive(false);
				}
			}

			if (this.bodies != null && this.bodies.Count > 0) {
				foreach (Body body in this.bodies) {
					body.gameObject.SetActive(false);
				}
				this.currentBody = this.bodies[this.bodyIndex];
				this.currentBody.gameObject.SetActive(true);
				// Init uses a fixed rate of 2 instead of the bodyId + 1 used by the body-switching
				// methods.
				this.moveSpeed = 2;
			}

			if (this.weapons != null && this.weapons.Count > 0) {
				foreach (Weapon weapon in this.weapons) {
					weapon.gameObject.SetActive(false);
				}
				this.currentWeapon = this.weapons[this.weaponIndex];

				this.
				currentWeapon.gameObject.SetActive(true);
				this.currentWeapon.Init();
				// UpdateBulletSpawnPoint reads currentBody, so the body block above must have run
				// with a non-empty bodies list.
				this.UpdateBulletSpawnPoint();
			}

			if (this.auras != null) {
				foreach (Aura aura in this.auras) {
					aura.gameObject.SetActive(false);
				}
			}

			if (this.wisps != null) {
				foreach (Spirit spirit in this.wisps) {
					spirit.gameObject.SetActive(false);
				}
			}

			if (this.evolveVFX != null) {
				this.evolveVFX.SetActive(false);
			}

			this.HideMuzzles();
			this.HideMissileMuzzles();

			if (this.megaShotWeapon != null) {
				this.megaShotWeapon.Init();
			}
		}
		
		// Update is called once per frame
		void Update () {
			if (this.inited) {
				// Exponential easing: each frame covers deltaTime times moveSpeed of the remaining
				// gap. At 60 fps with a rate of 2, that is about 3.3% per frame.
				this.transform.position = Vector3.Lerp(this.transform.position, pressedPosition, Time.deltaTime * moveSpeed);

				if (this.idleTimer > 0) {
					this.idleTimer -= Time.deltaTime;
				}
				else {
					if (!this.isIdle) {
						this.isIdle = true;
						// Captured once on entering idle, so the sway centers on where the ship
						// stopped.
						this.startPos = this.gameObject.transform.position;
					}
				}

				if (this.isIdle) {
					// Uses time since level load, so the sway phase follows the global clock
					// instead of starting at zero. While idle, this position replaces the lerp
					// result above.
					theta = Time.timeSinceLevelLoad / period;
					distance = amplitude * Mathf.Sin(theta);
					this.gameObject.transform.position = this.startPos + Vector3.right * distance;
				} 

				if (this.charging) {
					if (this.chargeTime >= this.megaShotChargeTime * 0.25f) {
						this.ShowCharge();
					}

					if (this.chargeTime < this.megaShotChargeTime) {
						// Adding stops once the limit is reached, so chargeTime ends at most one
						// frame's deltaTime past megaShotChargeTime.
						this.chargeTime += Time.deltaTime;
					}
				}
			}
		}

		public void Shoot() {
			if (this.currentWeapon != null) {
				// The weapon returns the spawn point it used; BulletWeapon returns -1 when nothing
				// fired. The wisp fires whatever the result.
				int shootPointIndex = this.currentWeapon.Shoot();
				if (this.currentWisp != null) {
					//Shoot by wisp
					this.currentWisp.FireWeapons();
				}

				this.ShowMuzzles();

				//play shooting animation
				if (this.currentBody != null) {
					// Index 0 plays the left arm animation and 1 plays the right; any other value,
					// including -1, plays none.
					if (shootPointIndex == 0) {
						this.currentBody.ShootLeft();
					}
					else if (shootPointIndex == 1) {
						this.currentBody.ShootRight();
					}
				}
			}
		}

		void ShootMegaWeapon() {
			if (this.megaShotWeapon != null) {
				this.megaShotWeapon.Shoot();
			}
		}

		void ShootMissile() {
		} 

		public void ChangeWeapon(int theNewWeaponId) {
			//Search new weapon by weapon id
			Weapon newWeapon = null;
			// There is no break, so with duplicate ids the last match wins, here and in the other
			// lookups. An unknown id leaves the current weapon unchanged.
			for (int i = 0; i < this.weapons.Count; i++) {
				if (this.weapons[i].weaponId == theNewWeaponId) {
					newWeapon = this.weapons[i];
				}
			}

			if (newWeapon != null) {
				// The old weapon is closed and hidden first, and the new one gets its spawn points
				// before Init.
				this.CloseCurrentWeapon();

				this.currentWeapon = newWeapon;

				this.UpdateBulletSpawnPoint();

				this.currentWeapon.gameObject.SetActive(true);
				this.currentWeapon.Init();
			}
		}

		public void SetDefaultWeapon() {
			this.CloseCurrentWeapon();
			this.currentWeapon = this.weapons[0];
			this.UpdateBulletSpawnPoint();
			this.currentWeapon.Init();
			this.currentWeapon.gameObject.SetActive(true);
		}

		void CloseCurrentWeapon() {
			if (this.currentWeapon != null) {
				this.currentWeapon.Close();
				this.currentWeapon.gameObject.SetActive(false);
			}
		}

		public void ChangeBody(int theBodyId) {
			//Search new body by body id
			Body newBody = null;
			// A matching id returns early, so the evolve effect never replays for the current
			// body. This read needs currentBody to have been set by Init.
			if (this.currentBody.bodyId == theBodyId) {
				return;
			}

			for (int i = 0; i < this.bodies.Count; i++) {
				if (this.bodies[i].bodyId == theBodyId) {
					newBody = this.bodies[i];
				}
			}

			if (newBody != null) {
				// Higher ids follow taps faster: bodyId 2 gives a lerp rate of 3.
				this.moveSpeed = newBody.bodyId + 1;
				if (this.currentBody != null) {
					this.currentBody.gameObject.SetActive(false);
				}
				this.currentBody = newBody;
				this.UpdateBulletSpawnPoint();

				this.ShowEvolveVFX();

				this.currentBody.gameObject.SetActive(true);
			}
		}

		void ShowEvolveVFX() {
			if (this.evolveVFX != null) {
				this.evolveVFX.SetActive(true);
				// Each call starts its own 3-second hide, so after a quick second call the first
				// call's coroutine hides the effect early.
				StartCoroutine(this.WaitAndHide(this.evolveVFX, 3f));
			}
		}

		public void ShowLevelUpVFX() {
			// Skipped while already visible, so overlapping level-ups do not stack the 2-second
			// hide.
			if (this.levelUpVFX != null && !this.levelUpVFX.activeInHierarchy) {
				this.levelUpVFX.SetActive(true);
				StartCoroutine(this.WaitAndHide(this.levelUpVFX, 2f));
			}
		}

		IEnumerator WaitAndHide(GameObject objectToHide, float waitTime) {
			yield return new WaitForSeconds(waitTime);
			if (objectToHide != null) {
				objectToHide.SetActive(false);
			}
		}

		void UpdateBulletSpawnPoint() {
			if (this.currentWeapon != null) {
				this.currentWeapon.bulletSpawnPoints = this.currentBody.weaponSpawnPoints;
			}

			if (this.megaShotWeapon != null) {
				this.megaShotWeapon.bulletSpawnPoints = this.currentBody.megaWeaponSpawnPoints;
			}
		}

		public void SetDefaultBody() {
			if (this.currentBody != null) {
				this.currentBody.gameObject.SetActive(false);
			}
			// Like ChangeBody, this updates spawn points and move speed.
			this.currentBody = this.bodies[0];
			this.moveSpeed = this.currentBody.bodyId + 1;
			this.UpdateBulletSpawnPoint();
			this.currentBody.gameObject.SetActive(true);
		}

		public void ChangeMissile (int theNewMissileId) {
		}

		public void RemoveMissile() {

		}

		public void UseSkill(int skillId) {

		}

		public void RemoveAura() {
			if (this.currentAura != null) {
				this.currentAura.gameObject.SetActive(false);
			}
		}

		public void ChangeAura(int theNewAuraId) {
			//Search new aura by aura id
			Aura newAura = null;
			for (int i = 0; i < this.auras.Count; i++) {
				if (this.auras[i].auraId == theNewAuraId) {
					newAura = this.auras[i];
				}
			}

			if (newAura != null) {
				this.RemoveAura();

				this.currentAura = newAura;

				this.currentAura.gameObject.SetActive(true);
			}
		}

		public void ActivateWisp() {
			this.RemoveWisp();
			// Always picks wispIndex, which Init resets to 0, and activates the wisp's
			// weapons.
			this.currentWisp = this.wisps[this.wispIndex];
			this.currentWisp.ActivateWeapons();
			this.currentWisp.gameObject.SetActive(true);
		}

		/// <summary>
		/// currentWisp stays set after hiding, and Shoot still calls FireWeapons on any non-null
		/// currentWisp.
		/// </summary>
		public void RemoveWisp() {
			if (this.currentWisp != null) {
				this.currentWisp.DeactivateWeapons();
				this.currentWisp.gameObject.SetActive(false);
			}
		}

		public void ChangeWisp(int theNewWispId) {
			//Search new wisp by wisp id
			Spirit newWisp = null;
			for (int i = 0; i < this.wisps.Count; i++) {
				if (this.wisps[i].spiritId == theNewWispId) {
					newWisp = this.wisps[i];
				}
			}

			if (newWisp != null) {
				if (this.currentWisp != null) {
					this.currentWisp.DeactivateWeapons();
					this.currentWisp.gameObject.SetActive(false);
				}

				this.currentWisp = newWisp;
				this.currentWisp.ActivateWeapons();

				this.currentWisp.gameObject.SetActive(true);
			}
		}

		public void ChangeTech(int theNewTechId) {
			//Search new tech by tech id
			Tech newTech = null;
			for (int i = 0; i < this.techs.Count; i++) {
				if (this.techs[i].techId == theNewTechId) {
					newTech = this.techs[i];
				}
			}

			if (newTech != null) {
				if (this.currentTech != null) {
					this.currentTech.gameObject.SetActive(false);
				}

				this.currentTech = newTech;
				this.currentTech.gameObject.SetActive(true);
			}
		}

		public void RemoveTech() {
			if (this.currentTech != null) {
				this.currentTech.gameObject.SetActive(false);
			}
		}

		public void OnTap() {
			ResetIdleTimer();
		}

		public void OnTap(Vector3 tapPosition) {
			// UpdateDirection must run before pressedPosition is overwritten, because it compares
			// the tap with the previous target.
			ResetIdleTimer();
			this.UpdateDirection(tapPosition);
			pressedPosition = tapPosition;
			pressedPosition.z = 0;
			// Only x follows the finger; y is pinned to the starting height.
			pressedPosition.y = originalPosition.y;
			this.Shoot();
		}

		public void OnSwipe(Vector3 fingerPosition) {
			ResetIdleTimer();
			this.UpdateDirection(fingerPosition);
			pressedPosition = fingerPosition;
			pressedPosition.z = 0;
			pressedPosition.y = originalPosition.y;
		}

		public void OnFingerDown() {
			//Init charge moves
			this.chargeTime = 0;
			this.charging = true;
		}

		public void OnFingerUp() {
			this.charging = false;
			//Move shoots
			if (this.chargeTime > this.megaShotChargeTime * 0.25f) {
				this.ShootMegaWeapon();
			}
			this.chargeTime = 0;
			this.HideCharge();
		}

		void UpdateDirection(Vector3 tapPosition) {
			// Engines fire only when the new x is past both the previous target and the ship. With
			// the target at 0 and the ship at 0.5, a tap at 2 shows the left engines, while a tap
			// at 0.3 shows none.
			if (tapPosition.x > pressedPosition.x) {
				//Right movement
				if (tapPosition.x > this.transform.position.x) {
					this.ShowLeftEngines();
				}
			}
			if (tapPosition.x < pressedPosition.x) {
				//Left movement
				if (tapPosition.x < this.transform.position.x) {
					this.ShowRightEngines();
				}
			}
		}
		public void OnTapOverCurrency() {}

		public bool Inited {
			get {
				return this.inited;
			}
			set {
				this.inited = value;
			}
		}
		public void ShowMuzzles() {
		}

		IEnumerator WaitAndHideMuzzles() {
			yield return new WaitForSeconds(0.4f);

			this.HideMuzzles();
		}

		public void HideMuzzles() {
		}

		public void ShowMissileMuzzles() {
			if (this.missileMuzzle != null) {
				this.missileMuzzle.SetActive(true);
			}

			StartCoroutine(WaitAndHideMissileMuzzles());
		}

		IEnumerator WaitAndHideMissileMuzzles() {
			yield return new WaitForSeconds(0.25f);

			this.HideMissileMuzzles();
		}

		public void HideMissileMuzzles() {
			if (this.missileMuzzle != null) {
				this.missileMuzzle.SetActive (false);
			}
		}

		public void ShowLeftEngines() {
			// No null check: currentBody must have been set by Init or by a body change.
			this.currentBody.ShowLeftEngines();
		}

		public void ShowRightEngines() {
			this.currentBody.ShowRightEngines();
		}

		void HideBombers() {
			if (this.bombers != null) {
				this.bombers.SetActive(false);
			}
		}

		public void ShowBombers() {
			if (this.bombers != null) {
				this.bombers.SetActive(true);
			}
		}

		public void ShowCharge() {
			if (this.chargeVFX != null && !this.chargeVFX.activeInHierarchy) {
				this.chargeVFX.SetActive(true);
			}
		}
		public void HideCharge() {
			if (this.chargeVFX != null) {
				this.chargeVFX.SetActive(false);
			}
		}
	}
}
