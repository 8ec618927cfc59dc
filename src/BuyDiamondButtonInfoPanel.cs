/*
 * Fills one diamond bank button's reward and price texts from the BankItem it is given.
 */
using System;
using UnityEngine;
using com.garlator.model.shop.player;
using com.garlator.model.shop.bank;
using com.garlator.util.languaje;
using com.garlator.social.services.googleplay;
using UnityEngine.UI;

namespace com.garlator
{
	public class BuyDiamondButtonInfoPanel : MonoBehaviour 
	{
        public Text itemLabelText;
        public Text itemRewardText;
        public Text itemMoneyText;
        public Image promotionImage;

		public void UpdateShopItem(BankItem theBankItemScript)
		{
				// The localized title text serves as the format string, and the factor-adjusted
				// reward goes into its {0} slot.
				itemRewardText.text = String.Format(LanguajeManager.Instance.GetText(theBankItemScript.BankItemTitle), theBankItemScript.GetBankItemRewardWithFactor());
				// The price is shown after a literal dollar sign.
				itemMoneyText.text = String.Format("${0}", theBankItemScript.BankItemValue);
		}
	}
}
