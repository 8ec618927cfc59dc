using System.Collections.Generic;
using UnityEngine;
using com.garlator.util;
using com.garlator.model.helper;
using com.garlator.model.player;
using com.garlator.util.languaje;

namespace com.garlator.model.manager
{
	/// <summary>
	/// Manages the different helpers used in the game to help the player.
	/// </summary>
	public class HelperManager : MonoBehaviour, IHelperListener, IPausable
	{
		/// <summary>
		/// The game manager script.
		/// </summary>
		private GameManager gameManagerScript;
		public static string GOLD_HELPER_NAME = "helper.gold.name";
		public static string KILL_ENEMY_HELPER_NAME = "helper.kill.name";
		public static string RESET_SKILL_HELPER_NAME = "helper.reset.skill.name";
		public static string SHIELD_HELPER_NAME = "helper.shield.name";
		/// <summary>
		/// The helper list.
		/// </summary>
		public Helper[] helperList;
		/// <summary>
		/// The paused.
		/// </summary>
		private bool paused;

		public Helper[] HelperList {
			get {
				return helperList;
			}
			set {
				helperList = value;
			}
		}

		/// <summary>
		/// Gets or sets the game manager script.
		/// </summary>
		/// <value>The game manager script.</value>
		public GameManager GameManagerScript {
			get {
				return gameManagerScript;
			}
			set {
				gameManagerScript = value;
			}
		}

