/*
 * Runs one pop-up target that is live while its GameObject is active. Enabling it restarts a
 * three-second countdown and shows the normal effect, and Update hides the object if the countdown
 * runs out before a click. The first mouse click reports the object's position through
 * doCriticalClick, swaps to the clicked effect and hides the object 1.5 seconds later. Hiding
 * always goes through SetActive(false), which runs OnDisable to clear the flags and both effects,
 * so the same object can be enabled again later.
 */
using UnityEngine;

namespace com.garlator.clicker.minigame
{
    public class CriticalClick: MonoBehaviour
    {
        [SerializeField] private bool clicked = false;
        [SerializeField] private bool show = false;
        private float timeToLive;
        private float timeToLiveInternal = 0;

        public OnCriticalClick doCriticalClick;

        private WaitForSeconds timeToWait;

        //The VFXs
        public GameObject normalVFX;
        public GameObject clickedVFX;

        #region Monobehaviour

        void Awake()
        {
            timeToWait = new WaitForSeconds (1.5f);
            timeToLive = 3;
            // Awake runs before the first OnEnable, so timeToLive is already 3 when OnEnable
            // copies it into the countdown.
            timeToLiveInternal = timeToLive;
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            //Count to hide myself
            if (show == true && clicked == false)
            {
                timeToLiveInternal -= Time.deltaTime;

                // For example, at 60 frames per second the 3-second budget runs out after about
                // 180 frames.
                if (timeToLiveInternal <= 0)
                {
                    show = false;
                    HideCriticalClick();
                }
            }
        }

        #endregion

        #region Events

        //On Enable 
        void OnEnable()
        {
            timeToLiveInternal = timeToLive;

            show = true;

            clicked = false;

            HideVFX(clickedVFX);
            ShowVFX(normalVFX);
        }

        void OnDisable()
        {
            show = false;
            clicked = false;

            HideVFX(normalVFX);
            HideVFX(clickedVFX);
        }

        //On position clicked
        void OnMouseDown()
        {            
            if (gameObject.activeInHierarchy == false || enabled == false)
                return;

            // Only the first click counts. The flag also stops the Update countdown from hiding
            // the object while the 1.5-second clicked effect plays.
            if (clicked == false)
            {
                clicked = true;

                if (doCriticalClick != null)
                    doCriticalClick(transform.position);

                HideVFX(normalVFX);
                ShowVFX(clickedVFX);

                StartCoroutine(WaitAndDestroy());
            }
        }

        #endregion

        #region Corrutinas


        System.Collections.IEnumerator WaitAndDestroy()
        {
            yield return timeToWait;
            HideCriticalClick();
        }
    
        #endregion

        #region Utils

        void HideCriticalClick(){                    
            gameObject.SetActive (false);
        }

        //Oculta el efecto
        void HideVFX(GameObject vfx){
            if (vfx != null)
                vfx.SetActive (false);
        }

        //Muestra el efecto
        void ShowVFX(GameObject vfx){
            if (vfx != null)
                vfx.SetActive (true);
        }

        #endregion
    }
}
