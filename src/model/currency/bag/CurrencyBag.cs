using UnityEngine;

namespace com.garlator.model.currency.bag
{
    /// <summary>
    /// The place a currency pickup flies to; its subclass keeps it where the currency's counter
    /// is on screen.
    /// </summary>
    public abstract class CurrencyBag : MonoBehaviour
    {

        public abstract void Init();

        public abstract void UpdateBagPosition();

    }
}
