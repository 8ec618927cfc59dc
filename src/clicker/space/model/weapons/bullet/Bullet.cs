/*
 * Moves a pooled projectile along its local forward axis at speed units per second while ON. It
 * counts down lifeTime and deactivates itself when time runs out or when it touches a collider
 * tagged Enemy. OnEnable rearms it each time the pool activates it, resetting the countdown and
 * playing its AudioSource through SoundManager; OnDisable stops the sound.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.weapons.bullet {
	public class Bullet : MonoBehaviour {

		public int 			power = 1;
		[Range(1,1000)]
		public int 			speed;
		[Range(0,5)]
		public float 		lifeTime = 1;
		private float		innerLifeTime;
		private BulletState state;
		public bool			scatter;
		public bool			grow;
		private Vector3 	bulletDirection;
		private Vector3		baseScale;
		private Vector3		targetScale;
		private AudioSource	bulletAS;

		public enum BulletState {
			OFF = 0,
			ON = 1
		};

		void Awake() {
			this.bulletAS = this.GetComponent<AudioSource>();
		}

		// Use this for initialization
		void Start () {
			// Computed once in Start, so a scatter offset is picked once per instance and kept
			// each time the pool reuses it.
			this.bulletDirection = Vector3.forward * this.speed;
			if (this.scatter) {
				this.bulletDirection += new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(2f, 3.5f), 0);
			}
			this.baseScale = this.transform.localScale;
			this.targetScale = Vector3.one * 2.0f;
		}
		
		// Update is called once per frame
		void Update () {
			if (this.state == BulletState.ON) {
				this.transform.Translate(this.bulletDirection * Time.deltaTime);
				this.innerLifeTime -= Time.deltaTime;

				if (this.grow) {
					// Eases toward twice unit scale at a rate of speed × 0.5 per second. Die
					// restores baseScale, so a reused bullet starts at its original size.
					this.transform.localScale = 
						Vector3.Lerp(this.transform.localScale, this.targetScale, this.speed * 0.5f * Time.deltaTime);
				}

				if (this.innerLifeTime <= 0) {
					this.Die();
				}
			}
		}

		void Die() {
			this.state = BulletState.OFF;
			this.transform.localScale = this.baseScale;
			this.gameObject.SetActive(false);
		}

		void OnEnable() {
			this.innerLifeTime = this.lifeTime;
			this.state = BulletState.ON;
			// Any exception from the sound call is swallowed, so activation still completes.
			try {
				SoundManager.instance.PlaySFX(this.bulletAS);
			} catch (System.Exception) {
			}
		}

		void OnDisable() {
			try {
				SoundManager.instance.StopSFX(this.bulletAS);
			} catch (System.Exception) {
			}
		}

		void OnTriggerEnter(Collider other) {
			//Bullet impacted the enemy
			if (other.gameObject.CompareTag("Enemy")) {
				this.Die();
			}
		}
	}
}
