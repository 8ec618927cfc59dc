using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.garlator.model.bank;
using com.garlator.model.manager;
using com.garlator.model.shop.bank;
using com.garlator.utils.logger;

namespace com.garlator.model.shop {
	/// <summary>
	/// Base for paged shop panels. It drives the page buttons, item visibility per page and
	/// currency animations, and listens to the DiamondBank for purchases.
	/// </summary>
	public abstract class FixedShop : MonoBehaviour, IBank {

		public GameObject shopPanel;
		public Button shopButton;
		private CanvasGroup shopButtonCanvasGroup;
		
		public HelperManager helperManager;
		
		/// <summary>
		/// 	Bank controller
		/// </summary>
		private DiamondBank diamondBankScript;
		
		/// <summary>
		/// 	Prefab de cada item del Shop
		/// </summary>
		public GameObject itemPrefab;
		
		/// <summary>
		/// 	Contenedor de items
		/// </summary>
		public Transform itemsContainer;

		/// <summary>
		/// 	Lista de items del Shop
		/// </summary>
		public List<GameObject> items;
		
		/// <summary>
		/// 	Cantidad de items por página
		/// </summary>
		public int itemsPerPage;
		
		/// <summary>
		/// 	Página actual
		/// </summary>
		public int currentPage;
		
		/// <summary>
		/// 	Páginas habilitadas
		/// </summary>
		public int pagesEnabled;
		
		/// <summary>
		/// 	Paginas máxima
		/// </summary>
		public int maxPages;
		
		/// <summary>
		/// 	Panel cuando se está en la página 0
		/// </summary>
		public GameObject infoPanel;
		
		/// <summary>
		/// 	Botón siguiente página
		/// </summary>
		public Button nextPageButton;

		/// <summary>
		/// 	Botón para página anterior
		/// </summary>
		public Button prevPageButton;
		
		/// <summary>
		/// 	Texto que muestra el número de página actual
		/// </summary>
		public Text pageCountText;

		/// <summary>
		/// 	Ícono "NEW" para indicar que se ha desbloqueado algún nuevo item
		/// </summary>
		public Image newPageIcon;
		
		/// <summary>
		/// 	Lista de items en el banco de diamantes
		/// </summary>
		public List<BankItem> diamondBankItemList;
		
		/// <summary>
		/// 	Índice dentro de la lista de diamantes desde el cual se comienzan a mostrar cada uno
		/// </summary>
		protected int startBankItemIndex;
		
		/// <summary>
		/// 	Flag para mostrar la alerta que indica que hay compra disponible
		/// </summary>
		protected bool showAlert;

		/// <summary>
		/// 	Contenedor de items que representan páginas que tienen contenido bloqueado
		/// </summary>
		protected List<int> pagesWithLockedContent;
		
		/// <summary>
		/// 	Indica si hay algún contenido bloqueado que esté listo para comprar
		/// </summary>
		protected bool hasLockedContentReadyToBuy;
		
		public static int ITEMS_PER_PAGE_DEFAULT = 3;

		/// <summary>
		/// Inicializa el paginator.
		/// </summary>
		protected void InitPaginator () {
			// A zero itemsPerPage would divide by zero below, so it falls back to the default of
			// 3.
			if(itemsPerPage == 0) {
				itemsPerPage = ITEMS_PER_PAGE_DEFAULT;
			}
			currentPage = 0;

			if(items != null && items.Count > 0) {
				// maxPages is the zero-based index of the last page. For example, 7 items at 3 per
				// page gives (7 - 1) / 3 = 2, meaning pages 0 to 2, while 6 items gives 1.
				maxPages = ( items.Count - 1 )/itemsPerPage;
			} else {
				maxPages = 0;
			}

			showAlert = false;
			pagesWithLockedContent = new List<int>();
			hasLockedContentReadyToBuy = false;
			
			UpdateScrollButtons();
		}
		
		void Update() {
		}

		/// <summary>
		/// Actualiza los botones de scroll
		/// </summary>
		protected void UpdateScrollButtons () {
			if(currentPage == 0) {
				DisablePrevButton();
				EnableNextButton();
			} else {
				EnablePrevButton();
			}
			
			// This check runs after the first one and overrides it. When currentPage equals
			// pagesEnabled, prev ends enabled and next disabled, even on page 0.
			if(currentPage == pagesEnabled) {
				EnablePrevButton();
				DisableNextButton();
			} else {
				EnableNextButton();
			}
			// Shown 1-based, so page 0 with pagesEnabled 2 reads "1/3".
			pageCountText.text = string.Format("{0}/{1}", currentPage+1, pagesEnabled+1);
		}

		/// <summary>
		/// Páginaciona los items
		/// </summary>
		protected void Paginate () {
		
			// Always shows the first page's items and hides the rest, whatever currentPage holds.
			for(int i = 0; i < itemsPerPage && i < items.Count; i++) {
				if(items[i] != null) {
					items[i].gameObject.SetActive(true);
				}
			}
			for(int i = itemsPerPage; i < items.Count; i++) {
				if(i < items.Count && items[i] != null) {
					items[i].gameObject.SetActive(false);
				}
			}
		}
		
