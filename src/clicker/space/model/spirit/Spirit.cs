/*
 * Drives a companion wisp that attacks on a timer: Update counts attackRateInternal down and, when
 * it runs out, PlayAttack plays the wisp's attack, shows the attack effect through a coroutine and
 * raises the onWispAttack event. The movement calls set a moving flag that suppresses attacks, and
 * the IPausable methods freeze the countdown. Callers start, stop and fire the weapon list
 * themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.garlator.clicker.space.model.weapon;
using com.garlator.littleheroes.model.controller.character;
using com.garlator.littleheroes.ui.screens;
using com.garlator.clicker.ui.about;
using com.garlator.littleheroes.ui.dungeon;

namespace com.garlator.clicker.space.model.spirit
{
	public class Spirit : MonoBehaviour, IPausable {

		public int spiritId;
		public List<BulletWeapon> weapons;

		public MyCharacterController wispController;
		[SerializeField] private double attackRate;
		[SerializeField] private double attackRateInternal;

		public Transform attackSpawnPoint;
		public GameObject attackVFXPrefab;
		private GameObject attackVFX;


		WaitForSeconds showWaitTime = new WaitForSeconds (0.5f);
		WaitForSeconds hideWaitTime = new WaitForSeconds (1);

		/// <summary>
		/// Creates one effect instance per spirit, parented to the spawn point and hidden, so each
		/// attack only toggles it instead of instantiating a new one.
		/// </summary>
		void Awake(){
			if (attackVFXPrefab != null) {
				attackVFX = Instantiate (attackVFXPrefab);
				attackVFX.transform.parent = attackSpawnPoint;
				attackVFX.transform.position = attackSpawnPoint.transform.position;
				attackVFX.SetActive (false);
			}
		}



		void OnEnable(){
			if (wispController != null) {
				wispController.Idle ();
			}
			// Sets the period to 3 seconds on every enable, replacing any inspector value, and
			// restarts the countdown from full.
			attackRate = 3;
			attackRateInternal = attackRate;

			moving = false;
			paused = false;
		}


		public void ActivateWeapons(){
			if (weapons != null) {
				if (weapons.Count > 0) {
					foreach (BulletWeapon weapon in weapons) {
						weapon.Init ();
					}
				}
			} 
		}


		public void DeactivateWeapons(){
			if (weapons != null) {
				if (weapons.Count > 0) {
					foreach (BulletWeapon weapon in weapons) {
						weapon.Close ();
					}
				}
			} 
		}


		public void FireWeapons(){
			foreach (BulletWeapon weapon in weapons) {
				weapon.Shoot ();
			}
		}



		private bool paused;
		void Update () {
			if (paused) {
				return;
			}

			// With a 3 second period, the attack fires on the first frame after the countdown
			// reaches zero or below, and that frame only resets the timer.
			if (attackRateInternal > 0) {
				attackRateInternal -= Time.deltaTime;
			} else {
				attackRateInternal = attackRate;
				PlayAttack();
			}
		}


		private bool moving;
		private void PlayAttack(){
			// The timer still resets while moving, so an attack that comes due during a move is
			// dropped, not deferred.
			if (moving) {
				return;
			}
			if (wispController != null) {
				wispController.Attack ();
				if (attackVFX != null) {
					StartCoroutine (WaitAndShowVFXAttack ());
				}
			}
			EventManager.TriggerEvent ("onWispAttack");

		}


		/// <summary>
		/// Shows the effect 0.5 seconds after the attack and hides it 1 second later; pausing does
		/// not stop a coroutine that is already running.
		/// </summary>
		IEnumerator WaitAndShowVFXAttack(){

			yield return showWaitTime;
			if (attackVFX != null) {
				attackVFX.gameObject.SetActive(true);
			}
			yield return hideWaitTime;
			if (attackVFX != null) {
				attackVFX.gameObject.SetActive(false);
			}
		}


		public void MoveWispLeft(){
			if (wispController != null) {
				wispController.MoveLeft ();
			}
			moving = true;
		}


		public void MoveWispRight(){
			if (wispController != null) {
				wispController.MoveRight ();
			}
			moving = true;
		}


		public void StopWisp(){
			if (wispController != null) {
				wispController.Stop ();
			}
			moving = false;
		}


		#region IPausable implementation

		public void OnPauseGame () {
			paused = true;
		}

		public void OnResumeGame () {
			paused = false;
		}

		#endregion
	}


}
