namespace com.garlator.model.database
{
    /// <summary>
    /// Ingredient manager row.
    /// </summary>
    public class IngredientManagerRow : DatabaseRow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="IngredientManagerRow"/> class.
        /// </summary>
        public IngredientManagerRow(): base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IngredientManagerRow"/> class.
		/// </summary>
		/// <param name="info">Info.</param>
		public IngredientManagerRow(byte[] info) : base()
		{
			// Id stays at the base default of 1, so rows built this way all carry the same key
			// unless AutoIncrement assigns one on insert.
			this.Info = info;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="IngredientManagerRow"/> class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="info">Info.</param>
        public IngredientManagerRow (int id, byte[] info) : base (id, info)
        {
        }
    }
}
