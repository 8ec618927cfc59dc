/*
 * Begins loading build scene index 1 in the background as soon as the component starts, copying
 * the load's progress into the optional slider each frame until it finishes.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadAsyncOnClick : MonoBehaviour 
{

	public GameObject loadingPanel; 
	public Slider loadingBar;

	private AsyncOperation async;

	void Start(){
		this.LoadAsync (1);
	}

	public void LoadAsync (int level){
		StartCoroutine(LoadSceneWithBar(level));
	}
	
	IEnumerator LoadSceneWithBar(int sceneIndex){
		async = SceneManager.LoadSceneAsync(sceneIndex);
		while(!async.isDone){
			if (loadingBar != null) {
				loadingBar.value = async.progress;
			}
			yield return null;
		}
	}
	
}
