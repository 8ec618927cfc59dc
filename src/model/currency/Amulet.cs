using UnityEngine;
using com.garlator;
using com.garlator.model.player;

namespace com.garlator.model.currency
{
    /// <summary>
    /// Amulet pickup of the amulet pool: credits its CurrencyValue to the player's amulets.
    /// </summary>
    public class Amulet : Currency
    {

        public override void AddCurrency()
        {
            Player.instance.AddAmulets(CurrencyValue);
        }

        public override void DoEffects()
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayAmuletSFX();
            }
        }

        public override void SprayText()
        {

        }


        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("AmuletBag"))
            {

                // Only an amulet heading to the bag is taken; a Clicked one was already credited.
                if (IsGoingToTheBag() == false)
                {
                    return;
                }

                if (this.Clicked == false)
                {
                    AddCurrency();
                    DoEffects();
                }

                this.gameObject.SetActive(false);

            }

        }

    }
}
