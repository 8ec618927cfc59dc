/*
 * Localizes the ingredient panel title and description through GetIngredientText rather than
 * GetText, so these keys are looked up by that method.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class IngredientPanelLabels : PanelLabels
	{
		#region public properties

		public Text panelTitle;
		public Text panelDescription;

		#endregion

		#region implemented abstract members of PanelLabels

		public override void LoadLabels ()
		{
			// Each label is optional; an unassigned field is skipped instead of throwing.
			if (panelTitle != null)
			{
				panelTitle.text = LanguajeManager.Instance.GetIngredientText("ingredient.panel.title"); 
			}

			if (panelDescription != null)
			{
				panelDescription.text = LanguajeManager.Instance.GetIngredientText("ingredient.panel.description"); 
			}
		}

		#endregion
	}
}