		/// <summary>
		/// 	Páginaciona el actual
		/// </summary>
		protected void PaginateCurrentPage() {
		}
		
		/// <summary>
		/// Sets the shop button canvas group.
		/// </summary>
		/// <description>Obtiene el ButtonCanvasGroup del botón del shop</description>
		protected void SetShopButtonCanvasGroup() {
			if(shopButton != null) {
				shopButtonCanvasGroup = shopButton.GetComponent<CanvasGroup>();
			}
		}
		
		public abstract void LoadItems();

		public abstract void UpdateItemList();

		public abstract void ShowShop();
	
		public abstract void HideShop();
	
		/// <summary>
		/// 	Carga la siguiente página
		/// </summary>
		public void LoadNextItemPage() {
			HideNewPageIcon();
			
			// Navigation stops at pagesEnabled rather than maxPages, so pages beyond it cannot be
			// reached from here.
			if(currentPage == pagesEnabled) {
				currentPage = pagesEnabled;
				return;
			}
			
			int itemIndex = 0;
			// Desactiva los items de la página actual
			for(int i = 0; i < itemsPerPage; i++) {
				itemIndex = itemsPerPage * currentPage + i ;
				if(items[itemIndex] != null) {
					items[itemIndex].gameObject.SetActive(false);
				}
			}
			
			currentPage ++;

			// Activa los items de la página siguiente
			for(int i = 0; i < itemsPerPage; i++) {
				itemIndex = itemsPerPage * currentPage + i ;
				// The last page may hold fewer than itemsPerPage items.
				if(itemIndex >= items.Count) {
					break;
				}
				if(items[itemIndex] != null) {
					items[itemIndex].gameObject.SetActive(true);
				}
			}
		}
		
		/// <summary>
		/// 	Carga la página anterior
		/// </summary>
		public void LoadPrevItemPage() {
			if(currentPage == 0) {
				currentPage = 0;
				return;
			}
			int itemIndex = 0;
			
			// Desactiva los items de la página actual
			for(int i = 0; i < itemsPerPage; i++) {
				itemIndex = itemsPerPage * currentPage + i ;
				if(itemIndex >= items.Count) {
					break;
				}
				if(items[itemIndex] != null) {
					items[itemIndex].gameObject.SetActive(false);
				}
			}
			
			currentPage --;

			// Activa los items de la página anterior
			for(int i = 0; i < itemsPerPage; i++) {
				itemIndex = itemsPerPage * currentPage + i ;
				if(itemIndex >= items.Count) {
					break;
				}
				if(items[itemIndex] != null) {
					items[itemIndex].gameObject.SetActive(true);
				}
			}
		}
		
		
		/// <summary>
		/// 	Oculta el ícono de NuevaPágina en el botón
		/// </summary>
		public void HideNewPageIcon () {
			if(newPageIcon != null) {
				newPageIcon.enabled = false;
			}
		}
		
		/// <summary>
		/// 	Muestra el ícono de NueaPágina en el botón
		/// </summary>
		public void ShowNewPageIcon () {
			if(newPageIcon != null) {
				newPageIcon.enabled = true;
			}
		}

		/// <summary>
		/// Goes to page.
		/// </summary>
		/// <param name="pageNumber">page number</param>
		public void GotoPage(int pageNumber) {
			
			// Bounded by maxPages rather than pagesEnabled, so this can open pages the next button
			// cannot reach.
			if(pageNumber < 0 || pageNumber > maxPages) {
				return;
			}

			// Hides every item first so that no item from another page stays visible.
			for (int i = 0; i < items.Count; i++) {
				items[i].gameObject.SetActive(false);
			}
			
			currentPage = pageNumber;
			
			int itemIndex = 0;
			// Activa los items de la página indicada
			for(int i = 0; i < itemsPerPage; i++) {
				itemIndex = itemsPerPage * pageNumber + i ;
				if(itemIndex >= items.Count) {
					break;
				}
				if(items[itemIndex] != null) {
					items[itemIndex].gameObject.SetActive(true);
				}
			}
			UpdateScrollButtons();
		}
		
		/// <summary>
		/// 	Deshabilita el botón de página anterior
		/// </summary>
		private void DisablePrevButton () {
			if(prevPageButton != null) {
				prevPageButton.interactable = false;
			}
		}
		
		/// <summary>
		/// 	Habilita el botón de página anterior
		/// </summary>
		private void EnablePrevButton () {
			if(prevPageButton != null) {
				prevPageButton.interactable = true;
			}
		}
		
		/// <summary>
		/// 	Deshabilita el botón de página siguiente
		/// </summary>
		private void DisableNextButton () {
			if(nextPageButton != null) {
				nextPageButton.interactable = false;
			}
		}
		
