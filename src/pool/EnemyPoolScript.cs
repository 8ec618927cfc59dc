/*
 * For one zone at a time, builds a pool holding one inactive clone of each enemy prefab listed for
 * that zone, and hands the clones out in rotation. Init creates the list. SetZone selects the
 * zone's prefab list, destroys the previous pool and starts a repeating invoke that clones one
 * prefab per second, so the pool fills gradually. Once two clones exist, GetEnemy starts returning
 * them and onPoolReady is raised. GetEnemy never activates what it returns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace com.garlator.pool {

	public class EnemyPoolScript : MonoBehaviour, IPausable
	{
		public List<GameObject> zone0EnemyGameObjects;
	
		public List<GameObject> zone1EnemyGameObjects;
		
		public List<GameObject> zone2EnemyGameObjects;
	
		public List<GameObject> zone3EnemyGameObjects;
	
		public List<GameObject> zone4EnemyGameObjects;
	
		public List<GameObject> zone5EnemyGameObjects;
	
		public List<GameObject> zone6EnemyGameObjects;
	
		public List<GameObject> zone7EnemyGameObjects;
	
		public List<GameObject> zone8EnemyGameObjects;
	
		public List<GameObject> zone9EnemyGameObjects;
	
		private int currentEnemyIndex;
		
		private int currentZone;
	
		public List<GameObject> pooledEnemies;
	
		public Transform enemyContainer;
	
		private int enemiesInstantiated;
	
		private List<GameObject> enemiesToUse;
		
		private bool canPoolEnemy;
		
		/// <summary>
		/// Raised once per zone fill, when the second clone is created. A zone with a single prefab
		/// never raises it.
		/// </summary>
		public OnPoolReady onPoolReady;
		public void Init() {
			pooledEnemies = new List<GameObject>();
			
			canPoolEnemy = false;
		}
	
		public void SetZone(int zoneId) {
			currentZone = zoneId;
	
			canPoolEnemy = false;
			FillZonePool();
		}
	
		private void FillZonePool() {
			enemiesToUse = null;
		
			// A zone id outside 0 to 9 leaves enemiesToUse null. CreateEnemy then throws on each
			// call, its catch ignores the exception, and the pool stays empty.
			switch (currentZone) {
					case 0:
							enemiesToUse = zone0EnemyGameObjects;
							break;
					case 1:
							enemiesToUse = zone1EnemyGameObjects;
							break;
					case 2:
							enemiesToUse = zone2EnemyGameObjects;
							break;
					case 3:
							enemiesToUse = zone3EnemyGameObjects;
							break;
					case 4:
							enemiesToUse = zone4EnemyGameObjects;
							break;
					case 5:
							enemiesToUse = zone5EnemyGameObjects;
							break;
					case 6:
							enemiesToUse = zone6EnemyGameObjects;
							break;
					case 7:
							enemiesToUse = zone7EnemyGameObjects;
							break;
					case 8:
							enemiesToUse = zone8EnemyGameObjects;
							break;
					case 9:
							enemiesToUse = zone9EnemyGameObjects;
							break;
			}
		
			for (int i = 0; i < pooledEnemies.Count; i++) {
				Destroy(pooledEnemies[i]);
			}
		
			pooledEnemies.Clear();
		
			enemiesInstantiated = 0;
			currentEnemyIndex = 0;
	
			canPoolEnemy = false;
		
			// The first clone appears after one second and another each second after that. For
			// example, a zone with 5 prefabs becomes ready after 2 seconds and is full after 5.
			InvokeRepeating("CreateEnemy", 1.0f, 1.0f);
		}
	
		public GameObject GetEnemy() {
			GameObject tempEnemy = null;
		
			if (canPoolEnemy && pooledEnemies.Count > 0) {
				tempEnemy = pooledEnemies[currentEnemyIndex];
		
				currentEnemyIndex++;
				// Wraps at the number of clones made so far, not at the prefab count, so only
				// existing clones rotate: with 3 made the order is 0, 1, 2, 0.
				if (currentEnemyIndex >= enemiesInstantiated) {
						currentEnemyIndex = 0;
				}
			}
			return tempEnemy;
		}
		
		public void OnPauseGame() {
			
		}
		
		public void OnResumeGame() {
			
		}
	
		private void CreateEnemy() {
			try {
				GameObject tempEnemy = Instantiate(enemiesToUse[enemiesInstantiated]) as GameObject;
			
				tempEnemy.SetActive(false);
				pooledEnemies.Add(tempEnemy);
			
				if (enemyContainer != null) {
						tempEnemy.transform.parent = enemyContainer;
				}
			
				enemiesInstantiated++;
			
				// Waiting for more than one clone means the rotation has at least two enemies to
				// alternate between once handing out starts.
				if (enemiesInstantiated > 1 && !canPoolEnemy) {
					canPoolEnemy = true;
			
					if (onPoolReady != null) {
						onPoolReady();
					}
				}
			
				// Clamping and cancelling ends the repeat after the last prefab is cloned, so each
				// prefab is instantiated once per fill.
				if (enemiesInstantiated >= enemiesToUse.Count) {
					enemiesInstantiated = enemiesToUse.Count;
					CancelInvoke("CreateEnemy");
				}
			} catch (Exception) {
			}
		}
	}
}
