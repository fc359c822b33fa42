using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// An int range with both bounds inclusive ("s" to "e"), e.g. a range of 5-digit ZIP codes.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ValueRange : IValueRange
    {
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.ValueRange;

        [JsonProperty("s")]
        private int rangeStart_;

        [JsonProperty("e")]
        private int rangeEnd_;

        // Constructor used by the JSON deserializer
        public ValueRange()
        {
        }

        public static ValueRange CreateValueRange(int rangeStart, int rangeEnd)
        {
            ValueRange o = new ValueRange();
            o.rangeStart_ = rangeStart;
            o.rangeEnd_ = rangeEnd;
            return o;
        }

        /// <summary>
        /// The value must be a boxed int.
        /// </summary>
        public override bool IsInsideRange(object value)
        {
            return (int)value >= rangeStart_ && (int)value <= rangeEnd_;
        }

        public int RangeStart
        {
            get { return rangeStart_; }
        }

        public int RangeEnd
        {
            get { return rangeEnd_; }
        }
    }
}
