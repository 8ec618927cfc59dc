/*
 * Mini heroe row type that only forwards to DatabaseRow constructors and adds no columns.
 */
using SQLite4Unity3d;
using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Mini heroe row.
    /// </summary>
    public class MiniHeroeRow : DatabaseRow
    {
        public MiniHeroeRow() : base()
        {

        }
        public MiniHeroeRow(int id, byte[] info) : base(id, info)
        {
        }
        /// <summary>
        /// Id keeps the base default of 1; only Info is set here.
        /// </summary>
        public MiniHeroeRow(byte[] info) : base()
        {
            this.Info = info;
        }
    }

}
