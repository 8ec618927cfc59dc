/*
 * Driver for an item test scene. Init brings up the options, the player and the item manager,
 * registers this object as the item listener and wires the item HUD. Buttons then step through
 * items one at a time by a 1-based index that wraps at the manager's item count, and they unlock,
 * equip or save the shown item. Through the IPlayerItem callbacks it keeps running totals of four
 * item bonus factors, never below zero, and shows a notice when a new item becomes available.
 * Every message goes to a single output text, each one replacing the last.
 */
using UnityEngine;
using UnityEngine.UI;

using com.garlator.model.item;
using com.garlator.model.options;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.util.languaje;
using com.garlator.utils.logger;

namespace com.garlator.test
{
    public class ItemTestUtils : MonoBehaviour, IPlayerItem
    {
        public Options optionScript;
        public LanguajeManager languajeManagerScript;
        public ItemManager itemManagerScript;
        public PlayerItemInfoPanel itemInfoPanel;
        public Text outputText;
        public ItemHUD itemHUD;
        public Image newItemIcon;
        public double allDamageFactor;
        public double bossGoldFactor;
        public double enemyGoldFactor;
        public double tapDamageFactor;
        public Player playerScript;

        /// <summary>
        /// The one item object kept active; switching items deactivates it before the next one is
        /// shown.
        /// </summary>
        public Item currentItem;
        /// <summary>
        /// 1-based position of currentItem, from 1 up to the manager's total item count.
        /// </summary>
        private int itemIndex;


        public void Init()
        {
            // The index starts at 1 but no item is shown yet. The first NextItem therefore shows
            // item 2, and the first PrevItem wraps to the last item.
            itemIndex = 1;
            if (optionScript != null)
            {
                optionScript.Init();
            }
            if (playerScript != null)
            {
                playerScript.Init();
            }

            // The listener is registered before the manager's Init, so this object is already
            // listening when Init runs.
            itemManagerScript.AddPlayerItemListener(this);
            itemManagerScript.Init();

            // The HUD gets the manager assigned before its own Init.
            itemHUD.ItemManagerScript = itemManagerScript;
            itemHUD.Init();
            itemHUD.HideItemPanel();
            HideNewItemIcon();

            // The totals are zeroed after the manager's Init, so any factor added during that call
            // is discarded as well.
            allDamageFactor = 0;
            bossGoldFactor = 0;
            enemyGoldFactor = 0;
            tapDamageFactor = 0;
        }
        public void SaveItems()
        {
            itemManagerScript.SaveItems();
            this.outputText.text = "Items Saved";
        }
        public void ShowItems()
        {
            itemHUD.ShowItems();
        }
        public void HideItems()
        {
            itemHUD.HideItemPanel();
        }
        public void AddDiamonds(int count)
        {
            // These helpers each add to a value stored on the item manager and then show the new
            // value.
            itemManagerScript.CurrentPlayerDiamonds = itemManagerScript.CurrentPlayerDiamonds + count;
            ShowMessage(string.Format("Diamonds {0}", itemManagerScript.CurrentPlayerDiamonds));
        }
        public void AddRestartPoint()
        {
            itemManagerScript.CurrentRestartPoints = itemManagerScript.CurrentRestartPoints + 1;
            ShowMessage(string.Format("Current Restart Points {0}", itemManagerScript.CurrentRestartPoints));
        }
        public void AddStage()
        {
            itemManagerScript.CurrentStageNumber = itemManagerScript.CurrentStageNumber + 1;
            ShowMessage(string.Format("Current Stage {0}", itemManagerScript.CurrentStageNumber));
        }
        public void OnAddItemFactor(Item.ItemFactorType type, double factor)
        {
            // Adds the bonus to the total of the matching type; types not listed are ignored.
            switch (type)
            {
                case Item.ItemFactorType.ALL_DAMAGE:
                    {
                        allDamageFactor = allDamageFactor + factor;
                        break;
                    }
                case Item.ItemFactorType.BOSS_GOLD:
                    {
                        bossGoldFactor = bossGoldFactor + factor;
                        break;
                    }
                case Item.ItemFactorType.ENEMY_GOLD:
                    {
                        enemyGoldFactor = enemyGoldFactor + factor;
                        break;
                    }
                case Item.ItemFactorType.TAP_DAMAGE:
                    {
                        tapDamageFactor = tapDamageFactor + factor;
                        break;
                    }
            }
        }

