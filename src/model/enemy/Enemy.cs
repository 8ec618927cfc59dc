/*
 * Abstract base for enemies: the working hit points and animations live on a sibling
 * EnemyController fetched in Awake, while this class keeps hpMax, a name, an optional HUD and a
 * dead flag. InitEnemy sets hp, resets the HUD, clears dead and initialises the controller.
 * TakeDamage then lowers the controller's hp and, at zero or below, calls Die and marks both sides
 * dead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using com.garlator.clicker.space.model.controller.enemy;

namespace com.garlator.model.enemy
{
    public abstract class Enemy : MonoBehaviour
    {

        /// <summary>
        /// Local copy of hit points. TakeDamage changes the controller's hp, not this field, so
        /// this value only follows after a subclass copies it back.
        /// </summary>
        protected double hp;
        protected double hpMax;
        public string enemyName;
        public EnemyHUD enemyHud;
        protected EnemyController enemyControllerInterface;
        protected bool dead  = false;

        void Awake()
        {
            enemyControllerInterface = GetComponent<EnemyController>();
        }

        void Start()
        {
        }

        public void InitEnemy(double hpMax, EnemyHUD enemyHUD)
        {
            this.hpMax = hpMax;
            this.hp = hpMax;
            this.enemyHud = enemyHUD;
            if (this.enemyHud != null)
            {
                this.enemyHud.Reset();
            }
            this.dead = false;

            InitEnemyController();
        }

        private void InitEnemyController()
        {
            if (this.enemyControllerInterface != null)
            {
                this.enemyControllerInterface.Init(hpMax);
            }
        }


        void Update()
        {



        }

        /// <summary>
        /// Runs on every enable, not only the first, calling the controller's Spawn each time.
        /// </summary>
        void OnEnable()
        {
            if (this.enemyControllerInterface != null)
            {
                this.enemyControllerInterface.Spawn();
            }
        }

        public void TakeDamage(double damage, bool animate)
        {
            // Ignores damage once dead or when the controller's hp is already negative; hp of
            // exactly 0 passes, which lets KillEnemy reach the death branch.
            if(dead || enemyControllerInterface.hp < 0)
            {
                return;
            }


            if (this.enemyControllerInterface != null)
            {
                this.enemyControllerInterface.hp -= damage;
            }

            // Example: hp 10 with damage 10 leaves 0, which takes the else branch and kills.
            // Damage 4 leaves 6, which plays Hurt only when animate is true.
            if (enemyControllerInterface.hp > 0)
            {
                if (this.enemyControllerInterface != null)
                {
                    if (animate)
                    {
                        enemyControllerInterface.Hurt();
                    }
                }


            } else
            {
                if(dead == false)
                {
                    DestroyEnemy();
                    dead = true;
                    
                    if (this.enemyControllerInterface != null)
                    {
                        this.enemyControllerInterface.dead = dead;
                    }
                }
            }
        }
        protected void DestroyEnemy()
        {
            if(this.enemyControllerInterface != null)
            {
                this.enemyControllerInterface.Die();
            }
        }

        protected void UpdateHUD()
        {
            if (this.enemyHud != null)
            {
                this.enemyHud.UpdateHUD(this);
            }
        }

        public void SetHUD(EnemyHUD enemyHUD)
        {
            this.enemyHud = enemyHUD;
        }

        /// <summary>
        /// Forces the controller's hp to 0 and reuses TakeDamage with zero damage, so the usual
        /// death path runs: 0 is not above 0, so Die fires.
        /// </summary>
        public void KillEnemy()
        {
            if (this.enemyControllerInterface != null)
            {
                this.enemyControllerInterface.hp = 0;
            }
            TakeDamage(0, false);
        }

        public void Attack()
        {
            if (this.enemyControllerInterface != null)
            {
                this.enemyControllerInterface.Attack();
            }
        }

        /// <summary>
        /// Reports the local flag that TakeDamage sets and InitEnemy clears.
        /// </summary>
        public bool IsDead()
        {
            return this.dead;
        }

        public double Hp {
            get { return this.hp; }
            set { this.hp = value; }
        }

        public double HpMax
        {
            get { return this.hpMax; }
            set { this.hpMax = value; }
        }

        public string EnemyName {
            get { return this.enemyName; }
            set { this.enemyName = value; }
        }

        public abstract bool IsStageBoss();

        public abstract bool IsChestEnemy();

    }


}
