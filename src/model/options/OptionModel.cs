/*
 * Holds the persisted sound and music switches as one record, whose integer Id the storage layer
 * assigns automatically.
 */
namespace com.garlator.model.options {

	[System.Serializable]
	public class OptionModel
	{
		public OptionModel() {}
		
		public OptionModel(bool sound, bool music)
		{
			this.Sound = sound;
			this.Music = music;
		}
		
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }
		public bool Sound { get; set; }
		public bool Music { get; set; }
		
	}

}
