/*
 * Pools GameObjects cloned from a prefab that can be swapped at run time, growing on demand up to
 * maxPooledAmount. Init creates the list and calls ResetPool, which destroys any old clones and
 * creates pooledAmount fresh inactive ones. SetPooledObject repeats that reset with a new prefab.
 * The active count is not computed by scanning. It moves only through the two IPoolListener
 * callbacks, so it stays right only if every take and every return is reported.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.garlator {

	public class NewObjectPoolerScript : MonoBehaviour, IPoolListener
	{
		public GameObject pooledGameObject;
		
		[SerializeField]
		private int pooledAmount = 20;
		
		[SerializeField]
		private int maxPooledAmount = 100;
		
		[SerializeField]
		private bool willGrow = true;
		
		public List<GameObject> pooledObjects;
	
		public Transform container;
	
		private int activeCount;
	
		public void Init() {
			pooledObjects = new List<GameObject>();
			ResetPool();
		}
		
		private void ResetPool() {
			// Destroying before clearing matters: clearing the list first would drop the
			// references and leave the old clones in the scene.
			ClearPool();
			pooledObjects.Clear();
			
			for (int i = 0; i < pooledAmount; i++) {
				GameObject tempScreenText = Instantiate(pooledGameObject) as GameObject;
				tempScreenText.SetActive(false);
				pooledObjects.Add(tempScreenText);
				
				if (container != null) {
					tempScreenText.transform.parent = container;
				}
			}
			
			activeCount = 0;
		}
		
		private void ClearPool() {
			foreach(GameObject tempObject in pooledObjects) {
				Destroy(tempObject);
			}
			
		}
		
		public GameObject GetPooledObject() {
			for (int i = 0; i < pooledObjects.Count; i++) {
				if (!pooledObjects[i].activeInHierarchy) {
					return pooledObjects[i];
				}
			}
		
			// With the default cap of 100, a request made while all 100 clones are active returns
			// null even when growth is enabled.
			if (willGrow && pooledObjects.Count < maxPooledAmount) {
				GameObject tempScreenText = Instantiate(pooledGameObject) as GameObject;
				pooledObjects.Add(tempScreenText);
				
				if (container != null) {
					tempScreenText.transform.parent = container;
				}
				
				return tempScreenText;
			}
		
			return null;
		}
	
		public int GetPoolCount() {
			return pooledObjects.Count;
		}
	
		/// <summary>
		/// The setter lets callers overwrite the count directly, bypassing the callbacks.
		/// </summary>
		public int ActiveCount { get { return activeCount; } set { activeCount = value; } }
		
		public void OnObjectReturnedToPool() {
			activeCount--;
		}
		
		public void OnObjectExitThePool() {
			activeCount++;
		}
		
		public void SetPooledObject(GameObject thePooledGameObject) {
			pooledGameObject = thePooledGameObject;
			ResetPool();
		}
		
		/// <summary>
		/// Destroys every clone; the list itself is left as it is.
		/// </summary>
		public void ClosePool() {
			ClearPool();
		}
		
	}

}
