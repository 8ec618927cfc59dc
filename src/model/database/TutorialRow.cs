using SQLite4Unity3d;
using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Tutorial row.
    /// </summary>
    public class TutorialRow : DatabaseRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TutorialRow"/> class.
        /// </summary>
        public TutorialRow() : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TutorialRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public TutorialRow(int id, byte[] info) : base(id, info)
        {
        }
    }

}
