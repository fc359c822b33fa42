using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// One row of a table: the values of its columns ("v") and the range or key it applies to
    /// ("r"). U is not limited to IValueRange: holiday and zip-to-consolidator data key rows by an
    /// int.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TableRecord<T, U>
    {
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.Unknown;

        [JsonProperty("v")]
        private List<T> values_ = new List<T>();

        [JsonProperty("r")]
        private U applicableRange_;

        // Constructor used by the JSON deserializer
        public TableRecord()
        {
        }

        public static TableRecord<T, U> CreateTableRecord(T[] values, U applicableRange)
        {
            TableRecord<T, U> row = new TableRecord<T, U>();

            if (values != null)
            {
                row.values_.AddRange(values);
            }
            row.applicableRange_ = applicableRange;

            return row;
        }

        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
            set { _typeIndentifier = value; }
        }

        public U ApplicableRange
        {
            get { return applicableRange_; }
            set { applicableRange_ = value; }
        }

        /// <summary>
        /// A column the row does not have gives default(T), as a holiday year without a record
        /// for a month gives null.
        /// </summary>
        public T GetValue(int index)
        {
            if (index < 0 || index >= values_.Count)
            {
                return default(T);
            }
            return values_[index];
        }

        public T this[int index]
        {
            get { return GetValue(index); }
            set { values_[index] = value; }
        }

        public int Count
        {
            get { return values_.Count; }
        }
    }
}
