/*
 * Option row type whose constructors only fill the inherited Id and Info columns.
 */
using com.garlator.model.stage;
using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Option row.
    /// </summary>
    public class OptionRow : DatabaseRow
    {
        public OptionRow() : base()
        {
        }
        /// <summary>
        /// Id keeps the value 1 from the base default constructor.
        /// </summary>
        public OptionRow (byte[] info) : base()
		{
            this.Info = info;
        }
        public OptionRow (int id, byte[] info) : base(id, info)
        { 
        }
    }

}
