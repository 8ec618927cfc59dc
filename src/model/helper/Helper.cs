/*
 * Abstract base for shop helpers with an IDLE or ACTIVE state. A subclass's UseHelper sets ACTIVE,
 * and its Update calls CheckState on each unpaused frame. CheckState counts activeTimeInternal
 * down and, once it is zero or below, calls HelperEnd to notify the listener and returns to IDLE.
 * Name, description and value feed the shop panel.
 */
using UnityEngine;
using com.garlator.model.game;

namespace com.garlator.model.helper {
	public abstract class Helper : GameEntity, IPausable {
		
		public int helperId;
		public enum HelperState {IDLE, ACTIVE};
		[SerializeField]
		protected string helperName;
		[SerializeField]
		protected string helperDescription;
		[SerializeField]
		protected double helperValue;
		[SerializeField]
		protected float activeTime;
		protected float activeTimeInternal;
		[SerializeField]
		protected HelperState helperState;

		protected IHelperListener helperListener;
		protected ShopItemInfoPanel shopInfoPanel;

		protected bool paused;
		protected string helperLabel;

		public GameObject helperVFX;
		public Sprite helperSprite;

		// Use this for initialization
		void Start () {
			
		}

		// Update is called once per frame
		void Update () {
			
		}

		public void CheckState() {

			if (helperState == HelperState.IDLE) {
			}

			// Every subclass Init here sets activeTimeInternal to 0, so the first CheckState after
			// UseHelper ends the helper at once.
			if (helperState == HelperState.ACTIVE) {
				if (activeTimeInternal > 0) {
					activeTimeInternal -= Time.deltaTime;
				} else {
					HelperEnd ();
					helperState = HelperState.IDLE;	
				}
			}
		}

		public abstract void Init ();

		public abstract void UpdateHUD();

		public abstract void UseHelper();

		public abstract void HelperEnd();

		public void SetHelperListener(IHelperListener theListener) {
			this.helperListener = theListener;
		}

		public abstract double HelperValue();

		public abstract void UpdateDescription();

		public ShopItemInfoPanel ShopInfoPanel {
			get { 
				return this.shopInfoPanel;
			}
			// Setting the panel also pushes this helper into it so the panel shows the current
			// data.
			set {
				shopInfoPanel = value;
				shopInfoPanel.UpdateShopItem (this);
			}
		}

		public void OnPauseGame() {			
			paused = true;
		}

		public void OnResumeGame() {			
			paused = false;
		}

		public string HelperName {
			get {
				return helperName;
			}
		}

		public string HelperDescription {
			get {
				return helperDescription;
			}
		}

		protected void PlayVFX() {
			if (helperVFX != null && !helperVFX.activeInHierarchy) {
				helperVFX.SetActive (true);
			}
		}

	}
}
