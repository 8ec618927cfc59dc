/*
 * Sits between a CriticalClickSprayer on the same GameObject and the game code. Init prepares the
 * sprayer and registers this manager with it, spawn and hide requests are forwarded to it, and
 * OnCriticalClick relays a click position upward through doCriticalClick. Every forwarding method
 * does nothing when no sprayer was found, and Init must run after Awake so the sprayer reference
 * is set.
 */
using com.garlator.clicker.minigame;
using UnityEngine;

namespace com.garlator.clicker.minigame
{
    public class CriticalClickManager:MonoBehaviour
    {
        private CriticalClickSprayer clickSprayer;

        public OnCriticalClickTouched doCriticalClick;


        #region Monobehaviour

        // Use this for initialization
        void Awake()
        {
            clickSprayer = GetComponent<CriticalClickSprayer>();
        }

        public void Init()
        {
            if (clickSprayer != null)
            {
                clickSprayer.Init();

                clickSprayer.SetClickListener(this);
            }
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        #endregion

        #region Listeners

        //A critical click was touched
        public void OnCriticalClick (Vector3 clickPosition)
        {
            //Send up
            if (doCriticalClick != null)
                doCriticalClick (clickPosition);
        }

        #endregion

        #region Utils

        public void SpawnCriticalClick()
        {
            if (clickSprayer != null)
            {
                // Random.Range with float arguments includes both ends, so spawn points fall
                // inside the box x -2..2, y 4..6, z 6..8.
                clickSprayer.SpawnCriticalClick(new Vector3(Random.Range(-2f, 2f),
                    Random.Range(4f, 6f),
                    Random.Range(6f, 8f)));
            }
        }

        public void HideAllCriticalClicks()
        {
            if (clickSprayer != null)
            {
                clickSprayer.HideAllPooledObjects();
            }
        }

        #endregion
    }
}
