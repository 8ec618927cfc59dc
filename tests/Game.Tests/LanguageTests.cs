using System;
using System.Collections.Generic;
using com.garlator.model.business.dao;
using com.garlator.model.options;
using com.garlator.storage;
using com.garlator.util.languaje;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The language files shipped with the game: on a first start every category LanguajeManager
	/// loads gives its texts (the rows' own name keys included), and so do the help pages and the
	/// share texts. The rows themselves are checked in StorageTests.
	/// </summary>
	public class LanguageTests
	{
		/// <summary>The language is the machine's (LANG); English when it is none the game supports.</summary>
		[Theory]
		[InlineData("C.UTF-8", SystemLanguage.English)]
		[InlineData("es_ES.UTF-8", SystemLanguage.Spanish)]
		public void EveryTextCategoryAnswersOnAFirstStart(string lang, SystemLanguage language)
		{
			Environment.SetEnvironmentVariable("LANG", lang);
			GameFixture game = new GameFixture();
			Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
			Assert.Equal(language, UnityEngine.Object.FindObjectOfType<Options>().CurrentSystemLanguaje);
			LanguajeManager texts = LanguajeManager.Instance;
			DaoManager dao = StorageManager.Instance.DaoManager;

			Dictionary<string, Func<string>> categories = new Dictionary<string, Func<string>>
			{
				{ "Labels", () => texts.GetText("option.panel.title") },
				{ "Achievements", () => texts.GetAchievementText("achievement.item.reward") },
				{ "Artifacts", () => texts.GetArtifactText(dao.ArtifactDao.LoadArtifactById(1).artifactName) },
				{ "Player/Skills", () => texts.GetPlayerSkillText(dao.PlayerSkillDao.LoadSkillById(1).skillName) },
				{ "Player/Items", () => texts.GetPlayerItemText(dao.PlayerItemDao.LoadPlayerItemById(1).itemName) },
				{ "MiniHeroes", () => texts.GetMiniHeroeText(dao.MiniHeroeDao.LoadMiniHeroeById(1).miniHeroeName) },
				{ "MiniHeroes/Skills", () => texts.GetMiniHeroesSkillText("megaDamageLabel") },
				{ "MiniHeroes/Items", () => texts.GetMiniHeroesItemsText(dao.MiniheroeItemDao.LoadItemsByHeroeId(5)[0].miniheroeItemType) },
				{ "MiniHeroes/Weapons", () => texts.GetMiniHeroeWeaponText(dao.MiniheroeWeaponDao.LoadAll()[0].weaponName) },
				{ "Enemies", () => texts.GetEnemyText("enemy.simple") },
				{ "Quests", () => texts.GetQuestText("quest.title") },
				{ "Tutorial", () => texts.GetTutorialText("tutorial.intro") },
				{ "Combo", () => texts.GetComboText("combo.legendText.5") },
				{ "Craft/Ingredient", () => texts.GetIngredientText("ingredient.panel.title") },
				{ "Craft/Potion", () => texts.GetPotionText("potion.ready") },
				{ "Craft/Recipe", () => texts.GetRecipeText(dao.RecipeDao.LoadRecipeById(1).recipeName) },
				{ "Help/Objectives", texts.GetObjectivesHelp },
				{ "Help/GamePlay", texts.GetGamePlayHelp },
				{ "Help/Player", texts.GetPlayerHelp },
				{ "Help/MiniHeroes", texts.GetMiniHeroesHelp },
				{ "Help/HelperBank", texts.GetHelpersHelp },
				{ "Help/Artifact", texts.GetArtifactsHelp },
				{ "Help/DailyDungeon", texts.GetDailyDungeonHelp },
				{ "Help/Quest", texts.GetDailyQuestHelp },
				{ "Help/Strategy", texts.GetStrategyHelp },
				{ "Help/Units/Currencies", texts.GetCurrencyUnitsHelp },
				{ "Help/Weapons", texts.GetWeaponsHelp },
				{ "Help/Potions", texts.GetPotionHelp },
				{ "Share", () => texts.GetShareDictionary()["share.app.subject"] },
			};
			foreach (KeyValuePair<string, Func<string>> category in categories)
			{
				Assert.False(string.IsNullOrWhiteSpace(category.Value()), category.Key + " gives no text");
			}

			// The share body takes this game's store link in its {0}.
			Assert.Contains("{0}", texts.GetShareDictionary()["share.app.body"]);
			game.Quit();
		}
	}
}
