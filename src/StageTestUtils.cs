/*
 * Offers test buttons for stage navigation and persistence. Init prepares the options, the stage
 * and the player controller, in that order. Each stage action forwards to the Stage component and
 * then writes the stage's ToString into the console text. Every component reference is
 * null-checked except in CloseDatabase, which goes straight to the storage singleton.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator {
	using com.garlator.controller.camera;
	using com.garlator.model.options;

	using com.garlator.storage;
	using com.garlator.model.stage;
	using com.garlator.model.character.playermodel;

	using com.garlator.littleheroes.model.controller.character;

	public class StageTestUtils : MonoBehaviour {
		public Options optionsScript;
		public Stage stageScript;
		public Text consoleText;
		public CameraController cameraController;

		public PlayerController playerController;

		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {

		}

		public void Init() {
			if(optionsScript != null) {
				optionsScript.Init();
			}
			if(stageScript != null) {
				stageScript.Init();
			}

			if(playerController != null) {
				playerController.Init();
			}
		}
		
		#region Stats

		public void NextSubtage() {
			if(stageScript != null) {
				stageScript.NextSubStage();
				// The message embeds stageScript through its ToString, so the console shows the
				// stage state after the change.
				ShowMessage(string.Format("Stage {0}", stageScript));
			}
		}

		public void NextStage() {
			if(stageScript != null) {
				stageScript.NextStage();
				ShowMessage(string.Format("Stage {0}", stageScript));
			}
		}

		public void LoadDailyDungeonZone() {
			if ( stageScript != null ) {
				stageScript.LoadDailyDungeonZone();
				ShowMessage(string.Format("Stage {0}", stageScript));
			}
		}

		public void LoadPreviousZone() {
			if(stageScript != null) {
				stageScript.LoadPreviousZone();
				ShowMessage(string.Format("Stage {0}", stageScript));
			}
		}

		/// <summary>
		/// Assigning the text replaces it rather than appending, so only the latest message is
		/// visible; with no consoleText assigned, messages are dropped.
		/// </summary>
		void ShowMessage(string message) {
			if(consoleText != null) {
				consoleText.text = message;
			}
		}

		public void ClearConsole() {
			ShowMessage(string.Empty);
		}

		public void SaveStage() {
			if(stageScript != null) {
				stageScript.SaveStage();
			}
		}

		public void CloseDatabase() {
			// The connection is closed through StorageManager.Instance and uses none of this
			// component's references, so it still runs when stageScript is unassigned.
			StorageManager.Instance.DatabaseManager.CloseConnection();
		}

		public void RestartStage() {
			if(stageScript != null) {
				stageScript.RestartStage();
			}
		}

		#endregion


		#region background

		public void NextSkyColor() {
			if(cameraController != null) {
			}
		}

		public void PrevSkyColor() {
			if(cameraController != null) {
			}
		}

		#endregion
	}
}