		/// <summary>
		/// Inits the helpers managet.
		/// </summary>
		public void Init ()
		{
			//Init helper list
			for (int i = 0; i < helperList.Length; i++) {
				// Every helper reports back to this manager through IHelperListener, so the
				// listener is set before Init, in case the helper uses it while initializing.
				helperList [i].SetHelperListener (this);
				// Exact type match, not "is": a subclass of GoldHelper or ResetSkillHelper would
				// not get its dependency wired here.
				if (helperList[i].GetType() == typeof(GoldHelper))
				{
					((GoldHelper)helperList[i]).StageScript = gameManagerScript.stageScript;
				}
				if (helperList[i].GetType() == typeof(ResetSkillHelper))
				{
					((ResetSkillHelper)helperList[i]).PlayerSkillManagerScript = gameManagerScript.playerSkillManagerScript;
				}
				// Init runs last so the stage and skill manager references assigned above are
				// already in place.
				helperList [i].Init ();
			}
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		void Update ()
		{
			if (paused) {
				return;
			}
		}
		
		/// <summary>
		/// Use the helper with the specified index.
		/// </summary>
		/// <param name="helperIndex">Helper index.</param>
		public void UseHelper (int helperIndex)
		{
			// Out-of-range indexes are ignored silently, as are null slots below.
			if (helperIndex < 0 || helperIndex >= helperList.Length) {
				return;
			}
			if (helperList [helperIndex] != null) {
				helperList [helperIndex].UseHelper ();
			}
		}

		/// <summary>
		/// Updates the helper info panel.
		/// </summary>
		public void UpdateHelpersInfoPanel ()
		{
			if (helperList != null && helperList.Length > 0) {
				foreach (Helper helper in helperList) {
					// Displayed counts come from the player's stored counts keyed by helper type,
					// not from the helper itself.
					helper.ShopInfoPanel.ItemCount = Player.instance.GetPlayerHelperCount (helper.GetType());
					helper.ShopInfoPanel.Refresh ();
				}
			}
		}

		#region IHelperListener implementation

		/// <summary>
		/// Executes the helper action.
		/// </summary>
		public void OnResetAllSkillsHelper ()
		{
			// Resetting only makes sense when at least one skill is still reloading; otherwise the
			// player is told the helper cannot be used.
			if (PlayerSkillManager.Instance.HasSkillsReloading ()) {
				List<skill.player.PlayerSkill> skillList = PlayerSkillManager.Instance.playerSkills;
				if (skillList != null) {
					for (int i = 0; i < skillList.Count; i++) {
						skillList [i].ResetSkill ();
					}
					if (GameManagerScript != null) {
						GameManagerScript.OnResetSkillsByHelper ();
					}
					ShowHelperText (LanguajeManager.Instance.GetText ("message.helper.restore"));
				}
			} else {
				ShowHelperText (LanguajeManager.Instance.GetText ("message.cant.use.helper"));
			}
		}

		/// <summary>
		/// Executes the helper action.
		/// </summary>
		/// <param name="factor">Factor.</param>
		public void OnGoldForDiamondsHelper (double factor)
		{
			if (GameManagerScript != null) {
				// Gold granted scales with the current stage's base coins, e.g. 50 base coins with
				// factor 4 gives 200 gold.
				double goldQuantity =  GameManagerScript.stageScript.BaseCoins * factor;
				GameManagerScript.SpawnFairyCoins (goldQuantity);
				// The message shows the same quantity that was spawned, formatted through
				// CurrencyHelper.
				ShowHelperText(string.Format(LanguajeManager.Instance.GetText ("message.helper.gold"), CurrencyHelper.instance.ConvertCurrency (goldQuantity, true)));
			}
		}
		
		/// <summary>
		/// Executes the helper action.
		/// </summary>
		public void OnKillEnemyHelper ()
		{
			if (GameManagerScript != null) {
				// The enemy is killed before the game manager is notified, so the notification
				// sees the kill already done.
				GameManagerScript.KillEnemy ();
				GameManagerScript.OnEnemyKillByHelper ();
				ShowHelperText(LanguajeManager.Instance.GetText("message.helper.killer"));
			}
		}

		/// <summary>
		/// Executes the helper action.
		/// </summary>
		public void OnShieldEnemyHelper ()
		{
			MiniHeroesManager.Instance.ShieldMiniHeroes ();
			ShowHelperText(LanguajeManager.Instance.GetText("message.helper.shield"));
		}

		private void ShowHelperText(string theText)
		{
			MessageTextPoolerScript.instance.ShowMessage (theText);
		}
		#endregion

		/// <summary>
		/// Returns tue Gold Hemler in the list.
		/// </summary>
		/// <returns>The gold helper.</returns>
		public GoldHelper GetGoldHelper ()
		{
			bool find = false;
			GoldHelper goldHelper = null;
			// Stops at the first GoldHelper; returns null when the list has none.
			for (int i = 0; i < helperList.Length && !find; i++) {
				if (helperList [i].GetType() == typeof(GoldHelper)) {
					goldHelper = (GoldHelper)helperList [i];
					find = true;
				}
			}
			return goldHelper;
		}

		/// <summary>
		/// Gets the helper count.
		/// </summary>
		/// <returns>The helper count.</returns>
		public int GetHelperCount ()
		{
			if (helperList != null) {
				return helperList.Length;
			}
			return 0;
		}

		/// <summary>
		/// Updates the diamonds factor.
		/// </summary>
		/// <param name="factor">Factor.</param>
		public void UpdateDiamondsFactor (double factor)
		{
			if (GameManagerScript != null) {
				GameManagerScript.UpdateDiamondsFactor (factor);
			}
		}
		
		/// <summary>
		/// Gets the helper by identifier.
		/// </summary>
		/// <returns>The helper by identifier.</returns>
		/// <param name="helperId">Helper identifier.</param>
		public Helper GetHelperById (int helperId)
		{
			Helper helperItem = null;
			if (helperList != null) {
				foreach (Helper helper in helperList) {
					// There is no early exit, so with duplicate ids the last match in the list
					// wins; returns null when nothing matches or the list is null.
					if (helper.helperId == helperId) {
						helperItem = helper;
					}
				}
			}
			return helperItem;
		}

		public void OnPauseGame ()
		{
			// The flag is raised before the helpers are paused, while on resume it is cleared only
			// after every helper has resumed, so Update never sees a half-resumed list.
			paused = true;
			for (int i = 0; i<helperList.Length; i++)
			{
				helperList[i].OnPauseGame();
			}
		}
		
		public void OnResumeGame ()
		{
			for (int i = 0; i<helperList.Length; i++)
			{
				helperList[i].OnResumeGame();
			}
			paused = false;
		}

		/// <summary>
		/// Determines if the player has helpers left.
		/// </summary>
		/// <returns><c>true</c> if player has helpers left; otherwise, <c>false</c>.</returns>
		public bool HasHelpersLeft (Helper theHelper)
		{
			return Player.instance.GetPlayerHelperCount (theHelper.GetType()) > 0;
		}

		/// <summary>
		/// Removes the helper count.
		/// </summary>
		public void RemoveHelperCount (Helper theHelper)
		{
			// Spending is recorded as adding -1 of that helper type to the player.
			Player.instance.AddHelper (theHelper.GetType(), -1);
		}

		/// <summary>
		/// Checks if the helper can be used
		/// </summary>
		/// <returns><c>true</c>, if the helper can be used, <c>false</c> otherwise.</returns>
		/// <param name="theHelper">The helper.</param>
		public bool CanUseHelper (Helper theHelper)
		{
			bool canUse = false;
			// Each helper type has its own precondition: shield needs an unshielded mini hero,
			// gold needs room in the coin bag, kill needs a live enemy. Any other type is always
			// allowed.
			if (theHelper.GetType() == typeof(ShieldHelper)) {
				canUse = !MiniHeroesManager.Instance.IsAllMiniHeroesShielded ();
			} else if (theHelper.GetType() == typeof(GoldHelper)) {
				canUse = !Player.instance.IsCoinBagFull ();
			} else if (theHelper.GetType() == typeof(KillEnemyHelper)) {
				// Without a game manager the kill helper is reported as unusable.
				if (GameManagerScript != null) {
					canUse = GameManagerScript.enemySpawnerScript.IsEnemyAlive ();
				}
			} else {
				canUse = true;
			}
			return canUse;
		}

		/// <summary>
		/// Gets the helper names for reward.
		/// </summary>
		/// <returns>The helper names for reward.</returns>
		public string[] GetHelperNamesForReward ()
		{
			// Order here is gold, reset skill, kill enemy, shield, which differs from the
			// declaration order of the constants above.
			string[] helperNames = new string[]{GOLD_HELPER_NAME,RESET_SKILL_HELPER_NAME, KILL_ENEMY_HELPER_NAME, SHIELD_HELPER_NAME};
			return helperNames;
		}
	}
}
