/*
 * Builds one instance of each data access object and wires them all to the SQLite connection
 * passed to the constructor, then exposes them through read-only properties. Because they share
 * that connection, a Commit issued by any of them acts on the same connection used by all the
 * others. Each instance is created once and returned by its property for the life of the manager.
 */
namespace com.garlator.model.business.dao
{
	public class DaoManager
	{
		/// <summary>
		/// Held through their interfaces. The constructor casts each one to EntityDao to reach the
		/// Connection setter defined there.
		/// </summary>
		private IPlayerDAO playerDao;
		private IGameSessionDAO gameSessionDao;
		private IOptionDAO optionsDao;
		private IStageDAO stageDao;
		private IPlayerSkillDAO playerSkillDao;
		private IArtifactDAO artifactDao;
		private IPlayerItemDao playerItemDao;
		private IMiniHeroeDao miniHeroeDao;
		private IMiniHeroeItemDao miniheroeItemDao;
		private IBankDao bankDao;
		private ITutorialDao tutorialDao;
		private IDailyDungeonDao dungeonDao;
		private IAchievementDao achievementDao;
		private IQuestDao questDao;
		private IMiniHeroeWeaponDao miniheroeWeaponDao;
        private IPotionDAO potionDao;
        private IIngredientDAO ingredientDao;
        private IRecipeDAO recipeDao;
        
        /// <summary>
        /// theConnection is stored in every DAO as passed; the manager neither opens nor closes it.
        /// </summary>
        public DaoManager (SQLiteConnection theConnection)
		{
			// Each implementation must derive from EntityDao, or the cast on the next line throws
			// InvalidCastException and construction stops there.
			playerDao = new PlayerDaoDBImpl();
			((EntityDao)playerDao).Connection = theConnection;
			
			gameSessionDao = new GameSessionDaoDBImpl();
			((EntityDao)gameSessionDao).Connection = theConnection;
			
			optionsDao = new OptionDaoDbImpl();
			((EntityDao)optionsDao).Connection = theConnection;
			
			stageDao = new StageDaoDBImpl();
			((EntityDao)stageDao).Connection = theConnection;
			
			playerSkillDao = new PlayerSkillDaoDBImpl();
			((EntityDao)playerSkillDao).Connection = theConnection;
			
			artifactDao = new ArtifactDaoDBImpl();
			((EntityDao)artifactDao).Connection = theConnection;
			
			playerItemDao = new PlayerItemDaoDBImpl();
			((EntityDao)playerItemDao).Connection = theConnection;
			
			miniHeroeDao = new MiniHeroeDaoDBImpl();
			((EntityDao)miniHeroeDao).Connection = theConnection;

			miniheroeItemDao = new MiniHeroeItemDaoDBImpl();
			((EntityDao)miniheroeItemDao).Connection = theConnection;

			bankDao = new BankItemDaoDBImpl();
			((EntityDao)bankDao).Connection = theConnection;

			tutorialDao = new TutorialDaoDBImpl();
			((EntityDao)tutorialDao).Connection = theConnection;

			dungeonDao = new DailyDungeonDaoDBImpl();
			((EntityDao)dungeonDao).Connection = theConnection;

			achievementDao = new AchievementDaoDBImpl();
			((EntityDao)achievementDao).Connection = theConnection;

			questDao = new QuestDaoDBImpl();
			((EntityDao)questDao).Connection = theConnection;
			
			miniheroeWeaponDao = new MiniHeroeWeaponDaoDBImpl();
			((EntityDao)miniheroeWeaponDao).Connection = theConnection;
            
            potionDao = new PotionDaoDBImpl();
            ((EntityDao)potionDao).Connection = theConnection;
            
            ingredientDao = new IngredientDaoDBImpl();
            ((EntityDao)ingredientDao).Connection = theConnection;
            
            recipeDao = new RecipeDaoDBImpl();
            ((EntityDao)recipeDao).Connection = theConnection;
		}

		/// <summary>
		/// No property has a setter, so callers always get the instances created in the
		/// constructor.
		/// </summary>
		public IPlayerDAO PlayerDao 
		{
			get { return playerDao; }
		}
		public IGameSessionDAO GameSessionDao 
		{
			get{ return gameSessionDao; }
		}
		public IOptionDAO OptionsDao
		{
			get{ return optionsDao; }
		}
		public IStageDAO StageDao
		{
			get{ return stageDao; }
		}
		public IPlayerSkillDAO PlayerSkillDao 
		{
			get{ return playerSkillDao; }
		}
		public IArtifactDAO ArtifactDao
		{
			get{ return artifactDao; }
		}
		public IPlayerItemDao PlayerItemDao
		{
			get{ return playerItemDao; }
		}
		public IMiniHeroeDao MiniHeroeDao
		{
			get{ return miniHeroeDao; }
		}
		public IMiniHeroeItemDao MiniheroeItemDao
		{
			get{ return miniheroeItemDao; }
		}
		public IBankDao BankDao
		{
			get{ return bankDao; }
		}
		public ITutorialDao TutorialDao
		{
			get{ return tutorialDao; }
		}
		public IDailyDungeonDao DungeonDao
		{
			get{ return dungeonDao; }
		}
		public IAchievementDao AchievementDao
		{
			get{ return achievementDao; }
		}
		public IQuestDao QuestDao
		{
			get{ return questDao; }
		}

		public IMiniHeroeWeaponDao MiniheroeWeaponDao
		{
			get{ return miniheroeWeaponDao; }
		}
        
        public IPotionDAO PotionDao
        {
            get{ return potionDao; }
        }
        
        public IIngredientDAO IngredientDao
        {
            get{ return ingredientDao; }
        }
        
        public IRecipeDAO RecipeDao
        {
            get{ return recipeDao; }
        }
	}
}
