/*
 * Coin readout that uses CurrencyHUD as it is, with no start hiding or event hooks.
 */
namespace com.garlator.model.currency
{
    public class CoinCurrencyHUD : CurrencyHUD
    {
    }
}
