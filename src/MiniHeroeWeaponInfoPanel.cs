/*
 * Displays one mini-hero weapon slot: its level text, its sprite at full or 25% opacity depending
 * on unlock state, and a "new" icon while the weapon has not been viewed. Assigning Data stores
 * the weapon and redraws at once. The parameterless UpdateInfoPanel redraws from that stored
 * weapon, which is how a scroller row refreshes the slot. Clicks pass the weapon id out through
 * delegate fields that the owning row assigns, and each click that reaches its handler also clears
 * the new icon. A null weapon blanks the level text and disables the image.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;
using com.garlator.model.miniheroe;
using com.garlator.ui.miniheroes;

namespace com.garlator
{
	public class MiniHeroeWeaponInfoPanel : MonoBehaviour
	{
		public Text weaponNameText;
		public Text weaponLevelText;
		public Image weaponImage;
		public GameObject attibutesPanel;
		public Button weaponActionButton;
		private int weaponId;
		private double upgradeCost;
		private bool isUnlocked;
		/// <summary>
		/// Full opacity is used for unlocked weapons; the 25%-alpha colour below greys out locked
		/// weapons and empty slots.
		/// </summary>
		private Color skillNormalColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		private Color skillTrasnparentColor = new Color(1.0f, 1.0f, 1.0f, 0.25f);
		public Image newIcon;
		private MiniHeroeWeapon data;
		public OnMiniHeroeWeaponActionButtonClicked actionButtonClicked;
		public OnMiniHeroeWeaponInfoButtonClicked infoButtonClicked;
	
		// Use this for initialization
		void Start()
		{
			HideNewIcon();
		}
	
		void OnEnable()
		{
			
		}
	
		// Update is called once per frame
		void Update()
		{
			
		}

		public void UpdateInfoPanel(MiniHeroeWeapon weaponScript)
		{
			if (weaponScript != null)
			{
				if (weaponScript.IsUnlocked())
				{
					// The localized level prefix is followed directly by the level with no
					// separator, while the locked branch inserts a space before a fixed 0.
					weaponLevelText.text = string.Format("{0}{1}",LanguajeManager.Instance.GetText("commons.level.short") ,weaponScript.Level);
				}
				else
				{	
					weaponLevelText.text = string.Format("{0} 0", LanguajeManager.Instance.GetText("commons.level.short"));
				}
				
				// SetWeaponSprite re-enables the image, which the null-data branch disables, so a
				// slot that was empty becomes visible again once it gets a weapon.
				SetWeaponSprite(weaponScript.weaponSprite);
				
				if (weaponScript.IsUnlocked())
				{
					weaponImage.color = skillNormalColor;
				}
				else
				{
					weaponImage.color = skillTrasnparentColor;
				}
				
				if ( ! weaponScript.WeaponViewed)
				{
					ShowNewIcon();
				}
				else
				{
					HideNewIcon();
				}
			}
			else
			{
				weaponLevelText.text = string.Empty;
				weaponImage.color = skillTrasnparentColor;
				// The image stays disabled until a later non-null weapon goes through
				// SetWeaponSprite.
				weaponImage.enabled = false;
				HideNewIcon();
			}
		}

		public void UpdateInfoPanel()
		{
			UpdateInfoPanel(data);
		}

		public int WeaponId
		{
			get{return this.weaponId;}
			set{this.weaponId = value;}
		}

		public bool IsUnlocked
		{
			get{return this.isUnlocked;}
			set{this.isUnlocked = value;}
		}
		
		public void SetWeaponSprite(Sprite miniHeroeSprite)
		{
			// The image is enabled even when no sprite is given, so it keeps showing whatever
			// sprite it had before.
			weaponImage.enabled = true;
			if (miniHeroeSprite == null)
			{
				return;
			}	
			
			if (weaponImage != null)
			{
				weaponImage.sprite = miniHeroeSprite;
			}
		}

		public MiniHeroeWeapon Data
		{
			get{return this.data;}
			set
			{
				// Setting null takes the empty-slot branch of UpdateInfoPanel and clears the slot.
				this.data = value;
				UpdateInfoPanel(this.data);
			}
		}

		public void OnActionButtonClick()
		{
			if (data != null && actionButtonClicked != null)
			{
				// Unlike the info click, this path plays no sound, and the new icon is hidden even
				// when the slot is empty.
				actionButtonClicked(data.weaponId);
			}
			HideNewIcon();
		}

		public void OnInfoButtonClick()
		{
			// An empty slot ignores the info click entirely: no callback, no sound, and the new
			// icon is left as it is.
			if (data == null)
			{
				return;
			}

			if (infoButtonClicked != null)
			{
				infoButtonClicked(data.weaponId);
			}

			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlayButtonSFX();
			}

			HideNewIcon();
		}

		public void ShowNewIcon()
		{
			if (newIcon != null)
			{
				newIcon.enabled = true;
			}
		}

		public void HideNewIcon()
		{
			if (newIcon != null)
			{
				newIcon.enabled = false;
			}
		}
	}
}
