/*
 * A Unity component that keeps per-session and lifetime game statistics in a GameSessionModel read
 * from storage. It turns gameplay, dungeon, bank and login-reward callbacks into counter updates
 * and analytics calls. Init loads the model, zeroes the session time and gold, and asks for a
 * network date after 15 seconds. The date callback settles the current date, works out offline
 * time and days passed, and raises flags. Update turns those flags into coroutines that notify the
 * registered IGameSession listeners one by one, and it adds up time played. Save folds the session
 * values into the totals, stamps an exit date and writes the model back, so Init must run before
 * the members that read the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.garlator.model.bank;
using com.garlator.utils;
using com.garlator.storage;
using com.garlator.utils.logger;
using com.zentedor.commons.model.dungeon;
using com.garlator.model.player;
using com.garlator.social.services.googleplay;
using com.garlator.clicker.space.model.combo;
using com.zentedor.commons.model.reward;

namespace com.garlator.model.session
{
	public class GameSessionData : MonoBehaviour, IDailyDungeon, ILoginReward, IGameManager, IBank, IDateUtils, IPausable
	{
		/// <summary>
		/// Cached scene instance, filled lazily by the Instance getter.
		/// </summary>
		private static GameSessionData instance;
		
		/// <summary>
		/// Null until Init runs; nearly every property and event handler dereferences it.
		/// </summary>
		private GameSessionModel gameSessionModel;
		/// <summary>
		/// Seconds between the stored exit date and the verified current date; stays -1 until
		/// UpdateDate succeeds.
		/// </summary>
		private double elapsedTimeBettwenSessions;
		
		[SerializeField]
		private bool paused;
		
		public SessionHUD sessionDataHUD;
		
		/// <summary>
		/// Created in Start, but AddGameSessionListener also creates it lazily, so listeners
		/// registered before Start are kept.
		/// </summary>
		private List<IGameSession> gameSessionListeners;
		private DateUtils dateUtils;
		/// <summary>
		/// Becomes true once a date has been accepted. It stops UpdateDate from running again and
		/// is what lets Save write an exit date.
		/// </summary>
		private bool dateChecked;
		/// <summary>
		/// Chooses UTC or local time for both the network date and the device clock.
		/// </summary>
		public bool utc;
		
		/// <summary>
		/// Reset by Init, so the login streak can advance at most once per Init.
		/// </summary>
		private bool loginRewardUpdated;
		private ConsecutiveLoginRewards consecutiveLoginRewardScript;
		
		[SerializeField]
		private bool broadcastNewDay;
		
		[SerializeField]
		private bool broadcastElapsedTime;
		
		[SerializeField]
		private bool broadcastCurrentDate;
		
		[SerializeField]
		private int daysPassed;
		
		public static GameSessionData Instance
		{
			get
			{
				// Unity's overloaded bool test also treats a destroyed component as missing, so
				// the scene is searched again.
				if (!instance)
				{
					instance = FindObjectOfType(typeof(GameSessionData)) as GameSessionData;
				}
				return instance;
			}
		}

		private void Awake()
		{
			// Awake clears these so that values serialized in the inspector cannot start
			// broadcasts before a date has been checked.
			broadcastNewDay = false;
			broadcastElapsedTime = false;
			broadcastCurrentDate = false;
			daysPassed = 0;
		}

		private void Start()
		{
			// Keeps any list that AddGameSessionListener made before Start.
			if (gameSessionListeners == null)
			{
				gameSessionListeners = new List<IGameSession>();
			}
		}

		public void Init()
		{
			gameSessionModel = StorageManager.Instance.DaoManager.GameSessionDao.Load();
			paused = false;
			
			// Session counters start at zero, whatever value the stored model held.
			gameSessionModel.currentTimePlayed = 0;
			gameSessionModel.currentGold = 0;
			
			// Sentinel for no verified offline time yet.
			elapsedTimeBettwenSessions = -1;
			
			dateUtils = new DateUtils();
			// The class registers itself, and the date result comes back through
			// OnElapsedTimeFromNIST or OnDateError.
			dateUtils.AddListener(this);
			dateChecked = false;

			if(sessionDataHUD != null){
				sessionDataHUD.UpdateSessionHUD(this);
			}

			loginRewardUpdated = false;

			// The first network date request is put off by 15 seconds.
			StartCoroutine(WaitAndGetDate(15f));
		}
		
		IEnumerator WaitAndGetDate(float waitTime) {
            
			yield return new WaitForSeconds(waitTime);

			// Skips the request if a date was already accepted while this coroutine waited.
			if(!dateChecked){
				dateUtils.GetAsyncDateTime();
			}
        
        }
		
		private void BroadcastElapsedTime(){			
			// Each broadcast coroutine waits once and then waits again after every listener. With
			// three listeners and 2-second gaps, the calls land at 2, 4 and 6 seconds and the
			// coroutine ends at 8.
			StartCoroutine(WaitAndBroadcastElapsedTime(new WaitForSeconds(2f)));			
		}
		
		IEnumerator WaitAndBroadcastElapsedTime(WaitForSeconds waitTime) {
			yield return waitTime;
			// Count is read on each pass, so listeners added during a broadcast are reached too.
			for (int i = 0; i < gameSessionListeners.Count; i++)
			{
				gameSessionListeners[i].OnElapsedOffLineTimeVerified(elapsedTimeBettwenSessions);
				yield return waitTime;
			}
		}
		
		private void BroadcastCurrentDate(){
			StartCoroutine(WaitAndBroadcastCurrentDate(new WaitForSeconds(1f)));			
		}
		
		IEnumerator WaitAndBroadcastCurrentDate(WaitForSeconds waitTime) {
			yield return waitTime;
			for (int i = 0; i < gameSessionListeners.Count; i++)
			{
				// GetCurrentTime is read again for each listener, so later listeners see a later
				// time.
				gameSessionListeners[i].OnDateVerified(GetCurrentTime());
				yield return waitTime;
			}
		}
		
		private void BroadcastNewDay(int daysPassed){
			// The 1, 2 and 3 second gaps mean that when all three flags rise together, the first
			// date, elapsed-time and new-day calls land in that order.
			StartCoroutine(WaitAndBroadcastNewDay(new WaitForSeconds(3f), daysPassed));
		}
		
		IEnumerator WaitAndBroadcastNewDay(WaitForSeconds waitTime, int daysPassed) {
			yield return waitTime;
			for(int i = 0; i < gameSessionListeners.Count; i++)
			{
				gameSessionListeners[i].OnMoreThanADayPassedSinceLastSession(daysPassed);
				yield return waitTime;
			}
		}

		private void Update()
		{
			if (paused)
			{
				return;
			}
			
			// The flags are read here so that every broadcast coroutine is started from Update.
			if(broadcastCurrentDate)
			{
				BroadcastCurrentDate();
				broadcastCurrentDate = false;
			}
			if (broadcastElapsedTime)
			{
				BroadcastElapsedTime();
				broadcastElapsedTime = false;
			}
			if (broadcastNewDay)
			{
				BroadcastNewDay(daysPassed);
				broadcastNewDay = false;
			}
			
			// Runs only while unpaused, so paused time is not counted as played.
			UpdateTimes();
		}
		
		private void UpdateTimes(){
			if(gameSessionModel != null)
			{
				// Time.deltaTime is in seconds, so currentTimePlayed is the number of session
				// seconds since Init.
				gameSessionModel.currentTimePlayed += Time.deltaTime;
			}
			
			if(sessionDataHUD != null && sessionDataHUD.isActiveAndEnabled)
			{
				sessionDataHUD.UpdateTimes(gameSessionModel.totalTimePlayed, gameSessionModel.currentTimePlayed);
			}
		}
		
		public void ShowSessionData(){
			if(sessionDataHUD != null){
				sessionDataHUD.UpdateSessionHUD(this);
				sessionDataHUD.ShowSessionDataPanel();
			}
		}

		/// <summary>
		/// Writes the in-memory model to storage as it stands, without the folding of totals that
		/// Save does.
		/// </summary>
		public void Load(){
			StorageManager.Instance.DaoManager.GameSessionDao.Update(gameSessionModel);
		}

		public void Save(){
			// Session values are not cleared here, so each call adds currentTimePlayed, and
			// currentGold, to the totals again.
			gameSessionModel.totalTimePlayed += gameSessionModel.currentTimePlayed;
			
			try
			{
				// Gold is capped at the player currency maximum. If the cap were 1000, totals of
				// 900 and 200 give 1100, which is not below the cap, so totalGold becomes 1000.
				if( (gameSessionModel.totalGold + gameSessionModel.currentGold) < Player.PLAYER_CURRENCY_MAX_VALUE )
				{
					gameSessionModel.totalGold += gameSessionModel.currentGold;
				}
				else
				{
					gameSessionModel.totalGold = Player.PLAYER_CURRENCY_MAX_VALUE;
				}
			}
			catch(Exception)
			{
				gameSessionModel.totalGold = Player.PLAYER_CURRENCY_MAX_VALUE;
			}
			
			if(gameSessionModel.currentGameStage > gameSessionModel.maxStage)
			{
				gameSessionModel.maxStage = gameSessionModel.currentGameStage;
			}
			
			// The exit date is the verified date plus the session seconds; for example, 10:00:00
			// plus 90 seconds gives 10:01:30. It keeps its stored value when no date was accepted.
			if(dateChecked)
			{
				gameSessionModel.exitDate = gameSessionModel.currentDate + TimeSpan.FromSeconds(gameSessionModel.currentTimePlayed).Ticks;
			}
			
			// After the first save the session no longer counts as the first one.
			gameSessionModel.firstTime = false;
			
			try{
				// The MaxCombo setter only raises the stored value, so the fallback 0 leaves the
				// saved best untouched.
				MaxCombo = ComboHelper.instance.MaxCombo;
			}
			catch(Exception){
				MaxCombo = 0;
			}

			StorageManager.Instance.DaoManager.GameSessionDao.Update(gameSessionModel);
		}

		#region implemented interface

		public bool FirstTime {
			get {
				return gameSessionModel.firstTime;
			}
			set {
				gameSessionModel.firstTime = value;
			}
		}

		/// <summary>
		/// The date setters store only Ticks, so the DateTime Kind is lost and reads come back as
		/// Unspecified.
		/// </summary>
		public DateTime FirstTimeDate {
			get {
				return gameSessionModel.GetFirstTimeDate();
			}
			set {
				gameSessionModel.firstTimeDate = value.Ticks;
			}
		}

		public DateTime LastBuyDate {
			get {
				return gameSessionModel.GetLastBuyDate();
			}
			set {
				gameSessionModel.lastBuyDate = value.Ticks;
			}
		}

		public DateTime CurrentDate {
			get {
				return gameSessionModel.GetCurrentDate();
			}
			set {
				gameSessionModel.currentDate = value.Ticks;
			}
		}

		public float TotalTimePlayed {
			get {
				return gameSessionModel.totalTimePlayed;
			}
			set {
				gameSessionModel.totalTimePlayed = value;
			}
		}

		public float CurrentTimePlayed {
			get {
				return gameSessionModel.currentTimePlayed;
			}
			set {
				gameSessionModel.currentTimePlayed = value;
			}
		}

		public int RestartPoints {
			get {
				return gameSessionModel.restartPoints;
			}
			set {
				gameSessionModel.restartPoints = value;
			}
		}

		public double TotalClicks {
			get {
				return gameSessionModel.totalClicks;
			}
			set {
				gameSessionModel.totalClicks = value;
			}
		}

		public double TotalCriticalHitClicks {
			get {
				return gameSessionModel.totalCriticalHitClicks;
			}
			set {
				gameSessionModel.totalCriticalHitClicks = value;
			}
		}

		public float DeadEnemies {
			get {
				return gameSessionModel.deadEnemies;
			}
			set {
				gameSessionModel.deadEnemies = value;
			}
		}

		public float DeadBoss {
			get {
				return gameSessionModel.deadBoss;
			}
			set {
				gameSessionModel.deadBoss = value;
			}
		}

		public double TotalGold {
			get {
				return gameSessionModel.totalGold;
			}
			set {
				gameSessionModel.totalGold = value;
			}
		}

		public double CurrentGold {
			get {
				return gameSessionModel.currentGold;
			}
			set {
				gameSessionModel.currentGold = value;
			}
		}

		public int StageCleared {
			get {
				return gameSessionModel.stageCleared;
			}
			set {
				gameSessionModel.stageCleared = value;
			}
		}

		public int MaxStage {
			get {
				return gameSessionModel.maxStage;
			}
			set {
				gameSessionModel.maxStage = value;
			}
		}

		public int CurrentGameStage {
			get {
				return gameSessionModel.currentGameStage;
			}
			set {
				gameSessionModel.currentGameStage = value;
			}
		}

		public float PlayerLevels {
			get {
				return gameSessionModel.playerLevels;
			}
			set {
				gameSessionModel.playerLevels = value;
			}
		}

		public float HeroesLevels {
			get {
				return gameSessionModel.heroesLevels;
			}
			set {
				gameSessionModel.heroesLevels = value;
			}
		}

		public int ArtifactCount {
			get {
				return gameSessionModel.artifactCount;
			}
			set {
				gameSessionModel.artifactCount = value;
			}
		}

		public float FairyCount {
			get {
				return gameSessionModel.fairyCount;
			}
			set {
				gameSessionModel.fairyCount = value;
			}
		}

		public double AmuletCount {
			get {
				return gameSessionModel.amuletCount;
			}
			set {
				gameSessionModel.amuletCount = value;
			}
		}

		public int QuestPoints {
			get {
				return gameSessionModel.questPoints;
			}
			set {
				gameSessionModel.questPoints = value;
			}
		}

		public int DungeonPoints {
			get {
				return gameSessionModel.dungeonPoints;
			}
			set {
				gameSessionModel.dungeonPoints = value;
			}
		}

		public DateTime ExitDate {
			get {
				return gameSessionModel.GetExitDate();
			}
			set {
				gameSessionModel.exitDate = value.Ticks;
			}
		}

		public double ElapsedTimeBettwenSessions {
			get {
				return elapsedTimeBettwenSessions;
			}
		}

		public bool DateChecked {
			get {
				return dateChecked;
			}
		}

		public DateTime LastLoginRewardClaimedDate {
			get {
				return gameSessionModel.GetLastLoginRewardClaimedDate();
			}
			set {
				gameSessionModel.lastLoginRewardClaimedDate = value.Ticks;
			}
		}

		public int LoginsInARow {
			get {
				return gameSessionModel.loginsInARow;
			}
			set {
				gameSessionModel.loginsInARow = value;
			}
		}

		/// <summary>
		/// The list is made on demand, and duplicates are not checked, so a listener added twice is
		/// notified twice.
		/// </summary>
		public void AddGameSessionListener(IGameSession aListener)
		{
			if (gameSessionListeners == null)
			{
				gameSessionListeners = new List<IGameSession>();
			}
			gameSessionListeners.Add(aListener);
		}
		
		public DateTime GetCurrentTime()
		{
			// Verified date plus the seconds played since Init; for example, a date of 12:00 and
			// 300 seconds played give 12:05.
			return CurrentDate.AddSeconds(CurrentTimePlayed);
		}

		public bool LoginRewardUpdated {
			get {
				return loginRewardUpdated;
			}
			set {
				loginRewardUpdated = value;
			}
		}

		public ConsecutiveLoginRewards ConsecutiveLoginRewardScript {
			get {
				return consecutiveLoginRewardScript;
			}
			set {
				consecutiveLoginRewardScript = value;
			}
		}

		public float QuestTimer {
			get {
				return gameSessionModel.questTimer;
			}
			set {
				gameSessionModel.questTimer = value;
			}
		}

		public int MaxCombo {
			get {
				return gameSessionModel.maxCombo;
			}
			set {
				// Only raises the stored value; a lower or equal value is ignored.
				if (value > gameSessionModel.maxCombo) {
					gameSessionModel.maxCombo = value;
				}
			}
		}

		public int MegaHitSkillCount {
			get {
				return gameSessionModel.megaHitSkillCount;
			}
			set {
				gameSessionModel.megaHitSkillCount = value;
			}
		}

		public int ClonSkillCount {
			get {
				return gameSessionModel.clonSkillCount;
			}
			set {
				gameSessionModel.clonSkillCount = value;
			}
		}

		public int CriticalSkillCount {
			get {
				return gameSessionModel.criticalSkillCount;
			}
			set {
				gameSessionModel.criticalSkillCount = value;
			}
		}

		public int WarcrySkillCount {
			get {
				return gameSessionModel.warcrySkillCount;
			}
			set {
				gameSessionModel.warcrySkillCount = value;
			}
		}

		public int RageSkillCount {
			get {
				return gameSessionModel.rageSkillCount;
			}
			set {
				gameSessionModel.rageSkillCount = value;
			}
		}

		public int KillEnemyPerkCount {
			get {
				return gameSessionModel.killEnemyPerkCount;
			}
			set {
				gameSessionModel.killEnemyPerkCount = value;
			}
		}

		public int ResetSkillPerkCount {
			get {
				return gameSessionModel.resetSkillPerkCount;
			}
			set {
				gameSessionModel.resetSkillPerkCount = value;
			}
		}

		public int HeroesSkillsCount {
			get {
				return gameSessionModel.heroesSkillsCount;
			}
			set {
				gameSessionModel.heroesSkillsCount = value;
			}
		}

		public int MegaShootCount {
			get {
				return gameSessionModel.megaShootCount;
			}
			set {
				gameSessionModel.megaShootCount = value;
			}
		}

		public int WeaponCount {
			get {
				return gameSessionModel.weaponCount;
			}
			set {
				gameSessionModel.weaponCount = value;
			}
		}
		
		public void OnPauseGame(){
			paused = true;
		}
		
		public void OnResumeGame(){
			paused = false;
		}
		
		public void OnCoinsSpawned(double value){
			try
			{
				// Applies the same capping as Save, but to the session gold.
				if((gameSessionModel.currentGold + value) < Player.PLAYER_CURRENCY_MAX_VALUE)
				{
					gameSessionModel.currentGold += value;
				}
				else
				{
					gameSessionModel.currentGold = Player.PLAYER_CURRENCY_MAX_VALUE;
				}
			}
			catch(Exception e){
				// If an exception is thrown, it is logged and the session gold is set to the cap.
				LoggerUtils.Instance.LogError(e.ToString());
				gameSessionModel.currentGold = Player.PLAYER_CURRENCY_MAX_VALUE;
			}

		}
		
		public void OnClick(){
			gameSessionModel.totalClicks++;
		}
		
		public void OnEnemyKilled(){
			gameSessionModel.deadEnemies++;
		}

		public void OnStageBossKilled(){
			gameSessionModel.deadBoss++;
		}

		public void OnStageCleared(int stageNumber){
			// The current stage takes the argument even when it is lower, maxStage only rises, and
			// stageCleared counts calls rather than distinct stages.
			gameSessionModel.currentGameStage = stageNumber;

			if (gameSessionModel.currentGameStage > gameSessionModel.maxStage) {
				gameSessionModel.maxStage = gameSessionModel.currentGameStage;
			}

			gameSessionModel.stageCleared++;
			
			// Analytics failures are swallowed so the statistic changes above still hold; the
			// other handlers follow the same pattern.
			try{
				GPAnalyticProxy.Instance.LogStageEvent(stageNumber);
			}
			catch(Exception){
			}

		}
		
		public void OnRestartGame(){
			gameSessionModel.restartPoints++;
			
			try{
				GPAnalyticProxy.Instance.LogRestartEvent(gameSessionModel.restartPoints);
			}
			catch(Exception){
			}
		}
		
		public void OnPlayerLevelUp(int value){
			gameSessionModel.playerLevels += value;
			
			try{
				GPAnalyticProxy.Instance.LogPlayerLevelUpEvent(value);
			}
			catch(Exception){
			}
		}
		
		public void OnMiniHeroeLevelUp(int value){
			gameSessionModel.heroesLevels += value;
			
			try{
				GPAnalyticProxy.Instance.LogMiniHeroeLevelUpEvent(value);
			}
			catch(Exception){
			}
		}
		
		public void OnArtifactBuyed(){
			gameSessionModel.artifactCount++;
		}
		
		public void OnFairyCatched(){
			gameSessionModel.fairyCount++;
			
			try{
				// fairyCount is a float and is cast to long for the analytics call.
				GPAnalyticProxy.Instance.LogChestOpened((long)gameSessionModel.fairyCount);
			}
			catch(Exception){
			}
		}
		
		public void OnAmuletSpawned(){
			gameSessionModel.amuletCount++;
		}
		
		public void OnDiamondSpawned(){
		}
		
		public void OnCriticalHit(){
			gameSessionModel.totalCriticalHitClicks++;
		}
		
		public void OnDailyDungeonBossKilled(){
			// Daily dungeon bosses add to the same deadBoss counter as stage bosses.
			gameSessionModel.deadBoss++;
		}
		
		public void OnMiniHeroeHired(int miniheroeID){
			try{
				GPAnalyticProxy.Instance.LogHeroeHired(miniheroeID);
			}
			catch(Exception){
			}
		}
		
		public void OnPlayerSkillUsed(){
			try{
				// No skill id is passed here; -1 is sent instead.
				GPAnalyticProxy.Instance.LogSkillUsed(-1);
			}
			catch(Exception){
			}
		}
		
		public void OnPlatinumCoinsSpawned(){
		}
		
		public void OnGameRestartCompleted(){
		}
		
		public void OnPlayerMegaHitSkillUsed(){
			gameSessionModel.megaHitSkillCount++;
		}
		
		public void OnPlayerClonSkillUsed(){
			gameSessionModel.clonSkillCount++;
		}
		
		public void OnPlayerCriticalHitSkillUsed(){
			gameSessionModel.criticalSkillCount++;
		}
		
		public void OnPlayerWarCrySkillUsed(){
			gameSessionModel.warcrySkillCount++;
		}
		
		public void OnPlayerRageSkillUsed(){
			gameSessionModel.rageSkillCount++;
		}
		
		public void OnMiniHeroeSkillUnlocked(){
			gameSessionModel.heroesSkillsCount++;
		}
		
		public void OnMegaShootFired(){
			gameSessionModel.megaShootCount++;
		}
		
		public void OnWeaponUnlocked(){
			gameSessionModel.weaponCount++;
		}
		
		public void OnKillEnemyPerkUsed(){
			gameSessionModel.killEnemyPerkCount++;
		}
		
		public void OnResetSkillsPerkUsed(){
			gameSessionModel.resetSkillPerkCount++;
		}
		
		public void OnDailyDungeonCompleted(int dailyDungeonId){
			gameSessionModel.dungeonPoints++;
			
			try{
				GPAnalyticProxy.Instance.LogDailyDungeonBossKilled(gameSessionModel.dungeonPoints);
			}
			catch(Exception){
			}
		}
		
		public void OnDailyDungeonStart(int dailyDungeonId){
		}
		
		public void OnDailyDungeonReady(){
		}
		
		public void OnDailyDungeonFailed(){
			try{
				GPAnalyticProxy.Instance.LogDailyDungeonFailed(0);
			}
			catch(Exception){
			}
		}
		
		public void OnDailyDungeonDiamondsReward(int diamondCount){
		}
		
		public void OnDailyDungeonHelperReward(){
		}
		
		public void OnDailyDungeonItemReward(){
		}

		public void OnDailyDungeonDisabled() {

		}

		/// <summary>
		/// elapsedTime is read as milliseconds after 1 January 1900 and multiplied by 10000 to get
		/// 100-nanosecond ticks, so 1000 ms becomes 10,000,000 ticks, one second. The base DateTime
		/// has Unspecified kind, and ToLocalTime treats it as UTC when it converts.
		/// </summary>
		public void OnElapsedTimeFromNIST(long elapsedTime){
			DateTime _offset = new DateTime(1900, 1, 1);
			
			_offset += TimeSpan.FromTicks(elapsedTime * 10000);
			
			UpdateDate(utc ? _offset : _offset.ToLocalTime());
		}
		
		public void OnDateError(int errorCode){
			// The error code is ignored; a retry is scheduled after a random wait of 60 to 350
			// seconds.
			dateChecked = false;
			float _waitTime = UnityEngine.Random.Range(60f, 350f);
			StartCoroutine(WaitAndGetDate(_waitTime));
		}
		
		private void UpdateDate(DateTime theDateFromInternet)
		{
			// The device clock is read before the guard and is also the fallback in the catch
			// block.
			DateTime localDate = utc ? DateTime.UtcNow : DateTime.Now;

			if(dateChecked)
			{
				return;
			}
			
			try {
				DateTime _now = theDateFromInternet;
				
				// The network date is used only if it differs from the device clock by more than 2
				// minutes. For example, network 12:05 against device 12:00 uses 12:05, but against
				// 12:01 the device's 12:01 is kept.
				TimeSpan difference = _now.Subtract(localDate);
				
				if (Math.Abs(difference.TotalMinutes) > 2) {
					gameSessionModel.currentDate = _now.Ticks;
				} else {
					gameSessionModel.currentDate = localDate.Ticks;
				}
				
				dateChecked = true;
				// If no exit date was ever saved (ticks 0), this measures from 1 January of year
				// 1.
				TimeSpan diff = gameSessionModel.GetCurrentDate().Subtract(gameSessionModel.GetExitDate());
				elapsedTimeBettwenSessions = diff.TotalSeconds;
				
				if (gameSessionModel.firstTime)
				{
					gameSessionModel.firstTimeDate = gameSessionModel.currentDate;
				}
				
				// Only calendar dates are compared. An exit at 23:50 and a return at 00:10 the
				// next day give daysPassed 1 and keep the streak, while a gap of 2 days or more
				// resets LoginsInARow to 1.
				int result = DateTime.Compare(gameSessionModel.GetExitDate().Date, gameSessionModel.GetCurrentDate().Date);
				
				if (result < 0)
				{
					daysPassed = DaysBetween(gameSessionModel.GetExitDate().Date, gameSessionModel.GetCurrentDate().Date);
					
					if (daysPassed > 1)
					{
						LoginsInARow = 1;
					}
					
					broadcastNewDay = true;
				}
				else if (result == 0)
				{										
				}
				
				// These flags are raised on every accepted date, but the new-day flag only when
				// the calendar date moved forward.
				broadcastElapsedTime = true;
				broadcastCurrentDate = true;
				
				
			} catch (Exception) {
				// On failure the device clock is used, but dateChecked stays false. So no
				// broadcasts fire, Save writes no exit date, and no retry is scheduled from here.
				dateChecked = false;
				
				gameSessionModel.currentDate = localDate.Ticks;
				
				if (gameSessionModel.firstTime)
				{
					gameSessionModel.firstTimeDate = utc ? DateTime.UtcNow.Ticks : DateTime.Now.Ticks;
				}
			}
		}

		/// <summary>
		/// The cast truncates toward zero; since callers pass .Date values, the span is a whole
		/// number of days.
		/// </summary>
		private int DaysBetween(DateTime d1, DateTime d2) {
			TimeSpan span = d2.Subtract(d1);

			return (int) span.TotalDays;
		}
		
		public void OnDiamondBankItemPurchased(double diamondCount){
			// Uses local time even when utc is set.
			LastBuyDate = DateTime.Now;
		}
		
		public void OnDiamondBankItemNotExits(){
		}
		
		public void OnDiamondLoginReward(double diamondCount){
			// All four login-reward callbacks go through UpdateLoginReward, whatever the amount.
			UpdateLoginReward();
		}
		
		public void OnKillEnemyLoginReward(){
			UpdateLoginReward();
		}
		
		public void OnAmuletLoginReward(double amuletCount){
			UpdateLoginReward();
		}
		
		public void OnPlatinumCoinLoginReward(double platinumCoins){
			UpdateLoginReward();
		}
		
		private void UpdateLoginReward(){
			// Runs only once per Init. The streak climbs and wraps after 5: 4 becomes 5, and 5
			// becomes 6 and is reset to 1.
			if (!loginRewardUpdated)
			{
				LoginsInARow += 1;
				
				if( LoginsInARow > 5 ){
					LoginsInARow = 1;
				}
				
				// Stores midnight of the verified current date, not the time of the claim.
				gameSessionModel.lastLoginRewardClaimedDate = gameSessionModel.GetCurrentDate().Date.Ticks;

				loginRewardUpdated = true;
				
				try{
					GPAnalyticProxy.Instance.LogLoginRewards(LoginsInARow);
				}
				catch(Exception){
				}
			}
		}
		
		#endregion
		
		public override string ToString()
		{
            return string.Format("[GameSessionData: FirstTime={0}, FirstTimeDate={1}, LastBuyDate={2}, CurrentDate={3}, TotalTimePlayed={4}, CurrentTimePlayed={5}, RestartPoints={6}, TotalClicks={7}, TotalCriticalHitClicks={8}, DeadEnemies={9}, DeadBoss={10}, TotalGold={11}, CurrentGold={12}, StageCleared={13}, MaxStage={14}, CurrentGameStage={15}, PlayerLevels={16}, HeroesLevels={17}, ArtifactCount={18}, FairyCount={19}, AmuletCount={20}, QuestPoints={21}, DungeonPoints={22}, ExitDate={23}, ElapsedTimeBettwenSessions={24}, DateChecked={25}, LastLoginRewardClaimedDate={26}, LoginsInARow={27}, LoginRewardUpdated={28}]", FirstTime, FirstTimeDate, LastBuyDate, CurrentDate, TotalTimePlayed, CurrentTimePlayed, RestartPoints, TotalClicks, TotalCriticalHitClicks, DeadEnemies, DeadBoss, TotalGold, CurrentGold, StageCleared, MaxStage, CurrentGameStage, PlayerLevels, HeroesLevels, ArtifactCount, FairyCount, AmuletCount, QuestPoints, DungeonPoints, ExitDate, ElapsedTimeBettwenSessions, DateChecked, LastLoginRewardClaimedDate, LoginsInARow, LoginRewardUpdated);
		}
	}
}
