using UnityEngine;

using com.garlator;
using com.garlator.clicker.model.explosion;

namespace com.garlator.model.currency.bag
{
    /// <summary>
    /// Target for gold coins. Spawns a gold-coin burst at the bag whenever a "Coin"-tagged collider
    /// enters.
    /// </summary>
    public class CoinBag : CurrencyBag
    {

        public ScreenHelper theScreenHelperScript;

        /// <summary>
        /// Without a screen helper, Init and UpdateBagPosition do nothing.
        /// </summary>
        public override void Init()
        {
            if (theScreenHelperScript != null)
            {
                theScreenHelperScript.Init();
            }
        }

        public override void UpdateBagPosition()
        {
            if (theScreenHelperScript != null)
            {
                theScreenHelperScript.UpdatePosition();
            }
        }

        /// <summary>
        /// Unity calls this only when one collider is a trigger and one has a Rigidbody; with no
        /// ExplosionManager instance nothing is spawned.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("Coin"))
            {
                if (ExplosionManager.Instance != null)
                {
                    ExplosionManager.Instance.SpawnGoldCoinExplosion(this.transform.position);
                }
            }

        }

    }

}
