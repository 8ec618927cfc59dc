/*
 * Shows floating text by taking a TextMesh from one of five pools, setting its string and
 * position, and activating it. The scene instance is found lazily through Instance, and Init runs
 * before spraying so the pools are prepared. The pool a method draws from sets the size or kind of
 * text, and methods that take no position use spawnPoint.
 */
using UnityEngine;

namespace com.garlator.clicker.ui.texts
{
	public class TextSprayer : MonoBehaviour {

		public  Transform spawnPoint;

		private static TextSprayer instance;

		/// <summary>
		/// Looks up the scene object once and caches it; Unity's overloaded truth test treats a
		/// destroyed object as missing, so a new search runs in that case. When none exists, it
		/// logs an error and returns null.
		/// </summary>
		public static TextSprayer Instance {
			get{
				if (!instance) {
					instance = FindObjectOfType (typeof(TextSprayer)) as TextSprayer;
					if (!instance) {
						Debug.LogError ("Tiene que haber un solo TextSprayer script en un GameObject en la escena");
					}
				}
				return instance;
			}
		}

		public ScreenTextPoolerScript normalTextPoolScript;
		public ScreenTextPoolerScript mediumTextPoolScript;
		public ScreenTextPoolerScript bigTextPoolScript;
		public ScreenTextPoolerScript rewardTextPoolScript;
		public ScreenTextPoolerScript coinTextPoolScript;

		/// <summary>
		/// Each unassigned pool is skipped, so only the assigned pools are prepared.
		/// </summary>
		public void Init(){
			if(normalTextPoolScript != null){
				normalTextPoolScript.Init ();
			}
			if(mediumTextPoolScript != null){
				mediumTextPoolScript.Init ();
			}
			if(bigTextPoolScript != null){
				bigTextPoolScript.Init ();
			}
			if(rewardTextPoolScript != null){
				rewardTextPoolScript.Init ();
			}
			if(coinTextPoolScript != null){
				coinTextPoolScript.Init ();
			}
		}


		// Use this for initialization
		void Start () {
		
		}


		public void SprayText(string textToShow){
			
			// When the pool has no free TextMesh the call does nothing, so text can be dropped
			// without notice under heavy use.
			TextMesh textMesh = normalTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = textToShow;
				textMesh.gameObject.transform.position = spawnPoint.position;
				textMesh.gameObject.SetActive (true);
			}
		}


		public void SprayText(string textToShow, Vector3 textPosition){
			
			TextMesh textMesh = normalTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = textToShow;
				textMesh.gameObject.transform.position = textPosition;
				textMesh.gameObject.SetActive (true);
			}
		}


		public void SprayMediumText(string textToShow){

			TextMesh textMesh = mediumTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = textToShow;
				textMesh.gameObject.transform.position = spawnPoint.position;
				textMesh.gameObject.SetActive (true);
			}
		}


		public void SprayMediumText(string textToShow, Vector3 textPosition){

			TextMesh textMesh = mediumTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = textToShow;
				textMesh.gameObject.transform.position = textPosition;
				textMesh.gameObject.SetActive (true);
			}
		}


		public void SprayBigText(string textToShow){

			TextMesh textMesh = bigTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = textToShow;
				textMesh.gameObject.transform.position = spawnPoint.position;
				textMesh.gameObject.SetActive (true);
			}
		}


		public void SprayRewardText(string textToShow){

			TextMesh textMesh = rewardTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = textToShow;
				textMesh.gameObject.transform.position = spawnPoint.position;
				textMesh.gameObject.SetActive (true);
			}
		}


		/// <summary>
		/// Coin text always takes an explicit position, unlike the big and reward variants, which
		/// only use spawnPoint.
		/// </summary>
		public void SprayCoinText(string coinText, Vector3 textPosition){
			
			TextMesh textMesh = coinTextPoolScript.GetPooledObject ();

			if (textMesh != null) {
				textMesh.text = coinText;
				textMesh.gameObject.transform.position = textPosition;
				textMesh.gameObject.SetActive (true);
			}
		}



	}
}
