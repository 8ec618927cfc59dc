/*
 * Runs one potion effect at a time as a Unity component. Execute starts a countdown from the
 * potion's PotionDuration, Update ticks it down by frame time, and when the countdown runs out the
 * executor returns to idle. Registered IPotionExecutor listeners are told when an effect begins
 * and when it ends. An optional HUD panel is shown, updated with the remaining fraction, and then
 * hidden. Call Init before use to reset the state and hide the panel.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.garlator.clicker.model.craft.potion
{
	public class PotionExecutor : MonoBehaviour
	{
		public enum PotionExecutorState {IDLE,EXECUTING}

        #region Members

        /// <summary>
        /// Together with drinkPotion, this field gates the ticking; both are set in Execute and
        /// cleared in PotionExecutionEnd, so they change in step.
        /// </summary>
        private PotionExecutorState currentState;
        private bool drinkPotion = false;
        private float potionDurationTime = 0;
        private Potion currentPotion = null;
        public PotionExecutorHUD potionExecutorHUD;

        private List<IPotionExecutor> listeners;


		#endregion
		// Use this for initialization
		void Start ()
		{
	
		}

    	// Update is called once per frame
		void Update ()
		{
		    CheckState();
		}

        public void Init()
        {
            currentState = PotionExecutorState.IDLE;
            drinkPotion = false;

            if (potionExecutorHUD != null)
            {
                potionExecutorHUD.HidePanel();
            }
        }

        /// <summary>
        /// Counts down only while a potion runs, and the HUD gets remaining time over total (18
        /// left of 30 gives 0.6). The end is handled on the first frame that finds the timer at
        /// zero or below.
        /// </summary>
        private void CheckState()
        {
            if(!drinkPotion){return;}
            if(currentState == PotionExecutorState.IDLE){return;}

            if(currentState == PotionExecutorState.EXECUTING){

                if(potionDurationTime > 0){
                    potionDurationTime = potionDurationTime - Time.deltaTime;

                    if(potionExecutorHUD != null){
                        potionExecutorHUD.UpdateHUD(potionDurationTime/currentPotion.PotionDuration);
                    }

                }else{
                    // se terminó el tiempo del efecto de la poción.

                    PotionExecutionEnd();

                }
            }
        }

        private void PotionExecutionEnd(){
            currentState=PotionExecutorState.IDLE;
            drinkPotion=false;

            ResetTimers();

            // Listeners must be notified before currentPotion is cleared, because the broadcast
            // passes currentPotion to each of them.
            BroadcastExecutionEnds();
            currentPotion = null;

            if(potionExecutorHUD != null){
                potionExecutorHUD.HidePanel();
            }
        }

        private void ResetTimers(){
            potionDurationTime = 0;
        }

        public bool IsExecuting(){
            return (currentState == PotionExecutorState.EXECUTING);
        }

        /// <summary>
        /// Calls are ignored while another potion runs and for a null potion, so effects are
        /// neither queued nor stacked. The begin broadcast runs after currentPotion is set, so
        /// listeners receive the new potion.
        /// </summary>
        public void Execute(Potion aPotion){
            if(!IsExecuting()){

                if(aPotion != null){
                    currentPotion = aPotion;
                    potionDurationTime = aPotion.PotionDuration;
                    currentState = PotionExecutorState.EXECUTING;
                    drinkPotion = true;

                    BroadcastExecutionBeings();

                    if(potionExecutorHUD != null){
                        potionExecutorHUD.ShowPanel();
                    }
                }
            }
        }


        /// <summary>
        /// Null and already-registered listeners are ignored, and the list is created on the first
        /// successful add.
        /// </summary>
        public void AddListener(IPotionExecutor aListener){

            if (aListener == null) {return;}
            if (listeners == null) {
                listeners = new List<IPotionExecutor> ();
            }

            if (!listeners.Contains (aListener)) {
                listeners.Add (aListener);
            }

        }

        private void BroadcastExecutionBeings(){
            if (listeners == null) {return;}
            for (int i = 0; i < listeners.Count; i++) {
                listeners [i].OnPotionExecutionBegins (currentPotion);
            }
        }

        private void BroadcastExecutionEnds(){
            if (listeners == null) {return;}
            for (int i = 0; i < listeners.Count; i++) {
                listeners [i].OnPotionExecutionEnds (currentPotion);
            }
        }


	}
}
