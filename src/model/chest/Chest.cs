/*
 * Spawns a clickable chest at random intervals once the stage reaches 5, lets it fall into view,
 * and hides it again after a random time on screen. Update drives a two-state cycle: IDLE counts
 * down the wait time, then ShowChest places the chest and switches to SHOWING, which animates the
 * fall and counts down the screen time. A click picks one of the configured presents, opens it or
 * shows a no-present message, resets the cycle and notifies game manager listeners. Pause and
 * resume are forwarded to every present, and the stage and skill setters hand dependencies to
 * specific present types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.garlator;
using com.garlator.model.present;
using com.garlator.model.stage;
using com.garlator.util.languaje;
using UnityEngine;

namespace com.garlator.model.chest
{
    public class Chest : MonoBehaviour, IPausable
    {
        /// <summary>
        /// IDLE counts down to the next appearance; SHOWING moves the chest down and counts down
        /// its visible time.
        /// </summary>
        public enum ChestState
        {
            IDLE,
            SHOWING
        }
        
        /// <summary>
        /// Stage number from which the chest can appear; Update is idle below it, and when no stage
        /// script is set this check is skipped.
        /// </summary>
        private const int CHEST_START_SCREEN = 5;
        public List<Present> presents;
        /// <summary>
        /// Guards OnMouseDown against handling a click twice; ResetChest clears it again at the end
        /// of the same handler.
        /// </summary>
        public bool clicked;
        public GameObject chestBody;
        private BoxCollider chestBoxCollider;
        public List<GameObject> chestSpawnPoints;

        /// <summary>
        /// Seconds of unpaused play before the chest appears, and seconds it stays visible; one
        /// entry from each array is picked at random for every cycle.
        /// </summary>
        private float[] waitTime = new float[] {60f, 90f, 120f};
        private float[] screenTime = new float[] {15, 17.5f, 20f};
        public  float waitTimeInternal;
        public  float screenTimeInternal;

        private Stage                                           stageScript;
        private PlayerSkillManager playerSkillManagerScript;
        public  ChestState                                      state;
        private bool                                            paused;

        private AudioSource openSound;
        
        /// <summary>
        /// Each entry is told OnFairyCatched after a click; while this is null, no one is notified.
        /// </summary>
        private List<IGameManager> gameManagerListeners;


        public PresentPanel presentTextPanel;
        public GameObject chestVFX;
        /// <summary>
        /// Current falling position, written to the transform on each SHOWING frame.
        /// </summary>
        private Vector3 chestTempPosition;

        void Awake()
        {
            chestBoxCollider = GetComponent<BoxCollider>();
            openSound = GetComponent<AudioSource>();
            // The effects start hidden and are turned on by ShowChest.
            HideVFX();
        }

        void Start()
        {
            state = ChestState.IDLE;
            paused = false;
        }

        /// <summary>
        /// Hides the chest, rolls both timers and prepares the presents; presents must be non-null
        /// because InitPresents iterates it directly.
        /// </summary>
        public void Init()
        {
            HideChest();
            ResetWaitTime();
            ResetScreenTime();
            state = ChestState.IDLE;
            InitPresents();
        }

        private void InitPresents()
        {
            foreach(Present present in presents)
            {
                present.Init();
                present.UpdateDescription();
                // Presents stay inactive until GiveAPresent picks one.
                present.gameObject.SetActive(false);
            }
            
        }
        
        private void ResetWaitTime()
        {
            // The int overload of Random.Range excludes its upper bound, so the index is 0, 1 or
            // 2, giving 60, 90 or 120 seconds.
            waitTimeInternal = waitTime[UnityEngine.Random.Range(0, waitTime.Length)];
        }

        private void ResetScreenTime()
        {
            screenTimeInternal = screenTime[UnityEngine.Random.Range(0, screenTime.Length)];
        }

        void Update()
        {
            if(paused)
            {
                return;
            }

            // Timers do not run below the start stage, so a countdown resumes where it stopped
            // once the stage reaches 5.
            if(stageScript != null && stageScript.StageNumber < CHEST_START_SCREEN)
            {
                return;
            }
            
            if(state == ChestState.IDLE)
            {
                if(waitTimeInternal > 0)
                {
                    waitTimeInternal -= Time.deltaTime;
                }
                else
                {
                    // ShowChest sets the state to SHOWING, so the SHOWING block below already runs
                    // in this frame.
                    ShowChest();
                    ResetWaitTime();
                }
            }

            if(state == ChestState.SHOWING)
            {

                // Falls 1.5 units per second from height 10 to 0.8, which takes about (10 - 0.8) /
                // 1.5 = 6.1 seconds. The screen time counts from the spawn, so with 15 seconds the
                // chest rests for about 8.9 seconds.
                chestTempPosition.y -= 1.5f * Time.deltaTime;
                this.transform.position = chestTempPosition;

                if(chestTempPosition.y <= 0.8f)
                {
                    chestTempPosition.y = 0.8f;
                    this.transform.position = chestTempPosition;
                }
     
                if(screenTimeInternal > 0)
                {
                    screenTimeInternal -= Time.deltaTime;
                }
                else
                {
                    // Time ran out without a click, so the chest hides and a new screen time is
                    // rolled; the wait time was already rolled when the chest appeared.
                    HideChest();
                    ResetScreenTime();
                }
            }
        }

        public void ShowChest()
        {
            // x lies in [-1.5, 1.5] and z in [4, 7], and the start height is 10; the float
            // overload of Random.Range includes both ends.
            Vector3 position = new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), 10f,
                                           UnityEngine.Random.Range(4f, 7f));
            chestTempPosition = position;
            
            if(chestBoxCollider != null)
            {
                // The collider is taken from this GameObject, so moving its transform moves the
                // chest itself, and enabling the collider lets OnMouseDown fire.
                chestBoxCollider.transform.position = position;
                chestBoxCollider.enabled = true;
                
            }
            if(chestBody != null)
            {
                chestBody.transform.position = position;
                chestBody.SetActive(true);
                
            }
            state = ChestState.SHOWING;
            ShowVFX();
        }

        private void HideChest()
        {
            state = ChestState.IDLE;
            if(chestBoxCollider != null)
            {
                // Disabling the collider stops clicks while the chest is hidden.
                chestBoxCollider.enabled = false;
            }
            if(chestBody != null)
            {
                chestBody.SetActive(false);   
            }
            HideVFX();
        }

        private void DoEffects(Vector3 position)
        {
            // Plays only when an AudioSource exists on this object and the sound manager reports
            // sound as active.
            if(openSound != null && SoundManager.instance.SoundActive)
            {
                openSound.Play();
            }
        }

        private void GiveAPresent()
        {
            Present selectedPresent = null;
            if(presents != null && presents.Count > 0)
            {
                // Random index of the present to try. For example, with four presents and an index
                // of 2, presents[2] is used if it is available, otherwise presents[0].
                int evaluatedPresent = UnityEngine.Random.Range(0, presents.Count);
                
                if(stageScript != null)
                {
                    // At the maximum sub-stage or in a daily dungeon zone, only the first present
                    // is offered.
                    if(stageScript.IsMaxSubStage() || stageScript.IsDailyDungeonZone)
                    {
                        selectedPresent = presents[0];
                    }
                    else if( presents[evaluatedPresent].IsAvailable())
                    {
                        selectedPresent = presents[evaluatedPresent];
                    }
                    else
                    {
                        selectedPresent = presents[0];
                    }

                }
                else
                {
                    selectedPresent = presents[0];
                }
            }

            if(selectedPresent != null)
            {
                selectedPresent.gameObject.SetActive(true);

                // The fallback presents[0] is checked as well; if it is unavailable, the present
                // is hidden again and the no-present text is shown instead.
                if(selectedPresent.IsAvailable())
                {
                    selectedPresent.OpenPresent();
                }
                else
                {
                    selectedPresent.gameObject.SetActive(false);
                    ShowNoPresent();
                }
            }
            else
            {
                ShowNoPresent();
            }
        }

        private void ShowNoPresent()
        {
            if(presentTextPanel != null)
            {
                presentTextPanel.ShowFairyPresentText(LanguajeManager.Instance.GetText("present.no.present"));
                // The text stays up for three seconds before WaitAndHidePresentPanel hides it.
                StartCoroutine(WaitAndHidePresentPanel());    
            }
            
        }

        private IEnumerator WaitAndHidePresentPanel()
        {
            yield return new WaitForSeconds(3);
            if(presentTextPanel != null)
            {
                presentTextPanel.HidePresentPanel();
            }
            
        }

        /// <summary>
        /// Shared by a click and Restart: it hides the chest, clears clicked and rolls fresh wait
        /// and screen times.
        /// </summary>
        private void ResetChest()
        {
            HideChest();
            clicked = false;
            ResetWaitTime();
            ResetScreenTime();
        }

        /// <summary>
        /// Besides resetting the chest cycle, this restarts every present.
        /// </summary>
        public void Restart()
        {
            ResetChest();
            if(presents != null && presents.Count > 0)
            {
                foreach(Present present in presents)
                {
                    present.Restart();
                }
            }
        }

        /// <summary>
        /// Null listeners are ignored; a valid listener is passed to every present.
        /// </summary>
        public void SetPresentListener(IPresentListener thePresentListener)
        {
            if(thePresentListener == null)
            {
                return;
            }

            foreach(Present present in presents)
            {
                present.SetPresentListener(thePresentListener);
            }
        }

        /// <summary>
        /// Only three present types receive the stage; types are compared exactly, so subclasses of
        /// them are not matched.
        /// </summary>
        public void SetStageScript(Stage theStageScript)
        {
            stageScript = theStageScript;
            foreach(Present present in presents)
            {
                if(present.GetType() == typeof(SmallGoldPresent))
                {
                    ((SmallGoldPresent) present).SetStageScript(theStageScript);
                }

                if(present.GetType() == typeof(VideoGoldPresent))
                {
                    ((VideoGoldPresent) present).SetStageScript(theStageScript);
                }

                if(present.GetType() == typeof(VideoGoldenTimePresent))
                {
                    ((VideoGoldenTimePresent) present).SetStageScript(theStageScript);
                }
                
            }
            
        }

        /// <summary>
        /// The skills are fetched once and handed out by exact type: rage to TapDamagePresent,
        /// clone to ClonPresent, and golden time to VideoGoldenTimePresent, which also gets the
        /// stage script. A null manager is stored, but nothing is passed on.
        /// </summary>
        public void SetPlayerSkillManager(PlayerSkillManager thePlayerSkillManager)
        {
            playerSkillManagerScript = thePlayerSkillManager;
            if(playerSkillManagerScript != null)
            {
                var rageSkill = playerSkillManagerScript.GetRageSkill();
                var clonSkill = playerSkillManagerScript.GetClonSkill();
                var goldenSkill = playerSkillManagerScript.GetGoldenTimeSkill();
                foreach(Present present in presents)
                {
                    if(present.GetType() == typeof(TapDamagePresent))
                    {
                        ((TapDamagePresent) present).SetPlayerSkill(rageSkill);
                    }
                    if(present.GetType() == typeof(ClonPresent))
                    {
                        ((ClonPresent) present).SetPlayerSkill(clonSkill);
                    }
                    if(present.GetType() == typeof(VideoGoldenTimePresent))
                    {
                        ((VideoGoldenTimePresent) present).SetPlayerSkill(goldenSkill);
                    }        
                
                }
            }
        }

        void OnMouseDown()
        {
            if(!clicked)
            {
                clicked = true;
                // Exceptions from choosing or opening a present are swallowed, so the chest still
                // resets and the listeners are still notified.
                try
                {
                    GiveAPresent();   
                }
                catch(Exception)
                {
                }
                
                ResetChest();
                
                if(gameManagerListeners != null)
                {
                    foreach(IGameManager gameManagerListener in gameManagerListeners)
                    {
                        gameManagerListener.OnFairyCatched();
                    }
                }
                
            }
        }

        /// <summary>
        /// Pausing also freezes every present; presents must be non-null here.
        /// </summary>
        public void OnPauseGame()
        {
            paused = true;

            foreach(Present present in presents)
            {
                present.OnPauseGame();
            }

        }

        public void OnResumeGame()
        {
            paused = false;

            foreach(Present present in presents)
            {
                present.OnResumeGame();
            }

        }

        /// <summary>
        /// The list is stored as given rather than copied, so later changes the caller makes to it
        /// affect who is notified.
        /// </summary>
        public List<IGameManager> GameManagerListeners
        {
            get
            {
                return gameManagerListeners;
            }

            set
            {
                gameManagerListeners = value;
            }
        }

        public void ShowVFX()
        {
            if(chestVFX != null)
            {
                chestVFX.SetActive(true);
            }
        }

        public void HideVFX()
        {
            if(chestVFX != null)
            {
                chestVFX.SetActive(false);
            }
        }
    }
}
