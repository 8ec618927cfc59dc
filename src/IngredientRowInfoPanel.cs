/*
 * Fills one scroller row with several ingredient cells from a shared list.
 */
using com.garlator.clicker.model.craft.potion.ingredient;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace com.garlator
{
    public class IngredientRowInfoPanel : EnhancedScrollerCellView
    {
        public IngredientInfoPanel[] ingredients;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void SetData(ref SmallList<IngredientPair> data, int startingIndex)
        {
            for (int i = 0; i < ingredients.Length; ++i)
            {
                // Cells past the end of the list get null and hide; for example, with 10 items, 4
                // cells and startingIndex 8, cells 0 and 1 show items 8 and 9.
                ingredients[i].Data = (startingIndex + i >= data.Count ? null : data[startingIndex + i]);
                ingredients[i].UpdateInfoPanel(true);
            }
        }

    }
}
