using UnityEngine;
using com.garlator;
using com.garlator.model.player;

namespace com.garlator.model.currency
{
    /// <summary>
    /// Gold coin pickup of the coin pool: credits its CurrencyValue to the player's coins.
    /// </summary>
    public class Coin : Currency
    {

        public override void AddCurrency()
        {
            Player.instance.AddCoins(CurrencyValue);
        }

        public override void DoEffects()
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayGoldSFX();
            }
        }

        /// <summary>
        /// Shows the credited amount where the coin is.
        /// </summary>
        public override void SprayText()
        {
            if (TextSprayer.Instance != null && CurrencyHelper.instance != null)
            {
                TextSprayer.Instance.SprayCurrencyText("+" + CurrencyHelper.instance.ConvertCurrency(CurrencyValue, false), this.transform.position);
            }
        }


        void OnTriggerEnter(Collider other)
        {

            GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("CoinBag"))
            {

                // Like Diamond: only a coin heading to the bag is taken, and a Clicked coin was
                // already credited.
                if (IsGoingToTheBag() == false)
                {
                    return;
                }

                if (this.Clicked == false)
                {
                    Player.instance.AddCoins(CurrencyValue);
                    if (SoundManager.instance != null)
                    {
                        SoundManager.instance.PlayCoinBagSFX();
                    }
                }

                this.gameObject.SetActive(false);

            }

        }

    }
}
