/*
 * A serializable record of session and lifetime statistics that the storage DAO loads and updates.
 * Dates are held as long DateTime ticks and turned back into DateTime values by the Get methods.
 * Counters are plain public fields, written directly by GameSessionData.
 */
using System;
using com.garlator.storage;

namespace com.garlator.model.session
{
	[Serializable]
	public class GameSessionModel
	{
		public int id;
		public bool firstTime;
		/// <summary>
		/// Each date field holds DateTime.Ticks. A value of 0 reads back as 1 January of year 1.
		/// </summary>
		public long firstTimeDate;
		public long currentDate;
		public long lastBuyDate;
		public long exitDate;
		
		public long lastLoginRewardClaimedDate;
		
		/// <summary>
		/// Seconds summed over all saved sessions; Save adds currentTimePlayed to it.
		/// </summary>
		public float totalTimePlayed;
		/// <summary>
		/// Seconds played since the last Init, grown by Time.deltaTime each unpaused frame.
		/// </summary>
		public float currentTimePlayed;
		public int restartPoints;
		public int questPoints;
		public int dungeonPoints;
		public double totalClicks;
		public double totalCriticalHitClicks;
		public float deadEnemies;
		public float deadBoss;
		public double totalGold;
		/// <summary>
		/// Gold gathered this session, capped at the player currency maximum and added to totalGold
		/// on Save.
		/// </summary>
		public double currentGold;
		public int stageCleared;
		/// <summary>
		/// Only ever raised, by OnStageCleared and Save, so it holds the highest stage reached.
		/// </summary>
		public int maxStage;
		public int currentGameStage;
		public float playerLevels;
		public float heroesLevels;
		public int artifactCount;
		public float fairyCount;
		public double amuletCount;
		public float questTimer;
		/// <summary>
		/// Once UpdateLoginReward has run, this lies between 1 and 5; a gap of more than one day
		/// resets it to 1.
		/// </summary>
		public int loginsInARow;
		
		//Agregados para combos
		public int maxCombo;
		/// <summary>
		/// These skill and perk counters each grow by one per matching GameSessionData event.
		/// </summary>
		public int megaHitSkillCount;
		public int clonSkillCount;
		public int criticalSkillCount;
		public int warcrySkillCount;
		public int rageSkillCount;
		public int killEnemyPerkCount;
		public int resetSkillPerkCount;
		public int heroesSkillsCount;
		public int megaShootCount;
		public int weaponCount;
		
		/// <summary>
		/// Leaves every field at its default: zero, false or 0 ticks.
		/// </summary>
		public GameSessionModel()
		{

		}

		/// <summary>
		/// Copies each argument into the field of the same name, so callers must pass the values in
		/// this exact parameter order.
		/// </summary>
		public GameSessionModel(int id, bool firstTime, long firstTimeDate, long currentDate, long lastBuyDate, long exitDate, 
					long lastLoginRewardClaimedDate, float totalTimePlayed, float currentTimePlayed, int restartPoints, int questPoints, 
					int dungeonPoints, double totalClicks, double totalCriticalHitClicks, float deadEnemies, float deadBoss, 
					double totalGold, double currentGold, int stageCleared, int maxStage, int currentGameStage, float playerLevels, 
					float heroesLevels, int artifactCount, float fairyCount, double amuletCount, float questTimer, int loginsInARow, 
					int maxCombo, int megaHitSkillCount, int clonSkillCount, int criticalSkillCount, int warcrySkillCount,
					 int rageSkillCount,int killEnemyPerkCount,int resetSkillPerkCount,int heroesSkillsCount,int megaShootCount,int weaponCount) {
			this.id = id;
			this.firstTime = firstTime;
			this.firstTimeDate = firstTimeDate;
			this.currentDate = currentDate;
			this.lastBuyDate = lastBuyDate;
			this.exitDate = exitDate;
			this.lastLoginRewardClaimedDate = lastLoginRewardClaimedDate;
			this.totalTimePlayed = totalTimePlayed;
			this.currentTimePlayed = currentTimePlayed;
			this.restartPoints = restartPoints;
			this.questPoints = questPoints;
			this.dungeonPoints = dungeonPoints;
			this.totalClicks = totalClicks;
			this.totalCriticalHitClicks = totalCriticalHitClicks;
			this.deadEnemies = deadEnemies;
			this.deadBoss = deadBoss;
			this.totalGold = totalGold;
			this.currentGold = currentGold;
			this.stageCleared = stageCleared;
			this.maxStage = maxStage;
			this.currentGameStage = currentGameStage;
			this.playerLevels = playerLevels;
			this.heroesLevels = heroesLevels;
			this.artifactCount = artifactCount;
			this.fairyCount = fairyCount;
			this.amuletCount = amuletCount;
			this.questTimer = questTimer;
			this.loginsInARow = loginsInARow;
			this.maxCombo = maxCombo;
			this.megaHitSkillCount = megaHitSkillCount;
			this.clonSkillCount = clonSkillCount;
			this.criticalSkillCount = criticalSkillCount;
			this.warcrySkillCount = warcrySkillCount;
			this.rageSkillCount = rageSkillCount;
			this.killEnemyPerkCount = killEnemyPerkCount;
			this.resetSkillPerkCount = resetSkillPerkCount;
			this.heroesSkillsCount = heroesSkillsCount;
			this.megaShootCount = megaShootCount;
			this.weaponCount = weaponCount;
		}

