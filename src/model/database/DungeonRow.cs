using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Dungeon row.
    /// </summary>
    public class DungeonRow : DatabaseRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DungeonRow"/> class.
        /// </summary>
        public DungeonRow() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DungeonRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public DungeonRow(int id, byte[] info) : base(id, info)
        {
        }
    }

}
