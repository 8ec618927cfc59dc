/*
 * Builds the popup for a dead mini-hero from the MiniHeroe passed to UpdateInfoPanel: its capped
 * damage, the unlocked global skills of the hero and of its weapon, its offline hours and a
 * discounted revive price. The price is picked at random once per UpdateInfoPanel call and stored,
 * so OnReviveButtonClick reports the same value the player saw. While the panel is active in the
 * hierarchy, the diamond count is re-read every frame. ShowPanel and HidePanel toggle the panel
 * and register it with PopupManager, and OnHidePopup closes it through HidePanel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.bank;
using com.garlator.model.miniheroe;
using com.garlator.model.player;
using com.garlator.ui;
using com.garlator.util.languaje;

// ##### BANK #####

namespace com.garlator
{
	public class MiniHeroeDeadDescriptionPanel : MonoBehaviour, IBank, IPopup {

		public GameObject thePanel;

		public Text infoText;

		public Text dpsLostText;

		public Text skillLostLabel;

		public Text skillListLooseText;

		public Text reviveTimeText;

		private TimeSpan offLineTimeSpan;

		public Button reviveMiniHeroeButton;

		public Text reviveButtonText;

		public Text reviveCostText;

		private int miniHeroeID;

		double reviveValue;

		private IDeadPanel deadPanelListener;

		//BANK
		public Button buyDiamondsButton;
		public Text currentDiamondsText;
		public Image miniheroeImage;
		/// <summary>
		/// Discount multipliers for the revive price; UpdateInfoPanel picks one at random on each
		/// call, giving 25%, 50% or 75% of the full cost.
		/// </summary>
		double[] offers = new double[] {0.25, 0.5, 0.75 };

		// Update is called once per frame
		void Update () {
			// The diamond count is polled rather than pushed, so purchases show up on the next
			// frame while the panel is visible.
			if(thePanel != null && thePanel.activeInHierarchy){
				UpdateDiamondCount();
			}

		}

		public void UpdateInfoPanel(MiniHeroe miniHeroeScript){
			// The stored id is what OnReviveButtonClick later hands to the listener.
			miniHeroeID = miniHeroeScript.MiniHeroeId;

			miniheroeImage.sprite = miniHeroeScript.heroeSprite;

			offLineTimeSpan = TimeSpan.FromSeconds(miniHeroeScript.OffLineTimeInternal);

			infoText.text = string.Format(LanguajeManager.Instance.GetText("miniheroe.panel.dead.title") ,

				LanguajeManager.Instance.GetMiniHeroeText(miniHeroeScript.MiniHeroeName));

            double maxDPS = 0;
            try
            {
                // The summed damage is capped at Calculator.MAX_DAMAGE, and any exception from the
                // damage getters also falls back to the cap, so the DPS text is always filled.
                if (miniHeroeScript.GetDamage() + miniHeroeScript.GetWeaponDamage() < Calculator.MAX_DAMAGE)
                {
                    maxDPS = miniHeroeScript.GetDamage() + miniHeroeScript.GetWeaponDamage();
                }
                else
                {
                    maxDPS = Calculator.MAX_DAMAGE;
                }
            }
            catch(Exception)
            {
                maxDPS = Calculator.MAX_DAMAGE;
            }

            dpsLostText.text = string.Format(LanguajeManager.Instance.GetText("commons.dps"), CurrencyHelper.instance.ConvertCurrency(maxDPS, true));

			string skillList = string.Empty;

			for(int i = 0; i < miniHeroeScript.Skills.Count; i++){
				if(miniHeroeScript.Skills[i].IsUnlocked && miniHeroeScript.Skills[i].IsGlobalSkill()){
					skillList += miniHeroeScript.Skills[i].SkillDescription + "\n";
				}
			}
			// An empty hero skill list is replaced by the localized no-skills text; the weapon
			// list below gets the same fallback on its own.
			if(skillList.Length == 0){
				skillList = LanguajeManager.Instance.GetText("miniheroe.panel.dead.no.skills");
			}

			string weaponSkillList = string.Empty;

			// Weapon skills are only read when a weapon is active; otherwise the weapon list stays
			// empty and takes the fallback.
			if(miniHeroeScript.HasWeaponActive()){
				for(int i = 0; i < miniHeroeScript.weapon.Skills.Count; i++){
					if(miniHeroeScript.weapon.Skills[i].IsUnlocked && miniHeroeScript.weapon.Skills[i].IsGlobalSkill()){
						weaponSkillList += miniHeroeScript.weapon.Skills[i].SkillDescription + "\n";
					}
				}
			}
			if(weaponSkillList.Length == 0){
				weaponSkillList = LanguajeManager.Instance.GetText("miniheroe.panel.dead.no.skills");
			}

			skillListLooseText.text = string.Format("{0}\n{1}\n{2}\n{3}",LanguajeManager.Instance.GetText("miniheroe.panel.dead.skills"),skillList,LanguajeManager.Instance.GetText("miniheroe.panel.dead.weapon.skills"),weaponSkillList);
			skillLostLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.dead.skillLoose.subdescription");

			// Offline seconds are rounded to whole hours, so 5400 seconds gives 1.5 and shows as
			// 2. The plural "s" is added only above 1 hour, so 0 and 1 stay singular.
			int hours = Mathf.RoundToInt((float)offLineTimeSpan.TotalHours);
			reviveTimeText.text = string.Format(LanguajeManager.Instance.GetText("miniheroe.panel.dead.revive.description"), hours,
				hours <= 1 ? string.Empty : "s");
									  

			// Random.Range with int arguments excludes the upper bound, so the index is 0 to 2.
			// For example, a cost of 1000 with 0.5 gives 500, and a cost of 3 with 0.25 gives
			// 0.75, which rounds to 1.
			reviveValue = Math.Round(miniHeroeScript.GetReviveCost() * offers[UnityEngine.Random.Range(0, offers.Length)])  ;

			reviveCostText.text = CurrencyHelper.instance.ConvertCurrency(reviveValue, false);

			UpdateDiamondCount();
		}

		private void UpdateDiamondCount(){
			currentDiamondsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.GetJewels(), false);
		}

		public void OnReviveButtonClick(){
			// Without a listener set through SetButtonClickListener, the click does nothing.
			if(deadPanelListener != null){
				deadPanelListener.OnReviveButtonClick(miniHeroeID, reviveValue);
			}
		}

		public void SetButtonClickListener(IDeadPanel theButtonClickListener){
			this.deadPanelListener = theButtonClickListener;
		}

		///////BANK
		public void OnDiamondBankItemPurchased (double diamondCount) 
		{
			// The sound and currency animation run only while this GameObject is active in the
			// hierarchy.
			if(this.gameObject.activeInHierarchy){
				SoundManager.instance.PlayRewardPanelSFX();
				ShowCurrencyAnimation(diamondCount);
			}
		}

		public void OnDiamondBankItemNotExits () 
		{
			
		}

		private void ShowCurrencyAnimation(double value){
		}

		public void ShowPanel(){
			// Show and hide both skip entirely when thePanel is null, so the PopupManager
			// registration stays paired with the panel's visibility.
			if(thePanel != null){
				thePanel.SetActive(true);
				PopupManager.Instance.AddPopup(this);
			}
		}

		public void HidePanel(){
			if(thePanel != null){
				thePanel.SetActive(false);
				PopupManager.Instance.RemovePopup(this);
			}
		}

		public void OnHidePopup(){
			HidePanel();
		}
	}

}
