/*
 * Base stored row: an auto-incrementing integer primary key, Id, plus an opaque byte payload,
 * Info, inherited by the row classes.
 */
using SQLite4Unity3d;
using UnityEngine;

namespace com.garlator.model.database
{
    public abstract class DatabaseRow
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public byte[] Info{ get; set; }


        public DatabaseRow()
        {
            this.Id = 1;
            this.Info = new byte[1];
        }
        public DatabaseRow(int id, byte[] info)
        {
            this.Id = id;
            this.Info = info;
        }
        /// <summary>
        /// Leaves Id at its default of 0, unlike the parameterless constructor, which sets it to 1.
        /// </summary>
        public DatabaseRow(byte[] info)
        {
            this.Info = info;
        }

        public override string ToString()
        {
            return string.Format("[DatabaseRow: Id={0}, Info={1}]", Id, Info);
        }
    }
}
