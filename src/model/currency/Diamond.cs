/*
 * A diamond pickup that credits its CurrencyValue to the player's jewels, either through
 * AddCurrency or when it enters the trigger tagged "DiamondBag".
 */
using UnityEngine;
using com.garlator;
using com.garlator.model.player;

namespace com.garlator.model.currency
{
    public class Diamond : Currency
    {

        public override void AddCurrency()
        {
            Player.instance.AddJewels(CurrencyValue);
        }

        public override void DoEffects()
        {
            PlaySFX();
        }

        void PlaySFX()
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayDiamondSFX();
            }
        }


        /// <summary>
        /// Diamonds show no floating text.
        /// </summary>
        public override void SprayText()
        {

        }


        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("DiamondBag"))
            {

                // Contact with the bag counts only while the diamond is heading there.
                if (IsGoingToTheBag() == false)
                {
                    return;
                }

                // If Clicked is set, the credit and sound are skipped, but the diamond is still
                // deactivated.
                if (this.Clicked == false)
                {
                    Player.instance.AddJewels(CurrencyValue);
                    PlaySFX();
                }



                this.gameObject.SetActive(false);

            }

        }

    }
}
