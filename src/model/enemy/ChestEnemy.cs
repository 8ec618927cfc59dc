/*
 * Chest enemy: each frame it mirrors hp from the EnemyController when present and refreshes the
 * HUD. It reports itself as a chest enemy, not a stage boss.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace com.garlator.model.enemy
{
    public class ChestEnemy : Enemy
    {

        void Start()
        {
        }

        void Update()
        {

            if (enemyControllerInterface != null)
            {
                hp = enemyControllerInterface.hp;
            }

            UpdateHUD();

        }


        public override bool IsStageBoss()
        {
            return false;
        }

        public override bool IsChestEnemy()
        {
            return true;
        }

    }

}
