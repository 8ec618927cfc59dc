/*
 * Keeps a reusable set of Currency objects cloned from one prefab, so they are shown and hidden
 * instead of created and destroyed. Init must run first: it fills two parallel lists, the clones
 * and their Currency components, in the same order, and leaves every clone inactive.
 * GetPooledObject returns the first inactive entry, or clones another when willGrow is set.
 * Whether an object counts as in use depends only on its active state, which ActiveCount counts
 * and RestartPool clears.
 */
using UnityEngine;
using System.Collections.Generic;
using com.garlator.model.currency;

namespace com.garlator {
	public class CurrencyPooler : MonoBehaviour
	{
		public GameObject pooledGameObject;
		/// <summary>
		/// Number of clones Init makes; with zero the pool starts empty, so every request either
		/// grows the pool or returns null.
		/// </summary>
		public int pooledAmount = 20;
		
		public bool willGrow = true;
		public List<GameObject> pooledObjects;
		public List<Currency> pooledObjectScripts;
	
		public Transform container;
	
		// Use this for initialization
		public void Init() {
			pooledObjects = new List<GameObject>();
			pooledObjectScripts = new List<Currency>();
		
			for (int i = 0; i < pooledAmount; i++) {
				GameObject tempCurrency = Instantiate(pooledGameObject) as GameObject;
				pooledObjects.Add(tempCurrency);
				
				Currency currencyScript = tempCurrency.GetComponent<Currency>();
				currencyScript.Init();
				pooledObjectScripts.Add(currencyScript);
				
				if (container != null) {
					tempCurrency.transform.parent = container;
				}
				tempCurrency.SetActive(false);
			}
		}
	
		/// <summary>
		/// Scans in list order, so the lowest-index inactive currency is reused first. A clone made
		/// on the growth path is not deactivated here, unlike the ones Init makes.
		/// </summary>
		public Currency GetPooledObject() {
			for (int i = 0; i < pooledObjectScripts.Count; i++) {
				if (!pooledObjectScripts[i].gameObject.activeInHierarchy) {
					return pooledObjectScripts[i];
				}
			}
		
			if (willGrow) {
				GameObject tempCurrency = Instantiate(pooledGameObject) as GameObject;
				pooledObjects.Add(tempCurrency);
				
				Currency currencyScript = tempCurrency.GetComponent<Currency>();
				currencyScript.Init();
				pooledObjectScripts.Add(currencyScript);
				
				if (container != null) {
					tempCurrency.transform.parent = container;
				}
				
				return currencyScript;
			}
		
			return null;
		}
	
		public int GetPoolCount() {
			return pooledObjects.Count;
		}
	
		public int ActiveCount { get { return GetActiveCount(); } }
		
		private int GetActiveCount() {
			int localActiveCount = 0;
			
			for (int i = 0; i < pooledObjectScripts.Count; i++) {
				if (pooledObjectScripts[i].gameObject.activeInHierarchy) {
					localActiveCount++;
				}
			}
			
			return localActiveCount;
		}
	
		public void RestartPool() {
			foreach(Currency tempCurrency in pooledObjectScripts) {
				tempCurrency.ResetCurrency();
				tempCurrency.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Recollects only currencies that are active, enabled and report idle. RestartPool instead
		/// resets and hides every currency unconditionally.
		/// </summary>
		public void RecollectCurrencies() {
			foreach(Currency tempCurrency in pooledObjectScripts) {
				if(tempCurrency.isActiveAndEnabled && tempCurrency.IsIdle()) {
					tempCurrency.RecollectCurrency();
				}
			}
		}
	}
}
