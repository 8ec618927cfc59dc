/*
 * A selectable item slot in the mini-hero screen. A click reports the hero and item ids to a
 * listener, plays a click sound and tints the background with the enabled colour. The other
 * members switch the check, new and item images, the button's interactable state and the item
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.ui.miniheroes{
	[System.Serializable]
	public class MiniHeroeItemButton : MonoBehaviour{
		public Button itemButton;
		private Image backgroundButtonImage;
		public Image itemImage;
		public Image checkImage;
		public Image newImage;
		private int itemId;
		private int miniheroeId;
		public Color buttonDisabledColor;
		public Color buttonEnabledColor;
		private IMiniHeroeItemButton itemButtonListener;

		private SoundOnClick soundOnClickScript;

		//Methods>>>>>>>>>>>>>>>>>>>>>
		void Awake(){
			// The sound component is optional. itemButton, however, must be assigned, because its
			// image is read here.
			this.soundOnClickScript = GetComponent<SoundOnClick> ();
			this.backgroundButtonImage = this.itemButton.image;
			// Every slot starts with the disabled tint until it is clicked or ShowButtonImage is
			// called.
			this.HideButtonImage ();
		}
		
		// Use this for initialization
		void Start () {		
		}
		
		// Update is called once per frame
		void Update () {	
		}
		
		public void OnItemButtonClick(){
			if(this.itemButtonListener != null){
				this.itemButtonListener.OnMiniHeroeItemClicked(this.miniheroeId, this.itemId);
			}

			if(this.soundOnClickScript != null){
				this.soundOnClickScript.PlayClickSound();
			}

			this.ShowButtonImage();
		}
		
		public void ShowCheckImage(){
			if(this.checkImage != null){
				this.checkImage.gameObject.SetActive(true);
			}
		}
		
		public void HideCheckImage(){
			if(this.checkImage != null){
				this.checkImage.gameObject.SetActive(false);
			}
		}

		public void ShowItemImage(){
			if(this.itemImage != null){
				this.itemImage.gameObject.SetActive(true);
			}
		}

		public void HideItemImage(){
			if(this.itemImage != null){
				this.itemImage.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// This only recolours the button's background; the button's interactable flag comes from
		/// EnableButton and DisableButton.
		/// </summary>
		public void ShowButtonImage(){
			this.backgroundButtonImage.color = this.buttonEnabledColor;
		}
		
		public void HideButtonImage(){
			this.backgroundButtonImage.color = this.buttonDisabledColor;
		}
		
		public void ShowNewImage(){
			if(this.newImage != null){
				this.newImage.gameObject.SetActive(true);
			}
		}
		
		public void HideNewImage(){
			if(this.newImage != null){
				this.newImage.gameObject.SetActive(false);
			}
		}
		
		public void EnableButton(){
			if(this.itemButton != null){
				this.itemButton.interactable = true;
			}
		}
		
		public void DisableButton(){
			if(this.itemButton != null){
				this.itemButton.interactable = false;
			}
		}
		
		public int ItemId {
			get { return this.itemId; }
			set { this.itemId = value; }
		}
		
		public IMiniHeroeItemButton ItemButtonListener {
			get { return this.itemButtonListener; }
			set { this.itemButtonListener = value; }
		}
		
		public int MiniheroeId {
			get { return this.miniheroeId; }
			set { this.miniheroeId = value; }
		}
		
		/// <summary>
		/// A null sprite leaves the current image in place rather than clearing it.
		/// </summary>
		public void SetLockedItemImage(Sprite lockedImage){
			if(lockedImage == null){
				return;
			}
			if(this.itemImage != null){			
				this.itemImage.sprite = lockedImage;
			}
		}
		
		public void SetUnLockedItemImage(Sprite unlockedImage){
			if(unlockedImage == null){
				return;
			}
			if(this.itemImage != null){
				this.itemImage.sprite = unlockedImage;
			}
		}	
	}
}
