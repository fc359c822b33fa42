using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// A list of IncrementalRates ("r"), one per country: each row's TableIndicator holds the
    /// country id it applies to (0 for the default row).
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RateValueTableTwoDimensionalIncremental<W> : IValueRecord<decimal, W> where W : IValueRange
    {
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.TabularRateTwoDimensionalIncremental;

        [JsonProperty("r")]
        private List<IncrementalRates> rows_ = new List<IncrementalRates>(0);

        [JsonProperty("i")]
        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;

        [JsonProperty("l")]
        private RateTableLookupType lookupType_;

        // Constructor used by the JSON deserializer
        public RateValueTableTwoDimensionalIncremental()
        {
        }

        public override RateTableIndicator TableIndicator
        {
            get { return tableIndicator_; }
            set { tableIndicator_ = value; }
        }

        /// <summary>
        /// Like RateValueTableTwoDimensional, this table has no range of its own.
        /// </summary>
        public override W ApplicableRange
        {
            get { return default(W); }
            set { }
        }

        public IncrementalRates GetRow(int rowIndex)
        {
            return rows_[rowIndex];
        }

        public int Count
        {
            get { return rows_.Count; }
        }
    }
}
