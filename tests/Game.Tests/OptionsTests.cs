using System.Collections.Generic;
using System.Linq;
using com.garlator;
using com.garlator.clicker.space.model.combo;
using com.garlator.clicker.tutorial;
using com.garlator.model.player;
using com.garlator.model.session;
using com.garlator.ui;
using com.garlator.util.languaje;
using com.garlator.util.share;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The options panel (sound, language, help, more apps, share), the tutorial screens and the
	/// session statistics, played through the scene the host builds.
	/// </summary>
	public class OptionsTests
	{
		/// <summary>
		/// Prefixes for full paths under the canvas, as TextAt and TextsUnder take them.
		/// </summary>
		private const string OptionPanel = "Canvas/Panels/OptionPanel/";
		private const string SessionRows = "Canvas/Panels/SessionPanel/sessionDataPanel/Scroller/";

		[Fact]
		public void SoundSettingsAreKeptAcrossStartsAndTheOptionPanelsWork()
		{
			GameFixture game = new GameFixture();
			Assert.True(SoundManager.instance.musicActive);
			Assert.True(game.Click("OptionPanel", "ShowOptionPanel"));
			Assert.True(game.Click("OptionPanel", "ChangeMusicToggle"));
			// Only music is switched off. The restart below shows it stays off while sound stays
			// on.
			Assert.True(game.Click("Options", "UpdateOptions"));

			// The language picker cycles through the supported languages, both ways round.
			Assert.Equal("English", game.TextAt(OptionPanel + "languajeText"));
			Assert.True(game.Click("Options", "SetNextLanguaje"));
			Assert.Equal("Spanish", game.TextAt(OptionPanel + "languajeText"));
			Assert.True(game.Click("Options", "SetNextLanguaje"));
			// Next then previous returns to Spanish, checking that the picker goes back the way it
			// went.
			Assert.True(game.Click("Options", "SetPrevLanguaje"));
			Assert.Equal("Spanish", game.TextAt(OptionPanel + "languajeText"));

			// Help: one page per part of the game, each with its text; Back closes it, then the options.
			Assert.True(game.Click("OptionPanel", "ShowHelpPanel"));
			List<string> pages = TextsUnder(game, OptionPanel + "HelpPanel/helpPanel/Scroller/");
			Assert.Equal(11, pages.Count);
			Assert.All(pages, page => Assert.False(string.IsNullOrWhiteSpace(page)));
			// Texts gives line breaks as " / ", so the expected help text is converted the same
			// way.
			Assert.Equal(LanguajeManager.Instance.GetObjectivesHelp().Replace("\n", " / "), pages[0]);
			Key(game, "Escape");
			Assert.Empty(TextsUnder(game, OptionPanel + "HelpPanel/"));
			Assert.NotNull(PlayerLoop.Find("optionPanel"));
			// The first Escape closes the help panel, the second the options panel.
			Key(game, "Escape");
			Assert.Null(PlayerLoop.Find("optionPanel"));

			// More apps: the panel lists the apps.
			Assert.True(game.Click("OptionPanel", "ShowMoreAppsPanel"));
			MoreAppsHUD moreApps = PlayerLoop.Find("MoreAppsPanel").GetComponent<MoreAppsHUD>();
			Assert.Equal(4, moreApps.scroller.ActiveCellViews.Count);

			// Share needs Android, so it tells its listeners it failed.
			ShareListener listener = new ShareListener();
			PlayerLoop.Find("ShareUtils").GetComponent<ShareUtils>().AddListener(listener);
			// The share is asserted to fail here, and the listener counts exactly one failure
			// notice.
			Assert.True(game.Click("ShareUtils", "ShareApp"));
			Assert.Equal(1, listener.shareFailed);
			game.Quit();

			GameFixture again = new GameFixture(game.SaveFolder);
			OptionHUD optionHUD = PlayerLoop.Find("OptionPanel").GetComponent<OptionHUD>();
			Assert.False(optionHUD.GetMusicToggle());
			Assert.True(optionHUD.GetSoundToggle());
			Assert.False(SoundManager.instance.musicActive);
			Assert.True(SoundManager.instance.soundActive);
			Assert.Equal(0, Debug.errorCount);
			again.Quit();
		}

		[Fact]
		public void TheGameStartsInTheMachinesLanguage()
		{
			// LANG is read while the fixture is built. It is set back right after, so games built
			// later start in English.
			System.Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
			GameFixture game = new GameFixture();
			System.Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
			Assert.Equal("Fase 1", game.TextAt("Canvas/HUD/StageHUD/stageText"));
			game.Click("UnitsPanel", "ShowUnitsDataPanel");
			Assert.Equal("Unidades", game.TextAt("Canvas/Panels/UnitsPanel/gameUnitsDataPanel/gameUnitsLabel"));
			// The first unit row also shows in Spanish.
			Assert.Equal("k: 1e3", game.TextAt("Canvas/Panels/UnitsPanel/gameUnitsDataPanel/Scroller/[Row_0]/rowText"));
			game.Quit();
		}

		[Fact]
		public void EachTutorialScreenShowsOnTheFirstVisitOnly()
		{
			GameFixture game = new GameFixture();
			HelpScreenHUD overlay = ScreenHelperManager.Instance.helpScreenHUD;
			Assert.False(ScreenHelperManager.Instance.PlayerTutorialViewed());
			Assert.True(game.Click("ShopAndSkillHUD", "ShowPlayerShop"));
			Assert.Equal(LanguajeManager.Instance.GetTutorialText("tutorial.player.shop"), game.TextAt("Canvas/Panels/HelpScreen/upperText"));
			Assert.True(overlay.helpScreenPanel.activeSelf);

			// A tap on the background right away is refused: it only takes taps after 2 seconds.
			Assert.False(overlay.backgroundButton.interactable);
			// 2.5 seconds runs past the 2 seconds after which the background takes taps.
			game.Run(2.5f);
			Assert.True(overlay.backgroundButton.interactable);
			Assert.True(game.Click("HelpScreen", "OnBackgroundButtonClick"));
			Assert.False(overlay.helpScreenPanel.activeSelf);
			// Once closed, the overlay's text is no longer among the game's texts.
			Assert.Null(game.TextAt("Canvas/Panels/HelpScreen/upperText"));

			Assert.True(game.Click("ShopAndSkillHUD", "HidePlayerShop"));
			Assert.True(game.Click("ShopAndSkillHUD", "ShowPlayerShop"));
			// Showing the same shop again brings no overlay, since its tutorial was already
			// viewed.
			Assert.False(overlay.helpScreenPanel.activeSelf);
			game.Quit();

			GameFixture again = new GameFixture(game.SaveFolder);
			overlay = ScreenHelperManager.Instance.helpScreenHUD;
			// The viewed flag is saved, so after a restart only screens not seen before still
			// show.
			Assert.True(ScreenHelperManager.Instance.PlayerTutorialViewed());
			Assert.True(again.Click("ShopAndSkillHUD", "ShowPlayerShop"));
			Assert.False(overlay.helpScreenPanel.activeSelf);
			Assert.True(again.Click("ShopAndSkillHUD", "HidePlayerShop"));
			Assert.True(again.Click("ShopAndSkillHUD", "ShowHelperShop"));
			Assert.Equal(LanguajeManager.Instance.GetTutorialText("tutorial.helper.shop"), again.TextAt("Canvas/Panels/HelpScreen/upperText"));
			// The upper button closes the overlay as well as the background does.
			Assert.True(again.Click("HelpScreen", "OnUpperButtonClick"));
			Assert.False(overlay.helpScreenPanel.activeSelf);
			Assert.Equal(0, Debug.errorCount);
			again.Quit();
		}

		[Fact]
		public void SessionStatisticsCountThePlayAndAddUpAcrossStarts()
		{
			GameFixture game = new GameFixture();
			GameSessionData session = GameSessionData.Instance;
			for (int i = 0; i < 10; i++)
			{
				game.Tap();
			}
			// Only critical shots count as critical taps (5% at the start).
			Assert.Equal(10, ComboHelper.instance.MaxCombo);
			// The test expects exactly one of the ten taps to be critical.
			Assert.Equal(1d, session.TotalCriticalHitClicks);
			double criticals = session.TotalCriticalHitClicks;
			// Raising the chance by 1 makes every one of the next five taps critical, as the check
			// below expects.
			Player.instance.IncreaseCriticalHitChance(1);
			for (int i = 0; i < 5; i++)
			{
				game.Tap();
			}
			Assert.Equal(5d, session.TotalCriticalHitClicks - criticals);

			Assert.True(game.Click("GameManager", "KillEnemy"));
			// Five seconds are run after the kill, and the kill and the gold are only checked
			// afterwards.
			game.Run(5f);
			Assert.Equal(1f, session.DeadEnemies);
			double gold = session.CurrentGold;
			Assert.True(gold > 0);
			Assert.True(game.Click("GameSessionData", "ShowSessionData"));
			Assert.Equal("Enemies defeated: 1", game.TextAt(SessionRows + "[Row_6]/rowText"));
			Assert.Equal("Critical taps: " + session.TotalCriticalHitClicks, game.TextAt(SessionRows + "[Row_5]/rowText"));
			float played = session.CurrentTimePlayed;
			game.Quit();

			GameFixture again = new GameFixture(game.SaveFolder);
			session = GameSessionData.Instance;
			Assert.Equal(gold, session.TotalGold);
			// At a new start the session's gold is added to the total and the current count begins
			// at 0.
			Assert.Equal(0d, session.CurrentGold);
			Assert.Equal(1f, session.DeadEnemies);
			Assert.Equal(played, session.TotalTimePlayed);
			// The five later taps carried on the combo of ten, giving 15.
			Assert.Equal(15, session.MaxCombo);
			Assert.True(again.Click("GameSessionData", "ShowSessionData"));
			Assert.Equal("Enemies defeated: 1", again.TextAt(SessionRows + "[Row_6]/rowText"));
			Assert.Equal("Best combo: " + session.MaxCombo, again.TextAt(SessionRows + "[Row_12]/rowText"));
			Assert.Equal(0, Debug.errorCount);
			again.Quit();
		}

		[Fact]
		public void SessionRecordsKeepTheirBestAndGoldStopsAtTheCurrencyMaximum()
		{
			GameFixture game = new GameFixture();
			GameSessionData session = GameSessionData.Instance;

			session.OnCoinsSpawned(Player.PLAYER_CURRENCY_MAX_VALUE);
			// Two maximum-value amounts would overflow the maximum; the count stops at it.
			session.OnCoinsSpawned(Player.PLAYER_CURRENCY_MAX_VALUE);
			Assert.Equal(Player.PLAYER_CURRENCY_MAX_VALUE, session.CurrentGold);

			session.MaxCombo = 12;
			// The combo setter keeps the higher value, so 3 does not replace 12.
			session.MaxCombo = 3;
			Assert.Equal(12, session.MaxCombo);

			session.OnStageCleared(7);
			// MaxStage keeps the best stage (7), CurrentGameStage the last (4), and StageCleared
			// counts the calls (2).
			session.OnStageCleared(4);
			Assert.Equal(7, session.MaxStage);
			Assert.Equal(4, session.CurrentGameStage);
			Assert.Equal(2, session.StageCleared);

			// TotalGold is checked after Save and again after the restart.
			session.Save();
			Assert.Equal(Player.PLAYER_CURRENCY_MAX_VALUE, session.TotalGold);
			game.Quit();

			GameFixture again = new GameFixture(game.SaveFolder);
			session = GameSessionData.Instance;
			Assert.Equal(Player.PLAYER_CURRENCY_MAX_VALUE, session.TotalGold);
			Assert.Equal(12, session.MaxCombo);
			Assert.Equal(7, session.MaxStage);
			again.Quit();
		}

		/// <summary>
		/// Prefix match on the path, so the result is empty when nothing is shown under it.
		/// </summary>
		private static List<string> TextsUnder(GameFixture game, string pathPrefix)
		{
			return game.Game.Texts().Where(t => t.Key.StartsWith(pathPrefix)).Select(t => t.Value).ToList();
		}

		private static void Key(GameFixture game, string key)
		{
			game.Game.Run("key " + key, System.Console.Out);
		}

		/// <summary>
		/// Counts share failures only; the other notices are ignored.
		/// </summary>
		private class ShareListener : IShareUtils
		{
			public int shareFailed;

			public void OnShareAppFailed()
			{
				shareFailed++;
			}

			public void OnRateAppFailed()
			{
			}

			public void OnOpenUrlToProductFailed()
			{
			}
		}
	}
}