        public void OnRemoveItemFactor(Item.ItemFactorType type, double factor)
        {
            // Subtracts and clamps each total at zero. With allDamageFactor at 0.3, removing 0.5
            // gives -0.2, which is stored as 0, so a later add of 0.5 yields 0.5 rather than 0.3.
            switch (type)
            {
                case Item.ItemFactorType.ALL_DAMAGE:
                    {
                        allDamageFactor = allDamageFactor - factor;
                        if (allDamageFactor < 0)
                        {
                            allDamageFactor = 0;
                        }
                        break;
                    }
                case Item.ItemFactorType.BOSS_GOLD:
                    {
                        bossGoldFactor = bossGoldFactor - factor;
                        if (bossGoldFactor < 0)
                        {
                            bossGoldFactor = 0;
                        }
                        break;
                    }
                case Item.ItemFactorType.ENEMY_GOLD:
                    {
                        enemyGoldFactor = enemyGoldFactor - factor;
                        if (enemyGoldFactor < 0)
                        {
                            enemyGoldFactor = 0;
                        }
                        break;
                    }
                case Item.ItemFactorType.TAP_DAMAGE:
                    {
                        tapDamageFactor = tapDamageFactor - factor;
                        if (tapDamageFactor < 0)
                        {
                            tapDamageFactor = 0;
                        }
                        break;
                    }
            }
        }

        public void OnNewHeadItemAvailable()
        {
            // Each new-item callback replaces the output text, shows the shared new-item icon and
            // asks the HUD to flag one slot icon.
            outputText.text = "New HEAD Item Available!!!";
            ShowNewItemIcon();
            itemHUD.ShowNewHeadItemIcon();
        }
        public void OnNewEyeItemAvailable()
        {
            outputText.text = "New EYE Item Available!!!";
            ShowNewItemIcon();
            itemHUD.ShowNewArmorItemIcon();
        }
        public void OnNewNeckItemAvailable()
        {
            outputText.text = "New NECK Item Available!!!";
            ShowNewItemIcon();
            itemHUD.ShowNewSpiritItemIcon();
        }
        public void OnNewPawItemAvailable()
        {
            outputText.text = "New PAW Item Available!!!";
            ShowNewItemIcon();
            itemHUD.ShowNewPawItemIcon();
        }
        public void OnNewAuraItemAvailable()
        {
            outputText.text = "New AURA Item Available!!!";
            ShowNewItemIcon();
            itemHUD.ShowNewAuraItemIcon();
        }
        public void ShowNewItemIcon()
        {
            if (newItemIcon != null)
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
        public void NextItem()
        {
            LoggerUtils.Instance.LogDebug("Item >");
            // Wraps forward: with 6 items, index 6 becomes 7, which resets to 1.
            itemIndex = itemIndex + 1;
            if (itemIndex > itemManagerScript.GetTotalItemCount())
            {
                itemIndex = 1;
            }

            if (currentItem != null)
            {
                // The previous item is hidden before the next one is fetched, so only one item
                // object stays active.
                currentItem.gameObject.SetActive(false);
            }
            currentItem = itemManagerScript.GetItem(itemIndex);
            // The info panel is attached on every switch, so each item fetched here reports to the
            // same panel.
            currentItem.ItemInfoPanel = itemInfoPanel;
            currentItem.gameObject.SetActive(true);

            ShowMessage(string.Format("Current Item {0}", currentItem));
        }
        public void PrevItem()
        {
            LoggerUtils.Instance.LogDebug("< Item");
            itemIndex = itemIndex - 1;
            // Wraps backward: index 1 becomes 0, which resets to the total item count.
            if (itemIndex <= 0)
            {
                itemIndex = itemManagerScript.GetTotalItemCount();
            }

            if (currentItem != null)
            {
                currentItem.gameObject.SetActive(false);
            }
            currentItem = itemManagerScript.GetItem(itemIndex);
            currentItem.ItemInfoPanel = itemInfoPanel;
            currentItem.gameObject.SetActive(true);

            ShowMessage(string.Format("Current Item {0}", currentItem));
        }
        public void UnlockItem()
        {
            LoggerUtils.Instance.LogDebug("Unlock Item");
            if (currentItem != null)
            {
                currentItem.UnlockItem();
            }
            // The message is shown even when no item is selected; string.Format then prints an
            // empty value for the null item.
            ShowMessage(string.Format("Current Item {0}", currentItem));
        }
        public void EquipItem()
        {
            LoggerUtils.Instance.LogDebug("Equip Item");
            if (currentItem != null)
            {
                currentItem.EquipItem();
            }
            ShowMessage(string.Format("Current Item {0}", currentItem));
        }
        public void SaveCurrent()
        {
            // Saves only the shown item, while SaveAll saves everything through the manager.
            if (currentItem != null)
            {
                currentItem.SaveItem();
            }
        }
        public void SaveAll()
        {
            itemManagerScript.SaveItems();
        }

        private void ShowMessage(string message)
        {
            if (outputText != null)
            {
                outputText.text = message;
            }
        }

        public void ClearLog()
        {
            ShowMessage(string.Empty);
        }

        public void CloseDatabase()
        {
            // Closes the database connection held by the storage singleton.
            StorageManager.Instance.DatabaseManager.CloseConnection();
        }
    }
}
