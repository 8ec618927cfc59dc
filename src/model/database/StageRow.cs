using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Stage row.
    /// </summary>
    public class StageRow : DatabaseRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StageRow"/> class.
        /// </summary>
        public StageRow() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StageRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public StageRow(byte[] info) : base()
		{
			// Id keeps the base default of 1, so distinct stage rows need the id overload.
			this.Info = info;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="StageRow"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public StageRow(int id, byte[] info) : base(id, info)
        {
        }
    }

}
