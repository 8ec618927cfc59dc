/*
 * Runs a once-a-day dungeon challenge. When the session date is verified, it loads the saved
 * DailyDungeonModel and decides from the stage reached, the restart points and the last play date
 * whether the dungeon opens today, then counts down to local midnight while waiting for the
 * player. Game events for boss destroyed, boss win and abort move the state between
 * WAITING_FOR_PLAYER, FIGHT and CLOSED_FOR_TODAY. A cleared run shows a popup whose buttons grant
 * a reward picked by dailyDungeonId and then advance the id through a cycle of five. Outcomes are
 * pushed to IDailyDungeon listeners, so AddListener is expected to run before a fight starts.
 */
using System;
using System.Collections.Generic;
using com.garlator.model.player;
using com.garlator.model.stage;
using com.garlator.storage;
using UnityEngine;

namespace com.garlator.model.dailydungeon
{
	public class DailyDungeon : MonoBehaviour, IGameSession, IStage, IConfirmationPopup, IPausable
	{
		/// <summary>
		/// Persisted progress. It is null until LoadDailyDungeon runs, and changes stay in memory
		/// until SaveDailyDungeon writes them back.
		/// </summary>
		private DailyDungeonModel dungeonModel;

		/// <summary>
		/// Set by OnDateVerified before Init. The today and yesterday checks compare against this
		/// date, but the midnight countdown uses DateTime.Now.
		/// </summary>
		private DateTime sessionCurrentDate;

		private int sessionRestartPoints;

		public DailyDungeonPanelHUD ddHUD;

		/// <summary>
		/// Seconds left to enter today. TimeUntilMidnight sets it, and Update counts it down only
		/// in WAITING_FOR_PLAYER.
		/// </summary>
		[SerializeField]
		private float acceptDungeonTimer;

		[SerializeField]
		private int currentStage;

		[SerializeField]
		private DailyDungeonState state;

		[SerializeField]
		private bool dungeonEnabled;

		private bool paused;

		private bool hudActive;

		public enum DailyDungeonState
		{
			IDLE,
			WAITING_FOR_PLAYER,
			FIGHT,
			CLOSED_FOR_TODAY
		}

		private UnityEngine.Events.UnityAction enemyListener;

		private UnityEngine.Events.UnityAction dailyDungeonBossWin;

		private UnityEngine.Events.UnityAction dailyDungeonAborted;

		private List<IDailyDungeon> listeners;

		public ConfirmationPopup rewardPopup;

		public List<com.garlator.model.reward.Reward> rewards;

		public Sprite diamondRewardSprite;

		public Sprite helperRewardSprite;

		public Sprite heroeItemRewardSprite;

		public Sprite heroeWeaponRewardSprite;

		/// <summary>
		/// Length of the dungeon cycle. PrepareNextDailyDungeon wraps the id back to 1 once it
		/// passes this value.
		/// </summary>
		private static int MAX_DUNGEONS = 5;

		/// <summary>
		/// Hooks the three named game events to their handlers, each of which changes state and
		/// notifies listeners.
		/// </summary>
		private void Awake()
		{
			enemyListener = DailyDungeonBossDestroyed;
			EventManager.StartListening("onDailyDungeonBossDestroyed", enemyListener);
			dailyDungeonAborted = DailyDungeonAborted;
			EventManager.StartListening("onDailyDungeonAborted", dailyDungeonAborted);
			dailyDungeonBossWin = DailyDungeonBossWin;
			EventManager.StartListening("onDailyDungeonBossWin", dailyDungeonBossWin);
		}

		private void Start()
		{
			paused = false;
			hudActive = false;
			dungeonEnabled = false;
		}

		/// <summary>
		/// Called from OnDateVerified. The dungeon is considered only once currentStage reaches the
		/// start stage or there is at least one restart point. Example: last played yesterday with
		/// 5400 seconds to midnight gives enabled and WAITING_FOR_PLAYER, and last played two days
		/// ago does the same but restarts the chain at id 1.
		/// </summary>
		private void Init()
		{
			LoadDailyDungeon();
			if (currentStage >= SpecialEventsHUD.DAILY_DUNGEON_START_STAGE || sessionRestartPoints >= 1)
			{
				// This return and the other early returns skip the disabled broadcast at the end.
				if (dungeonModel == null)
				{
					dungeonEnabled = false;
					return;
				}
				TimeUntilMidnight();
				// A session date earlier than the stored play date, or a stored date that can't be
				// converted, disables the dungeon for this session.
				if (!IsDateRight())
				{
					dungeonEnabled = false;
					dungeonModel.dungeonClearedToday = false;
					return;
				}
				else if (HasFoghtToday())
				{
					// Already played today but not cleared: the dungeon stays enabled and keeps
					// its current state.
					if (!dungeonModel.dungeonClearedToday)
					{
						dungeonEnabled = true;
					}
					else
					{
						dungeonEnabled = false;
						return;
					}
				}
				else if (HasFoghtYesterday())
				{
					HasTimeToEnter();
				}
				else
				{
					// Last play was neither today nor yesterday, so the chain restarts at dungeon
					// 1.
					dungeonModel.dailyDungeonId = 1;
					state = DailyDungeonState.WAITING_FOR_PLAYER;
					HasTimeToEnter();
				}
			}
			else
			{
				dungeonEnabled = false;
				state = DailyDungeonState.IDLE;
			}
			if (!dungeonEnabled)
			{
				BroadCastDailyDungeonDiabled();
			}
		}

