using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using com.garlator.ui;
using com.garlator.clicker.model.craft.potion.ingredient;
using com.garlator.model.manager.ingredient;
using UnityEngine.UI;

namespace com.garlator.model.shop
{

	/// <summary>
	/// Scrolling list of crafting ingredients, shown as a popup; closing it marks every ingredient
	/// as viewed.
	/// </summary>
	public class IngredientShopScrolled : MonoBehaviour, IEnhancedScrollerDelegate, IPopup
	{
		public GameObject thePanel;

		public Text title;
		
		public Text description;
		
		private List<IngredientPair> ingredients;
		
		// Cell prefab
		public EnhancedScrollerCellView cellViewPrefab;
		
		// the scroller
		public EnhancedScroller scroller;
		
		// the cell size
		public float cellViewSize;
		
		// Use this for initialization
		void Start ()
		{
			scroller.Delegate = this;
			// Starts hidden; since thePanel is checked, this also marks ingredients viewed at
			// startup when the panel is assigned.
			HideShop ();
		}
		
		public void Init() {
			LoadItems();
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		
		private void LoadItems()
		{
			// The list comes from the manager at load time; later changes show only after Init
			// runs again.
			ingredients = IngredientManager.Instance.GetIngredients ();
			scroller.ReloadData ();
		}

		public void ShowShop()
		{
			if(thePanel != null) {
				thePanel.SetActive (true);
				// Reloads on every open so the rows match the current ingredient list.
				scroller.ReloadData ();
				PopupManager.Instance.AddPopup(this);
			}
		}
		
		public void HideShop()
		{
			if(thePanel != null) {
				// Marking happens on each hide, including hides triggered through the popup
				// manager.
				IngredientManager.Instance.MarkIngredientsAsViewed();
				thePanel.SetActive (false);
				PopupManager.Instance.RemovePopup(this);
			}
		}

		private void RefreshViewedCells()
		{
			if(scroller != null)
				scroller.RefreshActiveCellViews();
		}
		
		public int GetNumberOfCells(EnhancedScroller scroller) {
			if(ingredients != null)
				return ingredients.Count;
			return 0;
		}
		
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
			if(cellViewSize <= 0) {
				// A size of zero or below falls back to 150.
				return 150;
			}
			return cellViewSize;
		}
		
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
			// first, we get a cell from the scroller by passing
			// a prefab. If the scroller finds one it can recycle it will do so, otherwise
			// it will create a new cell.
			
			IngredientInfoPanel cellView = scroller.GetCellView(cellViewPrefab) as IngredientInfoPanel;
			
			// set the name of the game object to the cell's data index.
			// this is optional, but it helps up debug the objects in 
			// the scene hierarchy.
			cellView.name = "Cell " + dataIndex.ToString();

			cellView.Data = ingredients[dataIndex];
			// Each cell is rebuilt from its data since the scroller reuses cell objects.
			cellView.UpdateInfoPanel(false);
			return cellView;
		}

		#region IPopup implementation
		
		public void OnHidePopup ()
		{
			HideShop ();
		}

		#endregion
	}
}
