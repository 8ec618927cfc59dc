/*
 * Test record for SQLite4Unity3d with an auto-increment integer key and name, date, number, float
 * and byte array values. The number is exposed as text in DoubleNumber but kept as a parsed
 * double: the setter parses into doubleFromDb, the getter rebuilds the string from that double,
 * and GetDoubleFromDb returns the parsed value.
 */
using System;
using com.garlator.utils.logger;
using SQLite4Unity3d;

namespace com.garlator.test
{
    [Serializable]
    public class DataTypeModel
    {
        private string doubleNumber;

        private double doubleFromDb;

        public DataTypeModel()
        {
        }

        public DataTypeModel(string name, DateTime currentDate, string doubleNumber, float floatNumber, byte[] blob)
        {
            Name = name;
            CurrentDate = currentDate;
            DoubleNumber = doubleNumber;
            FloatNumber = floatNumber;
            this.blob = blob;
        }

        [AutoIncrement]
        [PrimaryKey]
        public int Id { get; set; }

        public string Name { get; set; }

        public DateTime CurrentDate { get; set; }

        public string DoubleNumber
        {
            get
            {
                // Rebuilding on each read normalizes the text, so a value set as "007" reads back
                // as "7".
                this.doubleNumber = doubleFromDb.ToString();
                return this.doubleNumber;
            }
            set
            {
                this.doubleNumber = value;

                // Null gives 0 silently, unparsable text logs the error and gives 0, and an
                // overflow logs and gives Double.MaxValue; so setting "abc" later reads back as
                // "0".
                try
                {
                    doubleFromDb = Double.Parse(this.doubleNumber);
                }
                catch (ArgumentNullException)
                {
                    doubleFromDb = 0;
                }
                catch (FormatException fe)
                {
                    LoggerUtils.Instance.LogError(fe.ToString());
                    doubleFromDb = 0;
                }
                catch (OverflowException oe)
                {
                    LoggerUtils.Instance.LogError(oe.ToString());
                    doubleFromDb = Double.MaxValue;
                }
            }
        }
        public float FloatNumber { get; set; }

        public byte[] blob { get; set; }

        public double GetDoubleFromDb()
        {
            return doubleFromDb;
        }

        public override string ToString()
        {
            return string.Format("[DataTypeModel: Id={0}, Name={1}, CurrentDate={2}, DoubleNumber={3}, FloatNumber={4}]", this.Id, this.Name, this.CurrentDate, this.DoubleNumber, this.FloatNumber);
        }
    }
}
