/*
 * Drives a clickable fairy through a timed cycle. It waits idle for a random 60, 90 or 120
 * seconds, flies with random MovingBird speeds for 15 to 20 seconds, then MoveTo takes it off
 * screen. A click or a "Respawn" trigger resets it to idle with fresh timers. A click hands out
 * one entry of the presents list, hides the sprite, plays a sound and notifies the game manager
 * listeners. Pausing stops the timers and is passed on to every present; no timer runs while the
 * stage number is below 5.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using com.garlator.model.skill.player;
using com.garlator.model.present;
using com.garlator.util.languaje;
using com.garlator.model.stage;

namespace com.garlator.model.fairy {		
	
	public class Fairy : MonoBehaviour, IPointerClickHandler, IPausable {

		public enum FairyState{IDLE, FLYING, EXITING_SCREEN};
		/// <summary>
		/// Stages numbered below this keep the fairy idle; the check is skipped when no stage has
		/// been set.
		/// </summary>
		private const int FAIRY_START_SCREEN = 5;

		public List <Present> presents;

		public bool clicked = false;

		private SpriteRenderer fairySprite;
		private MovingBird movingScript;
		private MoveTo moveToScript;
		public GameObject fairyContainer;
		/// <summary>
		/// Each Fly draws the horizontal, vertical and amplitude speeds independently from this
		/// table.
		/// </summary>
		private float[] fairySpeeds = new float[]{0.25F, 0.5F, 1F};
		private float[] waitTime = new float[]{60F, 90F, 120F};
		private float[] flyTime = new float[]{15F, 17.5F, 20F};

		/// <summary>
		/// Countdowns in seconds, decremented by Time.deltaTime while the state is IDLE and FLYING
		/// respectively.
		/// </summary>
		public float waitTimeInternal;
		public float flyTimeInternal;

		private Stage stageScript;
		private PlayerSkillManager playerSkillManagerScript;
		public FairyState state;
		private bool paused;
		private List<IGameManager> gameManagerListeners; 

		public AudioSource openSound;

		public PresentPanel presentTextPanel;

		// Use this for initialization
		void Start () {
			fairySprite = GetComponent<SpriteRenderer> ();
			movingScript = GetComponent<MovingBird> ();
			moveToScript = GetComponent<MoveTo> ();
			ResetMoveTo ();
			state = FairyState.IDLE;
			paused = false;
		}

		// Update is called once per frame
		void Update () {
			if (paused) {
				return;
			}
			if ((stageScript != null)) {
				if (stageScript.StageNumber < FAIRY_START_SCREEN) {
					return;
				}
			}
			if (state == FairyState.IDLE) {
				if (waitTimeInternal > 0) {
					waitTimeInternal -= Time.deltaTime;
				} else {
					ReleaseFairy ();
				}
			}
			// The IDLE and FLYING checks are separate ifs, so a release in the IDLE branch also
			// decrements the fly countdown in the same frame.
			if (state == FairyState.FLYING) {
				if (flyTimeInternal > 0) {
					flyTimeInternal -= Time.deltaTime;
				} else {
					// When flight time is up the fairy stops bobbing, MoveTo takes it off screen,
					// and a new flight time is drawn for the next cycle.
					Stop ();
					ExitScreen ();
					ResetFlyTime ();
				}
			}
			// In EXITING_SCREEN the fairy waits for a click or the Respawn trigger to call
			// ResetFairy.
			if (state == FairyState.EXITING_SCREEN) {
				return;
			}
		}

		/// <summary>
		/// Init is a full reset: each present is initialised, its description refreshed and its
		/// object hidden until GiveAPresent shows it.
		/// </summary>
		public void Init() {
			ResetMovingScript ();
			ResetMoveTo ();
			Stop ();
			ResetWaitTime ();
			ResetFlyTime ();
			state = FairyState.IDLE;
			InitPresents ();
		}

		private void InitPresents() {
			foreach (var item in presents) {
				item.Init();
				item.UpdateDescription();
				item.gameObject.SetActive(false);
			}
		}

		private void ResetMoveTo() {
			if (moveToScript != null) {
				moveToScript.speed = 0;
			}
		}

		private void ResetWaitTime() {
			// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
			// Length - 1.
			waitTimeInternal = waitTime[Random.Range(0, waitTime.Length)];
		}

		private void ResetFlyTime() {
			flyTimeInternal = flyTime[Random.Range(0, flyTime.Length)];
		}

		private void ResetMovingScript() {
			if (movingScript != null) {
				movingScript.Reset ();
			}
		}


		public void ReleaseFairy() {
			// Callers can use this to skip the remaining wait; the timer is set negative so the
			// idle countdown reads as finished.
			waitTimeInternal = -1;
			Fly ();
		}

		private void Fly() {
			if (movingScript != null) {
				movingScript.SetHorizontalSpeed (fairySpeeds [Random.Range (0, fairySpeeds.Length)]);
				movingScript.SetVerticalSpeed (fairySpeeds [Random.Range (0, fairySpeeds.Length)]);
				movingScript.SetAmplitudeSpeed (fairySpeeds [Random.Range (0, fairySpeeds.Length)]);
				movingScript.Move ();
			}
			state = FairyState.FLYING;
		}

		private void Stop() {
			if (movingScript != null) {
				movingScript.Stop ();
			}
		}

		private void ExitScreen() {
			if (moveToScript != null) {
				// Speed 2 starts MoveTo; ResetMoveTo sets it back to 0.
				moveToScript.speed = 2;
			}
			state = FairyState.EXITING_SCREEN;
		}

		private void DoEffects(Vector3 position) {
			fairySprite.enabled = false;

			if (openSound != null && SoundManager.instance.SoundActive) {
				openSound.Play ();
			}
		}

		/// <summary>
		/// A random present is picked on normal stages. presents[0] is used instead when the pick
		/// is unavailable, on the max sub-stage, in the daily dungeon zone, or when no stage is
		/// set. The chosen present is shown and opened only if it is available; otherwise it is
		/// hidden again and the "no present" text shows for three seconds. A null or empty list
		/// also shows that text.
		/// </summary>
		private void GiveAPresent() {
			Present coins = null;
			if ((presents != null) && (presents.Count > 0)) {
				int index = Random.Range (0, presents.Count);
				if (stageScript != null) {
					if (stageScript.IsMaxSubStage() || stageScript.IsDailyDungeonZone) {
						coins = presents [0];
					} else {
						if (presents [index].IsAvailable ()) {
							coins = presents [index];
						} else {
							//for a normal case, this wouldn't happen except
							//when available presents has changed and
							//the present randomly chosen is not available anymore
							//because a limit has been reached
							coins = presents [0];
						}
					}
				} else {
					coins = presents [0];
				}
			}
			if (coins != null) {
				coins.gameObject.SetActive (true);
				if (coins.IsAvailable ()) {
					coins.OpenPresent ();
				} else {
					coins.gameObject.SetActive (false);
					ShowNoPresent ();
                }
			} else {
				ShowNoPresent ();
			}
		}
			
		private void ShowNoPresent() {
			if (presentTextPanel != null) {
				presentTextPanel.ShowFairyPresentText (LanguajeManager.Instance.GetText ("present.no.present"));
				StartCoroutine (WaitAndHidePresentPanel ());
			}
		}

		IEnumerator WaitAndHidePresentPanel() {
			yield return new WaitForSeconds (3F);
			if (presentTextPanel != null) {
				presentTextPanel.HidePresentPanel ();
			}
		}
			

		private void ResetFairy() {
			Stop ();
			ResetMovingScript ();
			fairySprite.enabled = true;
			clicked = false;
			ResetWaitTime ();
			ResetMoveTo ();
			ResetFlyTime ();
			state = FairyState.IDLE;
		}


		public void Restart() {
			ResetFairy ();
			if ((presents != null) && (presents.Count > 0)) {
				foreach (var item in presents) {
					item.Restart ();
				}
			}
		}

		public void SetPresentListener(IPresentListener thePresentListener) {
			foreach (var item in presents) {
				item.SetPresentListener (thePresentListener);
			}
		}

		public void SetStageScript(Stage theStageScript) {
			this.stageScript = theStageScript;
			foreach (var item in presents) {
				// Types are matched exactly with GetType, so a subclass of these present types
				// would not receive the stage. VideoGoldenTimePresent receives both the stage here
				// and a skill in SetPlayerSkillManager.
				if (item.GetType () == typeof(SmallGoldPresent)) {
					((SmallGoldPresent)item).SetStageScript (theStageScript);
				}
				if (item.GetType () == typeof(VideoGoldPresent)) {
					((VideoGoldPresent)item).SetStageScript (theStageScript);
				}
				if (item.GetType () == typeof(VideoGoldenTimePresent)) {
					((VideoGoldenTimePresent)item).SetStageScript (theStageScript);
				}
			}
		}

		public void SetPlayerSkillManager(PlayerSkillManager thePlayerSkillManager) {
			this.playerSkillManagerScript = thePlayerSkillManager;
			if (playerSkillManagerScript != null) {
				PlayerSkill rageSkill = playerSkillManagerScript.GetRageSkill ();
				PlayerSkill clonSkill = playerSkillManagerScript.GetClonSkill ();
				PlayerSkill goldenTimeSkill = playerSkillManagerScript.GetGoldenTimeSkill ();
				foreach (var item in presents) {
					if (item.GetType () == typeof(TapDamagePresent)) {
						((TapDamagePresent)item).SetPlayerSkill (rageSkill);
					}
					if (item.GetType () == typeof(ClonPresent)) {
						((ClonPresent)item).SetPlayerSkill (clonSkill);
					}
					if (item.GetType () == typeof(VideoGoldenTimePresent)) {
						((VideoGoldenTimePresent)item).SetPlayerSkill (goldenTimeSkill);
					}
				}
			}
		}

		public void OnPointerClick (PointerEventData eventData) {
			// clicked is set before the reward and cleared again by ResetFairy within this same
			// call.
			if (!clicked) {
				clicked = true;
				EventManager.TriggerEvent("onTap");
				GiveAPresent();
				RaycastHit2D clickHit = Physics2D.Raycast(((Vector2)(Camera.main.ScreenToWorldPoint((Vector2)eventData.pressPosition))), Vector2.zero);
				DoEffects((Vector3)clickHit.point);
				ResetFairy();
				if (gameManagerListeners != null) {
					foreach (var item in gameManagerListeners) {
						item.OnFairyCatched ();
					}
				}
			}
		}

		public List<IGameManager> GameManagerListeners {
			get {
				return this.gameManagerListeners;
			}
			set {
				this.gameManagerListeners = value;
			}
		}
			
		/// <summary>
		/// Touching a collider tagged Respawn returns the fairy to idle with new timers.
		/// </summary>
		void OnTriggerEnter2D(Collider2D other) {
			GameObject collidedWith = other.gameObject;
			if (collidedWith.CompareTag ("Respawn")) {
				ResetFairy();
			}
		}

		/// <summary>
		/// Pausing stops the fairy's own timers and is passed on to each present.
		/// </summary>
		public void OnPauseGame() {			
			paused = true;
			foreach (var item in presents) {
				item.OnPauseGame ();
			}
		}

		public void OnResumeGame() {			
			paused = false;
			foreach (var item in presents) {
				item.OnResumeGame ();
			}
		}
	}
}