		/// <summary>
		/// Opens the dungeon only while time remains before midnight. Either way the cleared flag
		/// is reset for the new day.
		/// </summary>
		private void HasTimeToEnter()
		{
			if (acceptDungeonTimer > 0f)
			{
				dungeonEnabled = true;
				state = DailyDungeonState.WAITING_FOR_PLAYER;
			}
			else
			{
				dungeonEnabled = false;
				state = DailyDungeonState.IDLE;
			}
			dungeonModel.dungeonClearedToday = false;
		}

		private void TimeUntilMidnight()
		{
			// Example: at 22:30:00 local time this gives 5400 seconds.
			acceptDungeonTimer = (float)DateTime.Today.AddDays(1.0).Subtract(DateTime.Now).TotalSeconds;
		}

		private bool HasFoghtYesterday()
		{
			// Example: a session date of the 10th at 08:00 gives the 9th. Only day parts are
			// compared, so the time of day of either value doesn't matter.
			DateTime date = sessionCurrentDate.AddDays(-1.0).Date;
			return date == dungeonModel.GetLastPlayDate().Date;
		}

		private bool HasFoghtToday()
		{
			DateTime date = sessionCurrentDate.Date;
			return date == dungeonModel.GetLastPlayDate().Date;
		}

		private bool IsDateRight()
		{
			bool result = false;
			// new DateTime throws for ticks outside its valid range, and such a stored value
			// counts as not right.
			try
			{
				result = sessionCurrentDate.Date >= dungeonModel.GetLastPlayDate().Date;
				return result;
			}
			catch (Exception)
			{
				return result;
			}
		}

		private void Update()
		{
			if (!paused)
			{
				if (state == DailyDungeonState.WAITING_FOR_PLAYER)
				{
					// Paused frames are skipped, so the countdown stands still while paused.
					// Reaching zero closes the dungeon until Init runs again.
					acceptDungeonTimer -= Time.deltaTime;
					if (acceptDungeonTimer <= 0f)
					{
						state = DailyDungeonState.CLOSED_FOR_TODAY;
					}
				}
				if (hudActive)
				{
					// While the panel is shown, the HUD is redrawn every frame from this object's
					// timer and state.
					UpdateHUD();
				}
			}
		}

		private void UpdateHUD()
		{
			if (ddHUD != null)
			{
				ddHUD.UpdateHUD(this);
			}
		}

		public void ResetDailyDungeon()
		{
			dungeonModel.dailyDungeonId = 1;
			state = DailyDungeonState.WAITING_FOR_PLAYER;
			dungeonModel.dungeonClearedToday = false;
			// Stores only the date part at midnight, whereas DailyDungeonBossDestroyed stores the
			// full session time. Both give the same result in the day checks.
			dungeonModel.lastPlayDate = sessionCurrentDate.Date.Ticks;
		}

		/// <summary>
		/// Listeners receive the id of the dungeon being fought, and the panel is closed for the
		/// fight.
		/// </summary>
		public void StartDailyDungeon()
		{
			state = DailyDungeonState.FIGHT;
			foreach (IDailyDungeon listener in listeners)
			{
				listener.OnDailyDungeonStart(dungeonModel.dailyDungeonId);
			}
			HideDailyDungeonPanel();
		}

