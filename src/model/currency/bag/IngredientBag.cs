/*
 * The ingredient bag's collider spawns the diamond explosion effect at the bag on contact with an
 * object tagged "Ingredient". Its Init and UpdateBagPosition hooks do nothing.
 */
using UnityEngine;

using com.garlator;
using com.garlator.clicker.model.explosion;

namespace com.garlator.model.currency.bag
{
    public class IngredientBag : CurrencyBag
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }


        public override void Init()
        {

        }

        public override void UpdateBagPosition()
        {

        }

        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("Ingredient"))
            {

                // The explosion is skipped when no ExplosionManager instance exists.
                if (ExplosionManager.Instance != null)
                {
                    ExplosionManager.Instance.SpawnDiamondExplosion(this.transform.position);
                }

            }

        }

    }

}
