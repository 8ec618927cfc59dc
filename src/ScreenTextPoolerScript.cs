/*
 * Pools TextMesh objects cloned from one prefab, keeping the GameObjects and their TextMesh
 * components in two parallel lists of equal length. Init fills both lists with pooledAmount
 * inactive clones. GetPooledObject returns the first TextMesh whose object is inactive, or clones
 * another when willGrow is set, or else returns null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.garlator
{
	public class ScreenTextPoolerScript : MonoBehaviour
	{
		public GameObject pooledGameObject;
		public int pooledAmount = 20;
	
		/// <summary>
		/// At its default of false the pool never grows beyond pooledAmount, and requests made
		/// while all clones are active return null.
		/// </summary>
		public bool willGrow;
	
		public List<GameObject> pooledObjects;
		private List<TextMesh> pooledObjectsText;
	
		public Transform container;
	
		// Use this for initialization
		public void Init () {
			pooledObjects = new List<GameObject>();
			pooledObjectsText = new List<TextMesh>();
			
			for (int i = 0; i < pooledAmount; i++) {
				GameObject obj = Instantiate(pooledGameObject) as GameObject;
				obj.SetActive(false);
				pooledObjects.Add(obj);
				pooledObjectsText.Add(obj.GetComponent<TextMesh>());
				
				if (container != null) {
					obj.transform.parent = container;
				}
			}
		}
	
		public TextMesh GetPooledObject() {
			for (int i = 0; i < pooledObjectsText.Count; i++) {
				if (!pooledObjectsText[i].gameObject.activeInHierarchy) {
					return pooledObjectsText[i];
				}
			}
		
			if (willGrow) {
				GameObject obj = Instantiate(pooledGameObject) as GameObject;
				pooledObjects.Add(obj);
				pooledObjectsText.Add(obj.GetComponent<TextMesh>());
				
				if (container != null) {
					obj.transform.parent = container;
				}
				
				return obj.GetComponent<TextMesh>();
			}
		
			return null;
		}	
	}
}