		public void DailyDungeonBossDestroyed()
		{
			// Marks today as played and cleared. The id is not advanced here but in
			// GiveDailyDungeonReward, once the popup is dismissed.
			dungeonModel.lastPlayDate = sessionCurrentDate.Ticks;
			dungeonModel.dungeonClearedToday = true;
			if (rewardPopup != null)
			{
				// This object is the popup's listener, so OK, Cancel and Close all lead to
				// GiveDailyDungeonReward. Ids 1 to 5 all show the same text, and any other id
				// shows no popup.
				rewardPopup.SetConfirmationPopupListener(this);
				switch (dungeonModel.dailyDungeonId)
				{
				case 1:
					rewardPopup.ShowOKMessage(com.garlator.util.languaje.LanguajeManager.Instance.GetText("dailydungeon.popup"));
					break;
				case 2:
					rewardPopup.ShowOKMessage(com.garlator.util.languaje.LanguajeManager.Instance.GetText("dailydungeon.popup"));
					break;
				case 3:
					rewardPopup.ShowOKMessage(com.garlator.util.languaje.LanguajeManager.Instance.GetText("dailydungeon.popup"));
					break;
				case 4:
					rewardPopup.ShowOKMessage(com.garlator.util.languaje.LanguajeManager.Instance.GetText("dailydungeon.popup"));
					break;
				case 5:
					rewardPopup.ShowOKMessage(com.garlator.util.languaje.LanguajeManager.Instance.GetText("dailydungeon.popup"));
					break;
				}
			}
			foreach (IDailyDungeon listener in listeners)
			{
				listener.OnDailyDungeonCompleted(dungeonModel.dailyDungeonId);
			}
			HideDailyDungeonPanel();
		}

		/// <summary>
		/// Example: id 5 becomes 6, which exceeds MAX_DUNGEONS and wraps to 1. The dungeon then
		/// stays closed until the next Init.
		/// </summary>
		private void PrepareNextDailyDungeon()
		{
			dungeonModel.dailyDungeonId++;
			if (dungeonModel.dailyDungeonId > MAX_DUNGEONS)
			{
				dungeonModel.dailyDungeonId = 1;
			}
			state = DailyDungeonState.CLOSED_FOR_TODAY;
			dungeonEnabled = false;
		}

		/// <summary>
		/// A lost or aborted fight leaves the cleared flag and the last play date untouched and
		/// returns to waiting, so the player can try again while the timer runs.
		/// </summary>
		public void DailyDungeonBossWin()
		{
			state = DailyDungeonState.WAITING_FOR_PLAYER;
			BroadCastDailyDungeonFailed();
		}

		public void DailyDungeonAborted()
		{
			state = DailyDungeonState.WAITING_FOR_PLAYER;
			BroadCastDailyDungeonFailed();
		}

		private void BroadCastDailyDungeonFailed()
		{
			foreach (IDailyDungeon listener in listeners)
			{
				listener.OnDailyDungeonFailed();
			}
		}

		public void ShowDailyDungeonPanel()
		{
			if (!dungeonModel.dungeonClearedToday && dungeonEnabled)
			{
				// When the last play date isn't the day before the session date, the chain
				// restarts at dungeon 1 and the session day is written as the last play date.
				if (!HasFoghtYesterday())
				{
					ResetDailyDungeon();
				}
				if (ddHUD != null)
				{
					ddHUD.ShowDailyDungeonPanel(dungeonModel.dailyDungeonId, rewards);
					hudActive = true;
				}
			}
		}

		public void HideDailyDungeonPanel()
		{
			if (ddHUD != null)
			{
				ddHUD.HideDailyDungeonPanel();
				hudActive = false;
			}
		}

		public void OnPauseGame()
		{
			paused = true;
		}

		public void OnResumeGame()
		{
			paused = false;
		}

		public DateTime SessionCurrentDate
		{
			get
			{
				return sessionCurrentDate;
			}
			set
			{
				sessionCurrentDate = value;
			}
		}

		public DateTime LastPlayDate
		{
			get
			{
				if (dungeonModel != null)
				{
					return dungeonModel.GetLastPlayDate();
				}
				// Without a loaded model, the current device time is reported instead.
				return DateTime.Now;
			}
			set
			{
				if (dungeonModel != null)
				{
					dungeonModel.lastPlayDate = value.Ticks;
				}
			}
		}

		public float AcceptDungeonTimer
		{
			get
			{
				return acceptDungeonTimer;
			}
			set
			{
				acceptDungeonTimer = value;
			}
		}

		public int DailyDungeonId
		{
			get
			{
				if (dungeonModel != null)
				{
					return dungeonModel.dailyDungeonId;
				}
				return 1;
			}
			// Unlike the getter, the setter has no fallback and needs a loaded model.
			set
			{
				dungeonModel.dailyDungeonId = value;
			}
		}

		public DailyDungeonPanelHUD DdHUD
		{
			get
			{
				return ddHUD;
			}
			set
			{
				ddHUD = value;
			}
		}

		public int CurrentStage
		{
			get
			{
				return currentStage;
			}
			set
			{
				currentStage = value;
			}
		}

		public DailyDungeonState State
		{
			get
			{
				return state;
			}
		}

