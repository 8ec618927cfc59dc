/*
 * Drives the shop-area indicators of the HUD: alert icons that flag something to hire, learn or
 * buy, "new" badges on shop buttons, and show/hide calls passed on to the individual scrolled
 * shops. Update polls the mini-heroes manager, the weapon manager, the player skill manager and
 * the artifact manager every frame, and turns each matching alert on or off from the result, so
 * alerts follow game state without events. Awake caches the ShopButtonLabels on the same object.
 * Init later uses it to set button labels, after clearing alerts and the present panel.
 */
using UnityEngine;

namespace com.garlator{
	using com.garlator.model.artifact;
	using UnityEngine.UI;
	using com.garlator.model.player;
	using com.garlator.model.manager;
	using com.garlator.model.shop;

	public class ShopAndSkillHUD : MonoBehaviour {
		public Button playerShopButton;
		public Image playerShopAlertIcon;
		public Image itemShopAlertIcon;
		public Button miniHeroesButton;
		public Image miniHeroesShopAlertIcon;
		public Button bankButton;
		public Button artifactButton;
		public Image artifactShopAlertIcon;
		public PlayerSkillManager playerSkillManagerScript;
		public ArtifactManager artifactManagerScript;
		public ItemWearedPanelHUD itemWearedPanelHUDScript;

		public ScrolledShop playerShop;
		public ScrolledShop miniheroesShop;
		public ScrolledShop helpersShop;
		public ScrolledShop artifactsShop;
		public ScrolledShop weaponsShop;
		public ScrolledShop potionShop;

		public Image playerShopNewIcon;
		public Image miniheroeShopNewIcon;
		public Image helperShopNewIcon;
		public Image artifactShopNewIcon;
		public Image potionShopNewIcon;
		private ShopButtonLabels shopButtonLabels;
		public PresentPanel presentPanelScript;

		/// <summary>
		/// GetComponent returns null when no ShopButtonLabels is attached; Init then skips label
		/// setup.
		/// </summary>
		void Awake(){
			shopButtonLabels = GetComponent<ShopButtonLabels> ();
		}

		/// <summary>
		/// Hides the mini-hero, skill and item alerts and closes the present panel, then
		/// initializes the worn-item panel and the button labels when they are present.
		/// </summary>
		public void Init () {
			HideMiniHeroeAlert ();
			HideWeaponsAlert ();
			HideNewPlayerSkillAlert ();
			HideNewPlayerItemAlert ();
			HidePresentPanel ();
			if (itemWearedPanelHUDScript != null) {
				itemWearedPanelHUDScript.Init ();
			}
			if (shopButtonLabels != null) {
				shopButtonLabels.SetLabels ();
			}
		}
		
		/// <summary>
		/// Each check result directly selects show or hide. An alert appears in the first frame its
		/// manager reports something available and clears once it no longer does.
		/// playerSkillManagerScript and artifactManagerScript are used without a null check, so
		/// both must be assigned.
		/// </summary>
		void Update () {
			if (MiniHeroesManager.Instance.CheckForHire()) {
				AlertNewMiniHeroe();
			}else {
				HideMiniHeroeAlert();
			}
			if (MiniHeroesWeaponManager.Instance.CheckForHire()) {
				AlertNewWeapon();
			}else {
				HideWeaponsAlert();
			}
			if (playerSkillManagerScript.CheckForNewSkillToLearn()) {
				AlertNewPlayerSkill();
			} else {
				HideNewPlayerSkillAlert();
			}
			if (artifactManagerScript.CheckForNewArtifactToBuy()) {
				AlertNewArtifact();
			} else {
				HideNewArtifactAlert();
			}
		}

		public void AlertNewMiniHeroe() {
			ShowIcon(miniHeroesShopAlertIcon);
		}
	
		/// <summary>
		/// Tests isActiveAndEnabled first, so an icon that is already disabled or inactive is left
		/// untouched.
		/// </summary>
		public void HideMiniHeroeAlert() {
			if (miniHeroesShopAlertIcon.isActiveAndEnabled) { 
				HideIcon(miniHeroesShopAlertIcon);
			}
		}
		
		public void AlertNewPlayerSkill() {
			ShowIcon(playerShopAlertIcon);
		}
		
		public void HideNewPlayerSkillAlert() {
			if (playerShopAlertIcon.isActiveAndEnabled) { 
				HideIcon(playerShopAlertIcon);
			}
		}

		public void AlertNewArtifact() {
			ShowIcon(artifactShopAlertIcon);
		}
		
