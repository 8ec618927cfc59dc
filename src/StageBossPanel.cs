/*
 * Sets the boss title from LanguajeManager each time the panel is enabled, so every showing uses
 * the current language.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator
{
    public class StageBossPanel : MonoBehaviour
    {

        #region Fields
        public Text stageText;
        public Text bossText;
        #endregion

        void OnEnable()
        {
            bossText.text = LanguajeManager.Instance.GetText("boss.panel.title");
        }
    }
}
