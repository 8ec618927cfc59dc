/*
 * Runs the paged mini hero shop, with one info panel for each hero of the assigned
 * MiniHeroesManager, so that manager must be set through MiniHeroesManagerScript before Init. Init
 * builds the panels and pages, resets the price multiplier to x1 and pushes it to the manager.
 * Coins and damage totals are pushed in through properties, and every frame the HUD text and each
 * panel's button enablement are recomputed from them. Button clicks go to the manager, and hiring
 * a hero may unlock further pages.
 */
using System.Collections.Generic;
using com.garlator.clicker.tutorial;
using com.garlator.model.manager;
using com.garlator.model.miniheroe;
using com.garlator.model.player;
using com.garlator.util.analytics;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop
{
	public class MiniHeroesFixedShop : FixedShop, IShopButton {
		private MiniHeroesManager miniHeroesManagerScript;
		
		public List<MinHeroeInfoPanel> miniHeroesInfoPanelList;
		
		[SerializeField]
		private double miniHeroesTotalDamage;
		
		[SerializeField]
		private double miniHeroesAllDamage;
		
		[SerializeField]
		private double playerTotalCoins;

		public Text totalDamageLabel;

		public Text totalDamageText;

		public Text totalCoinsText;

		public Text multiplierButtonText;

		public Text allDamageLabel;

		public Text allDamageText;

		public Text unlockAllSkillsButtonText;

		private int multiplierIndex;

		private int multiplier;

		public Button unlockAllSkillsButton;

		private bool tutorialViewed;

		/// <summary>
		/// OnMultiplierClick steps through these values, and multiplierIndex always points into
		/// this array.
		/// </summary>
		int[] multipliers = { 1, 10, 100 };

		// Use this for initialization
		void Start () {
			
		}
		
		public void Init(double coins) {
			// The page size must be set before LoadItems and InitPaginator, which split the panels
			// into pages with it.
			itemsPerPage = FixedShop.ITEMS_PER_PAGE_DEFAULT;
			LoadItems();
			InitPaginator();
			// Coins are stored before UpdateItemList, which compares them with the panel costs.
			playerTotalCoins = coins;
			multiplierIndex = 0;
			multiplier = multipliers[0];
			if(miniHeroesManagerScript != null){
				// Prices are reset to x1 whenever the shop is initialized.
				miniHeroesManagerScript.UpdatePrices(multiplier);
			}
			UpdateItemList();
			UpdateHUD();
			HideNewPageIcon();
			SetShopButtonCanvasGroup();
			tutorialViewed = ScreenHelperManager.Instance.MiniHeroesShopTutorialViewed();
		}
		
		// Update is called once per frame
		void Update () {
			// Button states and the HUD are recomputed every frame from the stored coins and
			// damage.
			UpdateItemList();
			UpdateHUD();
		}

		void UpdateHUD()
		{
			if(totalDamageText != null) {
				totalDamageText.text = CurrencyHelper.instance.ConvertCurrency(miniHeroesTotalDamage, true);
			}
			if(allDamageText != null) {
				allDamageText.text = string.Format("+{0}%", CurrencyHelper.instance.ConvertCurrency(miniHeroesAllDamage * 100, true));
			}
			if(totalCoinsText != null) {
				totalCoinsText.text = CurrencyHelper.instance.ConvertCurrency(playerTotalCoins, true);
			}
			if(multiplierButtonText != null) {
				multiplierButtonText.text = string.Format("x{0}",multiplier);
			}
			UpdateScrollButtons();
			UpdateBuyAllSkillsButton();
		}

		void UpdateBuyAllSkillsButton()
		{
			if(unlockAllSkillsButton != null && unlockAllSkillsButton.isActiveAndEnabled) {
				// Checked only while the button is active, so a hidden button keeps its last
				// state.
				unlockAllSkillsButton.interactable = miniHeroesManagerScript.HasSkillsToUnlock();
			}
		}
		
		public void UpdateItem(int itemId, MiniHeroe miniHeroeScript)
		{
			// Binds the hero to the panel whose MiniHeroeId matches and returns; if no panel
			// matches, the list is refreshed instead.
			for(var i = 0; i < miniHeroesInfoPanelList.Count; i++) {
				if(miniHeroesInfoPanelList[i].MiniHeroeId == itemId) {
					miniHeroeScript.SetInfoPanelScript(miniHeroesInfoPanelList[i]);
					return;
				}
			}
			UpdateItemList();
		}
		
		public override void UpdateItemList() 
		{
			EnablePages ();
			for(int i = 0; i < miniHeroesInfoPanelList.Count;i++) {
				// A button is interactable only when the cost fits the coins; for example, a cost
				// of 50 with 40 coins disables it.
				if(miniHeroesInfoPanelList[i].UpgradeCost <= playerTotalCoins) {
					if(!miniHeroesInfoPanelList[i].miniHeroeActionButton.interactable) {
						miniHeroesInfoPanelList[i].miniHeroeActionButton.interactable = true;
					}
				} else {
					miniHeroesInfoPanelList[i].miniHeroeActionButton.interactable = false;
				}
			}
		}
		
		bool CheckForLockedItems()
		{
			bool blocked = false;
			// Scans pages 0 through pagesEnabled inclusive, mapping page i and slot j to index j +
			// i * itemsPerPage (page 1, slot 2 with 5 per page is index 7), and stops at the first
			// locked panel.
			for(int i = 0; i <= pagesEnabled && !blocked; i++) {
				for(int j = 0; j < itemsPerPage && !blocked; j++) {
					if(j + i * itemsPerPage < miniHeroesInfoPanelList.Count && !miniHeroesInfoPanelList[ j + i * itemsPerPage].IsUnlocked) {
						blocked = true;
					}
				}
			}
			// The result is also stored in the inherited flag, not only returned.
			hasLockedContentReadyToBuy = blocked;
			return blocked;
		}
		
		public override void LoadItems() 
		{
			miniHeroesInfoPanelList = new List<MinHeroeInfoPanel>();
			if(miniHeroesManagerScript != null) {
				GameObject theItem;
				for(int i = 0; i < miniHeroesManagerScript.miniHeroesScripts.Count; i++)
				{
					theItem = CreateItemShop ();
					items.Add (theItem);
					// Indexing items[i] right after Add assumes items started empty, so that panel
					// i matches miniHeroesScripts[i].
					items[i].GetComponent<MinHeroeInfoPanel>().SetItemClickListener(this);
					items[i].GetComponent<MinHeroeInfoPanel>().MiniHeroeId = miniHeroesManagerScript.miniHeroesScripts[i].MiniHeroeId;
					items[i].GetComponent<MinHeroeInfoPanel>().IsUnlocked = miniHeroesManagerScript.miniHeroesScripts[i].IsUnlocked();
					miniHeroesInfoPanelList.Add(items[i].GetComponent<MinHeroeInfoPanel>());
				}
			}
			LoadBankItemList();
			EnablePages();
			Paginate();
		}

		private void EnablePages()
		{
			if(miniHeroesManagerScript.LastMiniHeroeHiredId >= 0) {
				int lastPage = pagesEnabled;
				// Enables the page that holds the last hired hero; for example, id 12 with 5 items
				// per page enables page 2.
				SetPagesEnabled(Mathf.RoundToInt(miniHeroesManagerScript.LastMiniHeroeHiredId / FixedShop.ITEMS_PER_PAGE_DEFAULT));
				if(pagesEnabled > lastPage) {
					// The new page icon appears only when the enabled page count grows.
					ShowNewPageIcon();
				}
			} else {
				// With no hero hired, only the first page is enabled.
				SetPagesEnabled(0);
			}
		}
		
		GameObject CreateItemShop()
		{
			GameObject acc = (GameObject) GameObject.Instantiate(itemPrefab);
			acc.transform.SetParent(itemsContainer);
			// The scale is reset after reparenting so the panel appears at its prefab size under
			// the container.
			acc.transform.localScale = new Vector3(1, 1, 1);
			return acc;
		}
		
		public override void ShowShop() 
		{
			// Button states and the HUD are refreshed before the panel becomes visible.
			UpdateItemList();
			UpdateHUD();
			shopPanel.SetActive (true);
			// The tutorial is shown only on the first opening after Init has read the flag.
			if (!tutorialViewed)
			{
				ScreenHelperManager.Instance.ShowMiniHeroeShop();
				tutorialViewed = true;
			}
		}
		
		public override void HideShop()
		{
			shopPanel.SetActive (false);
		}

		public void OnMultiplierClick()
		{
			multiplierIndex++;
			// The wrap cycles x1, x10, x100 and back to x1.
			multiplierIndex %= multipliers.Length;
			multiplier = multipliers[multiplierIndex];
			if(miniHeroesManagerScript != null){
				miniHeroesManagerScript.UpdatePrices(multiplier);
			}
		}
		
		public void OnActionButtonClick(int itemId)
		{
			if(miniHeroesManagerScript != null)
			{
				miniHeroesManagerScript.HireOrImproveMiniHeroe(itemId);
				// Locked panels are checked again after a hire, since the hire may change which
				// pages are reachable.
				CheckForLockedItems();
			}
		}
		
		public void OnInfoButtonClick(int itemId)
		{
			if(miniHeroesManagerScript != null)
			{
				miniHeroesManagerScript.ShowMiniHeroeFullInformation(itemId);
			}
		}
		
		public void OnReviveButtonClick(int itemId)
		{
			if(miniHeroesManagerScript != null)
			{
				MiniHeroe miniHeroe = miniHeroesManagerScript.GetMiniHeroe(itemId);
				if(miniHeroe != null)
				{
					// Revival is paid in jewels, not coins; when the player has too few, the buy
					// diamonds popup opens instead.
					if(Player.instance.GetJewels() >= miniHeroe.GetReviveCost())
					{
						miniHeroesManagerScript.ReviveMiniHeroe(itemId, miniHeroe.GetReviveCost());
					}
					else
					{
						ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("bank.panel.not.enough.diamonds"));
					}
				}
			}
		}

		public void OnBuyAllSkillsButtonClick()
		{
			if(miniHeroesManagerScript != null)
			{
				miniHeroesManagerScript.ActivateAllSkills();
			}
		}

		#region MiniHeroesShop members
		
		public MiniHeroesManager MiniHeroesManagerScript {
			get {
				return miniHeroesManagerScript;
			}
			set {
				miniHeroesManagerScript = value;
			}
		}
		
		public double PlayerTotalCoins {
			get {
				return playerTotalCoins;
			}
			set {
				playerTotalCoins = value;
			}
		}
		
		public double MiniHeroesTotalDamage {
			get {
				return miniHeroesTotalDamage;
			}
			set {
				miniHeroesTotalDamage = value;
			}
		}
		
		public double MiniHeroesAllDamage {
			get {
				return miniHeroesAllDamage;
			}
			set {
				miniHeroesAllDamage = value;
			}
		}

		public int Multiplier {
			get {
				return multiplier;
			}
		}
		#endregion

		void OnEnable() {
			// The labels are localized each time the object is enabled.
			totalDamageLabel.text = LanguajeManager.Instance.GetText("commons.heroes.damage");
			allDamageLabel.text = LanguajeManager.Instance.GetText("commons.total.damage.full");
			unlockAllSkillsButtonText.text = LanguajeManager.Instance.GetText("commons.unlock.all.skills");
		}
	}
}
