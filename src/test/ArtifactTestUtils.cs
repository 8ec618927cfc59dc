/*
 * Steps through the artifacts held by an ArtifactManager one at a time for testing, keeping only
 * the selected one active, with UI actions that unlock, upgrade, reset or save it. Init prepares
 * options, player and manager, then hands the manager to the artifact shop. artifactIndex is
 * 1-based and wraps in both directions. The unlock, upgrade, sell and save actions do nothing to
 * an artifact until Next or Prev has selected one.
 */
using UnityEngine;
using com.garlator.model.artifact;
using com.garlator.model.player;
using com.garlator.storage;
using com.garlator.model.options;
using com.garlator.utils.logger;
using com.garlator.model.shop;

namespace com.garlator.test
{
	public class ArtifactTestUtils : MonoBehaviour 
	{
		public UnityEngine.UI.Text consoleText;
		public Options optionScript;
		public ArtifactManager artifactManager;
		public Player player;
		public ArtifactInfoPanel artifactInfoPanel;
		public ArtifactFullInfoPanel fullInfoPanel;
		public ArtifactShopScrolled artifactShop;

		private Artifact currentArtifact;
		/// <summary>
		/// One-based position of currentArtifact; stays 0 until the first NextArtifact or
		/// PrevArtifact call.
		/// </summary>
		private int artifactIndex;

		public UnityEngine.UI.Text currentFactorText;
		public UnityEngine.UI.Text nextFactorText;

		public void Init ()
		{
			LoggerUtils.Instance.LogDebug ("Iniciando test");

			if (optionScript != null) {
				optionScript.Init ();
			}

			if (player != null) {
				player.Init ();
			}

			if (artifactManager != null) {
				artifactManager.Init ();
				// The shop is set up only after the manager's Init, because it receives that
				// manager as its data source; it starts hidden.
				InitArtifactShop ();
			}
		}

		public void NextArtifact ()
		{
			LoggerUtils.Instance.LogDebug ("Artifact >");
			artifactIndex++;

			// Wraps past the end: with 3 artifacts, index 3 becomes 4 and resets to 1. The very
			// first call moves from 0 to 1.
			if (artifactIndex > artifactManager.GetArtifactCount ()) {
				artifactIndex = 1;
			}

			// The previous artifact is deactivated before the next one is shown, so stepping
			// leaves a single artifact active.
			if (currentArtifact != null) {
				currentArtifact.gameObject.SetActive (false);
			}

			currentArtifact = artifactManager.GetArtifactScript (artifactIndex);

			currentArtifact.gameObject.SetActive (true);

			ShowMessage (string.Format("Current Artifact {0}", currentArtifact));
		}

		public void PrevArtifact ()
		{
			LoggerUtils.Instance.LogDebug ("< Artifact");
			artifactIndex--;

			// Wraps below the start: from 1 the index drops to 0 and jumps to the count, so with 3
			// artifacts the first PrevArtifact call selects 3.
			if (artifactIndex <= 0) {
				artifactIndex = artifactManager.GetArtifactCount ();
			}

			if (currentArtifact != null) {
				currentArtifact.gameObject.SetActive (false);
			}

			currentArtifact = artifactManager.GetArtifactScript (artifactIndex);

			currentArtifact.gameObject.SetActive (true);

			ShowMessage (string.Format("Current Artifact {0}", currentArtifact));
		}

		public void UnlockArtifact ()
		{
			LoggerUtils.Instance.LogDebug ("Unlock Artifact");

			if (currentArtifact != null) {
				currentArtifact.UnlockArtifact ();
				ShowCurrentArtifactFactors();
			}

			ShowMessage (string.Format("Current Artifact {0}", currentArtifact));
		}

		public void UpgradeArtifact ()
		{
			LoggerUtils.Instance.LogDebug ("Upgrade Artifact");

			if (currentArtifact != null) {
				currentArtifact.UpgradeArtifact ();
				ShowCurrentArtifactFactors();
			}

			ShowMessage (string.Format("Current Artifact {0}", currentArtifact));
		}

		private void ShowCurrentArtifactFactors()
		{
			// Needs currentFactorText and nextFactorText assigned; the callers only reach here
			// with an artifact selected.
			currentFactorText.text = currentArtifact.GetCurrentFactorsToShow ();
			nextFactorText.text = currentArtifact.GetNextFactorsToShow ();
		}

		public void SellArtifact ()
		{
			LoggerUtils.Instance.LogDebug ("Sell Artifact");

			if (currentArtifact != null) {
				// Selling is exercised by resetting the current artifact.
				currentArtifact.ResetArtifact ();
			}

			ShowMessage (string.Format("Current Artifact {0}", currentArtifact));
		}

		public void SaveArtifact ()
		{
			if (currentArtifact != null) {
				currentArtifact.SaveArtifact ();
			}

			ShowMessage (string.Format("Current Artifact {0}", currentArtifact));
		}

		public void SaveAll ()
		{
			if (artifactManager != null) {
				artifactManager.Save ();
			}

			if (player != null) {
				player.SavePlayer ();
			}
		}

		private void ShowMessage (string message)
		{
			if (consoleText != null) {
				// Each message replaces the console text, so only the latest one is shown.
				consoleText.text = message;
			}
		}

		public void ClearLog ()
		{
			ShowMessage (string.Empty);
		}

		public void CloseDatabase ()
		{
			StorageManager.Instance.DatabaseManager.CloseConnection ();
		}

		public void ShowArtifactFullInfoPanel()
		{
			if(fullInfoPanel != null)
			{
				if(currentArtifact != null)
				{
					fullInfoPanel.UpdateInfoPanel(currentArtifact);
				}

				fullInfoPanel.ShowInfoPanel();
			}
		}

		private void InitArtifactShop()
		{
			if(artifactShop != null)
			{
				artifactShop.ArtifactManager = artifactManager;
				artifactShop.Init();
				artifactShop.HideShop();
			}
		}

		public void ShowArtifactShop()
		{
			if(artifactShop != null)
			{
				artifactShop.ShowShop();
			}
		}

		public void HideArtifactShop()
		{
			if(artifactShop != null)
			{
				artifactShop.HideShop();
			}
		}

		public void AddAmuletsToPlayer()
		{
			if(player != null)
			{
				player.AddAmulets(10000);
			}
		}

		public void AddJewelsToPlayer()
		{
			if(player != null)
			{
				player.AddJewels(10000);
			}
		}

		public void JumpToLast()
		{
			artifactShop.JumpToLastItem();
		}
	}
}
