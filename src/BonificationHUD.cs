/*
 * Drives a bonus HUD: other code writes the bar fill, bar color and multiplier level through the
 * properties, and Update copies them onto the bar image and the multiplier label every frame. Init
 * must run first, since it resets the values, fetches the Animator and hashes the trigger names
 * that the animation methods use. The panel, the max panel and the icons are switched through show
 * and hide methods that check for null. ShowUnlockedImage pairs the new icon with a show trigger
 * and a coroutine that hides the icon again five seconds later.
 */
using com.garlator.util.languaje;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class BonificationHUD : MonoBehaviour
    {
		#region PRIVATE_ATTRIBUTES

		/// <summary>
		/// Fill fraction for imageBar; Update writes it to fillAmount, which Unity keeps within 0
		/// to 1.
		/// </summary>
		private float currentFactor;
        /// <summary>
        /// Multiplier level; 1 shows as x1, and higher levels are turned into a factor in Update.
        /// </summary>
        private int bonificationMultiplier;
        private int bonificationMaxValue;
        private float maxTimer;
        private float currentTimer;

        public GameObject bonificationPanel;
		public GameObject maxPanel;
        public Image imageBar;
        public Text bonificationMultiplierText;
        public Text bonificationLabel;
        public Text bonificationLevel;
        public Image timerBar;
        private Color imageBarColor;

        public Image newIconImage;

        public Image unlockImage;
        /// <summary>
        /// Fetched from this GameObject in Init and null until then, so the trigger methods skip
        /// their work before Init.
        /// </summary>
        private Animator bonitifactionAnimator;
        /// <summary>
        /// Hashed trigger ids filled in by Init; before Init they are 0.
        /// </summary>
        private int multiplierAnimation;
        private int levelupAnimation;
        private int showAnimation;
        #endregion

        #region GETTER_AND_SETTERS
        public float CurrentFactor
        {
            get
            {
                return this.currentFactor;
            }

            set
            {
                currentFactor = value;
            }
        }

        public int BonificationMultiplier
        {
            get
            {
                return bonificationMultiplier;
            }

            set
            {
                bonificationMultiplier = value;
            }
        }

        public int BonificationMaxValue
        {
            get
            {
                return bonificationMaxValue;
            }

            set
            {
                bonificationMaxValue = value;
            }
        }

        public float CurrentTimer
        {
            get
            {
                return currentTimer;
            }

            set
            {
                currentTimer = value;
            }
        }

        public float MaxTimer
        {
            get
            {
                return maxTimer;
            }

            set
            {
                maxTimer = value;
            }
        }

        public Color ImageBarColor
        {
            get
            {
                return imageBarColor;
            }

            set
            {
                imageBarColor = value;
            }
        }
        #endregion

        #region CONSTRUCTORS
        public BonificationHUD()
		{
		}
		#endregion

		#region PUBLIC_METHODS
        
        public void Init()
        {
            currentFactor = 0;
            // Starting at 1 makes Update show the plain x1 label.
            bonificationMultiplier = 1;
            currentTimer = 0;
            maxTimer = 0;
			bonitifactionAnimator = GetComponent<Animator>();
            if(unlockImage != null)
            {
                unlockImage.gameObject.SetActive(false);
            }
            HideNewIconImage();
            HideUnlockedImage();
            HideMaxPanel();
            // Hashing the names once lets SetTrigger take ints instead of looking up strings on
            // each call.
            multiplierAnimation = Animator.StringToHash("multiplier");
            levelupAnimation = Animator.StringToHash("levelup");
            showAnimation = Animator.StringToHash("show");
        }
        
        private void Update()
        {
            imageBar.fillAmount = currentFactor;
            imageBar.color = imageBarColor;
            // Level 1 prints x1; other levels print 1 plus a tenth per level, capped by the max
            // value. With max 5, level 3 gives about x1.3, while level 4 and any level of 5 or
            // above give about x1.4.
            if(bonificationMultiplier == 1)
            {
                bonificationMultiplierText.text = string.Format("x{0}", bonificationMultiplier);
            }
            else
            {
                bonificationMultiplierText.text = string.Format("x{0}", bonificationMultiplier < bonificationMaxValue ? 1 + (bonificationMultiplier * 0.1f) : 1 + ((bonificationMaxValue - 1) * 0.1f));
            }
		}

		public void ShowBonificationPanel()
		{
            if(bonificationPanel != null)
            {
                bonificationPanel.gameObject.SetActive(true);
            }
		}

		public void HideBonificationPanel()
		{
            if (bonificationPanel != null)
            {
                bonificationPanel.gameObject.SetActive(false);
            }
        }

        void ShowBonificationMultiplierAnimation()
        {
            // The trigger is set only while the Animator exists and is active and enabled.
            if(bonitifactionAnimator != null && bonitifactionAnimator.isActiveAndEnabled)
            {
                bonitifactionAnimator.SetTrigger(multiplierAnimation);
            }
        }

        void ShowBonificationLevelupAnimation()
        {
            if (bonitifactionAnimator != null && bonitifactionAnimator.isActiveAndEnabled)
            {
                bonitifactionAnimator.SetTrigger(levelupAnimation);
            }
        }

        public void ShowUnlockedImage()
        {
            // Does nothing unless the bonus panel is active in the hierarchy. The icon and the
            // show trigger need a working Animator, but the hide coroutine starts either way.
            if(bonificationPanel.activeInHierarchy)
            {
                if (bonitifactionAnimator != null && bonitifactionAnimator.isActiveAndEnabled)
                {
                    ShowNewIconImage();
                    bonitifactionAnimator.SetTrigger(showAnimation);
                }
                StartCoroutine(WaitAndHideUnlockedNewImage());
            }
        }

        public void HideUnlockedImage()
        {
            if(unlockImage != null)
            {
                unlockImage.gameObject.SetActive(false);
            }
        }

        void ShowNewIconImage()
        {
            if(newIconImage != null)
            {
                newIconImage.gameObject.SetActive(true);
            }
        }

        void HideNewIconImage()
        {
            if (newIconImage != null)
            {
                newIconImage.gameObject.SetActive(false);
            }
        }

		public void ShowMaxPanel()
		{
			if (maxPanel != null)
			{
				maxPanel.SetActive(true);
			}
		}

		public void HideMaxPanel()
		{
			if (maxPanel != null)
			{
				maxPanel.SetActive(false);
			}
		}

		#endregion

		#region PRIVATE_METHODS

		IEnumerator WaitAndHideUnlockedNewImage()
        {
            // After five seconds the new icon is hidden again, whether or not it was shown.
            yield return new WaitForSeconds(5f);
            HideNewIconImage();
        }

        #endregion
    }
}
