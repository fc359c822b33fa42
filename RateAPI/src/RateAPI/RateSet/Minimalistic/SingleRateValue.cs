/*
 * Holds one typed value together with its range, table indicator and type marker. Each is
 * serialized under a one-letter key, and only members marked JsonProperty are written.
 * CreateSingleRateValue derives the marker from T and leaves the range unset.
 */
using System;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// A table holding one value ("v"), e.g. a flat-rate price, a fee or an effective date.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SingleRateValue<T, V> : IValueRecord<T, V> where T : new() where V : IValueRange
    {
        /// <summary>
        /// Stays Unknown unless CreateSingleRateValue recognises T, or a deserialized "t"
        /// overwrites it.
        /// </summary>
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.Unknown;

        [JsonProperty("v")]
        private T value_;

        /// <summary>
        /// Not set by CreateSingleRateValue, so it remains default(V) until the setter or a
        /// deserialized "r" fills it.
        /// </summary>
        [JsonProperty("r")]
        private V applicableRange_;

        [JsonProperty("i")]
        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;

        // Constructor used by the JSON deserializer
        public SingleRateValue()
        {
        }

        public static SingleRateValue<T, V> CreateSingleRateValue(T value, RateTableIndicator tableIndicator)
        {
            SingleRateValue<T, V> o = new SingleRateValue<T, V>();

            o.value_ = value;
            o.tableIndicator_ = tableIndicator;
            // The test is on T, not on the value: CreateSingleRateValue(5.25m, indicator) with T =
            // decimal gets SingleRateValueDecimalUpperCutoff. A T such as string matches none of
            // the three types and keeps Unknown.
            if (typeof(T) == typeof(decimal))
                o._typeIndentifier = DataTypeIndicator.SingleRateValueDecimalUpperCutoff;
            else if (typeof(T) == typeof(int))
                o._typeIndentifier = DataTypeIndicator.SingleRateValueIntUpperCutoff;
            else if (typeof(T) == typeof(DateTime))
                o._typeIndentifier = DataTypeIndicator.SingleRateValueDateTime;

            return o;
        }

        public T GetValue()
        {
            return value_;
        }

        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
        }

        public override V ApplicableRange
        {
            get { return applicableRange_; }
            set { applicableRange_ = value; }
        }

        public override RateTableIndicator TableIndicator
        {
            get { return tableIndicator_; }
            set { tableIndicator_ = value; }
        }
    }
}
