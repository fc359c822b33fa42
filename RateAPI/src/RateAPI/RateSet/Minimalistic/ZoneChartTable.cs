using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// A zone chart: for each origin prefix (the first three characters of the origin ZIP code), the
    /// destination prefixes as upper bounds of ranges with the value of each range, e.g.
    /// {"z":{"100":{"089":2,"119":1,"999":8}}}: from 100xx, destinations 000-089 are zone 2, 090-119
    /// zone 1 and 120-999 zone 8. Prefixes are compared as text, so all must have the same length
    /// (ZIP prefixes zero-padded, "005"). A value of 0 marks a range of prefixes not in use.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ZoneChartTable
    {
        [JsonProperty("z")]
        private Dictionary<string, Dictionary<string, int>> chart_ = new Dictionary<string, Dictionary<string, int>>();

        // Constructor used by the JSON deserializer
        public ZoneChartTable()
        {
        }

        public bool ContainsOrigin(string originPrefix)
        {
            return originPrefix != null && chart_.ContainsKey(originPrefix);
        }

        /// <summary>
        /// The value of the smallest destination key at or above the destination prefix in the
        /// origin's row; 0 when the origin has no row or the destination is above every key.
        /// </summary>
        public int FindRateValue(string originPrefix, string destinationPrefix)
        {
            Dictionary<string, int> row;
            if (originPrefix == null || destinationPrefix == null || !chart_.TryGetValue(originPrefix, out row))
            {
                return 0;
            }

            string ceiling = null;
            foreach (string key in row.Keys)
            {
                if (string.CompareOrdinal(key, destinationPrefix) >= 0
                    && (ceiling == null || string.CompareOrdinal(key, ceiling) < 0))
                {
                    ceiling = key;
                }
            }
            return (ceiling == null) ? 0 : row[ceiling];
        }

        /// <summary>
        /// True when some origin row gives the destination prefix a value other than 0.
        /// </summary>
        public bool IsDestinationValid(string destinationPrefix)
        {
            foreach (string origin in chart_.Keys)
            {
                if (FindRateValue(origin, destinationPrefix) != 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
