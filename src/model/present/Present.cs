using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.player;

namespace com.garlator.model.present
{
	/**
	 * 	The present is a abstract behaviour used as a gift for the player.
	 **/
	public abstract class Present : MonoBehaviour, IPausable
	{
		/// <summary>
		/// CLOSED means shown but not yet tapped, or finished; OPENED means the benefit is running.
		/// </summary>
		public enum PresentState{ CLOSED, OPENED }

		//stuff for the present description used to send info to user.
		[SerializeField]
		protected string presentDescription;
		public  PresentPanel presentTextPanel;
		public Text presentTextLabel;

		//time to expide the reward once it has been cached by the user.
		[SerializeField]
		protected float     presentDurationTime;
		/// <summary>
		/// Remaining seconds of the running grant; ResetTimers refills it from presentDurationTime.
		/// </summary>
		protected float     presentDurationTimeInternal;
		[SerializeField]
		protected double    presentValue;

		[SerializeField]
		protected PresentState presentState;

		//the interface linked to this present to dispach events from present impl to
		//any other object.
		protected IPresentListener presentOpenedListener;

		/// <summary>
		/// Only subclasses that check this in their own Update stop counting down; Unity calls the
		/// derived Update, not this one.
		/// </summary>
		protected bool paused;

		/**
		 * Constructor.
		 **/
		protected Present ()
		{
			
		}

		//init the present for each parttribute.
		public abstract void Init ();
		/// <summary>
		/// Derived classes declare their own Start, which Unity calls instead, so this assignment
		/// does not run for them; paused starts false by default anyway.
		/// </summary>
		void Start ()
		{
			paused = false;
		}
		// Update is called once per frame
		void Update ()
		{
			
		}
		/**
 		* Update hud (if necesary)
 		**/
		public abstract void UpdateHUD ();

		/**
		 * Open the present to take its benefits.
		 **/
		public abstract void OpenPresent ();
		/**
		 * Stop the present's benefits.
		 **/
		public abstract void PresentEnd();
		/**
		 * Execute the present's logic.
		 **/
		public abstract void ExecutePresent();
		/**
		 * Check the present's state.
		 **/
		public void CheckState()
		{
			//if the state is CLosed then it is displaying sprite on the GUI
			//indicating the player the value is back but until this present is not
			//tapped then the present is not on. State = CLOSED.
			if (presentState == PresentState.CLOSED) {
				//then there is nothing to do here.
			}else if (presentState == PresentState.OPENED) {
				//in this state the present is opened and the player is using the present.
				//here we can decrement the present time and executing the methos that the
				//present owns as interface abstract.
				if (presentDurationTimeInternal > 0) {
					// Time.deltaTime keeps counting real seconds whatever the frame rate; the last
					// tick can leave the value slightly below zero.
					presentDurationTimeInternal -= Time.deltaTime;
					ExecutePresent ();
				} else {
					// Runs on the first frame when no time is left; a subclass must move the state
					// out of OPENED here or it repeats every frame.
					PresentEnd ();
				}
			}
		}

		/***
		 * Return the present' value.
		 **/
		public abstract double PresentValue();

		protected void ResetTimers()
		{
			// Returning to CLOSED is what stops CheckState from calling PresentEnd again.
			presentState = PresentState.CLOSED;
			presentDurationTimeInternal = presentDurationTime;
		}

		/***
	 	* close the present by deactivating its object.
	 	*/
		protected void ClosePresent()
		{
			//hide the panel to keep idle.
			gameObject.SetActive (false);
		}

		public void SetPresentListener(IPresentListener thePresentListener){
			presentOpenedListener = thePresentListener;
		}
		/**
 		* Return true wether the present is ready to be used or not.
 		**/
		public abstract bool IsAvailable();

		public abstract void UpdateDescription ();

		public string PresentDescription {
			get {
				return presentDescription;
			}
			set {
				presentDescription = value;
			}
		}

		public float PresentDurationTime {
			get {
				return presentDurationTime;
			}
			set {
				presentDurationTime = value;
			}
		}

		public float PresentDurationTimeInternal {
			get {
				return presentDurationTimeInternal;
			}
			set {
				presentDurationTimeInternal = value;
			}
		}

		public double PPresentValue {
			get {
				return presentValue;
			}
			set {
				presentValue = value;
			}
		}

		public PresentState PPresentState {
			get {
				return presentState;
			}
			set {
				presentState = value;
			}
		}

		public PresentPanel PresentTextPanel {
			get {
				return presentTextPanel;
			}
			set {
				presentTextPanel = value;
			}
		}

		public Text PresentTextLabel {
			get {
				return presentTextLabel;
			}
			set {
				presentTextLabel = value;
			}
		}

		public void OnPauseGame ()
		{
			paused = true;
		}

		public void OnResumeGame ()
		{
			paused = false;
		}

		/**
 		* Reset the present to force a restart.
 		**/
		public abstract void Restart ();


		/// <summary>
		/// The panel reference is optional; both helpers do nothing when it is unset.
		/// </summary>
		protected void ShowPresentPanel(){
			if (presentTextPanel != null) {
				presentTextPanel.ShowPresentPanel ();
			}
		}

		protected void HidePresentPanel(){
			if (presentTextPanel != null) {
				presentTextPanel.HidePresentPanel ();
			}
		}
	}
}
