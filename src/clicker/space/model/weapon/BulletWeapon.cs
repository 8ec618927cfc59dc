/*
 * Fires bullets from the pool on the same object, at spawn points that PlayerController assigns
 * from the current body. The initialized flag makes Init and Close act once per cycle. Shoot
 * places one pooled object and returns that point's index, or -1 when there is no pool or no free
 * object.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.weapon {

	public class BulletWeapon : Weapon {
		void Awake() {
			this.initialized = false;
			this.bulletPool = GetComponent<NewObjectPoolerScript>();
			this.currentSpawnPointIndex = 0;
		}
		
		public override void Init() {
			if (!this.initialized) {
				if (this.bulletPool != null) {
					this.bulletPool.Init();
				}
				this.initialized = true;
			}
		}
		
		public override void Close() {
			if (this.initialized) {
				if (this.bulletPool != null) {
					this.bulletPool.ClosePool();
				}
				this.initialized = false;
			}
		}

		/// <returns> index of shoot point</returns>
		public override int Shoot() {
			int returnValue = -1;
			if (this.bulletPool != null) {
				GameObject shoot = this.bulletPool.GetPooledObject();
				if (shoot != null) {
					shoot.transform.position = this.bulletSpawnPoints[this.currentSpawnPointIndex].position;
					shoot.transform.rotation = this.bulletSpawnPoints[this.currentSpawnPointIndex].rotation;
					shoot.SetActive(true);

					returnValue = this.currentSpawnPointIndex;

					this.currentSpawnPointIndex++;
					// Cycles through the points: with two points the indexes go 0, 1, 0, which
					// PlayerController maps to the left and right arm animations.
					if (this.currentSpawnPointIndex >= this.bulletSpawnPoints.Length) {
						this.currentSpawnPointIndex = 0;
					}
				}
			}

			return returnValue;
		}

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}

}
