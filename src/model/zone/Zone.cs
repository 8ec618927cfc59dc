/*
 * Shows or hides a scene area by switching all child MeshRenderers, and while shown fades the
 * skybox's "_Color1" toward zoneTopColor. After ShowZone, Update waits about two seconds, then
 * each frame lerps currentTopColor toward the target and writes it into RenderSettings.skybox,
 * until red, green and blue are each within 0.05. HideZone and ShowZone read currentTopColor back
 * from the skybox, so a fade starts from the colour on screen. ZoneName is looked up through the
 * language manager as a text key.
 */
using System;
using UnityEngine;
using com.garlator.util.languaje;

namespace com.garlator.model.zone
{
	public class Zone : MonoBehaviour
	{
        [SerializeField]
        private int zoneId;

        [SerializeField]
        private string zoneName;

        [SerializeField]
        private int zoneNumber;

        public float changeSpeed;
        public Color zoneTopColor;
        public Color zoneHorizonColor;
        public Color zoneBottomColor;

        public Color currentTopColor;
        public Color currentHorizonColor;
        public Color currentBottomColor;

        private int topColorId;
        private bool changeColor;
        private float changeColorWaitTime;

        private bool isZoneActive;

        private MeshRenderer[] zoneMeshRenders;

        /// <summary>
        /// Per-channel tolerance at which sonIguales ends the fade.
        /// </summary>
        private static float DELTA_COLOR = 0.05f;

		void Awake()
		{
            topColorId = Shader.PropertyToID("_Color1");
            SetColorVariables();
            zoneMeshRenders = GetComponentsInChildren<MeshRenderer>();
            isZoneActive = false;
		}

        void Start()
        {
            ResetColor();
        }

        void Update()
        {
            if (isZoneActive)
            {
                // Counts down from the 2 set by SetColorVariables; once below 0 the fade begins.
                if (changeColorWaitTime >= 0)
                {
                    changeColorWaitTime -= Time.deltaTime;
                } 
                else if (!changeColor)
                {
                    changeColor = true;
                }

                if (changeColor)
                {
                    // t = changeSpeed × deltaTime closes a share of the remaining gap each frame,
                    // e.g. changeSpeed 3 at 60 fps closes 5%.
                    currentTopColor = Color.Lerp(currentTopColor, zoneTopColor, changeSpeed * Time.deltaTime);
                    RenderSettings.skybox.SetColor(topColorId, currentTopColor);

                    if (sonIguales(currentTopColor, zoneTopColor))
                    {
                        changeColor = false;
                    }
                }
            }
        }

        void OnDisable()
        {
            SetColorVariables();
        }

        void OnEnable()
        {
            ResetColor();
        }

        private void SetColorVariables()
        {
            changeColor = false;
            changeColorWaitTime = 2;
        }

        /// <summary>
        /// If reading the skybox colour throws, the exception is logged and currentTopColor keeps
        /// its old value.
        /// </summary>
        private void ResetColor()
        {
            try
            {
                currentTopColor = RenderSettings.skybox.GetColor(topColorId);
            } catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }

        public int ZoneId
        {
            get
            {
                return zoneId;
            }
            set
            {
                zoneId = value;
            }
        }

        /// <summary>
        /// zoneName holds a language key; the getter returns its translation.
        /// </summary>
        public string ZoneName
        {
            get
            {
                return LanguajeManager.Instance.GetText(zoneName);
            }
            set
            {
                zoneName = value;
            }
        }

        /// <summary>
        /// Compares red, green and blue only; alpha is ignored.
        /// </summary>
        private bool sonIguales (Color color1, Color color2)
        {
            return (Mathf.Abs(color1.r - color2.r) < DELTA_COLOR &&
            Mathf.Abs(color1.g - color2.g) < DELTA_COLOR &&
            Mathf.Abs(color1.b - color2.b) < DELTA_COLOR);
        }

        public void HideZone()
        {
            ResetColor();
            if (zoneMeshRenders != null)
            {
                for (int i = 0, count = zoneMeshRenders.Length; i < count; i++)
                {
                    zoneMeshRenders[i].enabled = false;
                }
            }
            isZoneActive = false;
        }

        public void ShowZone()
        {
            if (zoneMeshRenders != null)
            {
                for (int i = 0, count = zoneMeshRenders.Length; i < count; i++)
                {
                    zoneMeshRenders[i].enabled = true;
                }
            }
            SetColorVariables();
            ResetColor();
            isZoneActive = true;
        }
	}
}
