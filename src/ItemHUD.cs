/*
 * Drives an inventory screen that shows one category of player items at a time in an
 * EnhancedScroller, acting as the scroller's data source. ShowItems takes the category lists from
 * the assigned ItemManager, picks the active one by currentListType, and reloads the scroller. The
 * scroller then pulls row counts and configured PlayerItemInfoPanel cells back through the
 * delegate methods. Tab buttons switch currentListType, recolour the buttons and reload, and a
 * cell's action button routes to ItemManager.ActivateItem and redraws the visible cells. Each
 * frame the currency labels are rewritten from Player.instance, and UpdateFactor shows the
 * equipped item's factor for the active tab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using com.garlator.model.player;
using com.garlator.model.item;
using com.garlator.model.item.player;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;


namespace com.garlator {	
	/*
	 * This class passes the data to the cell prefab and configures it.
	 */
	public class ItemHUD : MonoBehaviour, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate, IItemManager, IShopButton {
		/// <summary>
		/// Category selector; the tab handlers and Init only ever assign HEAD, ARMOR, SPIRIT, PAW
		/// and AURA, and PAW is the tab backed by the attack item list.
		/// </summary>
		public enum PlayerItemList { HEAD, EYE, NECK, PAW, ARMOR, ATTACK, HAIR, AURA, SPIRIT };
		
		
		#region Vars
		/// <summary>
		/// Set through ItemManagerScript; list loading, item activation and the factor label all go
		/// through it.
		/// </summary>
		private  ItemManager itemManagerScript;
		public GameObject itemListPanel;
		public GameObject itemPrefab;
		private List<Item> hairPlayerItems;
		private List<Item> armorPlayerItems;
		private List<Item> spiritPlayerItems;
		private List<Item> attackPlayerItems;
		private List<Item> auraPlayerItems;
		public GameObject itemContainerPanel;
		public Transform itemsContainer;
		public GameObject currencyPanel;		
		public Text diamondCurrencyText;//diamonds
		public Text platinumCoinsCurrencyText;
		public Text amuletCurrencyText;
		public Button hairButton;
		public Button armorButton;
		public Button spiritButton;
		public Button attackButton;
		public Button auraButton;	
		public Color buttonEnableColor;
		public Color buttonDisabledColor;
		public Image hairNewIcon;
		public Image armorNewIcon;
		public Image spiritNewIcon;
		public Image attackNewIcon;
		public Image auraNewIcon;
		
		public Text loadingText;
		public Animator addCurrencyAnimator;
		public Animator removeCurrencyAnimator;
		public Text factorText;
		/// <summary>
		/// Active tab, read by LoadItemList and UpdateFactor, so it has to be set before either of
		/// them runs.
		/// </summary>
		private PlayerItemList currentListType;
		/// <summary>
		/// The list the scroller reads; after LoadItemList or ShowItemList it refers to one of the
		/// category lists rather than holding its own items.
		/// </summary>
		private List<Item> currentItemList = new List<Item>();
	
		
		public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellViewPrefab;
		public EnhancedUI.EnhancedScroller.EnhancedScroller scroller;
		public float cellViewSize;
		#endregion
		
		#region Unity callbacks
		void Start() {
			// From here on the scroller pulls its cell count, row sizes and cell views from this
			// object through the delegate methods below whenever ReloadData runs.
			scroller.Delegate = this;
		}
		
		/// <summary>
		/// Resets the screen to its starting state: empty category lists, the HEAD tab selected and
		/// highlighted, all new-item badges hidden, and the container hidden behind the loading
		/// text until LoadItemList finds a manager.
		/// </summary>
		public void Init () {
			
			if(hairPlayerItems != null)
			{
				hairPlayerItems.Clear ();
			}
			else
			{
				hairPlayerItems = new List<Item> ();
			}
			
			if(armorPlayerItems != null)
			{
				armorPlayerItems.Clear ();
			}
			else
			{
				armorPlayerItems = new List<Item> ();
			}
			
			if(spiritPlayerItems != null)
			{
				spiritPlayerItems.Clear ();
			}
			else
			{
				spiritPlayerItems = new List<Item> ();
			}
			
			if(attackPlayerItems != null)
			{
				attackPlayerItems.Clear ();
			}
			else
			{
				attackPlayerItems = new List<Item> ();
			}
			
			if(auraPlayerItems != null)
			{
				auraPlayerItems.Clear ();
			}
			else
			{
				auraPlayerItems = new List<Item> ();
			}
			
			currentListType = PlayerItemList.HEAD;
			
			if(currentItemList != null)
			{
				currentItemList.Clear ();
			}
			else
			{
				currentItemList = new List<Item> ();
			}

			hairButton.image.color = buttonEnableColor;
			armorButton.image.color = buttonDisabledColor;
			spiritButton.image.color = buttonDisabledColor;
			attackButton.image.color = buttonDisabledColor;
			auraButton.image.color = buttonDisabledColor;
			
			HideNewArmorItemIcon();
			HideNewHeadItemIcon();
			HideNewSpiritItemIcon();
			HideNewPawItemIcon();
			HideNewAuraItemIcon();
			HideItemContainerPanel();
			ShowLoadingTexT();
		}
		
		/// <summary>
		/// Rewrites the three currency labels every frame from Player.instance via CurrencyHelper,
		/// so text set elsewhere, such as by UpdateCurrencyText, lasts only until the next frame
		/// while a player exists.
		/// </summary>
		void Update () {
			if(Player.instance != null){
				diamondCurrencyText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Jewels);
				platinumCoinsCurrencyText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.PlatinumCoins);
				amuletCurrencyText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Amulets);
				
			}
		}
		#endregion
		
		#region Handle items
		public void ShowItemPanel() {
			if(itemListPanel != null)
				itemListPanel.SetActive(true);
		}
		
		public void HideItemPanel() {
			if(itemListPanel != null)
				itemListPanel.SetActive(false);
		}
		
		/*Shows all the buttons and item info*/
		public void ShowItems() {
			ShowItemPanel();
			
			// Order matters: LoadItemList picks currentItemList first so that the reload below
			// counts and builds cells from the active tab's list.
			LoadItemList();
			UpdateItemList();
		}
		
		private void UpdateItemList()
		{
			// Makes the scroller query GetNumberOfCells again and rebuild its cells from
			// currentItemList.
			scroller.ReloadData();
		}
		
		/**
		 * Force cells to refresh
		 */
		private void RefreshViewedCells() {
			// Redraws only the cells currently on screen, leaving the row count and layout as they
			// are.
			scroller.RefreshActiveCellViews();
		}
		
		//Add a little delay to prevent messed gui
		private IEnumerator WaitAndShowItems(float waitTime) {
			yield return new WaitForSeconds(waitTime);
			HideLoadingTexT();
			ShowItemContainerPanel();
		}
		
		/// <summary>
		/// Puts the screen back behind the loading text and asks the ItemManager, when one is set,
		/// to close its items through DestroyItemList.
		/// </summary>
		public void HideItems() {
			ShowLoadingTexT();
			HideItemContainerPanel();
			
			DestroyItemList(hairPlayerItems);
			DestroyItemList(armorPlayerItems);
			DestroyItemList(spiritPlayerItems);
			DestroyItemList(attackPlayerItems);
			DestroyItemList(auraPlayerItems);
		}
		
		public void ShowItemContainerPanel()
		{
			if(itemContainerPanel != null)
				itemContainerPanel.SetActive(true);
		}
		
		public void HideItemContainerPanel()
		{
			if(itemContainerPanel != null)
				itemContainerPanel.SetActive(false);
		}
		
		public void ShowLoadingTexT()
		{
			if(loadingText != null)
				loadingText.gameObject.SetActive(true);
		}
		
		public void HideLoadingTexT()
		{
			if(loadingText != null)
				loadingText.gameObject.SetActive(false);
		}
		#endregion
		
		#region Buttons callbacks
		/// <summary>
		/// Tab handler for HEAD. On a real switch it sets currentListType before ShowItemList,
		/// because ShowItemList reloads the scroller and UpdateFactor reads the type. Clicking the
		/// tab that is already active only re-applies its highlight colour and does not reload.
		/// </summary>
		public void OnHeadButtonClicked() {
			if(currentListType != PlayerItemList.HEAD)
			{
				HideItemList(armorPlayerItems);
				HideItemList(spiritPlayerItems);
				HideItemList(attackPlayerItems);
				HideItemList(auraPlayerItems);
					
				currentListType = PlayerItemList.HEAD;
				ShowItemList(hairPlayerItems);
				UpdateFactor();
				
				hairButton.image.color = buttonEnableColor;
				armorButton.image.color = buttonDisabledColor;
				spiritButton.image.color = buttonDisabledColor;
				attackButton.image.color = buttonDisabledColor;
				auraButton.image.color = buttonDisabledColor;
			}
			else
			{
				hairButton.image.color = buttonEnableColor;
			}
		}
		
		/// <summary>
		/// Same pattern as OnHeadButtonClicked, for the armor list and button.
		/// </summary>
		public void OnArmorButtonClicked() {
			if(currentListType != PlayerItemList.ARMOR)
			{
				HideItemList(hairPlayerItems);
				HideItemList(spiritPlayerItems);
				HideItemList(attackPlayerItems);
				HideItemList(auraPlayerItems);
					
				currentListType = PlayerItemList.ARMOR;
				ShowItemList(armorPlayerItems);
				UpdateFactor();
				armorButton.image.color = buttonEnableColor;
				hairButton.image.color = buttonDisabledColor;
				spiritButton.image.color = buttonDisabledColor;
				attackButton.image.color = buttonDisabledColor;
				auraButton.image.color = buttonDisabledColor;
			}
			else
			{
				armorButton.image.color = buttonEnableColor;
			}
		}
		

		
		public void OnSpiritButtonClicked() {
		
			if(currentListType != PlayerItemList.SPIRIT)
			{
				HideItemList(hairPlayerItems);
				HideItemList(armorPlayerItems);
				HideItemList(attackPlayerItems);
				HideItemList(auraPlayerItems);
					
				currentListType = PlayerItemList.SPIRIT;
				ShowItemList(spiritPlayerItems);
				UpdateFactor();
				spiritButton.image.color = buttonEnableColor;
				hairButton.image.color = buttonDisabledColor;
				armorButton.image.color = buttonDisabledColor;
				attackButton.image.color = buttonDisabledColor;
				auraButton.image.color = buttonDisabledColor;
			}
			else
			{
				spiritButton.image.color = buttonEnableColor;
			}
		}
		
		
		/// <summary>
		/// The PAW tab is backed by attackPlayerItems and highlights attackButton, so in this class
		/// PAW and the attack list are the same tab.
		/// </summary>
		public void OnPawButtonClicked() {
	
			if(currentListType != PlayerItemList.PAW)
			{
				HideItemList(hairPlayerItems);
				HideItemList(armorPlayerItems);
				HideItemList(spiritPlayerItems);
				HideItemList(auraPlayerItems);
					
				currentListType = PlayerItemList.PAW;
				ShowItemList(attackPlayerItems);
				UpdateFactor();
				attackButton.image.color = buttonEnableColor;
				hairButton.image.color = buttonDisabledColor;
				armorButton.image.color = buttonDisabledColor;
				spiritButton.image.color = buttonDisabledColor;
				auraButton.image.color = buttonDisabledColor;
			}
			else
			{
				attackButton.image.color = buttonEnableColor;
			}
		}
		
		
		public void OnAuraButtonClicked() {
			
			if(currentListType != PlayerItemList.AURA)
			{
				HideItemList(hairPlayerItems);
				HideItemList(armorPlayerItems);
				HideItemList(spiritPlayerItems);
				HideItemList(attackPlayerItems);
					
				currentListType = PlayerItemList.AURA;
				ShowItemList(auraPlayerItems);
				UpdateFactor();
				auraButton.image.color = buttonEnableColor;
				attackButton.image.color = buttonDisabledColor;
				hairButton.image.color = buttonDisabledColor;
				armorButton.image.color = buttonDisabledColor;
				spiritButton.image.color = buttonDisabledColor;
			}
			else
			{
				auraButton.image.color = buttonEnableColor;
			}
		}
		#endregion
			
		#region button notification stuff
		public void ShowNewHeadItemIcon()
		{
			if(hairNewIcon != null)
				hairNewIcon.gameObject.SetActive(true);
		}
		
		public void HideNewHeadItemIcon()
		{
			if(hairNewIcon != null)
				hairNewIcon.gameObject.SetActive(false);
		}
		
		public void ShowNewArmorItemIcon()
		{
			if(armorNewIcon != null)
				armorNewIcon.gameObject.SetActive(true);
		}
		
		public void HideNewArmorItemIcon()
		{
			if(armorNewIcon != null)
				armorNewIcon.gameObject.SetActive(false);
		}
		
		public void ShowNewSpiritItemIcon()
		{
			if(spiritNewIcon != null)
				spiritNewIcon.gameObject.SetActive(true);
		}
		
		public void HideNewSpiritItemIcon()
		{
			if(spiritNewIcon != null)
				spiritNewIcon.gameObject.SetActive(false);
		}
		
		public void ShowNewPawItemIcon()
		{
			if(attackNewIcon != null)
				attackNewIcon.gameObject.SetActive(true);
		}
		
		
		public void HideNewPawItemIcon()
		{
			if(attackNewIcon != null)
				attackNewIcon.gameObject.SetActive(false);
		}
		
		public void ShowNewAuraItemIcon()
		{
			if(auraNewIcon != null)
				auraNewIcon.gameObject.SetActive(true);
		}
		
		
		public void HideNewAuraItemIcon()
		{
			if(auraNewIcon != null)
				auraNewIcon.gameObject.SetActive(false);
		}
		#endregion
		/*Update item lists*/
		private void LoadItemList() {
			// Without a manager nothing loads: the lists keep their previous contents and the
			// loading text stays visible.
			if(itemManagerScript != null)
			{
				armorPlayerItems = itemManagerScript.armorItems;
				hairPlayerItems = itemManagerScript.hairItems;
				spiritPlayerItems = itemManagerScript.spiritItems;
				attackPlayerItems = itemManagerScript.attackItems;
				auraPlayerItems = itemManagerScript.auraItems;
				// Selects which category list the scroller will show; a type outside the five
				// handled cases leaves currentItemList unchanged.
				switch(currentListType)
				{
					case PlayerItemList.ARMOR:
						HideItemList(hairPlayerItems);
						HideItemList(spiritPlayerItems);
						HideItemList(attackPlayerItems);
						HideItemList(auraPlayerItems);
					
						currentItemList = armorPlayerItems;
						break;
					case PlayerItemList.HEAD:
						HideItemList(armorPlayerItems);
						HideItemList(spiritPlayerItems);
						HideItemList(attackPlayerItems);
						HideItemList(auraPlayerItems);
					
						currentItemList = hairPlayerItems;
						break;
					case PlayerItemList.SPIRIT:
						HideItemList(hairPlayerItems);
						HideItemList(armorPlayerItems);
						HideItemList(attackPlayerItems);
						HideItemList(auraPlayerItems);
					
						currentItemList = spiritPlayerItems;
						break;
					case PlayerItemList.PAW:
						HideItemList(hairPlayerItems);
						HideItemList(armorPlayerItems);
						HideItemList(spiritPlayerItems);
						HideItemList(auraPlayerItems);
					
						currentItemList = attackPlayerItems;
						break;
					case PlayerItemList.AURA:
						HideItemList(hairPlayerItems);
						HideItemList(armorPlayerItems);
						HideItemList(spiritPlayerItems);
						HideItemList(attackPlayerItems);
					
						currentItemList = auraPlayerItems;
						break;
				}
				
				// Refreshes the factor label, then shows the container in place of the loading
				// text now that the lists are set.
				UpdateFactor();
				HideLoadingTexT();
				ShowItemContainerPanel();
			}
		}
		
		private void HideItemList(List<Item> theListToHide)
		{
		}
		
		/// <summary>
		/// Switches the scroller's source to the given list, reloads it and refreshes the factor
		/// label; callers set currentListType first so that the factor matches the list.
		/// </summary>
		private void ShowItemList(List<Item> theListToShow)
		{
			currentItemList = theListToShow;
			UpdateItemList();
			UpdateFactor();
		}
		
		private void DestroyItemList(List<Item> theListToDestroy)
		{
			if(itemManagerScript != null)
			{
				itemManagerScript.CloseItems();
			}
		}
		
		#region Update the Singleton's vars(Player)
		public void UpdateCurrencyText(string text){
			if(diamondCurrencyText){
				diamondCurrencyText.text = text;
			}
		}
		#endregion
		
		#region IItemManager implementation
		/// <summary>
		/// Reached from each cell's action button, which GetCellView wires here. It activates the
		/// item by ID, updates the factor because the equipped item may have changed, then redraws
		/// the visible cells. UpdateFactor runs even with no manager set and reads
		/// itemManagerScript directly, so a manager has to be assigned first.
		/// </summary>
		public void OnActionButtonClick( int itemID )
		{
			if(itemManagerScript != null)
				itemManagerScript.ActivateItem(itemID);
			UpdateFactor();	
			RefreshViewedCells();
		}
		
		public void OnReviveButtonClick( int itemID )
		{
		}
		
		public void OnInfoButtonClick( int itemID )
		{
			
		}
		
		public ItemManager ItemManagerScript
		{
			get
			{
				return itemManagerScript;
			}
			set
			{
				// The setter passes this HUD straight to AddItemManagerListener, so the assigned
				// value must not be null.
				itemManagerScript = value;
				itemManagerScript.AddItemManagerListener(this);
			}
		}
		
		public void OnNoDiamondsForItem(){
			
		}
		
		/// <summary>
		/// Forwards the purchase amount so that its sign chooses between the add and remove
		/// currency animations.
		/// </summary>
		public void OnItemBuyed(double value){
			//Start a currency animation on the HUD
			ShowCurrencyAnimation(value);
		}
		
		public void OnPawItemEquipped(int itemId){

		}
		
		public void OnHeadItemEquipped(int itemId){

		}
		
		public void OnEyeItemEquipped(int itemId){
		}
		
		public void OnNeckItemEquipped(int itemId){
			
		}
		
		public void OnAuraItemEquipped(int itemId){

		}
		
		public void OnSpiritItemEquipped(int itemId){

		}
		
		public void OnArmorItemEquipped(int itemId){

		}
		
		public void OnHeadItemRemoved(int itemId){

		}
		public void OnEyeItemRemoved(int itemId){

		}
		public void OnNeckItemRemoved(int itemId){
			
		}
		public void OnPawItemRemoved(int itemId){

		}
		public void OnAuraItemRemoved(int itemId){

		}
		public void OnSpiritItemRemoved(int itemId){

		}
		
		public void OnArmorItemRemoved(int itemId){

		}
		#endregion
		
		/// <summary>
		/// Chooses by sign: a positive value fires the add animator, and zero or a negative value
		/// fires the remove animator. For example, 50 plays add, while -50 or 0 plays remove. A
		/// missing animator is skipped.
		/// </summary>
		public void ShowCurrencyAnimation(double value){
			if(value > 0){
				if(addCurrencyAnimator != null){
					addCurrencyAnimator.SetTrigger("Show");
				}
			}else{
				if(removeCurrencyAnimator != null){
					removeCurrencyAnimator.SetTrigger("Show");
				}
			}
		}
		
		/// <summary>
		/// Looks up the factor string of the equipped item for the active tab by passing the
		/// matching item type to the manager, then writes it to factorText; if no case matches, the
		/// label is set to an empty string.
		/// </summary>
		private void UpdateFactor()
		{
			string theFactor = string.Empty;
			
			switch(currentListType)
			{
				case PlayerItemList.EYE:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(EyeItem));
					break;
				case PlayerItemList.HEAD:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(HeadItem));
					break;
				case PlayerItemList.NECK:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(NeckItem));					
					break;
				case PlayerItemList.PAW:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(PawItem));
					break;
				case PlayerItemList.ARMOR:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(ArmorItem));
					break;
				case PlayerItemList.ATTACK:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(PawItem));
					break;
				case PlayerItemList.AURA:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(AuraItem));
					break;
				case PlayerItemList.HAIR:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(HairItem));
					break;
				case PlayerItemList.SPIRIT:
					theFactor = itemManagerScript.GetEquippedItemFactor(typeof(SpiritItem));
					break;
			}
			
			factorText.text = theFactor;
		}
		
		#region IEnhancedScrollerDelegate
		/// <summary>
		/// Row count for the scroller; a null current list gives zero rows.
		/// </summary>
		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			if(currentItemList != null)
			{
				return currentItemList.Count;
			}
			return 0;
		}
		
		/// <summary>
		/// Every row gets the same height, whatever its dataIndex: cellViewSize 0 or -5 gives rows
		/// of 45, while 60 gives rows of 60.
		/// </summary>
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			if(cellViewSize <= 0)
			{
				return 45f;
			}
			return cellViewSize;
		}
		
		/// <summary>
		/// Takes a view from the scroller, and for a non-null item names it by index (dataIndex 3
		/// becomes "Cell 3"), wires its action button to OnActionButtonClick and fills it from the
		/// item; a null entry returns the view unconfigured.
		/// </summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			PlayerItemInfoPanel cellView = scroller.GetCellView(cellViewPrefab) as PlayerItemInfoPanel;
	
			if(currentItemList[dataIndex] != null)
			{
				cellView.name = "Cell " + dataIndex.ToString();
				cellView.actionButtonClicked =  new PlayerItemInfoPanel.OnPlayerItemActionButtonClicked(OnActionButtonClick);
				cellView.Data = currentItemList[dataIndex];
				cellView.UpdateInfoPanel(currentItemList[dataIndex]);
			}
			
			return cellView;
		}
		#endregion
	}
}
