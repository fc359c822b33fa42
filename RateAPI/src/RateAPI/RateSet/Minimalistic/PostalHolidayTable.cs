/*
 * Holds a Json.NET-serializable map from each carrier to a nested TableRecord of
 * PostalHolidayRecord entries. Only members marked JsonProperty are written, under the short keys
 * "t" and "l".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    [JsonObject(MemberSerialization.OptIn)]
    public class PostalHolidayTable
    {
        /// <summary>
        /// Written as "t" with the data. It starts as PostalHolidayTable and nothing in the class
        /// changes it.
        /// </summary>
        [JsonProperty("t")]
        private DataTypeIndicator _typeIndentifier = DataTypeIndicator.PostalHolidayTable;
        public DataTypeIndicator _TypeIndentifier => _typeIndentifier;

        [JsonProperty("l")]
        private Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> pholidayTable_ = new Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>>();
        public Dictionary<daltedor.altalix.rates.protocol.Carrier, TableRecord<TableRecord<PostalHolidayRecord, int>, int>> PHolidayTable
        {
            get => pholidayTable_;
            // Replaces the whole dictionary rather than merging into it.
            set => pholidayTable_ = value;
        }

        public PostalHolidayTable()
        {
        }
    }
}
