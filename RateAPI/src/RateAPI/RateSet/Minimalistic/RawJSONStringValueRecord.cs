/*
 * Carries one raw string value and the rate table it belongs to. Json.NET writes only the three
 * fields marked JsonProperty, under the keys "t", "v" and "i".
 */
using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    [JsonObject(MemberSerialization.OptIn)]
    public class RawJSONStringValueRecord : IValueRecordBase
    {
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.RawJSONString;
        public DataTypeIndicator _TypeIndentifier
        {
            get => _typeIndentifier;
            private set => _typeIndentifier = value;
        }

        [JsonProperty("v")]
        private string value_ = "";
        public string Value => value_;

        [JsonProperty("i")]
        private RateTableIndicator tableIndicator_ = RateTableIndicator.Unknown;
        public override RateTableIndicator TableIndicator { get => tableIndicator_; set => tableIndicator_ = value; }

        /// <summary>
        /// Leaves Value as "" and TableIndicator as Unknown. Json.NET can build the object with
        /// this constructor and then fill in the marked fields.
        /// </summary>
        public RawJSONStringValueRecord()
        {
        }

        /// <summary>
        /// The type field keeps its RawJSONString default; only the value and the table are taken
        /// from the arguments.
        /// </summary>
        public RawJSONStringValueRecord(string value, RateTableIndicator tableIndicator)
        {
            tableIndicator_ = tableIndicator;
            value_ = value;
        }
    }
}
