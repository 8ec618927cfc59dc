/*
 * Turns event-system pointer callbacks on this object into calls on a list of ITapControl
 * listeners. Clicks become OnTap with a world position, drags become a stream of OnSwipe
 * positions, and presses and releases become OnFingerDown and OnFingerUp. Screen positions are
 * converted with Camera.main at its near clip plane depth. A pause flag, toggled through
 * IPausable, blocks taps and swipes but not the down and up calls, and the IOptionListener
 * callbacks have no effect.
 */
using System.Collections.Generic;
using com.garlator.model.options;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.garlator.model.controller.tap
{
    public class TapControl : MonoBehaviour,IPointerClickHandler,IBeginDragHandler,IEndDragHandler,IDragHandler,IPointerDownHandler,IPointerUpHandler, IOptionListener,IPausable
    {

        private bool paused;
        private bool draggin;

        private List<ITapControl> tapListeners;

        RaycastHit2D hit;

        Vector3 pressedPosition;
        RaycastHit[] hits;
    
        // Use this for initialization
        void Awake () {

            // Awake assigns a fresh list, so listeners must be added after it has run or they are
            // dropped.
            tapListeners = new List<ITapControl> ();

            paused=false;
        }
	
        void Start () {
	
        }

        // Update is called once per frame
        void Update () {

        }
    

        void FixedUpdate () {    
        }

        #region Utils
        void DoEffects(Vector2 tapPosition){
            
            
        }

        #endregion

        #region IPausable

        public void OnPauseGame(){
            paused = true;
        }

        public void OnResumeGame(){            
            paused = false;
        }

        #endregion

        #region IOptionListener

        public void OnSFXOn(){
	        
        }

        public void OnSFXOff(){
	        
        }

        public void OnBGMOn(){
	        
        }

        public void OnBGMOff(){
	        
        }

        public void OnLanguajeChanged(){

        }

        public void OnLanguajeLoaded(){

        }

        #endregion


        #region Listener



        //Se agraga el listener
        public void AddTapListener(ITapControl tapListener) {            
            if ( tapListener == null )
                return;

            if ( tapListeners == null )
                tapListeners = new List<ITapControl> ();

            tapListeners.Add (tapListener);            
        }

        //THE COMPONENT IPointerClickHandler        
        public void OnPointerClick(PointerEventData eventData)
        {       
            Debug.Log ("OnPointerClick ()");
            
            if (paused)
                return;
            
            // Giving the screen point the near clip plane distance as z makes ScreenToWorldPoint
            // return a point that far in front of the camera.
            Vector3 p = new Vector3 ((float)eventData.position.x, eventData.position.y, Camera.main.nearClipPlane);
            pressedPosition = Camera.main.ScreenToWorldPoint (p);
            
            // The reported position is where the pointer was released, but the hit test uses where
            // the press started. A zero direction turns the raycast into a point test at that
            // spot.
            hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (eventData.pressPosition), Vector2.zero);

            CheckHit (hit, pressedPosition);
        }

        //Se revisa el hit  
        void CheckHit(RaycastHit2D hit,Vector3 pressedPosition)
        {
            //En caso de haber una colission y ser el mismo objeto que el del componente.
            if(hit.collider != null && hit.transform == gameObject.transform)
            {                                   
                // Listeners hear the tap only when the collider under the press belongs to this
                // exact transform, so a click that lands on another collider is dropped.
                foreach (ITapControl listener in tapListeners) 
                    listener.OnTap (pressedPosition); //se llama la funcion del listener            
            }
        }

        //THE COMPONENT IBeginDragHandler
        public void OnBeginDrag(PointerEventData eventData)
        {            
            draggin = true;
        }


        //THE COMPONENT IEndDragHandler
        public void OnEndDrag(PointerEventData eventData)
        {
            draggin = false;
        }

        //THE COMPONENT IDragHandler
        public void OnDrag(PointerEventData eventData)
        {
            if (paused)
                return;
            
            // OnBeginDrag sets draggin and OnEndDrag clears it, so swipes are sent only between
            // those two calls.
            if(draggin)
            {    
                Vector3 p = new Vector3 ((float)eventData.position.x, eventData.position.y, Camera.main.nearClipPlane);
                pressedPosition = Camera.main.ScreenToWorldPoint (p);
       
                int l = tapListeners.Count;
                for(int i =0 ; i< l ; i++)
                    tapListeners [i].OnSwipe (pressedPosition);
            }
        }

        //THE COMPONENT IPointerDownHandler
        public void OnPointerDown(PointerEventData eventData)
        {            
            foreach (ITapControl listener in tapListeners) 
                listener.OnFingerDown (); //se llama la funcion del listener                                      
        }

        


        //THE COMPONENT IPointerUpHandler
        public void OnPointerUp(PointerEventData eventData)
        {
            foreach (ITapControl listener in tapListeners) 
                listener.OnFingerUp (); //se llama la funcion del listener 
        }
        #endregion
    }
}
