using UnityEngine;
using UnityEngine.UI;

/*******************************************
 * A Shop item is a visual representation
 * of a range of items to be bought from the shop.
*******************************************/
namespace com.garlator.model.shop {
	/// <summary>
	/// Has no members of its own.
	/// </summary>
	public class ShopItem : MonoBehaviour {
	}
}
