/*
 * Cycles through test enemies: SpawnEnemy activates the enemy at enemyIndex, and each
 * onEnemyDestroyed event advances the index so the next spawn uses the following enemy. The other
 * methods forward single actions to the current enemy or the explosion manager.
 */
using UnityEngine;
using UnityEngine.Events;
using com.garlator.clicker.space.model.enemy;
using com.garlator.clicker.model.explosion;
using com.garlator.clicker.space.model.spirit;
using com.garlator.clicker.space.model.wisp;
using com.garlator.model.enemy;
using com.garlator.clicker.space.model.charge;
using com.garlator.model.anim;
using com.garlator.clicker.ui.texts;

namespace  com.garlator.littleheroes.test.controller
{
	public class EnemyControllerTestUtils : MonoBehaviour {

		public Enemy[] enemies;
		private int enemyIndex;
		public Enemy currentEnemy;
		public EnemyHUD enemyHUD;

		public TextSprayer textSprayer;

		private UnityAction onEnemyDestroyedListener;

		void Start () {
			// Registration happens in Start, so destroy events raised before this component starts
			// do not move the index.
			onEnemyDestroyedListener = new UnityAction (EnemyDestroyed);
			EventManager.StartListening ("onEnemyDestroyed", onEnemyDestroyedListener);
			enemyIndex = 0;
		}
		
		void Update () {
		}

		public void Init(){
		
			if (textSprayer != null) {
				textSprayer.Init ();
			}
			if (ExplosionManager.Instance != null) {
				ExplosionManager.Instance.Init ();
			}
		}

		public void SpawnEnemy(){
			if (enemies != null) {
				// currentEnemy is replaced even when the entry is null, and the previous enemy is
				// not deactivated here.
				currentEnemy = enemies [enemyIndex];
				if (currentEnemy != null) {
					currentEnemy.InitEnemy (10, enemyHUD);
					currentEnemy.gameObject.SetActive (true);
				}
			}
		}


		#region CONTROLLER TESTING

		public void Attack(){
			if (currentEnemy != null) {
				currentEnemy.Attack ();
			}
		}


		public void Die(){
			if(currentEnemy != null){
				currentEnemy.KillEnemy ();
			}
		}


		public void TakeDamage(){
			if (currentEnemy != null) {
				currentEnemy.TakeDamage (1, true);
			}
		}


		public void EnemyDestroyed(){
			Debug.Log ("EnemyDestroyed ()");
			// With three enemies the index goes 0, 1, 2, then back to 0.
			enemyIndex ++;
			if (enemyIndex >= enemies.Length) {
				enemyIndex = 0;
			}
		}


		public void SpawnExplosion(){
			ExplosionManager.Instance.SpawnEnemyExplosion (new Vector3 (0, 0, 5));
		}


		public void CastSpell(){
		}

		#endregion


	}
}
