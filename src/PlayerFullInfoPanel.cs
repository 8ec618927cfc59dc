/*
 * Shows the full player panel: name, portrait, localized biography, damage and level, all read
 * from Player.instance. An input panel lets the player rename, using NameEntered. Calls about new
 * items are forwarded to an ItemHUD, which must be wired through ItemManagerScript before use.
 * When the IBank diamond callback arrives, the panel plays a sound and an add or remove currency
 * animation. The panel registers with PopupManager while shown, and Init should run first to hide
 * the input panel and read the tutorial flag.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator;
using com.garlator.clicker.tutorial;
using com.garlator.ui;
using com.garlator.model.bank;
using com.garlator.model.player;
using com.garlator.util.languaje;

namespace com.garlator
{
	public class PlayerFullInfoPanel : MonoBehaviour, IBank, IPopup
	{
        public GameObject infoPanel;

        public Text playerNameText;
		public Text playerDescriptionText;
		public Text playerLevelText;
		public Text playerCurrentDamageText;

		public GameObject inputNamePanel;
		public InputField inputNameField;
		private string nameEntered;

		public ItemHUD itemHUD;
		private ItemManager itemManagerScript;

		public Animator addCurrencyAnimator;
		public Animator removeCurrencyAnimator;

		/// <summary>
		/// Cached at Init from ScreenHelperManager; after that only the property changes it.
		/// </summary>
		private bool tutorialViewed;

		public Image playerImage;

		public void Init()
        {
			HideInputPanel ();
			tutorialViewed = ScreenHelperManager.Instance.PlayerFullInfoPanelTutorialViewed();
        }

		private void Update()
		{
		}

		public void UpdateInfoPanel()
		{
			playerNameText.text = Player.instance.PlayerName;
			if(playerImage != null)
			{
				playerImage.sprite = Player.instance.playerSprite;
			}
			// The biography value from Player is used as a language key, not as display text.
			playerDescriptionText.text = LanguajeManager.Instance.GetText(Player.instance.GetPlayerBiography());
			playerCurrentDamageText.text = string.Format("{0} {1}", LanguajeManager.Instance.GetText("commons.base.damage.full"),CurrencyHelper.instance.ConvertCurrency(Player.instance.GetCurrentDamage(), true));
			playerLevelText.text = string.Format("{0} {1}", LanguajeManager.Instance.GetText("commons.level.full"), Player.instance.Level);
		}

		public void ShowInputPanel()
		{
			if(inputNamePanel != null)
			{
				// The input field is prefilled with the name currently displayed, and it must be
				// assigned whenever inputNamePanel is.
				inputNameField.text = playerNameText.text;
				inputNamePanel.gameObject.SetActive(true);
			}
		}

		public void HideInputPanel()
		{
			if (inputNamePanel != null)
			{
				inputNamePanel.gameObject.SetActive(false);
			}
		}

		public string NameEntered 
		{
			get
			{
				return nameEntered;
			}
			set
			{
				nameEntered = value;
			}
		}

		/// <summary>
		/// NameEntered must have been set first. An empty name keeps the input panel open and
		/// writes the localized error text into the field itself.
		/// </summary>
		public void ChangeName()
		{
			if(nameEntered.Length > 0)
			{
				Player.instance.PlayerName = nameEntered;
				playerNameText.text = nameEntered;
				HideInputPanel();
			}
			else
			{
				inputNameField.text = LanguajeManager.Instance.GetText("player.panel.full.changeName.input.error");
			}

		}

		/// <summary>
		/// Items are shown and hidden together with this component's GameObject.
		/// </summary>
		void OnEnable()
		{
			if(itemHUD != null)
			{
				itemHUD.ShowItems();
			}
		}

		void OnDisable()
		{
			if (itemHUD != null)
			{
				itemHUD.HideItems();
			}
		}

		public void ShowNewHeadItemIcons()
		{
			itemHUD.ShowNewHeadItemIcon();
		}

		/// <summary>
		/// Eye items map to the armor icon and neck items to the spirit icon on ItemHUD.
		/// </summary>
		public void ShowNewEyeItemIcons()
		{
			itemHUD.ShowNewArmorItemIcon();
		}

		public void ShowNewNeckItemIcons()
		{
			itemHUD.ShowNewSpiritItemIcon();
		}

		public void ShowNewPawItemIcons()
		{
			itemHUD.ShowNewPawItemIcon();
		}

		public void ShowNewAuraItemIcons()
		{
			itemHUD.ShowNewAuraItemIcon();
		}

		public void ShowAddDiamondsAnimation(double value)
		{
			if(itemHUD != null)
			{
				itemHUD.ShowCurrencyAnimation(value);
			}
		}

		/// <summary>
		/// This overwrites the damage line using the "commons.damage.full" key, while
		/// UpdateInfoPanel uses "commons.base.damage.full"; whichever method runs last decides the
		/// label.
		/// </summary>
		public void UpdateTapDamage(string tapDamage)
		{
			playerCurrentDamageText.text = string.Format("{0} {1}", LanguajeManager.Instance.GetText("commons.damage.full"),tapDamage);
		}

		public ItemManager ItemManagerScript
		{
			get
			{
				return itemManagerScript;
			}
			set
			{
				itemManagerScript = value;
				// The manager is assigned before Init, so ItemHUD initialises with it already in
				// place.
				itemHUD.ItemManagerScript = itemManagerScript;
				itemHUD.Init();
			}
		}

		public bool TutorialViewed 
		{
			get
			{
				return tutorialViewed;
			}
			set
			{
				tutorialViewed = value;
			}
		}

		public void OnDiamondBankItemPurchased(double diamondCount)
		{
			// The sound and animation play only while the panel is active in the hierarchy.
			if(gameObject.activeInHierarchy)
			{
				ShowJewelAnimation(diamondCount);
			}
		}

		public void OnDiamondBankItemNotExits()
		{
		}

		protected void ShowJewelAnimation(double value)
		{
			SoundManager.instance.PlayRewardPanelSFX();
			ShowCurrencyAnimation(value);
		}

		/// <summary>
		/// Both animators must be assigned, or nothing plays. A positive value, such as 50,
		/// triggers the add animation; 0 or a negative value, such as -10, triggers the remove
		/// animation.
		/// </summary>
		protected void ShowCurrencyAnimation(double value)
		{
			if(addCurrencyAnimator == null)
			{
				return;
			}

			if(removeCurrencyAnimator == null)
			{
				return;
			}

			if(value > 0)
			{
				addCurrencyAnimator.SetTrigger("Show");
			}
			else
			{
				removeCurrencyAnimator.SetTrigger("Show");
			}
		}

        public void ShowPanel()
        {
            if(infoPanel != null)
            {
                infoPanel.SetActive(true);
            }
            // Unlike the popups, this registers with PopupManager even when infoPanel is
            // unassigned.
            PopupManager.Instance.AddPopup(this);
        }

        public void HidePanel()
        {
            if (infoPanel != null)
            {
                infoPanel.SetActive(false);
            }
            PopupManager.Instance.RemovePopup(this);
        }

        /// <summary>
        /// The rename input is closed before the panel itself, so it does not reappear the next
        /// time the panel opens.
        /// </summary>
        public void OnHidePopup()
        {
            HideInputPanel();
            HidePanel();
        }
    }
}
