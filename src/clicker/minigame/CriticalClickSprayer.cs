/*
 * Places pooled critical-click objects at given positions and routes their clicks to a manager.
 * Awake finds the pooler on the same GameObject and Init prepares it. SetClickListener and
 * HideAllPooledObjects walk every object that is in its pooledObjects list at call time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.clicker.minigame
{
    public class CriticalClickSprayer : MonoBehaviour
    {
        NewObjectPoolerScript pool;

        // Use this for initialization
        void Awake()
        {
            pool = GetComponent<NewObjectPoolerScript>();
        }

        public void Init()
		{
			if(pool != null)
			{
				pool.Init();
			}
		}      

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

		public void SpawnCriticalClick(Vector3 position)
		{
			// A null result means the pool had nothing to hand out, so the spawn is dropped
			// without error.
			GameObject aCritClick = pool.GetPooledObject();
		
			if(aCritClick != null)
			{
				// Positioned before activation so the object is first shown at the requested spot.
				aCritClick.transform.position = position;
				aCritClick.SetActive(true);
			}
		}

		public void SetClickListener(CriticalClickManager clickManager)
		{
			if(pool != null)
			{
				// Only objects already in this list get the callback; objects added afterwards are
				// not wired by this call.
				List<GameObject> clicks = pool.pooledObjects;
				if(clicks != null)
				{
                    int size = clicks.Count;
					for(int i = 0 ; i < size ; i++)
					{
						clicks [i].GetComponent<CriticalClick> ().doCriticalClick = clickManager.OnCriticalClick;
					}
				}
			}
		}

		public void HideAllPooledObjects()
		{
			if(pool != null)
			{
				List<GameObject> clicks = pool.pooledObjects;
				if(clicks != null)
				{
                    int size = clicks.Count;
					for(int i = 0 ; i < size ; i++)
					{
						clicks [i].SetActive (false);
					}
				}
			}
		}
    }

}