		public void HideNewArtifactAlert() {
			if (artifactShopAlertIcon.isActiveAndEnabled) { 
				HideIcon(artifactShopAlertIcon);
			}
		}
		
		public void AlertNewWeapon() {

		}
		
		public void HideWeaponsAlert() {
		}

		/// <summary>
		/// Lets other code read or replace the worn-item panel reference that Init initializes.
		/// </summary>
		public ItemWearedPanelHUD ItemWearedPanelHUDScript {
			get {
				return itemWearedPanelHUDScript;
			}
			set {
				itemWearedPanelHUDScript = value;
			}
		}

		public void ShowNewPlayerItemAlert() {
			ShowIcon (itemShopAlertIcon);
		}

		public void HideNewPlayerItemAlert() {
			if (itemShopAlertIcon != null) {
				HideIcon (itemShopAlertIcon);
			}
		}

		private void HidePresentPanel() {
			if (presentPanelScript != null) {
				presentPanelScript.HidePresentPanel ();
			}
		}

		/// <summary>
		/// Alerts are toggled through Image.enabled, not GameObject activation, so the icon's
		/// object stays active and only its rendering changes; null images are ignored.
		/// </summary>
		private void ShowIcon(Image alertImage) {
			if (alertImage != null) {
				alertImage.enabled = true;
			}
		}
		
		private void HideIcon(Image alertImage) {
			if (alertImage != null) {
				alertImage.enabled = false;
			}
		}

		/// <summary>
		/// Each Show/Hide shop pair forwards to the matching ScrolledShop and does nothing when
		/// that shop is unassigned.
		/// </summary>
		public void ShowPlayerShop() {
			if (playerShop != null) {
				playerShop.ShowShop ();
			}
		}
		public void HidePlayerShop(){
			if (playerShop != null) {
				playerShop.HideShop ();
			}
		}
		public void ShowMiniHeroesShop() {
			if (miniheroesShop != null) {
				miniheroesShop.ShowShop ();
			}
		}
		public void HideMiniHeroesShop(){
			if (miniheroesShop != null) {
				miniheroesShop.HideShop ();
			}
		}

		public void ShowHelperShop() {
			if (helpersShop != null) {
				helpersShop.ShowShop ();
			}
		}

		public void HideHelperShop() {
			if (helpersShop != null) {
				helpersShop.HideShop ();
			}
		}

		public void ShowArtifactShop() {
			if (artifactsShop != null) {
				artifactsShop.ShowShop ();
			}
		}

		public void HideArtifactShop() {
			if (artifactsShop != null) {
				artifactsShop.HideShop ();
			}
		}

		/// <summary>
		/// Clears the player, mini-hero, helper and artifact "new" badges.
		/// </summary>
		private void HideNewIcons() {
			HidePlayerShopNewIcon ();
			HideMiniHeroesShopNewIcon ();
			HideHelperShopNewIcon ();
			HideArtifactShopNewIcon ();
			HideWeaponsAlert ();
		}

		/// <summary>
		/// "New" badges use the same enabled toggle as the alert icons and ignore unassigned
		/// images.
		/// </summary>
		public void ShowPlayerShopNewIcon() {
			if (playerShopNewIcon != null) {
				playerShopNewIcon.enabled = true;
			}
		}
		
		public void HidePlayerShopNewIcon(){
			if (playerShopNewIcon != null) {
				playerShopNewIcon.enabled = false;
			}
		}
		
		public void ShowMiniHeroesShopNewIcon() {
			if (miniheroeShopNewIcon != null) {
				miniheroeShopNewIcon.enabled = true;
			}
		}
		
		public void HideMiniHeroesShopNewIcon(){
			if (miniheroeShopNewIcon != null) {
				miniheroeShopNewIcon.enabled = false;
			}
		}
		
		public void ShowHelperShopNewIcon() {
			if (helperShopNewIcon != null) {
				helperShopNewIcon.enabled = true;
			}
		}
		
		public void HideHelperShopNewIcon() {
			if (helperShopNewIcon != null) {
				helperShopNewIcon.enabled = false;
			}
		}
		
		public void ShowArtifactShopNewIcon() {
			if (artifactShopNewIcon != null) {
				artifactShopNewIcon.enabled = true;
			}
		}
		
		public void HideArtifactShopNewIcon() {
			if (artifactShopNewIcon != null) {
				artifactShopNewIcon.enabled = false;
			}
		}	
	}
}
