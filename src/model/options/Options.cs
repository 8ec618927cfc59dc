/*
 * Keeps the player's music, sound and language choices: it loads them from storage, mirrors them
 * to an optional HUD and notifies listeners. Init must run first. LoadOptions reads the stored
 * OptionModel, which Music, Sound, ToString and UpdateHUD all dereference, and builds the language
 * list that the language methods index into. Setting Music or Sound writes the model and notifies
 * each listener. UpdateOptions instead copies the HUD toggles into the model and saves without
 * notifying anyone. Language cycling only changes languajeIndex and the HUD label, and this class
 * never saves it.
 */
using System.Collections.Generic;
using UnityEngine;
using com.garlator.model.options;
using com.garlator.storage;
using com.garlator.util.languaje;

namespace com.garlator.model.options
{
	public class Options : MonoBehaviour
	{
		public const string DATA_OPTION_LANGUAJE = "OPTION_LANGUAJE";
		public const string DATA_OPTION_MUSIC = "OPTION_MUSIC";
		public const string DATA_OPTION_SOUND = "OPTION_SOUND";
		
		private OptionModel optionModel;
	
		public int languajeIndex;
	
		private SystemLanguage currentSystemLanguaje;	
		public System.DateTime exitTime;
	
		[SerializeField]
		private List<SystemLanguage> supportedLanguajes;
		
		public OptionHUD optionHUD;
		
		private List<IOptionListener> optionListeners;
	
		[SerializeField]
		private bool useEnglishLanguaje;
		
		public void Init() {
			LoadOptions();
			if (optionHUD != null) {
				optionHUD.Init();
			}
			UpdateHUD();
		}
	
		public void LoadOptions() {
			optionModel = StorageManager.Instance.DaoManager.OptionsDao.Load();
		
			currentSystemLanguaje = Application.systemLanguage;
			
			// Replaces any list set in the inspector, so the supported set is always English at
			// index 0 and Spanish at index 1.
			supportedLanguajes = new List<SystemLanguage>();
			supportedLanguajes.Add(SystemLanguage.English);
			supportedLanguajes.Add(SystemLanguage.Spanish);
						
			// A device language outside that list falls back to English; for example, French
			// becomes English.
			if(!supportedLanguajes.Contains(currentSystemLanguaje)) {
				currentSystemLanguaje = SystemLanguage.English;
			}
			
			LanguajeManager.Instance.Init();
		}
		
		private void UpdateHUD() {
			if (optionHUD != null) {
				optionHUD.SetMusicToggle(optionModel.Music);
				optionHUD.SetSoundToggle(optionModel.Sound);
				optionHUD.SetLanguaje(GetCurrentLanguaje());
			}
		}
	
		public void SaveOptions() {
			StorageManager.Instance.DaoManager.OptionsDao.Update(optionModel);
		}
		
		public void UpdateOptions() {
			if (optionHUD != null) {
				optionModel.Music = optionHUD.GetMusicToggle();
				optionModel.Sound = optionHUD.GetSoundToggle();
			}
			
			SaveOptions();
		}
	
		/// <summary>
		/// languajeIndex is public and unchecked here, so it must stay between 0 and Count-1 or the
		/// lookup throws.
		/// </summary>
		public string GetCurrentLanguaje () {
			return supportedLanguajes[languajeIndex].ToString();
		}
		
		/// <summary>
		/// Wraps forward: with two languages, index 1 becomes 0.
		/// </summary>
		public string GetNextLanguaje() {
			languajeIndex++;
			if(languajeIndex >= supportedLanguajes.Count) {
				languajeIndex = 0;
			}
			
			return supportedLanguajes[languajeIndex].ToString();
		}
		
		/// <summary>
		/// Wraps backward: index 0 becomes Count-1, which is 1 with two languages.
		/// </summary>
		public string GetPrevLanguaje() {
			languajeIndex--;
			if(languajeIndex < 0) {
				languajeIndex = supportedLanguajes.Count - 1;
			}
			
			return supportedLanguajes[languajeIndex].ToString();
		}
		
		public void SetNextLanguaje() {
			if (optionHUD != null) {
				optionHUD.SetLanguaje(GetNextLanguaje());
			}
		}
		
		public void SetPrevLanguaje() {
			if (optionHUD != null) {
				optionHUD.SetLanguaje(GetPrevLanguaje());
			}
		}
		
		
		
		public override string ToString ()
		{
			return string.Format ("[Options: Music: {0}, Sound: {1}, Languaje: {2} ]", 
				optionModel.Music, optionModel.Sound, this.languajeIndex);
		}
		
		/// <summary>
		/// The list is created on first use. Adding the same listener twice makes it receive every
		/// notification twice.
		/// </summary>
		public void AddOptionListener(IOptionListener theOptionsListener) {
			if (optionListeners == null) {
				optionListeners = new List<IOptionListener>();
			}
			
			optionListeners.Add(theOptionsListener);
		}
		
		/// <summary>
		/// Each listener gets exactly one call, On or Off, matching the current Sound value.
		/// </summary>
		private void UpdateSFXListeners() {
			if (optionListeners != null) {
				foreach(IOptionListener optionListener in optionListeners) {
					if (Sound) {
						optionListener.OnSFXOn();
					} else {
						optionListener.OnSFXOff();
					}
				}
			}
		}
		
		private void UpdateBGMListeners() {
			if (optionListeners != null) {
				foreach(IOptionListener optionListener in optionListeners) {
					if (Music) {
						optionListener.OnBGMOn();
					} else {
						optionListener.OnBGMOff();
					}
				}
			}
		}
		
		/// <summary>
		/// Pushes both current states to every listener, music before sound. This is useful after
		/// listeners are added, because adding one does not notify it.
		/// </summary>
		public void UpdateListeners() {
			UpdateBGMListeners();
			UpdateSFXListeners();
		}
		
		/// <summary>
		/// Setting the value notifies listeners even when it does not change, and it does not save;
		/// SaveOptions must be called separately.
		/// </summary>
		public bool Music {
			get {
				return optionModel.Music;
			} set {
				optionModel.Music = value;
				UpdateBGMListeners();
			}
		}
		
		public bool Sound {
			get {
				return optionModel.Sound;
			} set {
				optionModel.Sound = value;
				UpdateSFXListeners();
			}
		}
		
		public SystemLanguage CurrentSystemLanguaje { get { return currentSystemLanguaje; } }
		
	}
}
