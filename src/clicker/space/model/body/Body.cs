/*
 * Holds one ship body's weapon and mega-weapon spawn points, engine particle systems and limb
 * animators, which PlayerController reads and drives. Engine calls play any stopped particle
 * systems on one side and fire that side's shoulder trigger. Shoot calls set the arm's shoot_b
 * bool, and a coroutine clears it 0.15 seconds later. Null animators are skipped.
 */
using UnityEngine;
using System.Collections;

namespace com.garlator.clicker.space.model.body {
	
	public class Body : MonoBehaviour {
		public int	bodyId;
		public Transform[] weaponSpawnPoints;
		public Transform[] megaWeaponSpawnPoints;

		public ParticleSystem[] leftEngines = null;
		public ParticleSystem[] rightEngines = null;

		public Animator leftArmAnimator = null;
		public Animator rightArmAnimator = null;

		public Animator leftShoulderAnimator = null;
		public Animator rightShoulderAnimator = null;

		public Animator leftWingAnimator = null;
		public Animator rightWingAnimator = null;

		private WaitForSeconds shootAnimatorWaitTime;

		// Use this for initialization
		void Start () {
			this.shootAnimatorWaitTime = new WaitForSeconds(0.15f);
		}

		public void ShowLeftEngines() {
			// A null engine array also skips the shoulder trigger below.
			if (this.leftEngines == null) {return;}

			foreach (ParticleSystem p in this.leftEngines) {
				// Only stopped systems are played, so repeated calls do not restart effects that
				// are already running.
				if (p != null && !p.isPlaying) {
					p.Play();
				}
			}

			this.SetAnimatorTrigger(this.leftShoulderAnimator, "moveLeft");
		}

		public void ShowRightEngines() {
			if (this.rightEngines == null) {return;}

			foreach (ParticleSystem p in this.rightEngines) {
				if (p != null && !p.isPlaying) {
					p.Play();
				}
			}

			this.SetAnimatorTrigger(this.rightShoulderAnimator, "moveRight");
		}

		public void ShootLeft() {
			this.SetBoolValue(this.leftArmAnimator, "shoot_b", true);
			// Each shot starts its own reset, so if a second shot comes within 0.15 seconds, the
			// first shot's coroutine clears the bool early.
			StartCoroutine(this.WaitAndResetAnimator(this.leftArmAnimator));
		}

		public void ShootRight() {
			this.SetBoolValue(this.rightArmAnimator, "shoot_b", true);
			StartCoroutine(this.WaitAndResetAnimator(this.rightArmAnimator));
		}

		IEnumerator WaitAndResetAnimator(Animator theAnimator) {
			yield return this.shootAnimatorWaitTime;
			this.SetBoolValue(theAnimator, "shoot_b", false);
		}

		void SetBoolValue(Animator theAnimator, string theVariableName, bool theValue) {
			if (theAnimator != null) {
				theAnimator.SetBool(theVariableName, theValue);
			}
		}

		void SetAnimatorTrigger(Animator theAnimator, string triggerName) {
			if (theAnimator != null) {
				theAnimator.SetTrigger(triggerName);
			}
		}
	}
}
