/*
 * Drives the player upgrade shop: an EnhancedScroller list whose first row is the player and whose
 * remaining rows are the player's skills, plus HUD labels for damage, coins and the level
 * multiplier. Start hooks the scroller to this delegate, Init builds the row list and reloads the
 * scroller, and Update refreshes the HUD, the visible cells and the ready-to-buy flag every frame.
 * Cell buttons call back into the click handlers here. These level the player up through
 * Player.instance or buy skills through PlayerSkillManager, and level-ups are then passed to any
 * registered IGameManager listeners.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using EnhancedUI;
using EnhancedUI.EnhancedScroller;

using com.garlator.model.game;
using com.garlator.model.player;
using com.garlator.model.skill.player;
using com.garlator.clicker.tutorial;
using com.garlator.util.languaje;
using com.garlator.ui;

namespace com.garlator.model.shop {
	public class PlayerShopScrolled : ScrolledShop, IEnhancedScrollerDelegate {
		/// <summary>
		/// Must be assigned before Init; otherwise LoadItems builds an empty list and the shop
		/// shows no rows.
		/// </summary>
		private PlayerSkillManager playerSkillManager = null;
		
		public Text totalDamageLabelText;
		public Text totalDamageText;
		public Text totalCoinsText;
		public Text multiplierText;
		
		private List<IGameManager> gameManagerListeners = null;
		
		/// <summary>
		/// Set to true in Init when no ScreenHelperManager exists, so ShowShop never calls into a
		/// missing instance.
		/// </summary>
		private bool tutorialViewed = false;
		
        /// <summary>
        /// Row source for the scroller: index 0 is the Player and every later index is a
        /// PlayerSkill; GetCellView tells them apart by type.
        /// </summary>
        SmallList<GameEntity> data;
        public EnhancedScrollerCellView skillCellViewPrefab;
        public EnhancedScroller scroller;
		
		void Start() {
            // Registers this object so the scroller asks it for the row count, row sizes and cell
            // views.
            scroller.Delegate = this;
        }
		
		public void Init() {
			// LoadItems must run before UpdateItemList, because the reload calls GetNumberOfCells,
			// which reads data.
			LoadItems();
			ResetMultiplier();
			HidePlayerNewItemIcon();
			UpdateItemList();
			UpdateHUD();
			
			SetShopButtonCanvasGroup();
			
			if (ScreenHelperManager.Instance != null) {
				tutorialViewed = ScreenHelperManager.Instance.PlayerTutorialViewed();
			} else {
				tutorialViewed = true;
			}
			// Closing the panel also removes this shop from PopupManager, so Init needs
			// PopupManager.Instance to exist.
			HideShop();
			
			if (totalDamageLabelText != null){
				totalDamageLabelText.text = LanguajeManager.Instance.GetText("commons.base.damage.full");
			}
		}
		
		private void ResetMultiplier() {
			multiplierIndex = 0;
			// Restores the first multiplier for display; the player's own level multiplier is only
			// set in OnMultiplierClick.
			multiplier = multipliers[0];
		}
		
		void Update() {
			UpdateHUD();
			// The returned value is ignored; the call runs for its effect on
			// hasLockedContentReadyToBuy, which is read through HasLockedContent.
			CheckForNewSkillToLearn();			
		}
		
		private void UpdateHUD() {
			if (totalDamageText != null) {
				totalDamageText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.GetCurrentDamage(), true);
			}
			
			if (totalCoinsText != null) {
				totalCoinsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Coins, true);
			}
			
			if (multiplierText != null){
				multiplierText.text = string.Format("x{0}", multiplier);
			}
			
			// Redraws the visible cells every frame so costs and button states follow coin and
			// level changes without a full reload.
			RefreshViewedCells();
		}
		
		
		public override void LoadItems() {
			// Rebuilt from scratch on every call, so repeated loads never duplicate rows.
			data = new SmallList<GameEntity>();
			if (playerSkillManager != null) {
				data.Add(playerSkillManager.Player);
				
				foreach(PlayerSkill aSkill in playerSkillManager.GetPlayerSkills()) {
					data.Add((PlayerSkill)aSkill);
				} 
			}
		}
		
		public override void UpdateItemList() {
			scroller.ReloadData();
		}
		
		private void RefreshViewedCells() {
			if (scroller != null) {
				scroller.RefreshActiveCellViews();
			}
		}
		
		private bool CheckForNewSkillToLearn() {
			bool showPlayerNewItemIcon = false;
			if (playerSkillManager != null) {
				foreach(PlayerSkill playerSkill in playerSkillManager.GetPlayerSkills()) {
					// A skill counts as ready when it is still locked, the player has reached its
					// unlock level, and its next cost is positive and affordable. For example,
					// unlock level 5 and cost 100, with the player at level 6 holding 150 coins,
					// gives true.
					if(!playerSkill.IsSkillUnlocked() 
						&& playerSkill.SkillUnlockedLevel <= Player.instance.Level 
						&& playerSkill.SkillNextLevelCost > 0 && playerSkill.SkillNextLevelCost <= Player.instance.Coins ) { 
						showPlayerNewItemIcon = true;
					}
				}
			}
			// Overwritten on every check, so the flag drops back to false as soon as no skill
			// qualifies.
			hasLockedContentReadyToBuy = showPlayerNewItemIcon;
			return showPlayerNewItemIcon;
		}
		
		public override void ShowShop() {
			UpdateHUD();
			shopPanel.SetActive(true);
			
			// The tutorial is shown at most once in this component's lifetime, because the flag is
			// set right after it.
			if (!tutorialViewed) {
				ScreenHelperManager.Instance.ShowPlayerShop();
				tutorialViewed = true;
			}
			// Registering as a popup lets PopupManager close this shop later through OnHidePopup.
			PopupManager.Instance.AddPopup(this);
			MoveCameraDown();
		}
		
		public override void HideShop() {
			shopPanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);
		}
		
		public override void RestartShop() {
			if (scroller != null) {
				scroller.ReloadData();
			}
			ResetMultiplier();
			HideShop();
		}
		
		public void UpgradePlayer(int levels){
			// Only 1, 10 and 100 level the player up; any other value skips the level-up, yet the
			// listeners below are still given that value.
			switch (levels) {
				case 1:
					Player.instance.LevelUp();
					break;
				case 10:
					Player.instance.LevelUp(10);
					break;
				case 100:
					Player.instance.LevelUp(100);
					break;
			}
			// Listeners are notified in list order after the level change; a null list means no
			// one is notified.
			if (gameManagerListeners != null) {
				int size = gameManagerListeners.Count;
				for (int i = 0; i < size; i++) {
					gameManagerListeners[i].OnPlayerLevelUp(levels);
				}
			}
		}
		
		public void OnMultiplierClick() {
			multiplierIndex++;
			// Cycles through the base class's multipliers. With {1, 10, 100}, index 2 wraps to 0,
			// so the sequence is x1, x10, x100, x1.
			multiplierIndex %= multipliers.Length;
			multiplier = multipliers[multiplierIndex];
			Player.instance.SetLevelMultiplier(multiplier);			
		}
		
		public void OnPlayerSkillActionButtonClick(int itemID) {
			if (playerSkillManager != null) {
				playerSkillManager.BuyOrUpgradePlayerSkill(itemID);
			} 
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayLevelUpSFX();
			}
		}
		
		public void OnPlayerSkillInfoButtonClick(int itemID) {
			if (playerSkillManager != null) {
				playerSkillManager.ShowSkillDescription(itemID);
			}
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayButtonSFX();
			}
		}
		
		
		public void OnPlayerActionButtonClick(int itemID) {
			UpgradePlayer(1);
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayLevelUpSFX();
			}
		} 
		
		public void OnPlayerInfoButtonClick(int itemID) {
			if (playerSkillManager != null) {
				playerSkillManager.ShowPlayerFullInfoPanel();
			}
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayButtonSFX();
			}
		}
		
		public void OnPlayerTenTimesButtonClicked(int itemID) {
			UpgradePlayer(10);
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayLevelUpSFX();
			}
		}
		
		public void OnPlayerHundredTimesButtonClicked(int itemID) {
			UpgradePlayer(100);
			if (SoundManager.instance != null) {
				SoundManager.instance.PlayLevelUpSFX();
			}
		}		
		
		// Properties
		public List<IGameManager> GameManagerListeners {
			get { return gameManagerListeners; }
			set { gameManagerListeners = value; }
		}
		
		public void ShowPlayerNewItemIcon() {
		}
		
		public void HidePlayerNewItemIcon() {
		}
		
		#region IEnhancedScrollerDelegate implementation
		public int GetNumberOfCells (EnhancedScroller scroller)
        {
            if (data != null) {
				return data.Count;
			}
			return 0;
        }
 
        public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
        {
			// cellViewSize defaults to 0 in ScrolledShop, so every row falls back to 75 unless a
			// positive size is set in the Inspector.
			if (cellViewSize <= 0) {
				return 75f;
			}
            return cellViewSize;
        }
 
        public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The scroller hands back recycled cell views, so each branch below sets the callbacks
            // it does not use to null. This keeps a cell that used to be a skill row from firing
            // player handlers, and the reverse.
            PlayerSkillInfoPanel cellView = scroller.GetCellView(skillCellViewPrefab) as PlayerSkillInfoPanel;

			if (data[dataIndex] is PlayerSkill) {
                cellView.name = "Cell " + dataIndex.ToString();
				cellView.playerSkillActionButtonClicked = OnPlayerSkillActionButtonClick;
				cellView.playerSkillInfoButtonClicked = OnPlayerSkillInfoButtonClick;
				cellView.playerActionButtonClicked = null;
				cellView.playerInfoButtonClicked = null;
				cellView.tenTimesButtonClicked = null;
				cellView.hundredTimesButtonClicked = null;
                cellView.SetData((PlayerSkill)data[dataIndex]);
				cellView.UpdateInfoPanel((PlayerSkill)data[dataIndex]);
			} else if (data[dataIndex] is Player) {
				cellView.name = "Cell " + dataIndex.ToString();
				cellView.playerSkillActionButtonClicked = null;
				cellView.playerSkillInfoButtonClicked = null;
				cellView.playerActionButtonClicked = OnPlayerActionButtonClick;
				cellView.playerInfoButtonClicked = OnPlayerInfoButtonClick;
				cellView.tenTimesButtonClicked = OnPlayerTenTimesButtonClicked;
				cellView.hundredTimesButtonClicked = OnPlayerHundredTimesButtonClicked;
				cellView.SetData((Player)data[dataIndex]);
				cellView.UpdateInfoPanel((Player)data[dataIndex]);
			}			

			return cellView;
        }
		#endregion		
		
		public PlayerSkillManager PlayerSkillManager {
			get { return playerSkillManager; }
			set { playerSkillManager = value; }
		}
	} 
}
