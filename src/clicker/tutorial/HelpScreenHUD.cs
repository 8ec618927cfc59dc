/*
 * A tutorial overlay with upper, middle and lower slots, each holding a text, a button and an
 * image, plus pointing-hand images and a few optional panels. Outside code drives it through the
 * Show and Hide methods, and clicks go to the IHelpScreen listener. Init must run before the
 * numbered hand methods: it caches each hand's CanvasGroup, and those methods change the cached
 * group's alpha instead of activating the object. Init ends in HideAll, which blanks and hides
 * every piece, including the HUD itself. ShowHelpScreenHUD lets the background be tapped only
 * after a two-second delay, and HideHelpScreenHUD locks it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace com.garlator.clicker.tutorial
{
	public class HelpScreenHUD : MonoBehaviour
	{
		public GameObject helpScreenPanel;
		public Text upperText;
		public Text middleText;
		public Text lowerText;
		public Button upperButton;
		public Button middleButton;
		public Button lowerButton;
		public Text upperButtonText;
		public Text middleButtonText;
		public Text lowerButtonText;
		public GameObject upperImagePanel;
		public Image upperImage;
		public Image middleImage;
		public Image lowerImage;
		/// <summary>
		/// The middle hands are toggled with SetActive, unlike the numbered hands below, which fade
		/// through CanvasGroup alpha.
		/// </summary>
		public Image middleHandUp;
		public Image middleHandDown;
		public Image lowerHandDown01;
		public Image lowerHandDown02;
		public Image lowerHandDown03;
		public Image lowerHandDown04;
		/// <summary>
		/// Filled by Init from the matching hand image and used by the numbered Show and Hide hand
		/// methods; null until Init runs or when that image carries no CanvasGroup.
		/// </summary>
		private CanvasGroup lowerHandDownCanvas01;
		private CanvasGroup lowerHandDownCanvas02;
		private CanvasGroup lowerHandDownCanvas03;
		private CanvasGroup lowerHandDownCanvas04;
		public Image upperHandUp01;
		public Image upperHandUp02;
		public Image upperHandUp03;
		public Image upperHandUp04;
		private CanvasGroup upperHandUpCanvas01;
		private CanvasGroup upperHandUpCanvas02;
		private CanvasGroup upperHandUpCanvas03;
		private CanvasGroup upperHandUpCanvas04;
		/// <summary>
		/// Receives the four click callbacks through HelpScreenListener; while it is null, clicks
		/// are ignored.
		/// </summary>
		private IHelpScreen helpScreenListener;
		/// <summary>
		/// Kept non-interactable except after the delayed enable started by ShowHelpScreenHUD.
		/// </summary>
		public Button backgroundButton;
		public Image upperPanelBackground;
		public Image middlePanelBackground;
		public Image lowerPanelBackground;
		public Image upperPanelBorder;
		public Image middlePanelBorder;
		public Image lowerPanelBorder;
		public GameObject tapDamageMultiplierPanel;
		public GameObject strategyPanel;
		public Image characterImage;

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// Each hand image needs a CanvasGroup, because GetComponent returns null without one and
		/// that hand's Show and Hide would then use a null group.
		/// </summary>
		public void Init(){
			if(lowerHandDown01 != null){
				lowerHandDownCanvas01 = lowerHandDown01.GetComponent<CanvasGroup>();
			}

			if(lowerHandDown02 != null){
				lowerHandDownCanvas02 = lowerHandDown02.GetComponent<CanvasGroup>();
			}

			if(lowerHandDown03 != null){
				lowerHandDownCanvas03 = lowerHandDown03.GetComponent<CanvasGroup>();
			}

			if(lowerHandDown04 != null){
				lowerHandDownCanvas04 = lowerHandDown04.GetComponent<CanvasGroup>();
			}

			if(upperHandUp01 != null){
				upperHandUpCanvas01 = upperHandUp01.GetComponent<CanvasGroup>();
			}

			if(upperHandUp02 != null){
				upperHandUpCanvas02 = upperHandUp02.GetComponent<CanvasGroup>();
			}

			if(upperHandUp03 != null){
				upperHandUpCanvas03 = upperHandUp03.GetComponent<CanvasGroup>();
			}

			if(upperHandUp04 != null){
				upperHandUpCanvas04 = upperHandUp04.GetComponent<CanvasGroup>();
			}

			// Resets the overlay to a blank, hidden state and locks the background button, so the
			// first step starts with nothing visible and a stray tap cannot dismiss it.
			HideAll();
			DisableBackgroundButton();



		}


		private void DisableBackgroundButton(){
			if(backgroundButton != null){
				backgroundButton.interactable = false;
			}
		}

		private void EnableBackgroundButton(){
			if(backgroundButton != null){
				backgroundButton.interactable = true;
			}
		}

		/// <summary>
		/// WaitForSeconds counts scaled game time, so while Time.timeScale is 0 the button is never
		/// enabled.
		/// </summary>
		private IEnumerator WaitAndEnableBackGroundButton(float waitTime){
			
			yield return new WaitForSeconds(waitTime);

			EnableBackgroundButton();

		}


		/// <summary>
		/// The Show and Hide pairs for texts, images and buttons set the GameObject's active state;
		/// each one does nothing when its reference is unassigned.
		/// </summary>
		public void ShowUpperText(){
			if(upperText != null){
				upperText.gameObject.SetActive(true);
			}
		}

		public void HideUpperText(){
			if(upperText != null){
				upperText.gameObject.SetActive(false);
			}
		}

		public void ShowMiddleText(){
			if(middleText != null){
				middleText.gameObject.SetActive(true);
			}
		}

		public void HideMiddleText(){
			if(middleText != null){
				middleText.gameObject.SetActive(false);
			}
		}

		public void ShowLowerText(){
			if(lowerText != null){
				lowerText.gameObject.SetActive(true);
			}
		}

		public void HideLowerText(){
			if(lowerText != null){
				lowerText.gameObject.SetActive(false);
			}
		}

		public void ShowUpperImage(){
			if(upperImage != null){
				upperImage.gameObject.SetActive(true);
			}
		}
		public void HideUpperImage(){
			if(upperImage != null){
				upperImage.gameObject.SetActive(false);
			}

		}
		public void ShowMiddleImage(){
			if(middleImage != null){
				middleImage.gameObject.SetActive(true);
			}
		}
		public void HideMiddleImage(){
			if(middleImage != null){
				middleImage.gameObject.SetActive(false);
			}
		}
		public void ShowLowerImage(){
			if(lowerImage != null){
				lowerImage.gameObject.SetActive(true);
			}
		}
		public void HideLowerImage(){
			if(lowerImage != null){
				lowerImage.gameObject.SetActive(false);
			}
		}

		public void ShowUpperImagePanel(){
			if(upperImagePanel != null){
				upperImagePanel.SetActive(true);
			}
		}

		public void HideUpperImagePanel(){
			if(upperImagePanel != null){
				upperImagePanel.SetActive(false);
			}
		}

		public void ShowMiddleHandUp(){
			if(middleHandUp != null){
				middleHandUp.gameObject.SetActive(true);
			}
		}

		public void HideMiddleHandUp(){
			if(middleHandUp != null){
				middleHandUp.gameObject.SetActive(false);
			}
		}

		public void ShowMiddleHandDown(){
			if(middleHandDown != null){
				middleHandDown.gameObject.SetActive(true);
			}
		}

		public void HideMiddleHandDown(){
			if(middleHandDown != null){
				middleHandDown.gameObject.SetActive(false);
			}
		}


		/// <summary>
		/// The null check is on the image, but the write goes to the cached group, so Init must
		/// have run and found a CanvasGroup on this hand. Alpha 1 shows the hand and alpha 0 hides
		/// it, while the object stays active.
		/// </summary>
		public void ShowLowerHandDown01(){
			if(lowerHandDown01 != null){
				lowerHandDownCanvas01.alpha = 1f;
			}
		}

		public void HideLowerHandDown01(){
			if(lowerHandDown01 != null){
				lowerHandDownCanvas01.alpha = 0f;
			}
		}

		public void ShowLowerHandDown02(){
			if(lowerHandDown02 != null){
				lowerHandDownCanvas02.alpha = 1f;
			}
		}

		public void HideLowerHandDown02(){
			if(lowerHandDown02 != null){
				lowerHandDownCanvas02.alpha = 0f;
			}
		}

		public void ShowLowerHandDown03(){
			if(lowerHandDown03 != null){
				lowerHandDownCanvas03.alpha = 1f;
			}
		}

		public void HideLowerHandDown03(){
			if(lowerHandDown03 != null){
				lowerHandDownCanvas03.alpha = 0f;
			}
		}

		public void ShowLowerHandDown04(){
			if(lowerHandDown04 != null){
				lowerHandDownCanvas04.alpha = 1f;
			}
		}

		public void HideLowerHandDown04(){
			if(lowerHandDown04 != null){
				lowerHandDownCanvas04.alpha = 0f;
			}
		}

		public void ShowUpperHandUp01(){
			if(upperHandUp01 != null){
				upperHandUpCanvas01.alpha = 1f;
			}
		}

		public void HideUpperHandUp01(){
			if(upperHandUp01 != null){
				upperHandUpCanvas01.alpha = 0f;
			}
		}

		public void ShowUpperHandUp02(){
			if(upperHandUp02 != null){
				upperHandUpCanvas02.alpha = 1f;
			}
		}

		public void HideUpperHandUp02(){
			if(upperHandUp02 != null){
				upperHandUpCanvas02.alpha = 0f;
			}
		}

		public void ShowUpperHandUp03(){
			if(upperHandUp03 != null){
				upperHandUpCanvas03.alpha = 1f;
			}
		}

		public void HideUpperHandUp03(){
			if(upperHandUp03 != null){
				upperHandUpCanvas03.alpha = 0f;
			}
		}

		public void ShowUpperHandUp04(){
			if(upperHandUp04 != null){
				upperHandUpCanvas04.alpha = 1f;
			}
		}

		public void HideUpperHandUp04(){
			if(upperHandUp04 != null){
				upperHandUpCanvas04.alpha = 0f;
			}
		}

		/// <summary>
		/// The background and border are switched together through Image.enabled, which leaves the
		/// panel's child objects as they were.
		/// </summary>
		public void ShowUpperPanelBackground(){
			if(upperPanelBackground != null){
				upperPanelBackground.enabled = true;
			}

			if(upperPanelBorder != null){
				upperPanelBorder.enabled = true;
			}
		}

		public void HideUpperPanelBackground(){
			if(upperPanelBackground != null){
				upperPanelBackground.enabled = false;
			}

			if(upperPanelBorder != null){
				upperPanelBorder.enabled = false;
			}
		}

		public void ShowMiddlePanelBackground(){
			if(middlePanelBackground != null){
				middlePanelBackground.enabled = true;
			}

			if(middlePanelBorder != null){
				middlePanelBorder.enabled = true;
			}
		}

		public void HideMiddlePanelBackground(){
			if(middlePanelBackground != null){
				middlePanelBackground.enabled = false;
			}

			if(middlePanelBorder != null){
				middlePanelBorder.enabled = false;
			}
		}

		public void ShowLowerPanelBackground(){
			if(lowerPanelBackground != null){
				lowerPanelBackground.enabled = true;
			}

			if(lowerPanelBorder != null){
				lowerPanelBorder.enabled = true;
			}
		}

		public void HideLowerPanelBackground(){
			if(lowerPanelBackground != null){
				lowerPanelBackground.enabled = false;
			}

			if(lowerPanelBorder != null){
				lowerPanelBorder.enabled = false;
			}
		}

		/// <summary>
		/// The optional panels are toggled with SetActive and can be left unassigned.
		/// </summary>
		public void ShowTapDamagePanel(){
			if(tapDamageMultiplierPanel != null){
				tapDamageMultiplierPanel.SetActive(true);
			}
		}

		public void HideTapDamagePanel(){
			if(tapDamageMultiplierPanel != null){
				tapDamageMultiplierPanel.SetActive(false);
			}

		}


		public void ShowStrategyPanel(){
			if(strategyPanel != null){
				strategyPanel.SetActive(true);
			}
		}

		public void HideStrategyPanel(){
			if(strategyPanel != null){
				strategyPanel.SetActive(false);
			}

		}


		public void ShowUpperButton(){
			if(upperButton != null){
				upperButton.gameObject.SetActive(true);
			}

		}
		public void HideUpperButton(){
			if(upperButton != null){
				upperButton.gameObject.SetActive(false);
			}
		}

		public void ShowMiddleButton(){
			if(middleButton != null){
				middleButton.gameObject.SetActive(true);
			}
		}
		public void HideMiddleButton(){
			if(middleButton != null){
				middleButton.gameObject.SetActive(false);
			}
		}
		public void ShowLowerButton(){
			if(lowerButton != null){
				lowerButton.gameObject.SetActive(true);
			}
		}
		public void HideLowerButton(){
			if(lowerButton != null){
				lowerButton.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Each click handler only forwards to the listener, if one is set; the HUD itself changes
		/// nothing on a click.
		/// </summary>
		public void OnUpperButtonClick(){
			if(helpScreenListener != null){
				helpScreenListener.OnUpperButtonClicked();
			}
		}

		public void OnMiddleButtonClick(){
			if(helpScreenListener != null){
				helpScreenListener.OnMiddleButtonClicked();
			}
		}

		public void OnLowerButtonClick(){
			if(helpScreenListener != null){
				helpScreenListener.OnLowerButtonClicked();
			}
		}

		public void OnBackgroundButtonClick(){
			if(helpScreenListener != null){
				helpScreenListener.OnBackgroundButtonClicked();
			}
		}


		/// <summary>
		/// The delay is started only when the panel exists, so the background button stays locked
		/// if helpScreenPanel is unassigned.
		/// </summary>
		public void ShowHelpScreenHUD(){
			if(helpScreenPanel != null){
				helpScreenPanel.SetActive(true);
				StartCoroutine(WaitAndEnableBackGroundButton(2.0f));
			}
		}

		public void HideHelpScreenHUD(){
			if(helpScreenPanel != null){
				helpScreenPanel.SetActive(false);
				// Locking the background here means the next Show starts with it disabled until
				// the delay ends.
				backgroundButton.interactable = false;
			}
		}

		/// <summary>
		/// Hides every slot, hand and button first, then clears the texts, then hides the HUD and
		/// the optional panels, so the next tutorial step starts from an empty overlay.
		/// </summary>
		public void HideAll(){
			HideUpperText();
			HideMiddleText();
			HideLowerText();

			HideUpperImage();
			HideMiddleImage();
			HideLowerImage();
			HideUpperImagePanel();

			HideUpperButton(); 
			HideMiddleButton(); 
			HideLowerButton();

			HideMiddleHandUp(); 
			HideMiddleHandDown(); 
			HideLowerHandDown01(); 
			HideLowerHandDown02();
			HideLowerHandDown03();
			HideLowerHandDown04();

			HideUpperHandUp01();
			HideUpperHandUp02();
			HideUpperHandUp03();
			HideUpperHandUp04();


			// The texts are blanked as well as hidden, so a slot that is shown later without new
			// text displays nothing stale.
			if(upperText != null){
				upperText.text = string.Empty;
			}
			if(middleText != null){
				middleText.text = string.Empty;
			}
			if(lowerText != null){
				lowerText.text = string.Empty;
			}

			if(upperButtonText != null){
				upperButtonText.text = string.Empty;
			}
			if(middleButtonText != null){
				middleButtonText.text = string.Empty;
			}
			if(lowerButtonText != null){
				lowerButtonText.text = string.Empty;
			}


			// Hiding the HUD here also locks the background button, as long as the panel is
			// assigned.
			HideHelpScreenHUD();
			HideUpperPanelBackground();
			HideMiddlePanelBackground();
			HideLowerPanelBackground();
			HideTapDamagePanel();
			HideStrategyPanel();
		}


		public IHelpScreen HelpScreenListener{
			get{return helpScreenListener;}
			set{helpScreenListener = value;}
		}


		/// <summary>
		/// The sprite setters only swap the sprite; the image still needs its matching Show call to
		/// appear.
		/// </summary>
		public void SetUpperSprite(Sprite theSprite){
			if(upperImage != null){
				upperImage.sprite = theSprite;
			}
		}

		public void SetMiddleSprite(Sprite theSprite){
			if(middleImage != null){
				middleImage.sprite = theSprite;
			}
		}

		public void SetLowerSprite(Sprite theSprite){
			if(lowerImage != null){
				lowerImage.sprite = theSprite;
			}
		}
	}
}
