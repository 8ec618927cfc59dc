/*
 * Keeps a running hit streak and its best value for one scene-wide component, and pushes each
 * change to registered listeners and an optional on-screen panel. Callers reach it through the
 * static instance property, which finds the component on first use and initialises it. UpdateCombo
 * adds a hit, raises the best value when the streak passes it, and notifies the listeners and the
 * panel. ResetCombo and ResetAndShowMiss zero the streak and broadcast a restart.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.clicker.space.model.combo
{
    public class ComboHelper : MonoBehaviour
    {
        /// <summary>
        /// Cached scene instance, filled on the first read of instance; Unity's overloaded bool
        /// test treats a destroyed component as missing, so after a destroy the lookup runs again.
        /// </summary>
        private static            ComboHelper comboHelper;
        [SerializeField] private       int         combo;
        private                        int         maxCombo;
        public  GameObject                      comboPanel;
        private ComboPanel                      comboPanelScript;
        private List<IComboHelper>              comboHelperListener;
        
        public static ComboHelper instance
        {
            get
            {
                if(!comboHelper)
                {
                    comboHelper = FindObjectOfType(typeof(ComboHelper)) as ComboHelper;
                    if(!comboHelper)
                    {
                        Debug.LogError("Tiene que haber un solo ComboHelper script en un GameObject en la escena");
                    }
                    else
                    {
                        // Init runs only when the instance is first found, so the counts start at
                        // zero; it also replaces the listener list, so listeners added through a
                        // direct reference before this first read are discarded.
                        comboHelper.Init();
                    }
                }
                return comboHelper;
            }
        }
        
        private void Init()
        {
            combo = 0;

            // The panel is optional; without it or its ComboPanel component the streak is still
            // counted but nothing is displayed.
            if(comboPanel != null)
            {
                comboPanelScript = comboPanel.GetComponent<ComboPanel>();
                if(comboPanelScript != null)
                {
                    comboPanelScript.LoadComboLabels();
                }
            }

            maxCombo           = 0;
            comboHelperListener = new List<IComboHelper>();
        }

        public void UpdateCombo()
        {
            try
            {
                combo++;
                // maxCombo only rises here and resets leave it alone, so it keeps the best streak:
                // hits 1 to 7, a reset, then hits 1 to 3 leave it at 7.
                if(combo > maxCombo)
                {
                    maxCombo = combo;
                }
                if(comboHelperListener != null)
                {
                    // The count is read once before the loop, so a listener added during a
                    // callback is first called on the next hit.
                    for(int i = comboHelperListener.Count, index = 0; index < i; ++index)
                    {
                        comboHelperListener[index].OnComboHit();    
                    }
                }
            }
            catch(Exception)
            {
                combo = Int32.MaxValue;
            }
            
            // This runs after the try block whether or not it caught, so the panel gets the
            // resulting value either way.
            if(comboPanelScript != null) 
            {
                comboPanelScript.SetNumber(combo);
            }
        }

        /// <summary>
        /// Clears only the current streak and tells listeners; the panel number and maxCombo are
        /// left as they are.
        /// </summary>
        public void ResetCombo()
        {
		    combo = 0;
            BroadCastResetCombo();
        }

        /// <summary>
        /// Same as ResetCombo, but first lets the panel display its miss legend.
        /// </summary>
        public void ResetAndShowMiss()
        {
            combo = 0;
            if(comboPanelScript != null)
            {
                comboPanelScript.ShowMissLegend();
            }
            BroadCastResetCombo();
        }

        private void BroadCastResetCombo()
        {
            if(comboHelperListener != null)
            {
                for(int i = comboHelperListener.Count, index = 0; index < i; ++index)
                {
                    comboHelperListener[index].OnRestartCombo();
                }
            }
        }
        
        /// <summary>
        /// Writable from outside; UpdateCombo raises it only when the running streak exceeds
        /// whatever value it holds.
        /// </summary>
        public int MaxCombo
        {
            get
            {
                return maxCombo;
            }

            set
            {
                maxCombo = value;
            }
        }

        /// <summary>
        /// Null and already-registered listeners are ignored, so each listener is called once per
        /// event; the list is created on demand if Init has not run yet.
        /// </summary>
        public void AddListener(IComboHelper aListener)
        {
            if(aListener == null)
            {
                return;
            }

            if(comboHelperListener == null)
            {
                comboHelperListener = new List<IComboHelper>();
            }

            if(!comboHelperListener.Contains(aListener))
            {
                comboHelperListener.Add(aListener);
            }
        }
    }
}
