/*
 * Player skill row type with no fields of its own, stored through the inherited Id and Info.
 */
using SQLite4Unity3d;
using com.garlator.model.stage;
using com.garlator.model.database;

namespace com.garlator.model.database
{
    /// <summary>
    /// Player skill row.
    /// </summary>
    public class PlayerSkillRow : DatabaseRow
    {
        public PlayerSkillRow() : base()
        {
        }
        /// <summary>
        /// Id remains the base default of 1.
        /// </summary>
        public PlayerSkillRow(byte[] info) : base()
		{
            this.Info = info;
        }
        public PlayerSkillRow(int id, byte[] info) : base(id, info)
        {
        }
    }

}
