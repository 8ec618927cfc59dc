/*
 * Draws the player's row in a shop list. SetData stores the Player, and RefreshCellView redraws
 * the row through UpdateInfoPanel. The row shows name, level, upgrade cost and the damage the next
 * level adds. The upgrade button is enabled only when the player can afford the cost and is below
 * max level.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.game;
using com.garlator.model.player;
using com.garlator.model.ui.shop.infopanel;
using com.garlator.util.languaje;

namespace com.garlator
{
    public class PlayerInfoPanel : ShopInfoPanel
    {
        /// <summary>
        /// Set by SetData and reused on each refresh.
        /// </summary>
        private Player playerData;
        public Text playerNameText;
        public Text playerLevelLabel;
        public Text playerLevelText;
        public Text playerDamageLabel;
        public Text playerDamageText;
        
        public Button playerActionButton;
        public Text actionButtonNextLevelCostText;
        public Text actionButtonLabelText;
        public Text actionButtonNextDamageText;
        public Image actionButtonCurrencyIcon;

        public Image newItemIcon;

        /// <summary>
        /// The data comes through an `as` cast, so anything passed in is expected to be a Player.
        /// </summary>
        public override void UpdateInfoPanel(GameEntity data)
		{
            Player playerInfo = data as Player;
            playerNameText.text = playerInfo.PlayerName;
            playerLevelText.text = playerInfo.Level.ToString();
            playerLevelLabel.text = LanguajeManager.Instance.GetText("commons.level.full");
            playerDamageLabel.text = LanguajeManager.Instance.GetText("commons.damage.short");

            if (!playerInfo.IsAtMaxLevel())
            {
                actionButtonNextLevelCostText.text = CurrencyHelper.instance.ConvertCurrency(playerInfo.NextLevelCost, true);
                // The gain shown is next-level damage minus current damage; for example, 120 - 100
                // gives 20, placed into the localized template.
                actionButtonNextDamageText.text = string.Format(LanguajeManager.Instance.GetText("commons.gpt.label"), CurrencyHelper.instance.ConvertCurrency((playerInfo.GetNextLevelDamage() - playerInfo.GetCurrentDamage()),true));
                // Coins equal to the cost are enough to enable the button.
                if(playerInfo.Coins < playerInfo.NextLevelCost)
                {
                    playerActionButton.interactable = false;
                }
                else
                {
                    playerActionButton.interactable = true;
                }
                actionButtonLabelText.text = LanguajeManager.Instance.GetText("commons.upgrade");
            }
            else
            {
                // The damage value itself is not written here; playerDamageText is updated only
                // through UpdateTapDamage.
                actionButtonNextLevelCostText.text = string.Empty;
                actionButtonNextDamageText.text = string.Empty;
                // Nothing in this class re-enables the currency icon once it is turned off at max
                // level.
                actionButtonCurrencyIcon.enabled = false;
                playerActionButton.interactable = false;
                //Max Label - English base
                actionButtonLabelText.text = "MAX";
            }
		}

        public void UpdateTapDamage(string damage)
        {
            playerDamageText.text = damage;
        }

        public void ShowNewItemIcon()
        {
            if(newItemIcon != null)
            {
                newItemIcon.enabled = true;
            }
        }

        public void HideNewItemIcon()
        {
            if (newItemIcon != null)
            {
                newItemIcon.enabled = false;
            }
        }

		public override void SetData(GameEntity entityData)
		{
            // The base class receives the data first, then the typed reference is kept for
            // RefreshCellView.
            base.SetData(entityData);
            playerData = entityData as Player;
		}

		public override void RefreshCellView()
		{
			UpdateInfoPanel(playerData);
		}
    }
}
