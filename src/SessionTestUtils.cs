using System;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.storage;
using com.garlator.utils.logger;
using com.garlator.model.session;
using com.garlator.util.file;
using com.garlator.model.options;
using com.garlator.utils;

namespace com.garlator
{
    /// <summary>
    /// Clase que nos ayuda en los distintos test del juego
    /// </summary>
    public class SessionTestUtils : MonoBehaviour,IGameSession, IDateUtils
    {
        public GameSessionData sessionDataScript;
        public Text consoleText;
        public Text datesText;
        DateUtils dateUtils;
        public Options options;

        #region TEST
        public void InitSession()
        {
            LoggerUtils.Instance.LogDebug("Iniciando Session");

            if (options != null)
            {
                options.Init();
            }

            if (sessionDataScript != null)
            {
                // The listener is added before Init so that callbacks Init raises reach this
                // object.
                sessionDataScript.AddGameSessionListener(this);
                sessionDataScript.Init();
            }
        }

        public void GetCurrentSystemDate()
        {
            ShowTexT(DateTime.Now.ToString());
        }

        public void GetCurrentUTCSystemDate()
        {
            ShowTexT(DateTime.UtcNow.ToString());
        }

        /// <summary>
        /// Obtiene la fecha de forma asincrona
        /// </summary>
        public void GetDateAsync()
        {
            // dateUtils is created in Start, so before Start runs this does nothing. The result
            // arrives through the callbacks below.
            if (dateUtils != null)
            {
                dateUtils.GetAsyncDateTime();
            }
        }

        /// <summary>
        /// escribe el texto en la consola
        /// </summary>
        /// <param name="textToShow"> el texto a escribir en la consola</param>
        private void ShowTexT(string textToShow)
        {
            if (consoleText != null)
            {
                consoleText.text = textToShow;
            }
        }

        /// <summary>
        /// Muestra los datos de la session
        /// </summary>
        public void ShowSessionData()
        {
            if (sessionDataScript != null)
            {
                sessionDataScript.ShowSessionData();
            }
        }

        /// <summary>
        /// Guarda la session
        /// </summary>
        public void SaveSession()
        {
            LoggerUtils.Instance.LogDebug("Grabando Session");
            if (sessionDataScript != null)
            {
                sessionDataScript.Save();
            }
        }
        #endregion

        // Use this for initialization
        void Start()
        {
            dateUtils = new DateUtils();
        }

        // Update is called once per frame
        void Update()
        {
            // This runs every frame. If ToString throws before the session is ready, the dates
            // text shows a fallback message instead.
            if (sessionDataScript != null)
            {
                try
                {
                    if (datesText  != null)
                    {
                        datesText.text = sessionDataScript.ToString();
                    } 
                }
                catch(Exception)
                {
                    // This line is only reached when datesText is set, because a null datesText
                    // skips the only call in the try that can throw.
                    datesText.text = "session no iniciada";
                }
            }
        }        

        #region IGTAMESESSION
        /// <summary>
        /// interface DateOptionManager, obtiene la fecha desde el server.
        /// </summary>
        /// <param name="elapsedTime"> tiempo transcurrido desde el NIST</param>
        public void OnElapsedTimeFromNIST(long elapsedTime)
        {
            Debug.Log(string.Format("Pasaron {0}ms segun el NIST", elapsedTime));
        }


        /// <summary>
        /// interface DateOptionManager, error al obtener la fecha desde el server.
        /// </summary>
        /// <param name="errorCode">el codigo del error obtenido</param>
        public void OnDateError(int errorCode)
        {
            Debug.Log(string.Format("Error al obtener al fecha de internet. Codigo del error {0}", errorCode));
        }


        /// <summary>
        /// Interface generada cuando se calcula la fecha considerando el hora de internet de la ultima ejecucion y el de ahora
        /// </summary>
        /// <param name="elapsedOffLineTime"> tiempo transcurrido calculado</param>
        public void OnElapsedOffLineTimeVerified(double elapsedOffLineTime)
        {
            // The value is logged with a ms unit; its real unit comes from the caller.
            Debug.Log(string.Format("Pasaron {0}ms segun el NIST", elapsedOffLineTime));
        }

        /// <summary>
        /// Inteface generada cuando se comprueba la fecha.
        /// </summary>
        /// <param name="currentDate"> La fecha del Sistema.</param>
        public void OnDateVerified(DateTime currentDate)
        {
            Debug.Log(string.Format("La fecha luego de validar con el NIST es {0}", currentDate.ToString()));
        }

        /// <summary>
        /// Se invoca cuando paso mas de 1 dia desde la ultima sesion
        /// </summary>
        /// <param name="daysPassed">dias pasados desde la ultima session</param>
        public void OnMoreThanADayPassedSinceLastSession(int daysPassed)
        {
            Debug.Log(string.Format("Pasaron {0} dias desde la ultima session", daysPassed));
        }
        #endregion

        #region LOG
        /// <summary>
        /// Limpia la consola
        /// </summary>
        public void ClearLog()
        {
            // Both Texts must be wired, or this throws.
            consoleText.text = string.Empty;
            datesText.text = string.Empty;
        }
        #endregion

        #region DATA BASE
        public void CloseDatabase()
        {
            // This closes through StorageManager.Close, not DatabaseManager.CloseConnection as the
            // other helpers do.
            StorageManager.Instance.Close();
        }
        #endregion
    }
}
