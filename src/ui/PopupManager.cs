/*
 * Keeps a stack of open popups so the most recent one closes first. The single instance is found
 * in the scene the first time it is asked for.
 */
using UnityEngine;
using System.Collections.Generic;


namespace com.garlator.ui
{
	public class PopupManager : MonoBehaviour {

		private static PopupManager instance;
		private List<IPopup> popupsList;

		public static PopupManager Instance{
			get{
				// The search runs again whenever the cached instance is missing or has been
				// destroyed.
				if(!instance){
					instance = FindObjectOfType(typeof(PopupManager)) as PopupManager;
				}
				
				return instance;
			}
		}

		// Use this for initialization
		void Start () {
			Init ();
		}
		
		// Update is called once per frame
		void Update () {
		}

		private void Init(){
			this.popupsList = new List<IPopup> ();
		}

		/// <summary>
		/// The list exists only after Start, so popups added earlier are dropped. A new popup goes
		/// to the front, and a duplicate is ignored.
		/// </summary>
		public void AddPopup(IPopup aPopup){
			if (this.popupsList != null) {
				if (!this.popupsList.Contains (aPopup)) {
					this.popupsList.Insert (0, aPopup);
				}
			}
		}

		public void RemovePopup(IPopup aPopup){
			if (this.popupsList != null && this.popupsList.Count > 0) {
				if(this.popupsList.Contains(aPopup)){
					this.popupsList.Remove (aPopup);
				}
			}
		}

		/// <summary>
		/// The popup is taken off the list before OnHidePopup runs, so a RemovePopup call from
		/// inside that method finds nothing to remove.
		/// </summary>
		public void ClosePopup(){
			if (this.popupsList != null && this.popupsList.Count > 0) {
				IPopup p = this.popupsList[0];
				this.popupsList.RemoveAt(0);
				p.OnHidePopup ();
			}
		}

		public int Count(){
			int count = 0;
			if (this.popupsList != null) {
				count = this.popupsList.Count;
			}
			return count;
		}
	}
}
