/*
 * Shows a popup with a mini-hero weapon's localized name, level, damage bonus and sprite next to
 * the hero's image and name. ShowInfoPanel fills the panel through UpdatePanel, activates it,
 * registers it with PopupManager and shows the background. HideInfoPanel reverses these steps, and
 * OnHidePopup routes the IPopup close request to it. Both do nothing at all when infoPanel is
 * unassigned.
 */
using UnityEngine;
using com.garlator.ui;
using com.garlator.model.shop;
using com.garlator.model.miniheroe;
using com.garlator.util.languaje;
using UnityEngine.UI;
using com.garlator;

namespace com.garlator.model.shop
{
    public class WeaponFullInfoPanel : MonoBehaviour, IPopup
    {

        public GameObject infoPanel;
        public Button background;

        public Text weaponName;
        public Text weaponLevel;
        public Text weaponDps;
        public Text heroeName;

        public Image heroeImage;
        public Image weaponImage;

        private int weaponSelectedId;

        // Use this for initialization
        void Start()
        {

        }

        public void Init()
        {
        }



        

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Either argument may be null, and that part of the panel is then left unchanged.
        /// </summary>
        public void UpdatePanel(MiniHeroeWeapon weapon, MiniHeroe miniHeroe)
        {
            if (weapon != null)
            {
                weaponName.text = LanguajeManager.Instance.GetMiniHeroeWeaponText(weapon.WeaponName);
                // Locked weapons show level "0" instead of their stored Level.
                if (weapon.IsUnlocked())
                {
                    weaponLevel.text = weapon.Level.ToString();
                }
                else
                {
                    weaponLevel.text = "0";
                }
                
                // The damage is turned into a percentage before formatting, so 0.35 is passed to
                // CurrencyHelper as 35 and displayed as "+", the converted value and "%".
                weaponDps.text = string.Format("+{0}%", CurrencyHelper.instance.ConvertCurrency(weapon.GetDamage()*100, true));

                if(weaponImage != null)
                {
                    weaponImage.sprite = weapon.weaponSprite;
                }
            }
            if(miniHeroe != null)
            {
                if (heroeImage != null)
                {
                    heroeImage.sprite = miniHeroe.heroeSprite;
                }
                if(heroeName != null)
                {
                    heroeName.text =LanguajeManager.Instance.GetMiniHeroeText(miniHeroe.MiniHeroeName);
                }
            }

            
        }

        public void OnHidePopup()
        {
            HideInfoPanel();
        }

        public void ShowInfoPanel(MiniHeroeWeapon weapon, MiniHeroe miniHeroe)
        {
            // The panel is only filled, registered and shown when infoPanel is assigned, so an
            // unassigned panel never reaches PopupManager.
            if(infoPanel != null)
            {
                UpdatePanel(weapon, miniHeroe);
                infoPanel.SetActive(true);
                PopupManager.Instance.AddPopup(this);
                ShowBackground();
            }
        }

        public void HideInfoPanel()
        {
            if(infoPanel != null)
            {
                // Deactivating, unregistering and hiding the background mirror ShowInfoPanel's
                // steps.
                infoPanel.SetActive(false);
                PopupManager.Instance.RemovePopup(this);
                HideBackground();
            }
        }

        private void ShowBackground()
        {
            if(background != null)
            {
                background.gameObject.SetActive(true);
            }
        }

        private void HideBackground()
        {
            if (background != null)
            {
                background.gameObject.SetActive(false);
            }
        }
    }
}
