/*
 * Provides UI-triggered test hooks for the enemy spawning flow. Init sets up the options, the
 * stage and the spawner, wires the spawner to stage events, and starts the explosion singleton.
 * Each remaining public method forwards one action to the spawner or the stage. Init must run
 * before the others, since the spawner is initialised from the stage's number and zone.
 */
using UnityEngine;
using UnityEngine.UI;

using com.garlator.model.options;
using com.garlator.model.lives;

using com.garlator.storage;
using com.garlator.model.stage;
using com.garlator.model.character.playermodel;


using com.garlator.spawner.enemy;
using com.garlator.clicker.model.experience;
using com.garlator.clicker.model.crits;
using com.garlator.clicker.model.explosion;
using com.garlator.inventory.gold;

public class SpawnEnemiesTestUtil : MonoBehaviour {

	public Text consoleText;
	public Stage stageScript;
	public Options options;
	public EnemySpawner enemySpawner;

	public ExplosionManager explosionManager;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}

	public void Init() {
		// Each setup step sits in its own try block, so an exception is logged and the later steps
		// still run.
		try {
			options.Init();
		} catch (System.Exception e) {
			Debug.LogException(e);
		}

		try {
			stageScript.Init();
		} catch (System.Exception e) {
			Debug.LogException(e);
		}



		// Registering the spawner as a stage listener lets stage changes reach it; when either
		// reference is unassigned, the wiring is skipped.
		if(enemySpawner != null && stageScript != null) {
			stageScript.AddStageListener(enemySpawner);
		}

		try {
			// StageNumber and ZoneId are read after stageScript.Init, so the spawner starts from
			// the stage that Init prepared.
			enemySpawner.Init(stageScript.StageNumber, stageScript.ZoneId);
		} catch (System.Exception e) {
			Debug.LogException(e);
		}

		try {
			ExplosionManager.Instance.Init();
		} catch (System.Exception e) {
			Debug.LogException(e);
		}

	}

	#region Stages

	public void NextStage() {
		stageScript.NextStage();
	}

	#endregion

	void ShowMessage(string message) {
		if(consoleText != null) {
			consoleText.text = message;
		}
	}


	#region SpawnEnemies

	public void SpawnEnemy() {
		if(enemySpawner != null) {
			enemySpawner.SpawnSimpleEnemy();
		}
		
	}

	public void SpawnBoss() {
		if(enemySpawner != null) {
			enemySpawner.SpawnBossEnemy();
		}
	}

	public void SpawnDailyDungeonEnemy() {
		if(enemySpawner != null) {
			enemySpawner.SpawnDailyDungeonEnemy(1);
		}
	}

	public void SpawnChestEnemy() {
		if(enemySpawner != null) {
			enemySpawner.SpawnChestEnemy();
		}
	}

	public void KillCurrentEnemy() {
		if(enemySpawner != null) {
			enemySpawner.KillEnemy();
		}
	}

	public void RestartSpawner() {
		if(stageScript != null) {
			// The stage is restarted before the spawner, and either step is skipped when its
			// reference is unassigned.
			stageScript.RestartStage();
		}
		if(enemySpawner != null) {
			enemySpawner.RestartEnemySpawner();
		}
		
	}
	#endregion
}
