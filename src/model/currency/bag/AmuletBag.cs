using UnityEngine;

using com.garlator;
using com.garlator.clicker.model.explosion;

namespace com.garlator.model.currency.bag
{
    /// <summary>
    /// Target for amulets. Arrivals reuse the diamond burst effect, as IngredientBag does.
    /// </summary>
    public class AmuletBag : CurrencyBag
    {

        public ScreenHelper theScreenHelperScript;

        /// <summary>
        /// The screen helper is optional; without it Init and UpdateBagPosition do nothing.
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
        /// Unity calls this only when one collider is a trigger and one of the two has a Rigidbody.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("Amulet"))
            {
                if (ExplosionManager.Instance != null)
                {
                    ExplosionManager.Instance.SpawnDiamondExplosion(this.transform.position);
                }
            }

        }

    }

}
