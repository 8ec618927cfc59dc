/*
 * Shows a timer bar panel that starts hidden at Awake. The panel's visibility is switched through
 * its CanvasGroup's alpha, and UpdateHUD sets the bar's fill.
 */
using UnityEngine;
using com.garlator.util.constants;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator
{
    public class PotionExecutorHUD : MonoBehaviour {

        public GameObject thePanel;

        public Image timerBar;

        private CanvasGroup panelCanvas;

        // Use this for initialization
        void Awake()
        {
            if (thePanel != null)
            {
                // Without a CanvasGroup on thePanel, ShowPanel and HidePanel do nothing.
                panelCanvas = thePanel.GetComponent<CanvasGroup>();
            }

            HidePanel();
        }

        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
        
        }
            
        public void UpdateHUD(float timeLeft)
        {
            if (timerBar != null)
            {
                // Image.fillAmount is clamped to 0..1, so timeLeft is read as a fraction of the
                // full time; 0.5 fills half the bar.
                timerBar.fillAmount = timeLeft;
            }
        }

        public void ShowPanel()
        {
            // Only an alpha of exactly 0 is changed; a value in between is left as it is.
            if (panelCanvas != null && panelCanvas.alpha == 0.0f)
            {
                panelCanvas.alpha = 1.0f;
            }
        }

        public void HidePanel()
        {
            if (panelCanvas != null && panelCanvas.alpha == 1.0f)
            {
                panelCanvas.alpha = 0.0f;
            }
        }


    }
}
