namespace com.garlator.model.database
{
    /// <summary>
    /// Recipe row.
    /// </summary>
    public class RecipeRow : DatabaseRow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeRow"/> class.
        /// </summary>
        public RecipeRow() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RecipeRow"/> class.
		/// </summary>
		/// <param name="info">Info.</param>
		public RecipeRow(byte[] info) : base()
		{
			// Id stays at the base default of 1; distinct recipe rows need the id overload.
			this.Info = info;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeRow"/> class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="info">Info.</param>
        public RecipeRow (int id, byte[] info) : base (id, info)
        {
        }
    }
}
