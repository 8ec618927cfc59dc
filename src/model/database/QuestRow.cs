using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Quest row.
    /// </summary>
    public class QuestRow : DatabaseRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuestRow"/> class.
        /// </summary>
        public QuestRow() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuestRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public QuestRow(int id, byte[] info) : base(id, info)
        {
        }
    }

}
