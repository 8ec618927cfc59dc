/*
 * Mirrors which equipment slots are filled by activating or deactivating one image per slot: head,
 * armor, spirit, paw and aura. Init starts with all five hidden. IItemManager equip and remove
 * events then toggle the matching image. The item id is not used, so the images show that a slot
 * is occupied, not which item fills it. Eye and neck events have no image here and do nothing.
 * ShowPanel and HidePanel toggle the whole container independently of the slot images.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
	public class ItemWearedPanelHUD : MonoBehaviour, IItemManager
	{
		public GameObject itemWearedPanel;
		public Image headItem;
		public Image armorItem;
		public Image spiritItem;
		public Image pawItem;
		public Image auraItem;

		/// <summary>
		/// Hides every slot image regardless of what is currently equipped. The equip events that
		/// follow decide which images appear.
		/// </summary>
		public void Init()
		{
			HideHeadItem();
			HideArmorItem();
			HideSpiritItem();
			HidePawItem();
			HideAuraItem();
		}

		public void ShowPanel()
		{
			if (itemWearedPanel != null)
			{
				itemWearedPanel.gameObject.SetActive(true);
			}
		}

		public void HidePanel()
		{
			if (itemWearedPanel != null)
			{
				itemWearedPanel.gameObject.SetActive(false);
			}
		}

		public void ShowHeadItem()
		{
			if (headItem != null)
			{
				headItem.gameObject.SetActive(true);
			}
		}

		public void HideHeadItem()
		{
			if (headItem != null)
			{
				headItem.gameObject.SetActive(false);
			}
		}

		public void ShowArmorItem()
		{
			if (armorItem != null)
			{
				armorItem.gameObject.SetActive(true);
			}
		}

		public void HideArmorItem()
		{
			if (armorItem != null)
			{
				armorItem.gameObject.SetActive(false);
			}
		}

		public void ShowSpiritItem()
		{
			if (spiritItem != null)
			{
				spiritItem.gameObject.SetActive(true);
			}
		}

		public void HideSpiritItem()
		{
			if (spiritItem != null)
			{
				spiritItem.gameObject.SetActive(false);
			}
		}

		public void ShowPawItem()
		{
			if (pawItem != null)
			{
				pawItem.gameObject.SetActive(true);
			}
		}

		public void HidePawItem()
		{
			if (pawItem != null)
			{
				pawItem.gameObject.SetActive(false);
			}
		}

		public void ShowAuraItem()
		{
			if (auraItem != null)
			{
				auraItem.gameObject.SetActive(true);
			}
		}

		public void HideAuraItem()
		{
			if (auraItem != null)
			{
				auraItem.gameObject.SetActive(false);
			}
		}

		#region IItemManager implementation

		public void OnNoDiamondsForItem()
		{
		}

		public void OnItemBuyed(double value)
		{
		}

		/// <summary>
		/// itemId is ignored; equipping a different head item leaves the same image shown.
		/// </summary>
		public void OnHeadItemEquipped(int itemId)
		{
			ShowHeadItem();
		}

		/// <summary>
		/// Eye and neck items have no slot image in this panel, so their equip and remove events
		/// change nothing.
		/// </summary>
		public void OnEyeItemEquipped(int itemId)
		{
		}

		public void OnNeckItemEquipped(int itemId)
		{
		}

		public void OnPawItemEquipped(int itemId)
		{
			ShowPawItem();
		}

		public void OnAuraItemEquipped(int itemId)
		{
			ShowAuraItem();
		}

		public void OnSpiritItemEquipped(int itemId)
		{
			ShowSpiritItem();
		}

		public void OnArmorItemEquipped(int itemId)
		{
			ShowArmorItem();
		}

		public void OnHeadItemRemoved(int itemId)
		{
			HideHeadItem();
		}

		public void OnEyeItemRemoved(int itemId)
		{
		}

		public void OnNeckItemRemoved(int itemId)
		{
		}

		public void OnPawItemRemoved(int itemId)
		{
			HidePawItem();
		}

		public void OnAuraItemRemoved(int itemId)
		{
			HideAuraItem();
		}

		public void OnSpiritItemRemoved(int itemId)
		{
			HideSpiritItem();
		}

		public void OnArmorItemRemoved(int itemId)
		{
			HideArmorItem();
		}

		#endregion
	}
}
