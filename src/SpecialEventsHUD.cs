/*
 * Manages the special-events buttons of the HUD (reward claim, daily dungeon, login rewards and
 * rewarded-video offers) and passes video rewards on to registered ISpecialEvents listeners. The
 * Show methods gate visibility on player state, such as a full coin or jewel bag or the player
 * level, and on AdManager having an ad ready; Init hides all of them. The video buttons register
 * this object as AdManager's video listener before opening a popup. The finished callbacks then
 * broadcast the reward, hide the used button, show a confirmation and schedule the diamond button
 * to reappear after a delay. As IDailyDungeon, it hides the dungeon button when a run starts and
 * shows it again when a run fails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace com.garlator {

	using UnityEngine.UI;
	using com.garlator.advertisement;
	using com.garlator.util.languaje;
	using com.garlator.model.player;
	using com.garlator.model.specialEvents;

	public class SpecialEventsHUD : MonoBehaviour, IVideoPresent, IDailyDungeon {
				
		/// <summary>
		/// Both video-finished callbacks use this delay, so a gold video also leads to a diamond
		/// offer once it has passed.
		/// </summary>
		private static float DIAMOND_VIDEO_AD_WAIT_TIME = 300f;		// 5 minutes
		public static int	DAILY_DUNGEON_START_STAGE = 51;
		/// <summary>
		/// Number of diamonds passed to each listener for every finished diamond video.
		/// </summary>
		public static int DIAMOND_REWARD_COUNT = 5;
		/// <summary>
		/// ShowIngredientRewardButton needs a level strictly above this, so level 75 does not
		/// qualify and level 76 does.
		/// </summary>
		public static int PLAYER_REWARD_INGREDIENT_MIN_LEVEL = 75;

		public GameObject specialEventsPanel;
		public Button claimRewardButton;
		public Button dailyDungeonButton;
		public Button consecutiveLoginRewardButton;
		public Button ingredientsLoginRewardButton;
		public Button videoGoldButton;
		public Button videoDiamondButton;
		public Sprite videoDiamondSprite;
		/// <summary>
		/// Video reward receivers, called in registration order. AddListener drops null but accepts
		/// the same listener twice, and a listener added twice is then rewarded twice.
		/// </summary>
		private List<ISpecialEvents> listeners = new List<ISpecialEvents> ();
		public ConfirmationPopup confirmationPopup;

		public void Init() {
			HideClaimRewardButton ();
			HideDailyDungeonButton ();
			HideSpecialEventsPanel ();
			HideVideoDiamondPanel ();
			HideVideoGoldPanel ();
			HideConsecutiveLoginRewardButton ();
			HideIngredientRewardButton ();
		}

		/// <summary>
		/// The button is offered only while the coin bag has room; Player.instance is read without
		/// a null check.
		/// </summary>
		public void ShowClaimRewardButton() {
			if (!Player.instance.IsCoinBagFull() && (claimRewardButton != null)) {
				claimRewardButton.gameObject.SetActive (true);
			}
		}
		
		public void HideClaimRewardButton() {
			if (claimRewardButton != null) {
				claimRewardButton.gameObject.SetActive (false);
			}
		}

		public void ShowDailyDungeonButton() {
			if (dailyDungeonButton != null) {
				dailyDungeonButton.gameObject.SetActive (true);
			}
		}
		
		public void HideDailyDungeonButton() {
			if (dailyDungeonButton != null) {
				dailyDungeonButton.gameObject.SetActive (false);
			}
		}
		
		public void ShowConsecutiveLoginRewardButton() {
			if (consecutiveLoginRewardButton != null) {
				consecutiveLoginRewardButton.gameObject.SetActive (true);
			}
		}
		
		public void HideConsecutiveLoginRewardButton() {
			if (consecutiveLoginRewardButton != null) {
				consecutiveLoginRewardButton.gameObject.SetActive (false);
			}
		}

		public void ShowSpecialEventsPanel() {
			if (specialEventsPanel != null) {
				specialEventsPanel.SetActive (true);
			}
		}
		
		public void HideSpecialEventsPanel() {
			if (specialEventsPanel != null) {
				specialEventsPanel.SetActive (false);
			}
		}

		public void ShowIngredientRewardButton() {
			if (Player.instance.Level > PLAYER_REWARD_INGREDIENT_MIN_LEVEL && (ingredientsLoginRewardButton != null)) {
				ingredientsLoginRewardButton.gameObject.SetActive (true);
			}
		}

		public void HideIngredientRewardButton() {
			if (ingredientsLoginRewardButton != null) {
				ingredientsLoginRewardButton.gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// Falls back to the diamond offer when the coin bag is full. With an ad ready and room in
		/// the coin bag, the gold button shows. With an ad ready, a full coin bag and room in the
		/// jewel bag, the diamond button shows. With no ad ready, nothing shows.
		/// </summary>
		public void ShowVideoGoldPanel() {
			if (AdManager.Instance.IsAdReady ()) {
				if (!Player.instance.IsCoinBagFull()) {
					if (videoGoldButton != null) {
						videoGoldButton.gameObject.SetActive (true);
					}
				} else if (!Player.instance.IsJewelBagFull ()) {
					ShowVideoDiamondPanel ();
				}
			}
		}
		
		public void HideVideoGoldPanel() {
			if (videoGoldButton != null) {
				videoGoldButton.gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// Checks only that an ad is ready, not whether the jewel bag is full, so the delayed
		/// reshow after a reward can offer diamonds even when ShowVideoGoldPanel would not.
		/// </summary>
		public void ShowVideoDiamondPanel() {
			if ( AdManager.Instance.IsAdReady() ){
				if (videoDiamondButton != null) {
					videoDiamondButton.gameObject.SetActive (true);
				}
			}
		}
		
		public void HideVideoDiamondPanel() {
			if (videoDiamondButton != null) {
				videoDiamondButton.gameObject.SetActive (false);
			}
		}

		#region IDailyDungeon implementation
		public void OnDailyDungeonCompleted (int dailyDungeonId)
		{
		}

		/// <summary>
		/// A started run hides the entry button and a failed run brings it back.
		/// </summary>
		public void OnDailyDungeonStart (int dailyDungeonId)
		{
			HideDailyDungeonButton ();
		}

		public void OnDailyDungeonReady ()
		{
		}

		public void OnDailyDungeonFailed ()
		{
			ShowDailyDungeonButton ();
		}

		public void OnDailyDungeonDiamondsReward (int diamondCount)
		{
		}

		public void OnDailyDungeonHelperReward ()
		{
		}

		public void OnDailyDungeonItemReward ()
		{
		}

		public void OnDailyDungeonDisabled ()
		{
		}
		#endregion

		/// <summary>
		/// Registers this HUD as AdManager's video-present listener, then opens the gold popup with
		/// localized text; does nothing when no ad is ready.
		/// </summary>
		public void OnVideoGoldButtonPressed() { 
			if ( AdManager.Instance.IsAdReady() ) {				
				AdManager.Instance.SetVideoPresentListener (this);
				AdManager.Instance.ShowGoldMultiplierVideoAdPopup (LanguajeManager.Instance.GetText ("message.video.gold.multiplier"));
			}
		}

		public void OnVideoDiamondButtonPressed() { 
			if (AdManager.Instance.IsAdReady()) {
				AdManager.Instance.SetVideoPresentListener(this);
				AdManager.Instance.ShowDiamondVideoAdPopup (LanguajeManager.Instance.GetText ("present.video.diamond.popup"));
			}
		}
		#region IVideoPresent implementation
		public void OnVideoPresentFinished ()
		{
		}

		public void OnVideoPresentSkipped ()
		{
		}
		
		public void OnVideoPresentCanceled ()
		{
		}
		
		public void OnVideoPresentError ()
		{
		}

		/// <summary>
		/// Broadcasts a factor of 0.25, and the listeners decide what it scales. After the wait,
		/// the coroutine offers the diamond video, not the gold one. Unity stops the coroutine if
		/// this object is deactivated or destroyed before then.
		/// </summary>
		public void OnGoldMultiplierVideoFinished ()
		{
			BroadcastGoldMultiplier(0.25f);
			HideVideoGoldPanel ();
			if (confirmationPopup != null) {
				confirmationPopup.ShowOKMessage(LanguajeManager.Instance.GetText ("message.videl.gold.reward"));
			}
			StartCoroutine (WaitAndShowVideoDiamondPanel( DIAMOND_VIDEO_AD_WAIT_TIME ));
		}

		/// <summary>
		/// Uses the same message key as the gold reward but passes the diamond sprite to the popup.
		/// </summary>
		public void OnDiamondVideoFinished ()
		{
			BroadcastDiamondReward ();
			HideVideoDiamondPanel ();
			if (confirmationPopup != null) {
				confirmationPopup.ShowOKMessage(LanguajeManager.Instance.GetText ("message.videl.gold.reward"), videoDiamondSprite);
			}
			StartCoroutine (WaitAndShowVideoDiamondPanel( DIAMOND_VIDEO_AD_WAIT_TIME ));
		}
		#endregion


		/// <summary>
		/// WaitForSeconds follows Time.timeScale, so the delay runs in scaled game time.
		/// ShowVideoDiamondPanel then checks again that an ad is ready.
		/// </summary>
		private IEnumerator WaitAndShowVideoDiamondPanel( float waitTimeInSeconds ){
			yield return new WaitForSeconds (waitTimeInSeconds);
			ShowVideoDiamondPanel ();
		}

		public void AddListener(ISpecialEvents theListener) {
			if (theListener == null) {
				return;
			}
			listeners.Add (theListener);
		}

		/// <summary>
		/// Every listener receives the same factor; with no listeners the reward reaches no one.
		/// </summary>
		private void BroadcastGoldMultiplier(float factor) {
			foreach (ISpecialEvents speciaEventListener in listeners) {
				speciaEventListener.OnVideoGoldMultiplierGained(factor);
			}
		}

		private void BroadcastDiamondReward() {
			foreach (ISpecialEvents speciaEventListener in listeners) {
				speciaEventListener.OnVideoDiamondGained(DIAMOND_REWARD_COUNT);
			}
		}

		private void ShowMessage(string message) {
			if (confirmationPopup != null) {
				confirmationPopup.ShowOKMessage (message);
			}
		}
	}
}
