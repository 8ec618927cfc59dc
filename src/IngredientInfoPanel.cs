/*
 * Shows one ingredient in a scroller cell: its name, rarity, a count or a "total/count" text, a
 * fill bar, its sprite and a "new" marker. The IngredientPair is assigned through Data, and
 * UpdateInfoPanel then redraws from it. When no pair is set, the cell is made invisible through
 * its CanvasGroup alpha instead of being deactivated.
 */
using System;
using com.garlator.clicker.model.craft.potion.ingredient;
using EnhancedUI.EnhancedScroller;
using com.garlator.model.ui.shop.infopanel;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class IngredientInfoPanel : EnhancedScrollerCellView
    {
        public Text ingredientNameText;
        public Text ingredientDescription;
        public Text progressText;
        public Text ingredientRarityText;

        public Image ingredientImage;
        public Image progreesBarImage;
        public Image newIcon;

        private int ingredientId;
        private float currentAmountOfIngredient;
        private float totalAmountOfIngredient;
        /// <summary>
        /// Pair set by the row view; when it is null, the cell is hidden on the next
        /// UpdateInfoPanel.
        /// </summary>
        private IngredientPair data;
        private CanvasGroup panelCanvas;
        // Use this for initialization

        void Awake()
        {
            // The CanvasGroup is optional; without one, ShowPanel and HidePanel do nothing.
            panelCanvas = this.GetComponent<CanvasGroup>();
        }

        void Start()
        {
        }


        // Update is called once per frame
        void Update()
        {

        }

        public void UpdateInfoPanel(bool showTotals)
        {
            if (data != null)
            {
                ShowPanel();

                if (ingredientNameText != null)
                {
                    ingredientNameText.text = data.Ingredient.IngredientName;
                }
                if (ingredientRarityText != null)
                {
                    ingredientRarityText.text = data.Ingredient.Rarity2String();
                }

                if (progressText != null)
                {
                    if (showTotals)
                    {
                        // With totals, the text reads Total/Count, for example "3/10".
                        progressText.text = string.Format("{0}/{1}", CurrencyHelper.instance.ConvertCurrency(data.Total, false), CurrencyHelper.instance.ConvertCurrency(data.Count, false));
                    }else
                    {
                        progressText.text = CurrencyHelper.instance.ConvertCurrency(data.Count, false);
                    }
                }
                if (progreesBarImage != null)
                {
                    // Total at or above Count gives a full bar; this also covers a Count of zero
                    // with a Total that is not negative, so the division below never divides by
                    // zero then.
                    if (data.Total >= data.Count)
                    {
                        progreesBarImage.fillAmount = 1;
                    }
                    else
                    {
                        // For example, Total 3 and Count 10 give a fill of 0.3.
                        progreesBarImage.fillAmount = (float)data.Total / (float)data.Count;
                    }
                }
                if (ingredientImage != null)
                {
                    ingredientImage.sprite = data.Ingredient.IngredientSprite;
                }
                // The "new" marker follows the ingredient's IsNewIngredient flag each time the
                // cell is redrawn.
                if(data.Ingredient.IsNewIngredient)
                {
                    ShowIcon(newIcon);
                }else
                {
                    HideIcon(newIcon);
                }
            }
            else
            {
                HidePanel();
            }
        }

        public IngredientPair Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public void ShowPanel()
        {
            // Alpha is changed only from exactly 0 to 1, and HidePanel only from exactly 1 to 0;
            // any other value is left as it is.
            if (panelCanvas != null && panelCanvas.alpha == 0)
            {
                panelCanvas.alpha = 1;
            }
        }

        public void HidePanel()
        {
            if (panelCanvas != null && panelCanvas.alpha == 1)
            {
                panelCanvas.alpha = 0;
            }
        }

        public void ShowIcon(Image icon)
        {
            if (icon != null)
            {
                icon.enabled = true;
            }
        }

        public void HideIcon(Image icon)
        {
            if (icon != null)
            {
                icon.enabled = false;
            }
        }
    }
}
