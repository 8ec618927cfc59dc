/*
 * Renders one shop row in an EnhancedScroller list for one of three kinds of item: a bank item, a
 * helper, or a potion with its optional recipe. Setting BankData, HelperData or PotionData stores
 * that item and clears the other two. RefreshCellView then redraws from whichever was set last,
 * through the matching UpdateShopItem overload. Refresh chooses between the count panel and the
 * price panel from the owned helper count or the potion pair's count, while the bank overload
 * shows the price panel without calling Refresh. OnActionButtonClick sends ItemId to the first
 * non-null of the three click delegates, checked in bank, helper, potion order, whatever data is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using com.garlator.model.shop.bank;
using com.garlator.shop;
using com.garlator.model.common;
using com.garlator.util.languaje;
using com.garlator.model.player;
using com.garlator.model.gpg;
using System;
using com.garlator.model.achievement;
using com.garlator.tracking;
using com.garlator.model.helper;
using com.garlator.clicker.model.craft.potion;
using com.garlator.clicker.model.craft.recipe;

namespace com.garlator
{
    public class ShopItemInfoPanel : EnhancedScrollerCellView
    {
        // Bank Item Data
        BankItem bankData;
        // Helper Data
        Helper helperData;
        // Potion Data
        PotionPair potionData;

        /// <summary>
        /// Set by each UpdateShopItem overload from the item's own id and sent to the click
        /// delegate.
        /// </summary>
        private int itemId;

        /// <summary>
        /// Refresh only rewrites this for helper or potion data. With bank data set it keeps its
        /// previous value unless assigned through ItemCount.
        /// </summary>
        private int itemCount;

        public Image itemImage;

        public Text itemNameText;

        public Text itemDescriptionText;

        public Button itemActionButton;

        public Text actionButtonLabelText;

        public Text actionButtonCurrencyText;

        public Image actionButtonIcon;

        public Text actionButtonCountText;

        public GameObject pricePanel;

        public GameObject countPanel;

        public OnBankItemActionButtonClicked bankItemActionButtonClicked;

        public OnHelperItemActionButtonClicked helperItemActionButtonClicked;

        public OnPotionActionButtonClicked potionItemActionButtonClicked;

        /// <summary>
        /// Helper overload. The name is localized but the description is shown as stored, and the
        /// currency icon is switched on for helpers.
        /// </summary>
        public void UpdateShopItem(Helper theHelperScript)
        {
            itemId = theHelperScript.helperId;
            itemImage.sprite = theHelperScript.helperSprite;
            itemNameText.text = LanguajeManager.Instance.GetText(theHelperScript.HelperName);
            itemDescriptionText.gameObject.SetActive(true);
            itemDescriptionText.text = theHelperScript.HelperDescription;
            actionButtonLabelText.text = LanguajeManager.Instance.GetText("helper.button.use");
            // The helper's price comes from HelperValue() and is formatted through CurrencyHelper.
            actionButtonCurrencyText.text = CurrencyHelper.instance.ConvertCurrency(theHelperScript.HelperValue(),false);
            actionButtonIcon.gameObject.SetActive(true);

            // Refresh counts from the stored helperData, not from theHelperScript, so the count
            // matches the argument only when HelperData was set to the same helper.
            Refresh();
        }

        public void UpdateShopItem(BankItem theBankItemScript)
        {
            // Bank items always start on the price panel, because this overload does not call
            // Refresh.
            HideCountPanel();
            ShowPricePanel();

            itemId = theBankItemScript.BankItemID;
            itemImage.sprite = theBankItemScript.bankItemSprite;
            // The localized title pattern receives the reward with its factor applied as argument
            // 0.
            itemNameText.text = string.Format(LanguajeManager.Instance.GetText(theBankItemScript.BankItemTitle), theBankItemScript.GetBankItemRewardWithFactor());

            // The bonus line is shown only when the item's reward factor is above the current bank
            // diamond factor. The factor is shown as a percentage, so 0.25 becomes 25 in the
            // pattern.
            if(theBankItemScript.BankItemFactorReward > theBankItemScript.CurrentBankDiamondFactor)
            {
                itemDescriptionText.gameObject.SetActive(true);
                double factorValToShow = theBankItemScript.BankItemFactorReward * 100d;
                itemDescriptionText.text = string.Format(LanguajeManager.Instance.GetText(theBankItemScript.BankItemDescription), factorValToShow);
            }
            else
            {
                itemDescriptionText.gameObject.SetActive(false);
            }
            actionButtonLabelText.text = LanguajeManager.Instance.GetText("bank.item.button.buy");
            // The price is written as "$" followed by BankItemValue's default string form, not
            // through CurrencyHelper.
            actionButtonCurrencyText.text = string.Format("${0}",theBankItemScript.BankItemValue);
            // The icon is hidden for bank items and switched back on by the helper overload. The
            // potion overload leaves it as it was.
            actionButtonIcon.gameObject.SetActive(false);
        }

        /// <summary>
        /// Potion overload. It sets no price text, so the currency text keeps whatever a reused
        /// cell last showed.
        /// </summary>
        public void UpdateShopItem(PotionPair aPotion)
        {
            itemId = aPotion.Potion.PotionId;
            itemImage.sprite = aPotion.Potion.PotionSprite;
            itemNameText.text = aPotion.Potion.PotionName;
            itemDescriptionText.gameObject.SetActive(true);

            string recipeFactorLabel = string.Empty;
            if(aPotion.Recipe != null)
            {
                // The recipe factor becomes a percentage line, so a FactorValue of 0.5 gives
                // "+50%" followed by the localized factor type.
                recipeFactorLabel = string.Format("+{0}% {1}",aPotion.Recipe.FactorValue * 100, GetRecipeFactorTypeLabel(aPotion.Recipe));
            }
            // Description and recipe line are joined with a newline. Without a recipe, the second
            // line is empty.
            itemDescriptionText.text = string.Format("{0}\n{1}", aPotion.Potion.PotionDescription, recipeFactorLabel);
            actionButtonLabelText.text = LanguajeManager.Instance.GetText("helper.button.use");
            Refresh();
        }

        /// <summary>
        /// Any exception from the recipe text lookup is swallowed, and the label falls back to an
        /// empty string; a null recipe also gives an empty string.
        /// </summary>
        private string GetRecipeFactorTypeLabel(Recipe aRecipe)
        {
            string recipeTypeLabel = string.Empty;

            try
            {
                if (aRecipe != null)
                {
                    recipeTypeLabel = LanguajeManager.Instance.GetRecipeText(aRecipe.FactorType.ToString());
                }
            }
            catch (Exception)
            {

            }
            return recipeTypeLabel;
        }

        /// <summary>
        /// At most one of the two branches below can apply when data is set through the properties.
        /// A count above zero shows "x" plus the converted count and hides the price; zero or less
        /// shows the price panel instead.
        /// </summary>
        public void Refresh()
        {
            if(helperData != null)
            {
                // Player.instance must exist here. The count is looked up by the helper's runtime
                // type.
                itemCount = Player.instance.GetPlayerHelperCount(helperData.GetType());
            }

            if (potionData != null)
            {
                itemCount = potionData.Count;
            }

            if(itemCount > 0)
            {
                if(actionButtonCountText != null)
                {
                    actionButtonCountText.text = string.Format("x{0}", CurrencyHelper.instance.ConvertCurrency(itemCount, false));
                }
                ShowCountPanel();
                HidePricePanel();
            }
            else
            {
                HideCountPanel();
                ShowPricePanel();
            }
        }

        /// <summary>
        /// Toggles only the count text's own object, separately from the count panel.
        /// </summary>
        public void ShowHelperCountText()
        {
            if (actionButtonCountText != null)
            {
                actionButtonCountText.gameObject.SetActive(true);
            }
        }

        public void HideHelperCountText()
        {
            if (actionButtonCountText != null)
            {
                actionButtonCountText.gameObject.SetActive(false);
            }
        }

        public void ShowCountPanel()
        {
            if(countPanel != null)
            {
                countPanel.gameObject.SetActive(true);
            }
        }

        public void HideCountPanel()
        {
            if (countPanel != null)
            {
                countPanel.gameObject.SetActive(false);
            }
        }

        public void ShowPricePanel()
        {
            if(pricePanel != null)
            {
                pricePanel.gameObject.SetActive(true);
            }
        }

        public void HidePricePanel()
        {
            if (pricePanel != null)
            {
                pricePanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// A null sprite or an unassigned image leaves the current sprite in place.
        /// </summary>
        public void SetItemImageSprite(Sprite theItemSprite)
        {
            if(itemImage != null && theItemSprite != null)
            {
                itemImage.sprite = theItemSprite;
            }
        }

        /// <summary>
        /// The first attached delegate wins, so a cell with several delegates wired only ever calls
        /// the bank one.
        /// </summary>
        public void OnActionButtonClick()
        {
            if (bankItemActionButtonClicked != null)
            {
                bankItemActionButtonClicked(ItemId);
            }
            else if (helperItemActionButtonClicked != null)
            {
                helperItemActionButtonClicked(ItemId);
            }
            else if (potionItemActionButtonClicked != null)
            {
                potionItemActionButtonClicked(ItemId);
            }
        }

        public int ItemId { get {  return itemId; } set { itemId = value; } }
        public int ItemCount { get { return itemCount; } set { itemCount = value; } }
        /// <summary>
        /// Each data setter clears the other two, which keeps RefreshCellView's choice of overload
        /// unambiguous.
        /// </summary>
        public BankItem BankData
        {
            get
            {
                return bankData;
            }

            set
            {
                bankData = value;
                potionData = null;
                helperData = null;
            }
        }

        public Helper HelperData
        {
            get
            {
                return helperData;
            }

            set
            {
                helperData = value;
                potionData = null;
                bankData = null;
            }
        }

        public PotionPair PotionData
        {
            get
            {
                return potionData;
            }

            set
            {
                potionData = value;
                helperData = null;
                bankData = null;
            }
        }

        /// <summary>
        /// With no data set, the cell is left unchanged.
        /// </summary>
        public override void RefreshCellView()
        {
            if(bankData != null)
            {
                UpdateShopItem(bankData);
            }
            else if (helperData != null)
            {
                UpdateShopItem(helperData);
            }
            else if (potionData != null)
            {
                UpdateShopItem(potionData);
            }
            
        }
    }
}