		public override string ToString () {
			return string.Format ("[GameSessionModel: Id={0}, FirstTime={1}, FirstTimeDate={2}, CurrentDate={3}, LastBuyDate={4}, ExitDate={5}, LastLoginRewardClaimedDate={6}, TotalTimePlayed={7}, CurrentTimePlayed={8}, RestartPoints={9}, QuestPoints={10}, DungeonPoints={11}, TotalClicks={12}, TotalCriticalHitClicks={13}, DeadEnemies={14}, DeadBoss={15}, TotalGold={16}, CurrentGold={17}," +
									"StageCleared={18}, MaxStage={19}, CurrentGameStage={20}, PlayerLevels={21}, HeroesLevels={22}, ArtifactCount={23}, FairyCount={24}, AmuletCount={25}, QuestTimer={26}, LoginsInARow={27}, " +
									"MaxCombo={28}, MegaHitSkillCount={29}" +
									"ClonSkillCount={30}, CriticalSkillCount={31}, WarcrySkillCount={32}" +
									"RageSkillCount={33}, KillEnemyPerkCount={34}, ResetSkillPerkCount={35}" +
									"HeroesSkillsCount={36}, MegaShootCount={37}, WeaponCount={38}]", id, firstTime, firstTimeDate, currentDate, lastBuyDate, exitDate, 
								lastLoginRewardClaimedDate, totalTimePlayed, currentTimePlayed, restartPoints, questPoints,
		         				dungeonPoints, totalClicks, totalCriticalHitClicks, deadEnemies, deadBoss,
		          				totalGold, currentGold, stageCleared, maxStage, currentGameStage, playerLevels, 
								heroesLevels, artifactCount, fairyCount, amuletCount, questTimer, loginsInARow,
								maxCombo, megaHitSkillCount, clonSkillCount, criticalSkillCount, warcrySkillCount, rageSkillCount,
								killEnemyPerkCount,resetSkillPerkCount,heroesSkillsCount,megaShootCount,weaponCount);
		}

		/// <summary>
		/// new DateTime(ticks) gives Unspecified kind, so whether the stored value was UTC or local
		/// is not kept. Ticks outside the DateTime range throw ArgumentOutOfRangeException.
		/// </summary>
		public DateTime GetFirstTimeDate() {
			return new DateTime(firstTimeDate);
		}
		
		public DateTime GetCurrentDate() {
			return new DateTime(currentDate);
		}

		public DateTime GetLastBuyDate() {
			return new DateTime(lastBuyDate);
		}

		public DateTime GetExitDate() {
			return new DateTime(exitDate);
		}
		
		public DateTime GetLastLoginRewardClaimedDate() {
			return new DateTime(lastLoginRewardClaimedDate);
		}
	}
}
