/*
 * Loads localized text for the current language from Resources text files into one key-to-text
 * dictionary per category, and serves single lookups, whole help documents and raw key=value
 * listings. Init picks the language from the Options script, falling back to English, then
 * LoadDicctionary reads each category file through FillDictionary; every getter depends on that
 * having run. Keyed getters return an empty string while their dictionary is null or empty, help
 * getters reread their file on each call, and the Raw listings use their dictionary directly. The
 * shared instance is found in the scene, not created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.options;
using com.garlator.util.texts;

namespace com.garlator.util.languaje {
	public class LanguajeManager : MonoBehaviour  {

		/// <summary>
		/// Cache for the scene search in Instance; this class assigns it nowhere else.
		/// </summary>
		private static LanguajeManager instance;
		/// <summary>
		/// Optional; when it is unassigned at Init the language falls back to English.
		/// </summary>
		public Options optionScript;
		/// <summary>
		/// The enum value's name forms the last path segment of every resource this class loads,
		/// e.g. SystemLanguage.English becomes "English".
		/// </summary>
		private SystemLanguage languaje;
		/// <summary>
		/// Each category dictionary stays null until Init runs and is replaced by a fresh one on
		/// every Init, so nothing from an earlier language survives a second Init.
		/// </summary>
		private Dictionary<string, string> labelDictionary;
		private Dictionary<string, string> artifactDictionary;
		private Dictionary<string, string> playerSkillsDictionary;
		private Dictionary<string, string> playerItemsDictionary;
		private Dictionary<string, string> achievementDictionary;
		private Dictionary<string, string> heroesSkillsDictionary;
		private Dictionary<string, string> heroesItemsDictionary;
		private Dictionary<string, string> heroesDictionary;
		private Dictionary<string, string> heroesWeaponDictionary;
		private Dictionary<string, string> enemyDictionary;
		private Dictionary<string, string> questDictionary;
		private Dictionary<string, string> tutorialDictionary;
		private Dictionary<string, string> comboDictionary;
		private Dictionary<string, string> ingredientDictionary;
		private Dictionary<string, string> potionDictionary;
		private Dictionary<string, string> recipeDictionary;

		/// <summary>
		/// Searches the scene only while the cached reference tests false, which under Unity's
		/// object comparison also covers a destroyed component; it returns null when no
		/// LanguajeManager exists and does not call Init, so the caller must see that Init has run.
		/// </summary>
		public static LanguajeManager Instance {
			get {
				if (!instance) {
					instance = FindObjectOfType (typeof(LanguajeManager)) as LanguajeManager;
				}
				return instance;
			}
		}

		/// <summary>
		/// Must run before any getter; calling it again after the options change the language
		/// reloads every category in the new language.
		/// </summary>
		public void Init (){
			if (optionScript != null) {
				languaje = optionScript.CurrentSystemLanguaje;
			} else {
				languaje = SystemLanguage.English;
			}
			LoadDicctionary ();
		}

		/// <summary>
		/// Every block follows the same steps: new empty dictionary, load the TextAsset at
		/// Languaje/&lt;category&gt;/&lt;language&gt;, parse it, unload it. A missing file leaves
		/// an empty dictionary rather than null, so its getters return an empty string for every
		/// key.
		/// </summary>
		private void LoadDicctionary(){
			//Labels
			labelDictionary = new Dictionary<string, string>();
			// For English this gives "Languaje/Labels/English"; Resources.Load takes a path
			// relative to a Resources folder without the file extension.
			string route = "Languaje/Labels/" + this.languaje;
			TextAsset textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, labelDictionary);
				// The strings are already copied into the dictionary, so the asset can be released
				// straight away.
				Resources.UnloadAsset(textAsset);
			}
			//Artifacts
			artifactDictionary = new Dictionary<string, string>();
			route = "Languaje/Artifacts/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, artifactDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//PlayerSkills
			playerSkillsDictionary = new Dictionary<string, string>();
			route = "Languaje/Player/Skills/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, playerSkillsDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//PlayerItems
			playerItemsDictionary = new Dictionary<string, string>();
			route = "Languaje/Player/Items/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, playerItemsDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Achievements
			achievementDictionary = new Dictionary<string, string>();
			route = "Languaje/Achievements/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, achievementDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//MiniHero
			//Skills
			heroesSkillsDictionary = new Dictionary<string, string>();
			// Hero skills, items and weapons are in subfolders of Languaje/MiniHeroes, while the
			// hero names file sits directly in it, e.g. Languaje/MiniHeroes/English.
			route = "Languaje/MiniHeroes/Skills/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, heroesSkillsDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Items
			heroesItemsDictionary = new Dictionary<string, string>();
			route = "Languaje/MiniHeroes/Items/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, heroesItemsDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//MiniHero
			heroesDictionary = new Dictionary<string, string>();
			route = "Languaje/MiniHeroes/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, heroesDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Weapons
			heroesWeaponDictionary = new Dictionary<string, string>();
			route = "Languaje/MiniHeroes/Weapons/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, heroesWeaponDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Enemies
			enemyDictionary = new Dictionary<string, string>();
			route = "Languaje/Enemies/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, enemyDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Quests
			questDictionary = new Dictionary<string, string>();
			route = "Languaje/Quests/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, questDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Tutorial Texts
			tutorialDictionary = new Dictionary<string, string>();
			route = "Languaje/Tutorial/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, tutorialDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Combo Text
			comboDictionary = new Dictionary<string, string>();
			route = "Languaje/Combo/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, comboDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Ingredient Text
			ingredientDictionary = new Dictionary<string, string>();
			// Ingredients, potions and recipes share the Languaje/Craft folder.
			route = "Languaje/Craft/Ingredient/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, ingredientDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Potion Text
			potionDictionary = new Dictionary<string, string>();
			route = "Languaje/Craft/Potion/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, potionDictionary);
				Resources.UnloadAsset(textAsset);
			}
			//Recipe Text
			recipeDictionary = new Dictionary<string, string>();
			route = "Languaje/Craft/Recipe/" + this.languaje;
			textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, recipeDictionary);
				Resources.UnloadAsset(textAsset);
			}
		}

		/// <summary>
		/// Parses key=value lines into the given dictionary, adding to whatever it already holds;
		/// nothing is trimmed, so "k = v" yields key "k " and value " v".
		/// </summary>
		private void FillDictionary(TextAsset textAsset, Dictionary<string, string> theDictionaryToFill){
			// Splits on '\n' only, so a file saved with CRLF line endings leaves a trailing '\r'
			// on each value.
			string[] splitedLines = textAsset.text.Split(new char[] {'\n'});
			// A file with no newline counts as one line and fills nothing: "a=b" gives one piece
			// and is skipped, while "a=b\n" gives two pieces and adds a with value b.
			if (splitedLines.Length > 1) {
				foreach(string line in splitedLines){
					// Empty lines, including the empty piece after a final newline, and lines
					// starting with '#' are skipped; a '#' later in a line is kept as text.
					if(line != null && line.Length > 0 && !line.StartsWith("#")){
						string[] splitedLine = line.Split(new char[]{'='});
						// Lines with no '=' or with more than one are dropped whole, so "k=a=b"
						// adds nothing and a value can never contain '='.
						if(splitedLine.Length == 2){
							// A repeated key keeps the value from the last line that holds it.
							theDictionaryToFill[splitedLine[0]] = splitedLine[1];
						}
					}
				}
			}
		}

		/// <summary>
		/// Holds the enum's default value until Init runs.
		/// </summary>
		public SystemLanguage Languaje {
			get {return this.languaje;}
		}

		/// <summary>
		/// Returns string.Empty while labelDictionary is null or empty, but once it has entries a
		/// missing key returns null, because TryGetValue sets its out value to null on a miss; a
		/// null key throws once the dictionary has entries.
		/// </summary>
		public String GetText(String key){
			string value= string.Empty;
			if (this.labelDictionary != null && this.labelDictionary.Count > 0){
				this.labelDictionary.TryGetValue(key, out value);
			}
			return value;
		}
		
		/// <summary>
		/// Same rules as GetText: empty string before anything is loaded, null for a missing key
		/// afterwards.
		/// </summary>
		public String GetAchievementText(String key){
			string value= string.Empty;
			if (this.achievementDictionary != null && this.achievementDictionary.Count > 0){
				this.achievementDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetArtifactText (String key){
			string value= string.Empty;
			if (this.artifactDictionary != null && this.artifactDictionary.Count > 0){
				this.artifactDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetPlayerSkillText (String key){
			string value= string.Empty;
			if (this.playerSkillsDictionary != null && this.playerSkillsDictionary.Count > 0){
				this.playerSkillsDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetPlayerItemText (String key){
			string value= string.Empty;
			if (this.playerItemsDictionary != null && this.playerItemsDictionary.Count > 0){
				this.playerItemsDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetMiniHeroesSkillText (String key){
			string value= string.Empty;
			if (this.heroesSkillsDictionary != null && this.heroesSkillsDictionary.Count > 0){
				this.heroesSkillsDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetMiniHeroesItemsText (String key){
			string value= string.Empty;
			if (this.heroesItemsDictionary != null && this.heroesItemsDictionary.Count > 0){
				this.heroesItemsDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		/// <summary>
		/// Reads the hero names file, not the Skills, Items or Weapons files in the folders beneath
		/// it.
		/// </summary>
		public string GetMiniHeroeText (String key){
			string value= string.Empty;
			if (this.heroesDictionary != null && this.heroesDictionary.Count > 0){
				this.heroesDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetMiniHeroeWeaponText (String key){
			string value= string.Empty;
			if (this.heroesWeaponDictionary != null && this.heroesWeaponDictionary.Count > 0){
				this.heroesWeaponDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetQuestText (String key){
			string value= string.Empty;
			if (this.questDictionary != null && this.questDictionary.Count > 0){
				this.questDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetTutorialText (String key){
			string value= string.Empty;
			if (this.tutorialDictionary != null && this.tutorialDictionary.Count > 0){
				this.tutorialDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		/// <summary>
		/// Each help getter reads its whole file again on every call, with no caching; a missing
		/// file gives an empty string.
		/// </summary>
		public string GetObjectivesHelp(){
			string route = "Languaje/Help/Objectives/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetGamePlayHelp(){
			string route = "Languaje/Help/GamePlay/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetPlayerHelp(){
			string route = "Languaje/Help/Player/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetMiniHeroesHelp(){
			string route = "Languaje/Help/MiniHeroes/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetHelpersHelp(){
			string route = "Languaje/Help/HelperBank/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetArtifactsHelp(){
			string route = "Languaje/Help/Artifact/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetDailyDungeonHelp(){
			string route = "Languaje/Help/DailyDungeon/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetDailyQuestHelp(){
			string route = "Languaje/Help/Quest/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetStrategyHelp(){
			string route = "Languaje/Help/Strategy/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetCurrencyUnitsHelp(){
			// Currencies sits one folder deeper than the other help files:
			// Languaje/Help/Units/Currencies/<language>.
			string route = "Languaje/Help/Units/Currencies/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetWeaponsHelp(){
			string route = "Languaje/Help/Weapons/" + this.languaje;
			return GetPlainText (route);
		}

		public string GetPotionHelp(){
			string route = "Languaje/Help/Potions/" + this.languaje;
			return GetPlainText (route);
		}
		
		/// <summary>
		/// Returns the file's full text unparsed, '#' lines included, or string.Empty when no
		/// TextAsset exists at the path.
		/// </summary>
		private string GetPlainText(string path){
			string text= string.Empty;
			TextAsset textAsset = Resources.Load(path) as TextAsset;
			if(textAsset != null){
				text = textAsset.text;
				Resources.UnloadAsset(textAsset);
			}
			return text;
		}

		/// <summary>
		/// Enemy, combo, ingredient, potion and recipe lookups follow the same empty-versus-null
		/// rules as GetText.
		/// </summary>
		public string GetEnemyText (String key){
			string value= string.Empty;
			if (this.enemyDictionary != null && this.enemyDictionary.Count > 0){
				this.enemyDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetComboText (String key){
			string value= string.Empty;
			if (this.comboDictionary != null && this.comboDictionary.Count > 0){
				this.comboDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetIngredientText (String key){
			string value= string.Empty;
			if (this.ingredientDictionary != null && this.ingredientDictionary.Count > 0){
				this.ingredientDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetPotionText (String key){
			string value= string.Empty;
			if (this.potionDictionary != null && this.potionDictionary.Count > 0){
				this.potionDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		public string GetRecipeText (String key){
			string value= string.Empty;
			if (this.recipeDictionary != null && this.recipeDictionary.Count > 0){
				this.recipeDictionary.TryGetValue(key, out value);
			}
			return value;
		}

		/// <summary>
		/// Builds a new dictionary on each call and keeps no reference to it, so the caller owns
		/// the result and every call rereads the file; a missing file gives an empty dictionary,
		/// not null.
		/// </summary>
		public Dictionary<string, string> GetShareDictionary(){
			Dictionary<string, string> share = new Dictionary<string, string> ();
			string route = "Languaje/Share/" + this.languaje;
			TextAsset textAsset = Resources.Load(route) as TextAsset;
			if(textAsset != null){
				this.FillDictionary(textAsset, share);
				Resources.UnloadAsset(textAsset);
			}
			return share;
		}

		/// <summary>
		/// Rebuilds each entry as a "key=value" line, e.g. key k with value v gives "k=v", in the
		/// dictionary's enumeration order. Unlike the keyed getters it uses the dictionary without
		/// a null check, so Init must have run first.
		/// </summary>
		public List<string> GetLabelsRaw(){
			List<string> labels = new List<string> ();
			string value= string.Empty;
			foreach (string label in this.labelDictionary.Keys) {
				// The lookup always succeeds here, because the key comes from the same
				// dictionary's Keys.
				this.labelDictionary.TryGetValue ( label, out value);
				labels.Add(string.Format("{0}={1}", label, value));
			}
			return labels;
		}

		/// <summary>
		/// Same listing as GetLabelsRaw over the artifact dictionary; the Raw methods below differ
		/// only in the dictionary they read.
		/// </summary>
		public List<string> GetArtifactsRaw(){
			List<string> artifacts = new List<string> ();
			string value= string.Empty;
			foreach (string artifact in this.artifactDictionary.Keys) {
				this.artifactDictionary.TryGetValue ( artifact, out value);
				artifacts.Add(string.Format("{0}={1}", artifact, value));
			}
			return artifacts;
		}

		public List<string> GetPlayerSkillsRaw(){
			List<string> skills = new List<string> ();
			string value= string.Empty;
			foreach (string skill in this.playerSkillsDictionary.Keys) {
				this.playerSkillsDictionary.TryGetValue ( skill, out value);
				skills.Add(string.Format("{0}={1}", skill, value));
			}
			return skills;
		}

		public List<string> GetPlayerItemsRaw(){
			List<string> items = new List<string> ();
			string value= string.Empty;
			foreach (string item in this.playerItemsDictionary.Keys) {
				this.playerItemsDictionary.TryGetValue ( item, out value);
				items.Add(string.Format("{0}={1}", item, value));
			}
			return items;
		}

		public List<string> GetAchievementsRaw(){
			List<string> achievements = new List<string> ();
			string value= string.Empty;
			foreach (string achievement in this.achievementDictionary.Keys) {
				this.achievementDictionary.TryGetValue ( achievement, out value);
				achievements.Add(string.Format("{0}={1}", achievement, value));
			}
			return achievements;
		}

		public List<string> GetMiniheroesSkillsRaw(){
			List<string> skills = new List<string> ();
			string value= string.Empty;
			foreach (string skill in this.heroesSkillsDictionary.Keys) {
				this.heroesSkillsDictionary.TryGetValue ( skill, out value);
				skills.Add(string.Format("{0}={1}", skill, value));
			}
			return skills;
		}

		public List<string> GetMiniheroesItemsRaw(){
			List<string> items = new List<string> ();
			string value= string.Empty;
			foreach (string item in this.heroesItemsDictionary.Keys) {
				this.heroesItemsDictionary.TryGetValue ( item, out value);
				items.Add(string.Format("{0}={1}", item, value));
			}
			return items;
		}

		public List<string> GetMiniheroesRaw(){
			List<string> heroes = new List<string> ();
			string value= string.Empty;
			foreach (string hero in this.heroesDictionary.Keys) {
				this.heroesDictionary.TryGetValue ( hero, out value);
				heroes.Add(string.Format("{0}={1}", hero, value));
			}
			return heroes;
		}


		/// <summary>
		/// Like every listing, this needs Init to have run, or enemyDictionary is still null.
		/// </summary>
		public List<string> GetEnemyRaw(){
			List<string> enemies = new List<string> ();
			string value= string.Empty;
			foreach (string enemy in this.enemyDictionary.Keys) {
				this.enemyDictionary.TryGetValue ( enemy, out value);
				enemies.Add(string.Format("{0}={1}", enemy, value));
			}
			return enemies;
		}

		public List<string> GetQuestsRaw(){
			List<string> quests = new List<string> ();
			string value= string.Empty;
			foreach (string quest in this.questDictionary.Keys) {
				this.questDictionary.TryGetValue ( quest, out value);
				quests.Add(string.Format("{0}={1}", quest, value));
			}
			return quests;
		}

		/// <summary>
		/// A missing tutorial file leaves an empty dictionary, so the result is then an empty list
		/// rather than an error.
		/// </summary>
		public List<string> GetTutorialRaw(){
			List<string> texts = new List<string> ();
			string value= string.Empty;
			foreach (string key in this.tutorialDictionary.Keys) {
				this.tutorialDictionary.TryGetValue ( key, out value);
				texts.Add(string.Format("{0}={1}", key, value));
			}
			return texts;
		}

	}
}
