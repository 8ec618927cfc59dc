/*
 * Fills the four shop button labels with localized text. SetLabels is not called from any method
 * in this class, so another component must call it. Nothing runs on enable or start.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator
{
	public class ShopButtonLabels : MonoBehaviour
	{
		public Text playerShopButtonText;
		public Text miniHeroeShopButtonText;
		public Text helperShopButtonText;
		public Text artifacShopButtonText;

		// Use this for initialization
		void OnEnable ()
		{
		}
		
	
		// Use this for initialization
		void Start ()
		{
			
		}
		
		// Update is called once per frame
		void Update ()
		{
		}

		public void SetLabels()
		{
			// Every Text field must be assigned, or the call throws before the remaining labels
			// are set.
			playerShopButtonText.text = LanguajeManager.Instance.GetText("shop.player");
			miniHeroeShopButtonText.text = LanguajeManager.Instance.GetText("shop.miniheroes");
			helperShopButtonText.text = LanguajeManager.Instance.GetText("shop.helper");
			artifacShopButtonText.text = LanguajeManager.Instance.GetText("shop.artifact");
		}
	}
}
