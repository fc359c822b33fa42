using System;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// A range from nothing up to and including the cutoff, e.g. a weight row "up to 16 oz".
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ValueUpperCutoff : IValueRange
    {
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.ValueUpperCutoff;

        [JsonProperty("v")]
        private decimal cutoff_;

        // Constructor used by the JSON deserializer
        public ValueUpperCutoff()
        {
        }

        public static ValueUpperCutoff CreateValueUpperCutoff(decimal cutoff)
        {
            ValueUpperCutoff o = new ValueUpperCutoff();
            o.cutoff_ = cutoff;
            return o;
        }

        public decimal GetValue()
        {
            return cutoff_;
        }

        /// <summary>
        /// The value may be a boxed int or decimal. Null (a lookup with no key, as in the one-row
        /// dim weight tables) is inside every range.
        /// </summary>
        public override bool IsInsideRange(object value)
        {
            if (value == null)
            {
                return true;
            }
            return Convert.ToDecimal(value) <= cutoff_;
        }

        public DataTypeIndicator _TypeIndentifier
        {
            get { return _typeIndentifier; }
        }
    }
}
