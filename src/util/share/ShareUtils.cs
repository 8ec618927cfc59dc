/*
 * Launches Android share intents for the game's link and for a saved screenshot, opens store or
 * website URLs, and reports caught failures to registered IShareUtils listeners. ShareApp fills
 * its text from the localized share dictionary. TakeSnapShotForShare captures the screen, polls
 * for the saved file and shows it in screenShotImage, and ShareImage attaches that same file. Both
 * image steps build the path through GetScreenShotPath, so capture, preview and sharing use the
 * same file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using com.garlator.util.languaje;

namespace com.garlator.util.share
{
	using Path = System.IO.Path; // com.garlator.Path would hide it
	public class ShareUtils : MonoBehaviour 
	{
		public UnityEngine.UI.RawImage screenShotImage;

		/// <summary>
		/// Defaults that ShareApp overwrites from the share dictionary before building its intent.
		/// </summary>
		private string subject = "The Tap Reign!";
		private string title = "Tell your friends";
		private string body = "Play this awesome game. Get it on the playstore https://play.google.com/store/apps/details?id=com.garlator.clicker.little.heroes";

		public static string screenshotFilename = "image.png";

		private List<IShareUtils> listeners;

		public void ShareApp()
		{
			Dictionary<string,string> diccionary = LanguajeManager.Instance.GetShareDictionary();

			try
			{
				// TryGetValue always assigns its out argument, so a missing key leaves the field
				// null instead of keeping its default text. The body text is used as a format
				// string, with the game's store URL filled in as {0}.
				diccionary.TryGetValue("share.app.body", out body);
				body = string.Format(body, ZENTEDORProducts.THIS_GAME_GP_URL);
				diccionary.TryGetValue("share.app.title", out subject);
				diccionary.TryGetValue("share.app.subject", out title);

				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				// Intent setters return the intent itself, hence the typed calls whose results are
				// discarded.
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), title);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				currentActivity.Call("startActivity", intentObject); 
			}
			catch(AndroidJavaException aje)
			{
				// Only Java-side exceptions are caught here, and they are the only failures
				// reported to listeners as a share failure.
				Debug.LogError("ERROR AL COMPARTIR [ " + aje.ToString() + "]");
				BroadcastShareAppFailed();
			}
		}

		public void TakeSnapShotForShare()
		{
			StartCoroutine(TakeSnapshotAndWait());
		}

		IEnumerator TakeSnapshotAndWait()
		{
			// The captured file is read back from the persistent data path under the same name,
			// after a one-second wait that suspends only this coroutine.
			Application.CaptureScreenshot(ShareUtils.screenshotFilename);

			yield return new WaitForSeconds(1f); // pauses the coroutine for 1 sec not the entire game

			byte[] imageData = null;
			FileStream fs = CargarImagen ();

			if (fs != null) {
				imageData = new byte[fs.Length];
				fs.Read(imageData, 0, (int)fs.Length);
			} else {
				Debug.LogWarning("Screenshot NO cargado, reintentado");
				bool cargada = false;

				// Up to four more attempts run, one second apart, while reintentos goes from 0 to
				// 3, so the file is awaited for about five seconds in total after capture.
				for (int reintentos = 0; reintentos <= 3 && !cargada;reintentos++) {
					yield return new WaitForSeconds (1f);

					fs = CargarImagen ();

					if (fs != null) {
						cargada = true;
						Debug.Log ("Screenshot cargado");
					} else {
						Debug.LogWarning ("Screenshot NO cargado, reintentado [" + reintentos + "]");
					}
				}

				if (cargada) {
					imageData = new byte[fs.Length];
					fs.Read(imageData, 0, (int)fs.Length);
				} else {
					Debug.LogError("Screenshot NO cargado, luego de reintentar");
				}
			}

			if (imageData != null) {
				// LoadImage replaces the 250x250 starting size with the size of the decoded image.
				Texture2D texture = new Texture2D(250, 250);

				texture.LoadImage(imageData);

				screenShotImage.texture = texture;
				Debug.Log("HAY SCREENSHOT");
			} else {
				Debug.LogError("NO HAY SCREENSHOT");
			}

			// Closes the last stream opened; when every attempt failed, fs is null and there is
			// nothing to close.
			if (fs != null) {
				CerrarImagen (fs);
			}
		}

		private string GetScreenShotPath()
		{
			string pathToScreenShot = string.Empty;

			pathToScreenShot = Path.Combine(Application.persistentDataPath, ShareUtils.screenshotFilename);

			Debug.Log("EL PATH PARA EL SCREEN SHOT ES [ " + pathToScreenShot + " ]");

			return pathToScreenShot;
		}

		private FileStream CargarImagen()
		{
			FileStream fs = null;

			try {
				string path = GetScreenShotPath();
				// A missing file raises FileNotFoundException, which is an IOException, so it is
				// logged here and the caller receives null and retries.
				fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			} catch (System.IO.IOException ioe) {
				Debug.LogError("IOError [" + ioe.ToString() + "]");
			}

			return fs;
		}

		private void CerrarImagen(FileStream fs)
		{
			try
			{
				fs.Close();
			} catch (System.IO.IOException ioe)
			{
				Debug.LogError("IOError [" + ioe.ToString() + "]");
			}
		}

		public void ShareImage()
		{
			try
			{
				string filePath = GetScreenShotPath();

				AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
				intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
				intentObject.Call<AndroidJavaObject> ("setType", "image/jpeg");

				AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
				AndroidJavaObject uriObject = new AndroidJavaObject ("java.io.File", filePath);
				AndroidJavaObject uriExtra = uriClass.CallStatic<AndroidJavaObject>("fromFile", uriObject);

				bool fileExist = uriObject.Call<bool> ("exists");

				Debug.Log ("File exist : " + fileExist);

				// When the file is absent, the intent is still sent, only without an attachment.
				if (fileExist) 
				{
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriExtra);
				}

				AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

				currentActivity.Call ("startActivity", intentObject); 
			}
			catch (UnityEngine.UnityException uue)
			{
				Debug.LogError("No pudo hacer el share de la foto [" + uue.ToString() + "]");
			}
		}
		
		public void OpenURL (int productID)
		{
			string productStoreURL = string.Empty;

			// IDs 0 to 2 pick one product's store link; 3 and every other value open the website.
			switch (productID) 
			{
			case 0:
				productStoreURL = ZENTEDORProducts.CUTE_BLOCK_CRUSH_GP_URL;
				break;
			case 1:
				productStoreURL = ZENTEDORProducts.SURVIVE_THE_TEMPLE_OF_DOOM_GP_URL;
				break;
			case 2:
				productStoreURL = ZENTEDORProducts.SCARY_PRANK_BUTTON_GP_URL;
				break;
			case 3:
				productStoreURL = ZENTEDORProducts.ZENTEDOR_WEBSITE;
				break;
			default:
				productStoreURL = ZENTEDORProducts.ZENTEDOR_WEBSITE;
				break;
			}

			try
			{
				Application.OpenURL(productStoreURL);
			}
			catch(UnityException)
			{
				BroadcastOpenUrlToProductFailed();
			}
		}

		public void OpenURL(string anUrl)
		{
			try
			{
				Application.OpenURL(anUrl);
			}
			catch(UnityException)
			{
				BroadcastOpenUrlToProductFailed();
			}
		}

		public void RateApp ()
		{
			string productStoreURL = string.Empty;
			productStoreURL = ZENTEDORProducts.THIS_GAME_GP_URL;

			try
			{
				Application.OpenURL(productStoreURL);
			}
			catch(UnityException)
			{
				BroadcastOnRateAppFailed();
			}
		}

		public void AddListener(IShareUtils theListener)
		{
			if(theListener == null)
			{
				return;
			}

			// The list is created on first registration. Null is ignored, and the same listener
			// can be added more than once, in which case it receives each event once per
			// registration.
			if(listeners == null)
			{
				listeners = new List<IShareUtils>();
			}

			listeners.Add(theListener);
		}

		private void BroadcastShareAppFailed()
		{
			// With no listener ever added, the failure is only logged by the caller and nothing
			// else is notified.
			if(listeners == null)
			{
				return;
			}

			foreach(IShareUtils listener in listeners)
			{
				listener.OnShareAppFailed();
			}
		}

		private void BroadcastOpenUrlToProductFailed()
		{
			if(listeners == null)
			{
				return;
			}

			foreach(IShareUtils listener in listeners)
			{
				listener.OnOpenUrlToProductFailed();
			}
		}

		private void BroadcastOnRateAppFailed()
		{
			if(listeners == null)
			{
				return;
			}

			foreach(IShareUtils listener in listeners)
			{
				listener.OnRateAppFailed();
			}
		}
	}
}
