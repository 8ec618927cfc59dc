/*
 * Shows a full-info popup for one mini-hero: its name, level, damage, biography, status icons, an
 * item list, a scrolling skill list, its weapon bonus and its progress toward the next skill
 * unlock level. UpdatePanel is the entry point. It stores the selected hero and its id, rebuilds
 * the item list, and starts a coroutine that hands the hero's skills to the EnhancedScroller. As
 * the scroller's delegate, this class then supplies the cell count and cell views. Clicks on items
 * and skill cells come back through the interface callbacks, which act on the stored selection and
 * then refresh the damage text, the icons and the item list. Every frame, the coin texts and
 * visible cells are refreshed. Closing the panel notifies each registered IFullInfoPanel listener
 * and clears the scroller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.ui.miniheroes;
using com.garlator.model.miniheroe;
using com.garlator.model.item.miniheroe;
using EnhancedUI.EnhancedScroller;
using com.garlator.model.weapon.miniheroe;
using com.garlator.util.languaje;
using com.garlator.model.ui.shop;
using com.garlator.model.skill.miniheroe;
using com.garlator.ui;
using com.garlator.model.player;
using com.garlator.clicker.tutorial;

namespace com.garlator.model.shop{
public class MiniHeroeFullInfoPanel : MonoBehaviour, IEnhancedScrollerDelegate, IMiniHeroeItemButton, IMiniHeroeSkillButton, IPopup{

	const string MAX = "MAX";

	public GameObject infoPanel;
	public Text miniHeroeName;
	public Text miniHeroeLevel;
	public Text miniHeroeDps;
	public Text biography;
	public GameObject miniheroeItemListPrefab;
	public Transform miniheroeItemListContainer;
	List<MiniHeroeItemButton> miniheroesItemList;
	public Image miniheroeImage;
	public Image deadIcon;
	public Image shieldIcon;
	public Image itemIcon;
	public Image evolvedIcon;

	//Weapon bonification
	public Image heroeWeaponImage;
	public Text weaponBonificationLabel;
	public Text weaponBonificationValue;

	//Currencies in HUD
	public Text playerCoinText;
	public Text playerPlatinumCoinText;

	//Equipment info panel
	public Image equipmentInfoPanelBackground;
	public Color equipmentInfoEnabledColor;
	public Color equipmentInfoDisabledColor;
	public GameObject miniheroeEquipmentDataPanel;
	public Text noItemEquippedText;
	public Text miniheroeItemDescription;
	public Text miniheroeItemAttributes;

	//Equipment buttons
	public GameObject itemButtonPanel;
	public Button equipItemButton;
	public Text equipItemButtonText;
	public Image equipItemButtonCurrencyImage;
	public Button upgradeItemButton;
	public Text upgradeItemButtonText;
	public Text upgradeItemNextLevelCostText;
	public Text upgradeItemNextLevelFactorText;

	private MiniHeroe miniheroeSelected;
	private int miniheroeSelectedId;
	/// <summary>
	/// Holds the item id written by each item callback just before the equip or upgrade handler
	/// reads it.
	/// </summary>
	private int miniheroeItemSelected;

	/// <summary>
	/// Loaded from ScreenHelperManager in Init and set to true locally once ShowInfoPanel has shown
	/// the tutorial.
	/// </summary>
	bool miniHeroesTutorialWiewed;


	private List<IFullInfoPanel> panelListeners;

	/// <summary>
	/// Data source for the scroller; until the first delayed InitSkillList runs it is null, and
	/// GetNumberOfCells then returns 0.
	/// </summary>
	private List<MiniHeroeSkill> skills;
	public EnhancedScrollerCellView cellViewPrefab;
	public EnhancedScroller scroller;
	public float cellViewSize;
	public MiniHeroeItemList itemList;

	//Panel info for the next skill
	public Image nextSkillProgressBar;
	public Text nextSkillLabel;
	public Text nextSkillLevel;


	// Use this for initialization
	void Start () {
		// Once Delegate is set, the scroller asks this class for its cell count, cell sizes and
		// cell views.
		scroller.Delegate = this;


	}

	public void Init(){

		miniHeroesTutorialWiewed = ScreenHelperManager.Instance.MiniHeroesFullInfoPanelTutorialViewed();

	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame this component is active, with no check on whether infoPanel is
		// visible.
		UpdateCurrencieS();
		RefreshViewedCells();
	
	}

	void RefreshViewedCells()
	{
		scroller.RefreshActiveCellViews();
	}

	public void UpdatePanel(MiniHeroe miniHeroeScript){

		// With a null hero all the texts keep their old values; UpdateBonificationPanel is still
		// called and does its own null check.
		if(miniHeroeScript != null){
			miniheroeSelectedId = miniHeroeScript.MiniHeroeId;
			InitItemList(miniHeroeScript);
			miniHeroeName.text = LanguajeManager.Instance.GetMiniHeroeText(miniHeroeScript.MiniHeroeName);
			miniHeroeLevel.text = miniHeroeScript.Level.ToString();
			miniHeroeDps.text = CurrencyHelper.instance.ConvertCurrency(miniHeroeScript.GetDamageForShop(), true);
			biography.text = LanguajeManager.Instance.GetMiniHeroeText(miniHeroeScript.MiniHeroeDescription);
			ShowDeadIcon(miniHeroeScript.IsDead());
			// ShowShieldIcon hides the icon when given true, so the icon appears when the hero
			// cannot take damage or when an item shield is active.
			ShowShieldIcon(miniHeroeScript.CanTakeDamage && !miniHeroeScript.ItemShieldActive);
			ShowItemIcon(miniHeroeScript.IsWearingAnyItem());
			ShowEvolvedIcon(miniHeroeScript.IsEvolved());

			if(miniheroeImage != null){
				miniheroeImage.sprite = miniHeroeScript.heroeSprite;
			}
			miniheroeSelected = miniHeroeScript;
			// Skills reach the scroller 0.25 seconds after the other texts are set, and each
			// UpdatePanel call starts its own coroutine.
			StartCoroutine(WaitAndShowSkills(miniHeroeScript));

			// These two levels are the bounds of the progress bar. For a non-evolved hero between
			// LEVEL_25 and LEVEL_50, the fill is (Level − LEVEL_25) / (LEVEL_50 − LEVEL_25). If
			// those constants are 25 and 50, level 30 gives 5 / 25 = 0.2, and a level exactly at
			// LEVEL_25 gives 0.
			int nextSkillUnlockLevel = GetNextSkillUnlockLevel(miniHeroeScript);
			int currentSkillUnlockLevel = GetSkillUnlockLevel(miniHeroeScript);

			if(!miniHeroeScript.HasAllSkillsActive())
			{
				
				if(nextSkillProgressBar != null)
				{
					// Both operands are cast to float so the ratio is not truncated to 0 by
					// integer division.
					nextSkillProgressBar.fillAmount = (float)(miniHeroeScript.Level - currentSkillUnlockLevel) / (float)(nextSkillUnlockLevel - currentSkillUnlockLevel);
				}

				// At max level, an unevolved hero is prompted to evolve and an evolved one is told
				// its skills are unlocked; every other case shows the next unlock level.
				if(!miniHeroeScript.IsEvolved() && miniHeroeScript.IsAtMaxLevel())
				{
					//The miniheroe has the maximum level
					//Can evolve
					nextSkillLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.ready.evolve");
					nextSkillLevel.text = string.Empty;

				}
				else if(miniHeroeScript.IsEvolved() && miniHeroeScript.IsAtMaxLevel())
				{
					//Max level reached an evolved
					nextSkillLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.skills.unlocked");
					nextSkillLevel.text = string.Empty;

				}
				else
				{
					//Normal behaviour
					nextSkillLabel.text= LanguajeManager.Instance.GetText("miniheroe.panel.full.next.skill.title");
					nextSkillLevel.text = nextSkillUnlockLevel.ToString();
				}


			}
			else
			{
				//No more skills to learn

				if(nextSkillProgressBar != null)
				{
					nextSkillProgressBar.fillAmount = 1f;
				}
				nextSkillLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.skills.learned");
				nextSkillLevel.text =string.Empty;

			}

		}

		// Called even for a null hero; the method returns without changes in that case.
		UpdateBonificationPanel(miniHeroeScript);
	}
	//This is not elegant at all...but it solves the crash at start with the skill scroll...
	IEnumerator WaitAndShowSkills(MiniHeroe miniHeroe)
	{
		yield return new WaitForSeconds(0.25f);
		InitSkillList(miniHeroe);
	}

	private void UpdateMiniHeroeDPS(){
		if(miniheroeSelected != null){
			// This reads GetDamage, while UpdatePanel reads GetDamageForShop, so after an item or
			// skill action the damage text comes from a different getter.
			miniHeroeDps.text = CurrencyHelper.instance.ConvertCurrency(miniheroeSelected.GetDamage(), true);
		}
	}

	private void ShowDeadIcon(bool isDead){
		if(deadIcon != null){
			if(isDead){
				deadIcon.gameObject.SetActive(true);
			}else{
				deadIcon.gameObject.SetActive(false);

			}
		}
	}

	/// <summary>
	/// The flag works the opposite way from the other Show helpers: true hides the shield icon.
	/// </summary>
	private void ShowShieldIcon(bool canTakeDamage){
		if(shieldIcon != null){
			if(canTakeDamage){
				shieldIcon.gameObject.SetActive(false);
			}else{
				shieldIcon.gameObject.SetActive(true);
			}
		}
	}

	private void ShowItemIcon(bool isWearingAnyItem){
		if(itemIcon != null){
			if(isWearingAnyItem){
				itemIcon.gameObject.SetActive(true);
			}else{
				itemIcon.gameObject.SetActive(false);
			}
		}
	}

	private void HideItemIcon(){
		if(itemIcon != null){
			itemIcon.gameObject.SetActive(false);
		}
	}

	private void HideSHieldIcon(){
		if(shieldIcon != null){
			shieldIcon.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The evolved icon is toggled through Image.enabled, while the other icons toggle their
	/// GameObject.
	/// </summary>
	private void ShowEvolvedIcon(bool isEvolved){
		if(evolvedIcon != null){
			if(isEvolved){
				evolvedIcon.enabled = true;
			}
			else{
				evolvedIcon.enabled = false;
			}
		}
	}

	private void HideEvolvedIcon(){
		if(evolvedIcon != null){
			evolvedIcon.enabled = false;
		}
	}

	private void InitSkillList(MiniHeroe theMiniHeroe){
		skills = theMiniHeroe.Skills;
		scroller.ReloadData();
	}

	private void InitItemList(MiniHeroe miniheroeScript){
		if(itemList != null){
			// The listener is set before InitItemList so that the list's clicks call back into
			// this panel.
			itemList.listener = this;
			itemList.InitItemList(miniheroeScript);
		}

		UpdateCurrencieS();
	}

	void UpdateCurrencieS()
	{
		if(playerCoinText != null){
			playerCoinText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Coins, true);
		}
		if(playerPlatinumCoinText != null){
			playerPlatinumCoinText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.PlatinumCoins, true);
		}
	}

	private void UpdateBonificationPanel(MiniHeroe theMiniHeroe){
		if(theMiniHeroe != null){
			if(weaponBonificationLabel != null){
				weaponBonificationLabel.text = LanguajeManager.Instance.GetText("weapon.panel.full.bonification.2");
			}

			if(weaponBonificationValue != null){
				// CurrentDamage is shown as a percentage, so 0.15 is formatted from 15 and
				// prefixed with "+".
				weaponBonificationValue.text = string.Format("+{0}%", CurrencyHelper.instance.ConvertCurrency(theMiniHeroe.weapon.CurrentDamage * 100, false));
			}
		}

	}
		
	private void OnEquipItemButtonClicked(){
		MiniHeroeItem item = null;
		bool success = false;
		// The returned item drives the icon updates; a null result leaves the damage text and
		// icons unchanged.
		item = MiniHeroeItemLoader.Instance.BuyEquipRemove(miniheroeSelectedId, miniheroeItemSelected, out success); 

		if(item != null){
				UpdateMiniHeroeDPS();

				if(item.IsEquipped){
					// An equipped shield item shows the shield icon by passing false; any other
					// equipped item recomputes the icon from the hero's state.
					if(item.IsShieldItem()){
						ShowShieldIcon(false);
					}else{
						if(miniheroeSelected != null){
							ShowShieldIcon(miniheroeSelected.CanTakeDamage && !miniheroeSelected.ItemShieldActive);
						}
					}

					ShowItemIcon(true);
				}else{
					if(miniheroeSelected != null){
						ShowShieldIcon(miniheroeSelected.CanTakeDamage && !miniheroeSelected.ItemShieldActive);
					}
					// After removal, the item icon is hidden only when the hero is wearing no
					// other item.
					if(!miniheroeSelected.IsWearingAnyItem()){
						HideItemIcon();
					}
				}

		}
	}

	private void OnUpgradeItemButtonClicked(){
		if(miniheroeSelected != null){
			MiniHeroeItem item = null;
			item = miniheroeSelected.FindItemById(miniheroeItemSelected);
			if(item != null && item.IsUnlocked && !item.IsAtMaxLevel()){
				// Coins are checked before anything is removed. After LevelUp, an equipped damage
				// item is passed to EquipItem again, and then the damage text is refreshed. When
				// coins are short, only an alert is shown.
				if(Player.instance != null && Player.instance.PlatinumCoins >= item.ItemNextLevelCost()){
					Player.instance.RemovePlatinumCoins(item.ItemNextLevelCost());
					item.LevelUp();
					if(item.IsEquipped && item.IsDamageItem()){
						miniheroeSelected.EquipItem(item);
					}

					UpdateMiniHeroeDPS();
				}else{
					MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.no.platinum.coins"));
				}
			}
		}
	}

	/*
	* Method used when an in-game item is clicked
	*/
	public void OnMiniHeroeItemClicked(int miniheroeId, int itemId){
		// All three item callbacks follow the same order: store the id, run the action, then
		// refresh the list so it reflects the new item state.
		this.miniheroeItemSelected = itemId;
		this.OnEquipItemButtonClicked();
		RefreshItemList();
	}

	/*
	* Method used when the Buy pseudo-item button of the list is clicked
	*/
	public void OnMiniHeroeBuyItemButtonClicked(int itemId, double itemValue){
		miniheroeItemSelected = itemId;
		OnEquipItemButtonClicked();
		RefreshItemList();
	}

	/// <summary>
	/// upgradeCost is not read; the cost comes from item.ItemNextLevelCost inside
	/// OnUpgradeItemButtonClicked.
	/// </summary>
	public void OnMiniHeroeUpgradeItemButtonClicked(int itemId, double upgradeCost){
		miniheroeItemSelected = itemId;
		OnUpgradeItemButtonClicked();
		RefreshItemList();
	}

	void RefreshItemList(){
		if(itemList != null){
			itemList.RefreshList();
		}
	}

	/// <summary>
	/// skillValue is not read; skill cells pick up the change through the per-frame
	/// RefreshActiveCellViews.
	/// </summary>
	public void OnMiniHeroeSkillButtonClicked(int skillId, double skillValue){
		if(miniheroeSelected != null){
			miniheroeSelected.BuySkill(skillId);
			UpdateMiniHeroeDPS();

		}
	}

	public bool TutorialViewed{
		get{
			return miniHeroesTutorialWiewed;
		}

		set{
			miniHeroesTutorialWiewed = value;
		}
	}

	public void ShowInfoPanel(MiniHeroe miniHeroe){
		if(infoPanel != null){
			infoPanel.SetActive(true);
			PopupManager.Instance.AddPopup(this);
			// The tutorial runs only while the flag is false, and the flag is set right after, so
			// it shows once until Init reloads the flag.
			if(!miniHeroesTutorialWiewed){
				ScreenHelperManager.Instance.ShowMiniHeroeFullInfoPanel();
				miniHeroesTutorialWiewed = true;
			}
			// Content is filled only after the panel is activated and registered with
			// PopupManager.
			UpdatePanel(miniHeroe);

		}
	}
	public void HideInfoPanel(){
		if(infoPanel != null){
			infoPanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);

			// Each listener is told about the close, and the scroller is cleared so the next
			// opening starts empty until skills are loaded again.
			if(panelListeners != null){
				foreach(IFullInfoPanel panel in panelListeners){
					panel.OnInfoPanelClosed();
				}
			}

			if(scroller != null){
				scroller.ClearAll();

			}
		}
	}

	public void AddPanelListener(IFullInfoPanel panelListener){
		// Null listeners are ignored, but duplicates are not checked, so a listener added twice is
		// notified twice.
		if(panelListener == null){
			return;
		}
		if(panelListeners == null){
			panelListeners = new List<IFullInfoPanel>();
		}
		panelListeners.Add(panelListener);
	}


