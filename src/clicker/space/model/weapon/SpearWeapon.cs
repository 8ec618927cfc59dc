/*
 * Fires pooled objects, cycling through the inherited spawn points in turn; Init and Close open
 * and close the pool, and the initialized flag keeps each from acting twice in a row.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.weapon
{
	public class SpearWeapon : Weapon {

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}

		void Awake () {
			initialized = false;
			bulletPool = GetComponent<NewObjectPoolerScript> ();
			currentSpawnPointIndex = 0;
		}


		public override void Init(){
			if (!initialized) {
				if (bulletPool != null) {
					bulletPool.Init ();
				}
				initialized = true;
			}
		}


		public override void Close(){
			if (initialized) {
				if (bulletPool != null) {
					bulletPool.ClosePool ();
				}
				initialized = false;
			}
		}


		/// <summary>
		/// Returns the spawn index used, or -1 when there is no pool or it has no free object; with
		/// three points, successive shots use 0, 1, 2, then 0 again.
		/// </summary>
		public override int Shoot(){
			int spawnIndex = -1;
			if (bulletPool != null) {
				GameObject bulletGO = bulletPool.GetPooledObject ();
				if (bulletGO != null) {
					bulletGO.transform.position = bulletSpawnPoints [currentSpawnPointIndex].position;
					bulletGO.transform.rotation = bulletSpawnPoints [currentSpawnPointIndex].rotation;
					bulletGO.SetActive (true);
					spawnIndex = currentSpawnPointIndex;
					currentSpawnPointIndex++;
					if (currentSpawnPointIndex >= bulletSpawnPoints.Length) {
						currentSpawnPointIndex = 0;
					}
				}
			}
			return spawnIndex;
		}

	}
}