		public bool DungeonClearedToday
		{
			get
			{
				return dungeonModel != null && dungeonModel.dungeonClearedToday;
			}
			set
			{
				dungeonModel.dungeonClearedToday = value;
			}
		}

		public bool DungeonEnabled
		{
			get
			{
				return dungeonEnabled;
			}
			set
			{
				dungeonEnabled = value;
			}
		}

		/// <summary>
		/// Creates the list on first use and ignores null. A listener added twice is notified
		/// twice.
		/// </summary>
		public void AddListener(IDailyDungeon aListener)
		{
			if (listeners == null)
			{
				listeners = new List<IDailyDungeon>();
			}
			if (aListener != null)
			{
				listeners.Add(aListener);
			}
		}

		public int SessionRestartPoints
		{
			get
			{
				return sessionRestartPoints;
			}
			set
			{
				sessionRestartPoints = value;
			}
		}

		public void OnOkButtonClick()
		{
			GiveDailyDungeonReward();
		}

		public void OnCancelButtonClick()
		{
			GiveDailyDungeonReward();
		}

		public void OnCloseButtonClick()
		{
			GiveDailyDungeonReward();
		}

		private void GiveDailyDungeonReward()
		{
			// Rewards by position: ids 1, 2 and 3 give 10, 20 and 30 diamonds, 4 gives a helper
			// and 5 an item. Any other id gives nothing but still advances.
			switch (dungeonModel.dailyDungeonId)
			{
			case 1:
				BroadcastDiamondReward(10);
				break;
			case 2:
				BroadcastDiamondReward(20);
				break;
			case 3:
				BroadcastDiamondReward(30);
				break;
			case 4:
				BroadcastHelperReward();
				break;
			case 5:
				BroadcastItemReward();
				break;
			}
			PrepareNextDailyDungeon();
		}

		private void BroadcastDiamondReward(int diamondCount)
		{
			// This broadcast and the following ones do nothing when the list is missing or empty.
			if (listeners != null && listeners.Count > 0)
			{
				foreach (IDailyDungeon listener in listeners)
				{
					listener.OnDailyDungeonDiamondsReward(diamondCount);
				}
			}
		}

		private void BroadCastDailyDungeonDiabled()
		{
			if (listeners != null && listeners.Count > 0)
			{
				foreach (IDailyDungeon listener in listeners)
				{
					listener.OnDailyDungeonDisabled();
				}
			}
		}

		private void BroadcastHelperReward()
		{
			if (listeners != null && listeners.Count > 0)
			{
				foreach (IDailyDungeon listener in listeners)
				{
					listener.OnDailyDungeonHelperReward();
				}
			}
		}

		private void BroadcastItemReward()
		{
			if (listeners != null && listeners.Count > 0)
			{
				foreach (IDailyDungeon listener in listeners)
				{
					listener.OnDailyDungeonItemReward();
				}
			}
		}

		public void OnStageCleared(int stageNumber)
		{
			currentStage = stageNumber;
		}

		/// <summary>
		/// Interface callbacks with no effect in this class.
		/// </summary>
		public void OnZoneChanged(int newZoneId)
		{
		}

		public void OnEnteredDailyDungeon()
		{
		}

		public void OnExitedDailyDungeon()
		{
		}

		public void OnElapsedOffLineTimeVerified(double elapsedOffLineTime)
		{
		}

		/// <summary>
		/// Entry point for the daily setup. The date must be stored before Init, because every day
		/// check reads it.
		/// </summary>
		public void OnDateVerified(DateTime currentDate)
		{
			sessionCurrentDate = currentDate;
			Init();
		}

		public void OnMoreThanADayPassedSinceLastSession(int daysPassed)
		{
		}

		/// <summary>
		/// Replaces the in-memory model with whatever the DAO returns, which Init then checks for
		/// null.
		/// </summary>
		public void LoadDailyDungeon()
		{
			dungeonModel = StorageManager.Instance.DaoManager.DungeonDao.Load();
		}

		public void SaveDailyDungeon()
		{
			StorageManager.Instance.DaoManager.DungeonDao.Update(dungeonModel);
		}

		public void SetWaitingForPlayer()
		{
			state = DailyDungeonState.WAITING_FOR_PLAYER;
		}

		public override string ToString()
		{
			return string.Format("[DailyDungeon: SessionCurrentDate={0}, LastPlayDate={1}, DailyDungeonId={2}, CurrentStage={3}, State={4}, DungeonClearedToday={5}, DungeonEnabled={6}, SessionRestartPoints={7}]", SessionCurrentDate, LastPlayDate, DailyDungeonId, CurrentStage, State, DungeonClearedToday, DungeonEnabled, SessionRestartPoints);
		}
	}
}
