/*
 * Shows damage per second for the player, mini heroes and fairy, plus a current-damage readout,
 * each with a localized label. The panels are shown and hidden by switching a CanvasGroup's alpha
 * between 0 and 1 rather than deactivating them. Awake caches the groups, and the show and hide
 * methods act only on those found.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator {
	public class DpsHUD: MonoBehaviour {
		public Text playerDPSText;
		public Text miniHeroesDPSText;
		public Text fairyDPSText;
		public Text currentDPSText;
		public Text playerDPSLabel;
		public Text miniheroesDamageLabel;
		public Text fairyDamageLabel;
		public Text currentDPSLabel;
		public GameObject playerDPSPanel;
		public GameObject heroesDPSPanel;
		public GameObject fairyDPSPanel;
		public GameObject currentDPSPanel;
		private CanvasGroup playerDPSCG;
		private CanvasGroup heroesDPSCG;
		private CanvasGroup fairyDPSCG;
		private CanvasGroup currentDPSCG;
			
		/// <summary>
		/// Caches each panel's CanvasGroup. An unassigned panel, or one without the component,
		/// leaves its group null, and its show and hide calls then do nothing.
		/// </summary>
		void Awake () {
			if (playerDPSPanel != null) {
				playerDPSCG = playerDPSPanel.GetComponent<CanvasGroup> ();
			}

			if (heroesDPSPanel != null) {
				heroesDPSCG = heroesDPSPanel.GetComponent<CanvasGroup> ();
			}

			if (fairyDPSPanel != null) {
				fairyDPSCG = fairyDPSPanel.GetComponent<CanvasGroup> ();
			}


			if (currentDPSPanel != null) {
				currentDPSCG = currentDPSPanel.GetComponent<CanvasGroup> ();
			}
		}

		public void UpdatePlayerDPS(string theDpsText) {
			playerDPSText.text = theDpsText;
		}

		public void UpdateMiniHeroesDPS(string theDpsText) {
			miniHeroesDPSText.text = theDpsText;
		}

		public void UpdateFairyDPS(string theDpsText) {
			// Text is written only while the fairy panel is fully visible. Values sent while it is
			// hidden are dropped, so the old text shows until the next call after it reappears.
			if (fairyDPSCG != null && fairyDPSCG.alpha == 1f) {
				fairyDPSText.text = theDpsText;
			}
		}
		
		/// <summary>
		/// Labels are refreshed on every enable so a language change shows the next time the HUD is
		/// enabled.
		/// </summary>
		void OnEnable() {
			UpdateLabels ();
		}

		public void UpdateLabels() {
			playerDPSLabel.text = LanguajeManager.Instance.GetText ("commons.tap.damage");
			miniheroesDamageLabel.text = LanguajeManager.Instance.GetText ("commons.heroes.damage");
			fairyDamageLabel.text = LanguajeManager.Instance.GetText ("commons.fairy.damage");
			currentDPSLabel.text = LanguajeManager.Instance.GetText ("commons.current.damage.full");
		}

		public void ShowPlayerDPSPanel() {
			// Checks the exact alpha values 0 and 1, so a group at any in-between alpha is left as
			// it is by both show and hide.
			if (playerDPSCG != null && playerDPSCG.alpha == 0f) {
				playerDPSCG.alpha = 1f;
			}
		}

		public void HidePlayerDPSPanel() {
			if (playerDPSCG != null && playerDPSCG.alpha == 1f) {
				playerDPSCG.alpha = 0f;
			}
		}

		public void ShowHeroesDPSPanel() {
			if (heroesDPSCG != null && heroesDPSCG.alpha == 0f) {
				heroesDPSCG.alpha = 1f;
			}
		}
		
		public void HideHeroesDPSPanel() {
			if (heroesDPSCG != null && heroesDPSCG.alpha == 1f) {
				heroesDPSCG.alpha = 0f;
			}
		}

		public void ShowFairyDPSPanel() {
			if (fairyDPSCG != null && fairyDPSCG.alpha == 0f) {
				fairyDPSCG.alpha = 1f;
			}
		}
		
		public void HideFairyDPSPanel() {
			if (fairyDPSCG != null && fairyDPSCG.alpha == 1f) {
				fairyDPSCG.alpha = 0f;
			}
		}

		public void ShowCurrentDPSPanel() {
			if (currentDPSCG != null && currentDPSCG.alpha == 0f) {
				currentDPSCG.alpha = 1f;
			}
		}

		public void HideCurrentDPSPanel() {
			if (currentDPSCG != null && currentDPSCG.alpha == 1f) {
				currentDPSCG.alpha = 0f;
			}
		}
	}
}
