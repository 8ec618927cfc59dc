/*
 * The diamond bag's collider spawns a diamond explosion at the bag whenever an object tagged
 * "Diamond" enters it. Init passes through to its ScreenHelper when one is assigned.
 */
using UnityEngine;
using com.garlator;
using com.garlator.clicker.model.explosion;




namespace com.garlator.model.currency.bag
{
    public class DiamondBag : CurrencyBag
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
            }
        }


        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("Diamond"))
            {
                // This fires on every diamond contact, including ones the Diamond itself ignores
                // because it is not heading to the bag.
                ExplosionManager.Instance.SpawnDiamondExplosion(this.transform.position);

            }

        }

    }
}
