/*
 * Drives the camera for touch input. It slides the camera down or back up along its own up axis,
 * narrows the field of view while a finger is held, and shakes it through a CameraShake on the
 * same object. Start records the rest position and base FOV that Update lerps from. Input
 * callbacks only set flags and timers, and Update does all the movement each frame.
 */
using com.garlator.model.controller.combat;
using com.garlator.model.controller.input;
using com.garlator.model.controller.tap;
using com.garlator.model.events;
using com.garlator.model.manager;
using UnityEngine;

namespace com.garlator.controller.camera
{
	public class CameraController : MonoBehaviour, IHandInput, ITapControl, IMiniHeroesManager 
	{

		public Camera theCamera;

		private CameraShake cameraShakeScript;
		private float lerpTime = 4f;
		private float currentLerpTime;
		private Vector3 startPos;
		private Vector3 endPos;
		private bool moveDown;
		private bool moveUp;
		private float moveDistance = -1.5f;
		public float shakeTime;
		public bool changeColorOnClick;
		private float fovBase;
		private float fovMax;
		private float currentFov;
		private float t;
		private bool zoom;
		private float chargeTime;
		public GameObject speedLines;
		private Animator speedLinesAnimator;
		private int speedLineAnimationId;

		private void Awake() 
		{
			if(speedLines != null) 
			{
				speedLinesAnimator = speedLines.GetComponent<Animator>();
			}
			speedLineAnimationId = Animator.StringToHash("show_b");
		}

		void Start() 
		{
			cameraShakeScript = GetComponent<CameraShake>();
			startPos = this.transform.position;
			endPos = this.transform.position + this.transform.up * moveDistance;
			moveDown = false;
			if(theCamera != null)
			{
				fovBase = theCamera.fieldOfView;
				fovMax = fovBase - 5;
			}
			t = 0;
			chargeTime = 0;
		}

		void Update() 
		{
			if(moveDown) 
			{
				currentLerpTime += Time.deltaTime;
				if(currentLerpTime > lerpTime) 
				{
					currentLerpTime = lerpTime;
					moveDown = false;
				}
				
				// perc is currentLerpTime times 4, and Lerp clamps it, so the camera reaches its
				// target after 0.25 s while the flag stays set until 4 s have passed.
				float perc = currentLerpTime * lerpTime;
				this.transform.position = Vector3.Lerp(startPos, endPos, perc);
			}
			if(moveUp) 
			{
				currentLerpTime += Time.deltaTime;
				if(currentLerpTime > lerpTime) 
				{
					currentLerpTime = lerpTime;
					moveUp = false;
				}
				
				float perc = currentLerpTime * lerpTime;
				this.transform.position = Vector3.Lerp(endPos, startPos, perc);
			}

			if(theCamera != null) 
			{
				// While zoom is set, the FOV only starts to shrink after half a second of charge.
				// t then climbs by 2 per second, so the full 5-degree zoom arrives about 0.5 s
				// later. On release, t falls by 12 per second, returning to the base FOV in under
				// 0.1 s.
				if(zoom) 
				{
					if(chargeTime > .5f) 
					{
						if(t < 1) 
						{
							t += Time.deltaTime * 2.0f;
						}
						if(speedLinesAnimator != null) 
						{
							speedLinesAnimator.SetBool(this.speedLineAnimationId, true);
						}
					}
					if(chargeTime < 1)
					{
						chargeTime += Time.deltaTime;
					}
				}
				else 
				{
					if(t > 0) 
					{
						t -= Time.deltaTime * 12.0f;
					}

					if(speedLinesAnimator != null) 
					{
						speedLinesAnimator.SetBool(this.speedLineAnimationId, false);
					}
				}
				
				// Mathf.Lerp clamps t, so small overshoots past 0 or 1 from the step sizes never
				// push the FOV outside the base value and the base minus 5.
				currentFov = Mathf.Lerp(fovBase, fovMax, t);
				
				theCamera.fieldOfView = currentFov;
			}
		}
		
		public void ShakeCamera() 
		{
			if(cameraShakeScript != null) 
			{
				// A shakeTime of zero or less falls back to a 0.5 s shake, which CameraShake
				// counts down each frame.
				if (shakeTime > 0) 
				{
					cameraShakeScript.shake = shakeTime;
				}else
				{
					cameraShakeScript.shake = 0.5f;
				}
			}
		}

		/// <summary>
		/// Each move resets the shared timer and clears the opposite flag, so the latest call wins.
		/// </summary>
		public void MoveUp() 
		{
			moveUp = true;
			moveDown = false;
			currentLerpTime = 0;
		}
		
		public void MoveDown() 
		{
			moveDown = true;
			moveUp = false;
			currentLerpTime = 0;
		}

		#region IMiniHeroesManager implementation
		public void OnMiniHeroeHired (int miniheroeId)
		{
			
		}
		public void OnMiniHeroeUpgraded (int miniheroeId)
		{

		}
		public void OnMiniHeroeEvolved (int miniheroeId)
		{

		}
		public void OnMiniHeroeRevived (int miniheroeId)
		{

		}
		public void OnAllMiniHeroesHired ()
		{

		}
		public void OnMiniHeroeKilled (int miniheroeId)
		{
			this.ShakeCamera();
		}
		#endregion

		private void ShakeAndBake()
		{
			this.ShakeCamera();
		}

		private void ChangeCameraColor()
		{
		}

		#region ITapControl implementation
		public void OnTap ()
		{
		}
		public void OnTap (Vector3 tapPosition)
		{
		}
		#endregion

		#region IHandInput implementation
		public void OnTapOverCurrency ()
		{

		}

		public void OnSwipe (Vector3 fingerPosition)
		{
		}

		/// <summary>
		/// Finger down and pressing both restart the charge timer, so the delay before zooming
		/// begins counts from the latest press.
		/// </summary>
		public void OnFingerDown ()
		{
			zoom = true;
			chargeTime = 0;
		}

		public void OnFingerUp ()
		{
			zoom = false;
			chargeTime = 0;
		}

		public void OnTapped ()
		{

		}

		public void OnPresing ()
		{
			zoom = true;
			chargeTime = 0;
		}

		public void OnReleased ()
		{
			zoom = false;
			chargeTime = 0;
		}

		public void OnSwipeLeft ()
		{

		}

		public void OnSwipeRight ()
		{

		}

		public void OnSwipeEnded ()
		{

		}
		#endregion
	}	
}
