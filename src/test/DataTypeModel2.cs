/*
 * Serializable test container with public fields, where the date is held as a long that GetDate
 * reads as DateTime ticks.
 */
using System;
using System.Collections.Generic;

namespace com.garlator.test
{
    [Serializable]
    public class DataTypeModel2
    {
        public int id;

        public string name;

        public long currentDate;

        public double doubleNumber;

        public float floatNumber;

        public byte[] byteArray;

        public List<int> integerList;

        public DataTypeModel2()
        {
        }

        public DataTypeModel2(int id, string name, long currentDate, double doubleNumber, float floatNumber, byte[] byteArray, List<int> integerList)
        {
            this.id = id;
            this.name = name;
            this.currentDate = currentDate;
            this.doubleNumber = doubleNumber;
            this.floatNumber = floatNumber;
            // The constructor keeps the caller's array and list references, so later changes to
            // them show through this object.
            this.byteArray = byteArray;
            this.integerList = integerList;
        }

        public DateTime GetDate()
        {
            return new DateTime(this.currentDate);
        }

        /// <summary>
        /// Prints the byte array length and list count rather than their contents, so both must be
        /// non-null when this is called.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[DataTypeModel2: Id={0}, Name={1}, CurrentDate={2}, DoubleNumber={3}, FloatNumber={4}, ByteArray={5}, IntegerList={6}]", this.id, this.name, this.currentDate, this.doubleNumber, this.floatNumber, this.byteArray.Length, this.integerList.Count);
        }
    }
}
