/*
 * A single enemy ship whose death plays its explosion and kill sound and raises the destroyed
 * events, adding a chest event when isChest is set. It then tells its character controller to die,
 * and two seconds later it announces the animation's end and hides itself.
 */
using System.Collections;
using UnityEngine;

namespace com.garlator.clicker.space.model.controller.enemy {
    public class EnemySingleController : EnemyController {

        // Use this for initialization
        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }

        /// <summary>
        /// Also clears dead so a reused ship can take damage and die again.
        /// </summary>
        public override void Init(double hpMax) {
            this.hpMax = hpMax;
            this.hp = hpMax;
            dead = false;
        }

        /// <summary>
        /// Spawning is handed to the character controller when one is present.
        /// </summary>
        public override void Spawn() {
            if (avatarController != null) {
                avatarController.Spawn();
            }
        }

        public override void Die() {
            SpawnExplosion();

            SoundManager.instance.PlayEnemyKilledSFX();

            EventManager.TriggerEvent("onEnemyDestroyed");

            if (isChest) {
                EventManager.TriggerEvent("onChestEnemyDestroyed");
            }

            if (avatarController != null) {
                avatarController.Die();
            }

            StartCoroutine(WaitForDieAnimationToEnd());
        }


        IEnumerator WaitForDieAnimationToEnd() {
            yield return new WaitForSeconds(2);
            EventManager.TriggerEvent("onEnemyDestroyedAnimationEnd");
            gameObject.SetActive(false);
        }
    }
}
