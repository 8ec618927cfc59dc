using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Mini heroe item row.
    /// </summary>
    public class MiniHeroeItemRow : DatabaseRelationalRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MiniHeroeItemRow"/> class.
        /// </summary>
        public MiniHeroeItemRow() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MiniHeroeItemRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public MiniHeroeItemRow(int itemId, int miniHeroeId, byte[] info) : base()
        {
            // The item id becomes the primary key, so one row per item regardless of owner.
            this.Id = itemId;
            // Links the item to its mini hero; the property name is spelled as declared in the
            // base row.
            this.ForeingKey = miniHeroeId;
            this.Info = info;
        }
    }

}
