/*
 * Base for shop cells: SetData stores an entity, and by default UpdateInfoPanel does nothing.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using com.garlator.model.game;

namespace com.garlator.model.ui.shop.infopanel
{
    public class ShopInfoPanel : EnhancedScrollerCellView
    {
        protected GameEntity data;

        public virtual void UpdateInfoPanel(GameEntity data) {
		}

        public virtual void SetData(GameEntity data)
        {
            this.data = data;
        }
    }
}
