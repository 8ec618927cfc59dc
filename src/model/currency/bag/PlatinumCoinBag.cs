/*
 * The platinum coin bag's collider spawns a gold coin explosion at the bag for each object tagged
 * "PlatinumCoin" that enters it. Init and UpdateBagPosition pass through to the ScreenHelper when
 * one is assigned, and do nothing otherwise.
 */
using UnityEngine;

using com.garlator;
using com.garlator.clicker.model.explosion;


namespace com.garlator.model.currency.bag
{
    public class PlatinumCoinBag : CurrencyBag
    {

        public ScreenHelper theScreenHelperScript;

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

        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("PlatinumCoin"))
            {
                ExplosionManager.Instance.SpawnGoldCoinExplosion(this.transform.position);
            }

        }

    }

}
