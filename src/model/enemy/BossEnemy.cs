/*
 * Stage-boss enemy: each frame it copies hp from the attached EnemyController, if there is one,
 * and refreshes the HUD. It can also show or hide an optional amulet object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace com.garlator.model.enemy
{
    public class BossEnemy : Enemy
    {

        public GameObject amulet;

        private bool hasAmulet = false;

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


        public void ShowAmulet () {
            if (amulet != null)
            {
                amulet.SetActive(true);
            }
        }

        public void HideAmulet()
        {
            if (amulet != null)
            {
                amulet.SetActive(false);
            }
        }

        /// <summary>
        /// Setting the flag also toggles the amulet object's active state; reading it returns only
        /// the stored flag, not whether the object is actually active.
        /// </summary>
        public bool HasAmulet {
            get { return hasAmulet;  }
            set { 
                hasAmulet = value;
                if (hasAmulet)
                {
                    this.ShowAmulet();
                } else {
                    this.HideAmulet();
                }

            }
        }

        /// <summary>
        /// Returns true so callers treat this enemy as a boss rather than a chest enemy.
        /// </summary>
        public override bool IsStageBoss()
        {
            return true;
        }

        public override bool IsChestEnemy()
        {
            return false;
        }

    }

}
