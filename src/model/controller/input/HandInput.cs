using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.garlator.model.controller.input
{
/// <summary>
/// Hand input. Science of Love 
/// </summary>
public class HandInput : MonoBehaviour,IPausable {

    /// <summary>
    /// Fixed before Start allocates the per-finger arrays. Touches with a fingerId at or above this
    /// value end processing for the frame.
    /// </summary>
    public int maxFingers = 10;
    [SerializeField] private float dragDistance;
    public Vector3[] fp;// first position
    public Vector3[] lp;// last position
	Touch touch;
	TouchPhase phase;
	public bool movingLeft;
	public bool movingRight;
	public bool holding;

	public int nbTouches;

	public bool[] fingerHolding;
	public bool[] fingerMovingLeft;
	public bool[] fingerMovingRight;
	public bool[] fingerOverUI; //Si el dedo esta o no sobre la UI

    //Listeners
    private List<IHandInput> listeners;
    /// <summary>
    /// Cached so the broadcast loops skip a Count call. It must be updated whenever the list
    /// changes.
    /// </summary>
    private int listenerCount;

	//En caso de hold. Tiempo
    [SerializeField] float timeToConsiderAHold;
	/// <summary>
	/// Shared by all fingers, so stationary time from several fingers adds up toward a single hold.
	/// </summary>
	[SerializeField] float timeHolding;

    //To check
    bool paused;

    //Add tap listener
    public void AddListener(IHandInput aListener) {       
	    if ( aListener == null )
			return;

	    if ( listeners == null )
		    listeners = new List<IHandInput> ();

		listeners.Add (aListener);

        listenerCount = listeners.Count;
    } 

    // Use this for initialization
    void Start () {
	    // Movement beyond this many pixels on either axis counts as a swipe. For example, a
	    // 1920-pixel-tall screen gives 288 pixels.
	    dragDistance = Screen.height * 0.15f; //dragDistance is 15% height of the screen
	    fp = new Vector3[maxFingers];
	    lp = new Vector3[maxFingers];

	    //En caso de hold. Tiempo
	    timeToConsiderAHold = 0.5f;
	    timeHolding = 0.0f;

        fingerHolding = new bool[maxFingers];
        fingerMovingLeft = new bool[maxFingers];
        fingerMovingRight = new bool[maxFingers];
        fingerOverUI = new bool[maxFingers];

        ResetFingers();

        //To check
        paused = false;
    }

    //reset the Figners info
    private void ResetFingers(){
        for(int i=0;i<maxFingers;i++)
		{
			fingerHolding[i] = false;
			fingerMovingLeft[i] = false;
			fingerMovingRight[i] = false;
			fingerOverUI[i] = false;
		}
    }

    void Update () {		
        if (paused)
            return;

        //Reset moving and holding values
        if( Input.touchCount == 0 ){
			movingLeft = false;
			movingRight = false;
		    holding = false;
        }        

		nbTouches = Input.touchCount;

		if (nbTouches > 0) 
		{
			for(int i=0;i<nbTouches;i++)
			{
                touch = Input.GetTouch(i);

				//**Si hay mas dedos de los que soporto trazo limites
				if(touch.fingerId >= maxFingers)
					return; 

                phase = touch.phase;

				if( phase == TouchPhase.Began) {

					// A touch that starts over UI is flagged and keeps no start position. Its
					// Ended phase is then skipped.
					if(EventSystem.current.IsPointerOverGameObject(touch.fingerId)) 
					{
						fingerOverUI[touch.fingerId] = true;
					}else
					{
						fp[touch.fingerId]= touch.position;
						lp[touch.fingerId]= touch.position;
					}
				}
				else if( phase==TouchPhase.Moved) {

					if(EventSystem.current.IsPointerOverGameObject(touch.fingerId))
					{
						fingerOverUI[touch.fingerId] = true;
					}else
					{
						
						lp[touch.fingerId]= touch.position;

						// A swipe event is broadcast on every Moved frame past the threshold, not
						// once per gesture.
						if (Mathf.Abs (lp [touch.fingerId].x - fp [touch.fingerId].x) > dragDistance || Mathf.Abs (lp [touch.fingerId].y - fp [touch.fingerId].y) > dragDistance) {

							//It's a drag            
							if (Mathf.Abs (lp [touch.fingerId].x - fp [touch.fingerId].x) > Mathf.Abs (lp [touch.fingerId].y - fp [touch.fingerId].y)) {
								//If the horizontal movement is greater than the vertical movement...							
								if (lp [touch.fingerId].x > fp [touch.fingerId].x) {    //If the movement is to the right

							    
							    
								    //this touch was moving left?
								    if( movingRight == false)
								    {
										movingRight = true;
										movingLeft = false;
								    }

								    //this finger was moving left?
								    if( fingerMovingRight [ touch.fingerId ] == false)
								    {
									    fingerMovingRight [ touch.fingerId ] = true;
									    fingerMovingLeft [ touch.fingerId ] = false;
								    }
									//...Right swipe.

									BroadCastSwipeRight();
								} else {    //Else the movement is to the left									

								    //this touch was moving right?
								    if( movingLeft == false)
								    {
										movingRight = false;
										movingLeft = true;
								    }

								    //this finger was moving right?
								    if( fingerMovingLeft [ touch.fingerId ] == false)
								    {
									    fingerMovingRight [ touch.fingerId ] = false;
									    fingerMovingLeft [ touch.fingerId ] = true;
								    }
									//...Left swipe.

									BroadCastSwipeLeft();
								}
							}
						}    
					}                              
				}				
				else if( phase==TouchPhase.Stationary ) {

				    if (fingerOverUI [ touch.fingerId ])
				        continue;

					// Resetting fp while stationary means a later swipe is measured from where the
					// finger rested.
					timeHolding += Time.deltaTime;
					fp[touch.fingerId]= touch.position;

					if(fingerHolding[touch.fingerId] == false && timeHolding >= timeToConsiderAHold)
					{
						holding = true;
						fingerHolding[touch.fingerId] = true;

						// The hold start is suppressed while any finger is swiping, but
						// fingerHolding is still set.
						if(movingLeft == false && movingRight == false)
						    BroadCastHoldingBegin();
					}
				}

				else if( phase==TouchPhase.Ended) {

					//if it is over the UI.. ignore other actions
					if(fingerOverUI [ touch.fingerId ])
					{
						fingerOverUI [ touch.fingerId ] = false;

						continue;		
					}
					
					//else
					
					lp[touch.fingerId]= touch.position;

					if( Mathf.Abs(lp[touch.fingerId].x-fp[touch.fingerId].x) > dragDistance || Mathf.Abs(lp[touch.fingerId].y-fp[touch.fingerId].y) > dragDistance ){

						//It's a swipe						
						BroadCastSwipeEnded();
						// A swipe end always sends a release as well, so listeners may get
						// OnReleased without OnPresing.
						BroadCastHoldingEnd();

						fingerMovingRight[touch.fingerId] = false; 
						fingerMovingLeft[touch.fingerId] = false;
						fingerHolding[touch.fingerId] = false;
						timeHolding = 0.0f;
					}else{

						//This finger was holding?
						if( fingerHolding[ touch.fingerId ] == true)
						{
						    //Both null?                       
                            if (fingerMovingLeft[touch.fingerId] == true || fingerMovingRight[touch.fingerId] == true)
                                BroadCastSwipeEnded();

                            BroadCastHoldingEnd();                            
						}else
						{
							//This finger was not holding. so it's a tap
							if(fingerMovingLeft [ touch.fingerId ] == false && fingerMovingRight [ touch.fingerId ] == false)
								BroadCastTap();
							else if(fingerMovingLeft [ touch.fingerId ] == true || fingerMovingRight [ touch.fingerId ] == true)
							{							    
                                BroadCastSwipeEnded();
                                BroadCastHoldingEnd();                               
                            }
						}

						//Reset values
						fingerHolding[ touch.fingerId ] = false;
						fingerMovingRight[ touch.fingerId ] = false;
						fingerMovingLeft[ touch.fingerId ] = false;

						// Cleared on a short release. A swipe release clears the accumulated
						// hold time as well.
						timeHolding = 0.0f;
					}				
				}
			}			
		}
    } 

    

    private void BroadCastSwipeRight(){                 
        for(int i=0; i<listenerCount; ++i)
            listeners[i].OnSwipeRight ();       
    }

    private void BroadCastSwipeLeft(){            
        for(int i=0; i<listenerCount; ++i)
            listeners[i].OnSwipeLeft ();       

    }

    private void BroadCastSwipeEnded(){            
        for(int i=0; i<listenerCount; ++i)
            listeners[i].OnSwipeEnded ();       

    }

    private void BroadCastTap(){                 
        for(int i=0; i<listenerCount; ++i)
            listeners[i].OnTapped ();       

    }

    private void BroadCastHoldingBegin(){            
        for(int i=0; i<listenerCount; ++i)
            listeners[i].OnPresing ();       
    }
     
    private void BroadCastHoldingEnd(){            
        for(int i=0; i<listenerCount; ++i)
            listeners[i].OnReleased ();       
    }

    #region IPausable

    public void OnPauseGame(){
        paused = true;
    }

    public void OnResumeGame(){
        paused = false;
    }

    #endregion
}
}
