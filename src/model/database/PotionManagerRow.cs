namespace com.garlator.model.database
{
    /// <summary>
    /// Potion manager row.
    /// </summary>
    public class PotionManagerRow : DatabaseRow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PotionManagerRow"/> class.
        /// </summary>
        public PotionManagerRow() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PotionManagerRow"/> class.
		/// </summary>
		/// <param name="info">Info.</param>
		public PotionManagerRow(byte[] info) : base()
		{
			// Id stays at the base default of 1, so separate rows need the id overload.
			this.Info = info;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PotionManagerRow"/> class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="info">Info.</param>
        public PotionManagerRow (int id, byte[] info) : base (id, info)
        {
        }
    }
}
