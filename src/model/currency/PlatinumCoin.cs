/*
 * A platinum coin pickup that credits its CurrencyValue to the player's platinum coins and plays
 * the amulet sound. This happens either through AddCurrency and DoEffects or on entering the
 * trigger tagged "PlatinumCoinBag".
 */
using UnityEngine;

using com.garlator;
using com.garlator.model.player;

namespace com.garlator.model.currency
{

    public class PlatinumCoin : Currency
    {

        public override void AddCurrency()
        {
            Player.instance.AddPlatinumCoins(CurrencyValue);
        }

        public override void DoEffects()
        {
            SoundManager.instance.PlayAmuletSFX();
        }


        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("PlatinumCoinBag"))
            {



                if (IsGoingToTheBag() == false)
                {
                    return;
                }

                // With Clicked set, the credit and sound are skipped; the coin is still
                // deactivated once it reaches the bag while heading there.
                if (this.Clicked == false)
                {
                    Player.instance.AddPlatinumCoins(CurrencyValue);
                    SoundManager.instance.PlayAmuletSFX();
                }



                this.gameObject.SetActive(false);

            }

        }

        public override void SprayText()
        {

        }
    }


}
