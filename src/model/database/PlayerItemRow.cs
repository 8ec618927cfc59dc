using com.garlator.model.database;
using com.garlator.model.player;

namespace com.garlator.model.database
{
    /// <summary>
    /// Player item row.
    /// </summary>
    public class PlayerItemRow : DatabaseRow
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerItemRow"/> class.
		/// </summary>
		public PlayerItemRow () : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerItemRow"/> class.
		/// </summary>
		/// <param name="info">Info.</param>
		public PlayerItemRow(byte[] info) : base()
		{
			// Id stays at the base default of 1, so callers needing a distinct key must use the id
			// overload.
			this.Info = info;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerItemRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public PlayerItemRow(int id, byte[] info) : base(id, info)
        {
        }
    }

}
