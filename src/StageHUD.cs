/*
 * Updates the stage and sub-stage labels and shows or hides the sub-stage panel; each setter does
 * nothing when its Text is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class StageHUD: MonoBehaviour
    {
        public Text stageText;
        public GameObject subStagePanel;
        public Text subStageText;

        CanvasGroup subStagePanelCanvasGroup;

        /// <summary>
        /// The CanvasGroup is looked up once here, so a panel without one, or one added later,
        /// leaves show and hide doing nothing.
        /// </summary>
        void Awake()
        {
            if (subStagePanel != null)
            {
                subStagePanelCanvasGroup = subStagePanel.GetComponent<CanvasGroup>();
            }
        }

        public void SetStageText(string stageTextToShow)
        {
            if (stageText != null)
            {
                stageText.text = stageTextToShow;
            }
        }

        public void SetSubStageText(string subStageTextToShow)
        {
            if (subStageText != null)
            {
                subStageText.text = subStageTextToShow;
            }
        }

        /// <summary>
        /// Visibility changes only through alpha, so the panel's GameObject stays active whether
        /// shown or hidden.
        /// </summary>
        public void ShowSubStagePanel()
        {
            if (subStagePanel != null)
            {
                if (subStagePanelCanvasGroup != null)
                {
                    subStagePanelCanvasGroup.alpha = 1f;
                }
            }
        }

        public void HideSubStagePanel()
        {
            if (subStagePanel != null)
            {
                if (subStagePanelCanvasGroup != null)
                {
                    subStagePanelCanvasGroup.alpha = 0f;
                }
            }
        }

    }
}
