/*
 * Shows the combo hit counter. On each SetNumber call the number, hit label and background jump to
 * full opacity, then fade out frame by frame, and a localized legend appears at set milestones.
 * Start caches a CanvasGroup from each UI element and hides everything, so the number, label,
 * background and legend each need a CanvasGroup; the missed text is optional. LoadComboLabels must
 * run before SetNumber for legends to appear; otherwise the lookup throws, the exception is
 * swallowed, and only the counter shows.
 */
using com.garlator.util.languaje;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.clicker.space.model.combo
{
    public class ComboPanel : MonoBehaviour
    {
        public GameObject comboPanel;

        public Text hitLabelText;
        public Text numberText;
        public Image panelBackgroundImage;
        public Text legendText;
        public Text missedText;

        private CanvasGroup hitLabelCanvasGroup;
        private CanvasGroup numberTextCanvasGroup;
        private CanvasGroup panelBackgroundImageCanvasGroup;
        private CanvasGroup legendTextCanvasGroup;
        private CanvasGroup missedTextCanvasGroup;

        /// <summary>
        /// Alpha lost per second by the counter parts, while the legend fades at half this rate.
        /// The inspector limits it to a slider from 1 to 5.
        /// </summary>
        [Range(1, 5)]
        public float fadeSpeed;

        /// <summary>
        /// Localized milestone legends in ascending threshold order; the list is null until
        /// LoadComboLabels runs.
        /// </summary>
        private List<string> comboLabels;

        // Use this for initialization
        private void Start()
        {
            // Each lookup is skipped when its element is unassigned, which leaves that group null.
            if (hitLabelText != null)
            {
                hitLabelCanvasGroup = hitLabelText.GetComponent<CanvasGroup>();
            }

            if (numberText != null)
            {
                numberTextCanvasGroup = numberText.GetComponent<CanvasGroup>();
            }

            if (panelBackgroundImage != null)
            {
                panelBackgroundImageCanvasGroup = panelBackgroundImage.GetComponent<CanvasGroup>();
            }

            if (legendText != null)
            {
                legendTextCanvasGroup = legendText.GetComponent<CanvasGroup>();
            }

            if (missedText != null)
            {
                missedTextCanvasGroup = missedText.GetComponent<CanvasGroup>();
            }
            // Starts fully transparent, so nothing shows until the first SetNumber call.
            HideAll();
        }

        // Update is called once per frame
        private void Update()
        {
            // The number's alpha gates the fade for the label and background as well. SetNumber
            // sets all three to 1 together, so they reach 0 together. With fadeSpeed 2, each
            // second removes 2 from alpha, so they vanish in about 0.5 seconds.
            if (numberTextCanvasGroup.alpha > 0)
            {
                numberTextCanvasGroup.alpha -= Time.deltaTime * fadeSpeed;
                hitLabelCanvasGroup.alpha -= Time.deltaTime * fadeSpeed;
                panelBackgroundImageCanvasGroup.alpha -= Time.deltaTime * fadeSpeed;
            }

            if (legendTextCanvasGroup.alpha > 0)
            {
                // At half rate, a legend at fadeSpeed 2 stays visible for about one second.
                legendTextCanvasGroup.alpha -= Time.deltaTime * fadeSpeed * 0.5f;
            }
        }

        public void SetNumber(int number)
        {
            // Zero, one and negative counts use the singular label.
            if (number <= 1)
            {
                hitLabelText.text = "hit";
            }
            else
            {
                hitLabelText.text = "hits";
            }
            numberText.text = number.ToString();

            // Every call puts the counter parts back at full opacity, which restarts their fade.
            ShowNumber();
            ShowHitLabel();
            ShowBackgroundImage();

            bool showLegend = false;

            // A null or too-short label list throws inside this block; the exception is dropped
            // and showLegend stays false.
            try
            {
                // Only these exact counts show a legend. Case 5 reads index 0 and case 2000 reads
                // index 14, so the list order must match the thresholds in LoadComboLabels. A
                // count such as 6 leaves the previous legend text untouched while it keeps fading.
                switch (number)
                {
                    case 5:
                        legendText.text = comboLabels[0];
                        showLegend = true;
                        break;

                    case 10:
                        legendText.text = comboLabels[1];
                        showLegend = true;
                        break;

                    case 15:
                        legendText.text = comboLabels[2];
                        showLegend = true;
                        break;

                    case 30:
                        legendText.text = comboLabels[3];
                        showLegend = true;
                        break;

                    case 50:
                        legendText.text = comboLabels[4];
                        showLegend = true;
                        break;

                    case 75:
                        legendText.text = comboLabels[5];
                        showLegend = true;
                        break;

                    case 100:
                        legendText.text = comboLabels[6];
                        showLegend = true;
                        break;

                    case 150:
                        legendText.text = comboLabels[7];
                        showLegend = true;
                        break;

                    case 200:
                        legendText.text = comboLabels[8];
                        showLegend = true;
                        break;

                    case 400:
                        legendText.text = comboLabels[9];
                        showLegend = true;
                        break;

                    case 600:
                        legendText.text = comboLabels[10];
                        showLegend = true;
                        break;

                    case 800:
                        legendText.text = comboLabels[11];
                        showLegend = true;
                        break;

                    case 1000:
                        legendText.text = comboLabels[12];
                        showLegend = true;
                        break;

                    case 1500:
                        legendText.text = comboLabels[13];
                        showLegend = true;
                        break;

                    case 2000:
                        legendText.text = comboLabels[14];
                        showLegend = true;
                        break;
                }
            }
            catch (Exception)
            {

            }

            if (showLegend)
            {
                ShowComboLegend();
            }
        }

        /// <summary>
        /// Clears all five parts; only the missed text is checked for null.
        /// </summary>
        private void HideAll()
        {
            hitLabelCanvasGroup.alpha = 0;
            numberTextCanvasGroup.alpha = 0;
            panelBackgroundImageCanvasGroup.alpha = 0;
            legendTextCanvasGroup.alpha = 0;
            if (missedTextCanvasGroup != null)
            {
                missedTextCanvasGroup.alpha = 0;
            }
        }

        private void ShowNumber()
        {
            if (numberTextCanvasGroup != null)
            {
                numberTextCanvasGroup.alpha = 1;
            }
        }

        private void ShowHitLabel()
        {
            hitLabelCanvasGroup.alpha = 1;
        }

        private void ShowBackgroundImage()
        {
            panelBackgroundImageCanvasGroup.alpha = 1;
        }

        private void ShowComboLegend()
        {
            legendTextCanvasGroup.alpha = 1;
        }

        public void ShowMissLegend()
        {
            if (missedTextCanvasGroup != null)
            {
            }
        }

        /// <summary>
        /// Appends 17 localized legends in threshold order from 5 to 3000, but SetNumber reads only
        /// the first 15, up to 2000. An existing list is kept rather than replaced, so calling this
        /// again appends a second set after the first, which those indices never reach.
        /// </summary>
        public void LoadComboLabels()
        {
            if (comboLabels == null)
            {
                comboLabels = new List<string>();
            }

            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.5"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.10"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.15"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.30"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.50"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.75"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.100"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.150"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.200"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.400"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.600"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.800"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.1000"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.1500"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.2000"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.2500"));
            comboLabels.Add(LanguajeManager.Instance.GetComboText("combo.legendText.3000"));
        }
    }
}
