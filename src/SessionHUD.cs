/*
 * Runs a session statistics popup made of a label with the current session time and an
 * EnhancedScroller listing totals and counters. UpdateSessionHUD is the entry point: it first
 * turns the time values into TimeSpans through UpdateTimes, then rebuilds the rows from a
 * GameSessionData through LoadData, which reads the total time that UpdateTimes stored. Start
 * makes this object the scroller's delegate and hides the panel. The show and hide methods
 * register and unregister the panel with PopupManager, which can close it through OnHidePopup, and
 * the row text comes from localized templates filled with session values.
 */
using com.garlator.clicker.ui.panel.session;
using com.garlator.model.currency;
using com.garlator.model.session;
using com.garlator.ui;
using com.garlator.util.languaje;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class SessionHUD : MonoBehaviour, IEnhancedScrollerDelegate, IPopup
    {
        #region ATTRIBUTES

        public GameObject sessionDataPanel;

        public Text currentTimePlayed;

        /// <summary>
        /// Both are set in UpdateTimes: totalTime is earlier play plus the current session, and
        /// currentTime is the current session only.
        /// </summary>
        TimeSpan totalTime;
        TimeSpan currentTime;

        SmallList<SessionData> _data;

        public float cellViewSize;
        public EnhancedScroller scroller;
        public EnhancedScrollerCellView cellViewPrefab;

        #endregion

        #region LIFE_CYCLE

        private void Start()
        {
            // The scroller asks this object for its rows, so it must be the delegate before any
            // reload.
            scroller.Delegate = this;
            _data = new SmallList<SessionData>();
            // Hidden at start, which also calls RemovePopup for this object.
            HideSessionDataPanel();
        }

        #endregion

        public void UpdateSessionHUD(GameSessionData sessionData)
        {
            // Times must be updated before LoadData, which formats the total time row from
            // totalTime.
            UpdateTimes(sessionData.TotalTimePlayed, sessionData.CurrentTimePlayed);
            LoadData(sessionData);
        }

        #region DATA

        private void LoadData(GameSessionData sessionData)
        {
            // Reuses the list when present and clears it, so each call rebuilds all 25 rows in a
            // fixed order.
            if (_data == null)
            {
                _data = new SmallList<SessionData>();
            }
            else
            {
                _data.Clear();
            }

            // Whole hours include full days, so a total of 25 h 3 min shows as 25:03.
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.totalTimePlayed"), (int)totalTime.TotalHours, totalTime.Minutes, totalTime.Seconds) });
            // Each row fills a localized template chosen by key; counts and gold go through
            // CurrencyHelper, gold with true and counters with false, while other values are
            // passed as they are.
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.restartPoints"), sessionData.RestartPoints) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.questPoints"), sessionData.QuestPoints) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.dailydungeonPoints"), sessionData.DungeonPoints) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.totalClicks"), CurrencyHelper.instance.ConvertCurrency(sessionData.TotalClicks, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.totalCriticalHitClicks"), CurrencyHelper.instance.ConvertCurrency(sessionData.TotalCriticalHitClicks, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.deadEnemies"), sessionData.DeadEnemies.ToString()) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.deadBoss"), sessionData.DeadBoss.ToString()) });
            // Total gold adds the current gold to TotalGold, so 1000 plus 250 converts 1250.
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.totalGold"), CurrencyHelper.instance.ConvertCurrency(sessionData.TotalGold + sessionData.CurrentGold, true)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.currentGold"), CurrencyHelper.instance.ConvertCurrency(sessionData.CurrentGold, true)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.stageCleared"), sessionData.StageCleared) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.maxStage"), sessionData.MaxStage) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.combo"), sessionData.MaxCombo) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.playerLevels"), sessionData.PlayerLevels) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.heroesLevels"), sessionData.HeroesLevels) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.artifactCount"), sessionData.ArtifactCount) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.fairyCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.FairyCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.amuletCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.AmuletCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.megaHitSkillCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.MegaHitSkillCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.criticalSkillCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.CriticalSkillCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.warcrySkillCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.WarcrySkillCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.rageSkillCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.RageSkillCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.killEnemyPerkCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.KillEnemyPerkCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.resetSkillPerkCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.ResetSkillPerkCount, false)) });
            _data.Add(new SessionData() { dataText = string.Format(LanguajeManager.Instance.GetText("session.panel.info.heroesSkillsCount"), CurrencyHelper.instance.ConvertCurrency(sessionData.HeroesSkillsCount, false)) });

            // Asks the scroller to re-read the row count and the views after the rebuild.
            scroller.ReloadData();
        }

        #endregion

        public void UpdateTimes(float sessionTotalTime, float sessionCurrentTime)
        {
            // Both arguments are in seconds; with 3600 saved and 120 current, totalTime is 1 h 2
            // min and currentTime is 2 min.
            totalTime = TimeSpan.FromSeconds(sessionTotalTime + sessionCurrentTime);
            currentTime = TimeSpan.FromSeconds(sessionCurrentTime);
            // Uses the Hours component, which runs 0 to 23 and leaves out whole days, unlike the
            // total row, which prints TotalHours.
            currentTimePlayed.text = string.Format(LanguajeManager.Instance.GetText("session.panel.info.currentTimePlayed"), currentTime.Hours, currentTime.Minutes, currentTime.Seconds);
        }

        public void ShowSessionDataPanel()
        {
            // Showing only reveals the panel; the rows on it are whatever the last
            // UpdateSessionHUD built.
            if (sessionDataPanel != null)
            {
                sessionDataPanel.SetActive(true);
                PopupManager.Instance.AddPopup(this);
            }
        }

        public void HideSessionDataPanel()
        {
            if (sessionDataPanel != null)
            {
                sessionDataPanel.SetActive(false);
                // Unregisters from PopupManager so it no longer tracks this popup; this also runs
                // from Start when the panel exists.
                PopupManager.Instance.RemovePopup(this);
            }
        }

        public void OnHidePopup()
        {
            HideSessionDataPanel();
        }

        #region IEnhancedScrollerDelegate

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // Zero rows until Start creates the list.
            if (_data != null)
            {
                return _data.Count;
            }
            return 0;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Row height falls back to 75 when cellViewSize is zero or negative.
            if (cellViewSize > 0)
            {
                return cellViewSize;
            }
            else
            {
                return 75.0f;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Gets a recycled view from the prefab, names it after the data index and fills it
            // from _data.
            SessionViewRow cellView = scroller.GetCellView(cellViewPrefab) as SessionViewRow;
            cellView.name = "[Row_" + dataIndex + "]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }

        #endregion
    }
}
