/*
 * Base for currency readouts that switch visibility through the alpha of a CanvasGroup on the same
 * GameObject, fetched in Awake; without a CanvasGroup, show and hide do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.currency
{
    public abstract class CurrencyHUD : MonoBehaviour
    {
        #region ATTRIBUTES

        public Text currencyText;
        private CanvasGroup currencyCanvasGroup;

        #endregion

        private void Awake()
        {
            currencyCanvasGroup = GetComponent<CanvasGroup>();
        }

        public void UpdateCurrencyText(string theCurrencyText)
        {
            currencyText.text = theCurrencyText;
        }

        public void ShowCurrencyHUD()
        {
            if(currencyCanvasGroup != null)
            {
                // When the readout is already visible, pending invokes are cancelled so the hide
                // timer restarts: shown at 0 s and again at 4 s, it hides at 14 s.
                if (currencyCanvasGroup.alpha == 1f) CancelInvoke();

                currencyCanvasGroup.alpha = 1f;
                Invoke("HideCurrencyHUD", 10f);
            }
        }

        public void HideCurrencyHUD()
        {
            if (currencyCanvasGroup != null)
            {
                currencyCanvasGroup.alpha = 0f;
            }
        }
    }
}
