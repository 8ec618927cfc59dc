/*
 * Shows one mini-hero item as a cell in an EnhancedScroller list. When the scroller refreshes the
 * cell, the item's name, level, image and description are rebuilt from the stored item. The action
 * button then shows a buy cost, an upgrade cost or "MAX", according to whether the item is
 * unlocked and whether it is at its top level. Clicks report the item id and the matching cost to
 * delegates set by the owner.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.item.miniheroe;
using com.garlator.util.languaje;
using EnhancedUI.EnhancedScroller;

namespace com.garlator {
	public class MiniHeroeItemHUD : EnhancedScrollerCellView {

		private MiniHeroeItem data;
		public Image itemImage;
		public Image checkImage;
		public Image lockImage;
		public Image coinImage;
		public Sprite goldCoinSprite;
		public Sprite platinumCoinSprite;
		public Text itemName;
		public Text itemDescription;
		public Button actionButton;
		public Text actionButtonLabel;
		public Text actionButtonCostText;
		public Text actionButtonFactorText;
		/// <summary>
		/// Public, but Awake replaces it with the action button's own CanvasGroup whenever a button
		/// is assigned.
		/// </summary>
		public CanvasGroup actionButtonCanvasGroup;
		public OnButtonClicked buttonClickedListener;
		public OnImageButtonClicked imageButtonClickedListener;

		private static string MAX = "MAX";

		//Methods >>>>>>>>>>>>>>>>>>>>>
		
		void Awake () {
			if(this.actionButton != null){
				this.actionButtonCanvasGroup = this.actionButton.GetComponent<CanvasGroup>();	
			}
		}
		
		// Use this for initialization
		void Start () {			
		}
		
		// Update is called once per frame
		void Update () {			
		}
		
		/// <summary>
		/// Factors are fractions turned into percentages, so a factor of 0.25 reads as 25%.
		/// Unlocked items use the platinum coin and show the upgrade cost. Items at their top level
		/// show "MAX" and hide the coin. Locked items show the lock, use the gold coin and show the
		/// purchase cost. A null item leaves the cell unchanged.
		/// </summary>
		public void UpdateInfoPanel(MiniHeroeItem mhItem){	
			if(mhItem != null){
				this.itemName.text = string.Format("{0} - {1} {2}", LanguajeManager.Instance.GetMiniHeroesItemsText(mhItem.MiniheroeItemType.ToString()), LanguajeManager.Instance.GetText("commons.level.full"), mhItem.MiniheroeItemLevel);
				this.itemImage.sprite = mhItem.UnlockedSprite; 
				this.itemDescription.text = string.Format(LanguajeManager.Instance.GetMiniHeroesItemsText(mhItem.MiniheroeItemDescription), CurrencyHelper.instance.ConvertCurrency(mhItem.MiniheroeItemFactor*100d, false));
				if(mhItem.IsUnlocked){
					if(this.lockImage.enabled){
						this.lockImage.enabled = false;
					}
					if(mhItem.IsEquipped){
						if(!this.checkImage.enabled){
							this.checkImage.enabled = true;
						}
					}else{
						if(this.checkImage.enabled){
							this.checkImage.enabled = false;
						}
					}	

					if(!this.coinImage.enabled){
						this.coinImage.enabled = true;
					}
					this.coinImage.sprite = this.platinumCoinSprite;

					if(!mhItem.IsAtMaxLevel()){
						this.actionButtonLabel.text = LanguajeManager.Instance.GetText("commons.upgrade");
						this.actionButtonCostText.text = mhItem.ItemNextLevelCost().ToString();
						// Shows only the gain from the next level: moving from 0.25 to 0.30 gives
						// (0.30-0.25)*100 = 5, shown as "+5%".
						this.actionButtonFactorText.text = string.Format("+{0}%", CurrencyHelper.instance.ConvertCurrency((mhItem.ItemNextLevelFactor()-mhItem.MiniheroeItemFactor)*100d, false));
					}else{
						this.actionButtonLabel.text = string.Empty;							
						this.actionButtonCostText.text = MAX;
						this.actionButtonFactorText.text = string.Empty;

						if(this.coinImage.enabled){
							this.coinImage.enabled = false;
						}
					}					
				}else{
					this.actionButtonLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.item.button.buy");
					this.actionButtonCostText.text = CurrencyHelper.instance.ConvertCurrency(mhItem.MiniheroeItemCost, true);
					this.actionButtonFactorText.text = string.Format("{0} +{1}%", LanguajeManager.Instance.GetText("commons.next.level"), CurrencyHelper.instance.ConvertCurrency(mhItem.MiniheroeItemFactor*100d, false));
					
					if(!this.lockImage.enabled){
						this.lockImage.enabled = true;
					}
					
					if(this.checkImage.enabled){
						this.checkImage.enabled = false;
					}

					if(!this.coinImage.enabled){
						this.coinImage.enabled = true;
					}

					this.coinImage.sprite = this.goldCoinSprite;
				}
			}
		}
		
		/// <summary>
		/// Data must be set before a click arrives. Unlocked items report the next-level cost and
		/// locked items report the purchase cost, together with the unlock flag, so the listener
		/// can tell an upgrade from a buy.
		/// </summary>
		public void OnButtonClicked(){
			if(this.buttonClickedListener != null){
				if(this.data.IsUnlocked){
					this.buttonClickedListener(data.MiniheroeItemId, data.ItemNextLevelCost(), this.data.IsUnlocked);
				}else{
					this.buttonClickedListener(data.MiniheroeItemId, data.MiniheroeItemCost, this.data.IsUnlocked);
				}
			}
		}
		
		/// <summary>
		/// Locked items ignore image clicks.
		/// </summary>
		public void OnImageButtonClicked(){
			if(this.imageButtonClickedListener != null && this.data.IsUnlocked){
				this.imageButtonClickedListener(this.data.MiniheroeItemId);
			}
		}

		/// <summary>
		/// Called by the scroller when the cell must redraw; it relies on Data having been assigned
		/// for this row.
		/// </summary>
		public override void RefreshCellView(){
			UpdateInfoPanel(this.data);
		}

		public MiniHeroeItem Data {
			get { return this.data; }
			set { this.data = value; }
		}

		public void ShowCheckImage(){
			if(this.checkImage != null){
				this.checkImage.enabled = true;
			}
		}
		
		public void HideCheckImage(){			
			if(this.checkImage != null){
				this.checkImage.enabled = false;
			}
		}
		
		public void ShowLockImage(){
			if(this.lockImage != null){
				this.lockImage.enabled = true;
			}
		}
		
		public void HideLockImage(){
			if(this.lockImage != null){
				this.lockImage.enabled = false;
			}
		}

		/// <summary>
		/// Only the alpha changes, so the group's interactable flag keeps its current value.
		/// </summary>
		public void HideActionButton(){
			if(this.actionButtonCanvasGroup != null){
				this.actionButtonCanvasGroup.alpha = 0f;
			}
		}

		public void ShowActionButton(){
			if(this.actionButtonCanvasGroup != null){
				this.actionButtonCanvasGroup.alpha = 1f;
			}
		}
	}
}