//ENHANCED SCROLLER
	public int GetNumberOfCells(EnhancedScroller scroller)
	{		
		if(skills != null)
		{
			return skills.Count;
		}else{
			return 0;
		}
	}
		
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// A size of zero or less falls back to 75.
		if(cellViewSize <= 0f){
			return 75f;
		}
		return cellViewSize;
	}
	
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// Cell views are recycled by the scroller, so the click callback, Data and texts are
		// reassigned every time a cell is handed out for a dataIndex.
		var cellView = scroller.GetCellView(cellViewPrefab) as MiniHeroeSkillHUD;
		
		cellView.name = "Cell " + dataIndex.ToString();
		
		cellView.miniHeroeSkillClicked = OnMiniHeroeSkillButtonClicked;
		cellView.Data = skills[dataIndex];
		cellView.UpdateInfoPanel(skills[dataIndex]);
		
		return cellView;
	}

	public void OnHidePopup(){
		HideInfoPanel();
	}

	/// <summary>
	/// Returns the first threshold above the hero's level on its track, using the LEVEL_10 to
	/// LEVEL_1000 track for unevolved heroes and LEVEL_1010 to LEVEL_2000 for evolved ones. A level
	/// exactly at LEVEL_1000 or LEVEL_2000 returns that level, and a level past the end of its
	/// track keeps the initial LEVEL_10 or LEVEL_1010.
	/// </summary>
	static int GetNextSkillUnlockLevel(MiniHeroe miniHeroeScript){
		int nextSkillLevelUnlock = 0;

		if(!miniHeroeScript.IsEvolved())
		{
			//Normal behaviour
			//Skills levels are: 10,25,50,100,200,400,800,1000
			nextSkillLevelUnlock = MiniHeroeSkillHelper.LEVEL_10;
			if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_10){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_10;
			}else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_25){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_25;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_50){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_50;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_100)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_100;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_200)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_200;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_400)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_400;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_800)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_800;
			}
			else if(miniHeroeScript.Level <= MiniHeroeSkillHelper.LEVEL_1000)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1000;
			}
		}
		else{
			//Skills levels are: 1010,1025,1050,1100,1200,1400,1800,2000
			nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1010;
			if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1010){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1010;
			}else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1025){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1025;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1050){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1050;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1100)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1100;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1200)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1200;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1400)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1400;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1800)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1800;
			}
			else if(miniHeroeScript.Level <= MiniHeroeSkillHelper.LEVEL_2000)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_2000;
			}
		}

		return nextSkillLevelUnlock;

	}

	/// <summary>
	/// Returns the last threshold at or below the hero's level, the lower bound for the progress
	/// bar. Unevolved heroes under LEVEL_10, or at or above LEVEL_1000, get 0. Evolved heroes under
	/// LEVEL_1010, or at or above LEVEL_2000, get LEVEL_1000.
	/// </summary>
	static int GetSkillUnlockLevel(MiniHeroe miniHeroeScript){
		int nextSkillLevelUnlock = 0;

		if(!miniHeroeScript.IsEvolved())
		{
			//Normal behaviour
			//Skills levels are: 10,25,50,100,200,400,800,1000
			nextSkillLevelUnlock = 0;
			if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_10){
				nextSkillLevelUnlock =  0;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_25){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_10;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_50){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_25;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_100)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_50;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_200)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_100;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_400)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_200;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_800)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_400;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1000)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_800;
			}
		}
		else{
			//Skills levels are: 1010,1025,1050,1100,1200,1400,1800,2000
			nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1000;
			if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1010){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1000;
			}else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1025){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1010;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1050){
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1025;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1100)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1050;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1200)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1100;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1400)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1200;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_1800)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1400;
			}
			else if(miniHeroeScript.Level < MiniHeroeSkillHelper.LEVEL_2000)
			{
				nextSkillLevelUnlock =  MiniHeroeSkillHelper.LEVEL_1800;
			}
		}

		return nextSkillLevelUnlock;

	}


}
}
