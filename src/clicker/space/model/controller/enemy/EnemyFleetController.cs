/*
 * Treats a group of EnemySingleController ships as one enemy. Its health is split evenly among the
 * ships, and each ship's death, reported through OnDie, lowers the group's count and health. The
 * group dies as a whole when either runs out.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.enemy;

namespace com.garlator.clicker.space.model.controller.enemy {
    public class EnemyFleetController : EnemyController, IEnemyController {

        public List<EnemySingleController> enemies;

        private int totalEnemiesActives;
        private double singleEnemyEnergy;
        
        // Use this for initialization
        void Start() {
			if (enemies != null) {
                totalEnemiesActives = enemies.Count;
			} 
        }

        // Update is called once per frame
        void Update() {

        }

        public override void Init(double hpMax) {
            this.hpMax = hpMax;
            this.hp = hpMax;
            // Each ship gets an equal share, e.g. hpMax 300 over 3 ships gives 100 each.
            singleEnemyEnergy = hpMax / (double)enemies.Count;
            if (enemies != null) {
                totalEnemiesActives = enemies.Count;
                foreach (EnemyController enemy in enemies) {
                    enemy.Init(singleEnemyEnergy);
                    enemy.Spawn();
                }
            }
        }

        public override void Spawn() {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Explodes each ship that is still active, announces the destruction, then hides the whole
        /// group.
        /// </summary>
        public override void Die() {
            SpawnMultipleExplosions();
            EventManager.TriggerEvent("onEnemyDestroyed");
            gameObject.SetActive(false);
        }

        private void SpawnMultipleExplosions()
        {
            foreach (EnemyController enemy in enemies)
            {
                if (enemy != null && enemy.isActiveAndEnabled)
                {
                    enemy.SpawnExplosion();
                }
            }
        }

        public void OnDie() {
            totalEnemiesActives--;
            hp -= singleEnemyEnergy;
            // Either condition ends the group; with the even split, 300 minus three shares of 100
            // reaches 0 on the same call that the count reaches 0.
            if (totalEnemiesActives <= 0 || hp <= 0) {
                Die();
            }
        }
    }
}