		/// <summary>
		/// 	Habilita el botón de página siguiente
		/// </summary>
		private void EnableNextButton () {
			if(nextPageButton != null) {
				nextPageButton.interactable = true;
			}
		}
	
		public void SetPagesEnabled(int thePagesEnabled) {
			// Clamped to maxPages. Smaller values, negatives included, are stored as given.
			if(thePagesEnabled >= maxPages) {
				pagesEnabled = maxPages;
			} else {
				pagesEnabled = thePagesEnabled;
			}
		}
		
		public bool HasLockedContent {
			get { return hasLockedContentReadyToBuy; }
		}
		
		public DiamondBank DiamondBankScript {
			get { return diamondBankScript; }
			// Assigning a bank registers this shop for purchase notifications. AddListener ignores
			// repeats, so assigning the same bank again is harmless.
			set { 
				diamondBankScript = value;
				diamondBankScript.AddListener(this);
			}
		}

		protected void ShowBuyDiamondsPopup(string messageToShow) {
			if(DiamondBankScript != null) {
				DiamondBankScript.ShowBuyDiamondsPopup(messageToShow);
			}
		}
		
		protected void LoadBankItemList() {
			if(diamondBankScript != null) {
				// Shares the bank's list rather than copying it, so items the bank adds later
				// appear here until the bank reloads and replaces its list.
				diamondBankItemList = diamondBankScript.DiamondBankItems;
			}
		}
		
		/// <summary>
		/// 	Instanciador de animaciones de ganancia de monedas
		/// </summary>
		public Animator addCurrencyAnimator;

		/// <summary>
		/// 	Instanciador de animaciones de perdida de monedas
		/// </summary>
		public Animator removeCurrencyAnimator;

		/// <summary>
		/// 	Muestra la ganacia o perdida de monedas
		/// </summary>
		/// <param name="value">monto ganado o perdido</param>
		/// <description>Dispara la animación de ganancia o perdida de monedas</description>
		protected void ShowCurrencyAnimation (double value) {
			// Both animators are required, even though only one of them plays.
			if(addCurrencyAnimator == null) {
				return;
			}
			if(removeCurrencyAnimator == null) {
				return;
			}
			
			// A value of zero counts as a loss and plays the removal animation.
			if(value > 0) {
				addCurrencyAnimator.SetTrigger("Show");	
			} else {
				removeCurrencyAnimator.SetTrigger("Show");	
			}
		}

		public void OnDiamondBankItemPurchased(double diamondCount) {
			// Skipped while the shop is inactive, so hidden shops play no sound or animation.
			if(this.gameObject.activeInHierarchy) {
				ShowJewelAnimation(diamondCount);
			}
		}

		public void OnDiamondBankItemNotExits() {
		}

		protected void ShowJewelAnimation(double jewelCount) {
			SoundManager.instance.PlayRewardPanelSFX();
			ShowCurrencyAnimation (jewelCount);
		}

		/// <summary>
		/// Muestra el botón del shop
		/// </summary>
		/// <description>Cambia el valor del canvasgroup para hacerlo visible</description>
		public void ShowShopButton () {
			// Does nothing until SetShopButtonCanvasGroup has found a CanvasGroup on shopButton.
			if(shopButtonCanvasGroup != null) {
				shopButtonCanvasGroup.alpha = 1.0f;
				shopButton.interactable = true;
			}
		}
		
		/// <summary>
		/// Oculta el botón del shop
		/// </summary>
		/// <description>Cambia el valor del canvasgroup para ocultarlo</description>
		public void HideShopButton() {
			if(shopButtonCanvasGroup != null) {
				shopButtonCanvasGroup.alpha = 0.0f;
				shopButton.interactable = false;
			}
		}
		
		/// <summary>
		/// 	Ícono que indica si hay contenido nuevo
		/// </summary>
		public Image newIcon;

		/// <summary>
		/// 	Ícono que indica si hay contenido que pueda ser comprabo
		/// </summary>
		public Image alertIcon;
		
		/// <summary>
		/// Shows the new icon.
		/// </summary>
		/// <description>Activa el gameObject del ícono</description>
		public void ShowNewIcon () {
			if(newIcon != null) {
				newIcon.gameObject.SetActive(true);
			}
		}
		
		/// <summary>
		/// Hides the new icon.
		/// </summary>
		/// <description>Desactiva el gameObject del ícono</description>
		public void HideNewIcon () {
			if(newIcon != null) {
				newIcon.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Shows the alert icon.
		/// </summary>
		/// <description>Activa el gameObject del ícono</description>
		public void ShowAlertIcon () {
			if(alertIcon != null) {
				alertIcon.gameObject.SetActive(true);
			}
		}
		
		/// <summary>
		/// Hides the alert icon.
		/// </summary>
		/// <description>Desactiva el gameObject del ícono</description>
		public void HideAlertIcon () {
			if(alertIcon != null) {
				alertIcon.gameObject.SetActive(false);
			}
		}
	}
}
