using UnityEngine;

namespace com.garlator
{
    /// <summary>
    /// Spawns floating text from one pool per size or kind, placed at the spawn point or at a given
    /// position.
    /// </summary>
    public class TextSprayer : MonoBehaviour
    {
        private static TextSprayer instance;
        public static TextSprayer Instance
        {
            get
            {
                // Lazy lookup of the scene instance; logs an error and returns null if none
                // exists.
                if (!instance)
                {
                    instance = FindObjectOfType(typeof(TextSprayer)) as TextSprayer;
                    if (!instance)
                    {
                        Debug.LogError("Tiene que haber un solo TextSprayer script en un GameObject en la escena");
                    }
                }
                return instance;
            }
        }

        public Transform spawnPoint;
        public ScreenTextPoolerScript normalTextPoolScript;
        public ScreenTextPoolerScript mediumTextPoolScript;
        public ScreenTextPoolerScript bigTextPoolScript;
        public ScreenTextPoolerScript rewardTextPoolScript;
        public ScreenTextPoolerScript currencyTextPoolScript;
        public Transform lookAtTarget;

        // Use this for initialization
        public void Init()
        {
            if (normalTextPoolScript != null)
            {
                normalTextPoolScript.Init();
            }

            if (mediumTextPoolScript != null)
            {
                mediumTextPoolScript.Init();
            }

            if (bigTextPoolScript != null)
            {
                bigTextPoolScript.Init();
            }

            if (rewardTextPoolScript != null)
            {
                rewardTextPoolScript.Init();
            }

            if (currencyTextPoolScript != null)
            {
                currencyTextPoolScript.Init();
            }
        }

        void Start()
        {

        }

        /// <summary>
        /// Sprays normal text.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        public void SprayText(string textToShow)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = normalTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = spawnPoint.position;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                // Activation comes last so the text never shows for a frame at its old position or
                // text.
                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays normal text in a specific position.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        /// <param name="textPosition">Text position.</param>
        public void SprayText(string textToShow, Vector3 textPosition)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = normalTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = textPosition;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays medium text.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        public void SprayMediumText(string textToShow)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = mediumTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = spawnPoint.position;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays medium text in a specific position.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        /// <param name="textPosition">Text position.</param>
        public void SprayMediumText(string textToShow, Vector3 textPosition)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = mediumTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = textPosition;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays big text.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        public void SprayBigText(string textToShow)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = bigTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = spawnPoint.position;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays big text in a specific position.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        /// <param name="textPosition">Text position.</param>
        public void SprayBigText(string textToShow, Vector3 textPosition)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = bigTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = textPosition;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays the reward text.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        public void SprayRewardText(string textToShow)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = rewardTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = spawnPoint.position;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Sprays the currency text in a specific position.
        /// </summary>
        /// <param name="textToShow">Text to show.</param>
        /// <param name="textPosition">Text position.</param>
        public void SprayCurrencyText(string textToShow, Vector3 textPosition)
        {
            //check to see if there is object instance of TextMesh in pool
            TextMesh pooledText = currencyTextPoolScript.GetPooledObject();
            if (pooledText != null)
            {
                //we found one so add this to scene
                pooledText.text = textToShow;
                pooledText.gameObject.transform.position = textPosition;
                if (lookAtTarget != null)
                {
                    pooledText.gameObject.transform.rotation = Quaternion.LookRotation(pooledText.gameObject.transform.position - lookAtTarget.transform.position);
                }

                pooledText.gameObject.SetActive(true);
            }

        }
    }
}
