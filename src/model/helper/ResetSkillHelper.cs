/*
 * Helper whose price depends on the player's skills. It listens to every skill of the
 * PlayerSkillManager and recomputes its value when a skill starts reloading or becomes ready, and
 * again on each HelperValue call. When its active time ends it calls the listener's
 * OnResetAllSkillsHelper. Only the reload and ready callbacks do any work; the other listener
 * methods are empty.
 */
using UnityEngine;
using com.garlator.model.skill.player;
using com.garlator.util.languaje;

namespace com.garlator.model.helper {
	public class ResetSkillHelper : Helper, IPlayerSkillListener {

		private PlayerSkillManager playerSkillManagerScript;
		private static double RESET_PRICE_PER_UNIT = 25D;

		// Update is called once per frame
		void Update () {
			if (paused) {
				return;
			}
			CheckState ();
		}

		/// <summary>
		/// Adds 25 plus the skill level for each reloading skill. For example, reloading skills at
		/// levels 3 and 5 give 28 + 30 = 58. With no manager, or no skill reloading, the value is
		/// 0.
		/// </summary>
		private void UpdateHelperValue() {
			helperValue = 0D;
			if (playerSkillManagerScript != (null)) {
				foreach (var item in playerSkillManagerScript.playerSkills) {
					if (item.IsSkillReloading()) {
						helperValue += RESET_PRICE_PER_UNIT + item.SkillLevel;
					}
				}
			}
		}

		public override void Init() {
			helperState = HelperState.IDLE;
			activeTime = 0F;
			activeTimeInternal = 0F;
			helperValue = 0D;
			// Listeners are registered only if PlayerSkillManagerScript was set before Init.
			if (playerSkillManagerScript != null) {
				foreach (var item in playerSkillManagerScript.playerSkills) {
					item.AddSkillListener(this);
				}
			}
			UpdateHelperValue ();
			UpdateDescription ();
		}

		public override void UpdateHUD() {}

		public override void UseHelper() {
			helperState = HelperState.ACTIVE;
			PlayVFX ();
			SoundManager.instance.PlayCommonHelperSFX ();
		}

		public override void HelperEnd() {
			if (helperListener != null) {
				helperListener.OnResetAllSkillsHelper ();
			}
		}
			
		public override double HelperValue() {
			UpdateHelperValue ();
			return helperValue;
		}

		public override void UpdateDescription() {			
			helperLabel = LanguajeManager.Instance.GetText ("helper.reset.skill.description");
			helperDescription = helperLabel;
		}

		public PlayerSkillManager PlayerSkillManagerScript {
			get {
				return playerSkillManagerScript;
			}
			set {
				playerSkillManagerScript = value;
				UpdateHelperValue ();
			}
		}

		public void IncreaseDamageMultiplier(double increaseFactor) { }

		public void DecreaseDamageMultiplier(double decreaseFactor) { }

		public void IncreaseTapGoldMultiplier(double increaseFactor) { }

		public void DecreaseTapGoldMultiplier(double decreaseFactor) { }

		public void MegaHitAttack(double damageFactor) { }

		public void ClonAttack() {}

		public void IncreaseMiniHeroesAttackRate(double speedFactor) {}

		public void DecreaseMiniHeroesAttackRate(double speedFactor) {}

		public void IncreaseCriticalHitChance(double factor) {}

		public void DecreaseCriticalHitChance(double factor) {}
		public void OnPlayerSkillReloading (int skillId) {
			UpdateHelperValue ();
		}

		public void OnPlayerSkillReady () {
			UpdateHelperValue ();
		}

		public void OnRestartGame() {}

		public void StopTime (float timeFactor) {}

		public void OnSkillActivated (PlayerSkill skillUsed) {}

	}
}
