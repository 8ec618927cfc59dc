/*
 * Groups several Bullet objects into one pooled shot. On each activation it moves every listed
 * bullet to its own position and starts a shared countdown, copied in Awake from the first
 * bullet's lifeTime. When the countdown ends, it deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.garlator.clicker.space.model.weapons.bullet {

	public class MultiBullet : MonoBehaviour {
		public List<Bullet> 		bullets;
		private float				lifeTime;
		private float				innerLifeTime;
		private Bullet.BulletState 	state;

		void Awake() {
			if (this.bullets != null && this.bullets.Count > 0) {
				// With a null or empty list, lifeTime stays 0, so the group deactivates on its
				// first ON frame.
				this.lifeTime = this.bullets[0].lifeTime;
				this.innerLifeTime = this.lifeTime;
			}
		}
		
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			if (this.state == Bullet.BulletState.ON) {
				this.innerLifeTime -= Time.deltaTime;
				
				if (this.innerLifeTime <= 0) {
					this.Die();
				}
			}
		}

		void OnEnable() {
			foreach (Bullet bullet in this.bullets) {
				bullet.transform.position = this.transform.position;
			}

			this.innerLifeTime = this.lifeTime;
			this.state = Bullet.BulletState.ON;
		}

		void Die() {
			this.state = Bullet.BulletState.OFF;
			this.gameObject.SetActive(false);
		}
	}

}
