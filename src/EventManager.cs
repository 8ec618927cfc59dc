using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace com.garlator
{
	/*
	 * Administrador de eventos. Es Singleton, sólo registrar en el evento es necesario
	 */
	public class EventManager : MonoBehaviour
	{
		//Diccionario de eventos
		private Dictionary <string, UnityEvent> eventDictionary;
		private static EventManager eventManager;
		
		/// <summary>
		/// Found lazily through FindObjectOfType on first access; when none exists this logs an
		/// error and returns null, so the static methods would then throw.
		/// </summary>
		public static EventManager instance
		{
			get 
			{
				if (!eventManager) 
				{
					eventManager = FindObjectOfType (typeof (EventManager)) as EventManager;
					if (!eventManager) 
					{
						Debug.LogError ("Tiene que haber un solo EventManager script en un GameObject en la escena");
					}
					else
					{
						eventManager.Init (); 
					}
				}
				return eventManager;
			}
		}
		
		private void Init()
		{
			if (eventDictionary == null)
			{
				eventDictionary = new Dictionary<string, UnityEvent>();
			}
		}

		/**
	     * Se suscribe a un listener para invocar un método cuando en el evento se llame a TriggerEvent
	     */
		public static void StartListening (string eventName, UnityAction listener)
		{
			if(listener == null)
			{
				return;
			}
			
			UnityEvent thisEvent = null;
			// A stored null event is skipped silently, so that listener is never added.
			if (instance.eventDictionary.TryGetValue (eventName, out thisEvent))
			{
				if(thisEvent != null)
				{
					thisEvent.AddListener (listener);
				}
			} 
			else
			{
				// The first listener on a name creates that event entry.
				thisEvent = new UnityEvent ();
				thisEvent.AddListener (listener);
				instance.eventDictionary.Add (eventName, thisEvent);
			}
		}

		/**
	     * Se unsuscribe de un listener para que no se invoque un método cuando en el evento se llame a TriggerEvent
	     */
		public static void StopListening (string eventName, UnityAction listener)
		{
			// Checks the cached field rather than instance so that unsubscribing during teardown
			// does not search the scene.
			if (eventManager == null)
			{
				return;
			}

			if(listener == null)
			{
				return;
			}
			
			UnityEvent thisEvent = null;
			if (instance.eventDictionary.TryGetValue (eventName, out thisEvent))
			{
				if(thisEvent != null)
				{
					thisEvent.RemoveListener (listener);
				}
			}
		}

		/**
	     * Invoca a todos los listeners de un evento
	     */
		public static void TriggerEvent (string eventName)
		{
			UnityEvent thisEvent = null;
			// Triggering a name with no listeners ever registered only logs a warning.
			if (instance.eventDictionary.TryGetValue (eventName, out thisEvent))
			{
				if(thisEvent != null)
				{
					thisEvent.Invoke ();
				}
				else
				{
					Debug.LogWarning("NO SE PUDO INVOCAR A [" + eventName +"]");
				}
			}
			else
			{
				Debug.LogWarning("NO SE PUDO INVOCAR A [" + eventName +"]");
			}
		}
	}
}
