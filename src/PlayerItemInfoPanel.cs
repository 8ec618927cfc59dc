/*
 * Fills one scroller cell with an Item's name, bonus, cost and state, and reports action-button
 * clicks as that item's id. The scroller calls RefreshCellView, which passes the Data property
 * into UpdateInfoPanel. The id cached there is what OnActionButtonClick later hands to the
 * actionButtonClicked delegate, so Data must be set before a refresh. Locked items show a lock
 * icon and, by cost type, either a buy button with a diamond price or a text condition with no
 * button. Unlocked items show an equip or remove button.
 */
using com.garlator.model.item;
using com.garlator.model.item.player;
using com.garlator.util.constants;
using com.garlator.util.languaje;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    /// <summary>
    /// Represent a item that the player could upgrade or equip.
    /// </summary>
    public class PlayerItemInfoPanel : EnhancedScrollerCellView
    {
        //EVENTS
        public delegate void OnPlayerItemActionButtonClicked (int itemId);

        //Data for this panel.
        private Item data;

        //Item Id of this panel.
        private int itemId;

        public Text itemNameText;
        public Text itemFactorText;
        public Text itemCostText;
        public Button itemActionButton;

        public Text actionButtonLabelText;
        public GameObject buttonCurrencyPanel;
        public Text actionButtonItemCostText;

        public Image itemImage;
        public Image newImage;
        public Image lockImage;
        public Image equippedImage;

        private IShopButton buttonClickListener;

        public OnPlayerItemActionButtonClicked actionButtonClicked;

        public IShopButton ButtonClickListener { get => buttonClickListener; set => buttonClickListener = value; }

        //Methods
        //method to update the item info of this itemInfoPanel.
        public void UpdateInfoPanel(Item theItemScript)
        {
            // With a null item the method returns without touching any widget, so the cell keeps
            // showing whatever it showed before.
            if (theItemScript != null)
            {
                itemId = theItemScript.ItemId;
                itemNameText.text = LanguajeManager.Instance.GetPlayerItemText(theItemScript.ItemName);
                // The factor is a fraction shown as a percent. For example, ItemFactor 0.25
                // becomes "+25% " followed by the factor-type text.
                itemFactorText.text = string.Format("+{0}% {1}", theItemScript.ItemFactor * 100, theItemScript.PStringItemFactorType());
                newImage.gameObject.SetActive(false);

                // These two are cleared on every call so that nothing from an earlier item stays
                // visible. Of the branches below, only the diamond case turns the currency panel
                // back on.
                itemCostText.text = string.Empty;
                buttonCurrencyPanel.gameObject.SetActive(false);

                if (!theItemScript.ItemUnlocked)
                {
                    equippedImage.gameObject.SetActive(false);
                    ShowLockItemIcon();

                    switch (theItemScript.PItemCostType)
                    {
                        case Item.ItemCostType.DIAMONDS:
                            itemCostText.text = string.Empty;
                            actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.buy");
                            //Show diamond cost in button
                            itemActionButton.gameObject.SetActive(true);
                            itemActionButton.interactable = true;
                            buttonCurrencyPanel.gameObject.SetActive(true);
                            // For diamond items, the price is shown inside the button instead of
                            // in itemCostText.
                            actionButtonItemCostText.text = CurrencyHelper.instance.ConvertCurrency(theItemScript.ItemBaseCost, false);
                            break;
                        case Item.ItemCostType.RESTART_POINTS:
                            // The localized format receives ItemBaseCost as {0}. Here that is the
                            // requirement to unlock, not a price, and the button is hidden because
                            // the item cannot be bought from this cell.
                            itemCostText.text = string.Format(LanguajeManager.Instance.GetText("player.panel.full.item.value.restart"), theItemScript.ItemBaseCost);
                            actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.equip");
                            itemActionButton.gameObject.SetActive(false);
                            break;
                        case Item.ItemCostType.STAGE_NUMBER:
                            itemCostText.text = string.Format(LanguajeManager.Instance.GetText("player.panel.full.item.value.stage"), theItemScript.ItemBaseCost);
                            actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.equip");
                            itemActionButton.gameObject.SetActive(false);
                            break;
                        default:
                            itemActionButton.gameObject.SetActive(true);
                            break;
                    }

                    itemImage.sprite = theItemScript.itemLockedImage;
                }
                else
                {
                    HideLockItemIcon();

                    // This sets the GameObject's active flag. ShowNewItemIcon and HideNewItemIcon
                    // toggle the Image component instead, so the badge is visible only when both
                    // are on.
                    newImage.gameObject.SetActive(theItemScript.IsNewItem);

                    if (theItemScript.ItemEquiped)
                    {
                        //Is equipped
                        actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.remove");
                        itemCostText.text = LanguajeManager.Instance.GetText("commons.equipped");
                        equippedImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.equip");
                        equippedImage.gameObject.SetActive(false);
                    }
                    itemActionButton.gameObject.SetActive(true);
                    itemActionButton.interactable = true;
                    itemImage.sprite = theItemScript.itemImage;
                }

                //If it's a spirit item, update the color.
                if (theItemScript.GetType() == typeof(SpiritItem))
                {
                    itemImage.color = ((SpiritItem)theItemScript).spriteColor;
                }
                //If it's an armor item, update the color.
                if (theItemScript.GetType() == typeof(ArmorItem))
                {
                    itemImage.color = ((ArmorItem)theItemScript).spriteColor;
                }
            }
        }

        /// <summary>
        /// These toggle Image.enabled rather than the GameObject, and the null check lets cells
        /// without a badge image still work.
        /// </summary>
        public void ShowNewItemIcon()
        {
            if (newImage != null)
            {
                newImage.enabled = true;
            }
        }

        public void HideNewItemIcon()
        {
            if (newImage != null)
            {
                newImage.enabled = false;
            }
        }

        /// <summary>
        /// Uses the GameObject's active flag, the same switch UpdateInfoPanel relies on for locked
        /// and unlocked items.
        /// </summary>
        public void ShowLockItemIcon()
        {
            if (lockImage != null)
            {
                lockImage.gameObject.SetActive(true);
            }
        }

        public void HideLockItemIcon()
        {
            if (lockImage != null)
            {
                lockImage.gameObject.SetActive(false);
            }
        }

        //PROPERTIES
        public Item Data { get => data; set => data = value; }

        /// <summary>
        /// Redraws the cell from Data, so assign Data before the scroller refreshes this cell.
        /// </summary>
        public override void RefreshCellView()
        {
            UpdateInfoPanel(data);
        }

        /// <summary>
        /// Sends the id cached by the last UpdateInfoPanel call with a non-null item. When no
        /// handler is assigned, the click does nothing.
        /// </summary>
        public void OnActionButtonClick()
        {
            if (actionButtonClicked != null)
            {
                actionButtonClicked(itemId);
            }
        }
    }
}
