using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace OSM
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ServiceStandard
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ServiceStandard));
        private static OSMData data = new OSMData();

        //Read EDT data from a Json file.
        private static bool Initialized = false;

        /// <summary>
        /// The property names must match the JSON keys "m" and "e"; m maps an origin 3-digit ZIP
        /// prefix to a facility key, and e maps a facility key to destination prefixes and day
        /// strings.
        /// </summary>
        public class OSMData
        {
            public Dictionary<string, string> m { get; set; }
            public Dictionary<string, Dictionary<string, string>> e { get; set; }
        }

        public static void Init(string dataPath = null)
        {
            if(!Initialized)
            {
                // Clearing the tables first means a failed load leaves GetEDT returning null.
                data.m = null;
                data.e = null;
                try
                {
                    if (!Initialized)
                    {
                        if (String.IsNullOrEmpty(dataPath))
                        {
                            //follow the same convention as the archival data
                            dataPath = @"c:\rating data\jsonEDT";
                        }
                        string specFilePath = Path.Combine(dataPath, "OSM_EDT.json");
                        log.InfoFormat("Loading OSM service standard data: {0} ...", specFilePath);
                        using (StreamReader r = new StreamReader(specFilePath))
                        {
                            string json = r.ReadToEnd();
                            // Input of just "null" deserializes to null, which GetEDT checks for.
                            data = JsonConvert.DeserializeObject<OSMData>(json);
                        }
                        Initialized = true;
                    }

                }
                catch (Exception ex)
                {
                    // Initialized stays false, so the next Init call tries the load again.
                    log.ErrorFormat("Could not load OSM service standard data.  {0}", ex);
                }
            }
        }

        /// <summary>
        /// Get the Postal service standard Expected Delivery Time (EDT in days) for the given from/to ZIP codes.
        /// </summary>
        /// <param name="fromZip">The ship from ZIP code.  This must be a 5-digit US ZIP code.</param>
        /// <param name="toZip">The ship to ZIP code.  This must be a 5-digit US ZIP code.</param>
        /// <membergroup>Service Standard</membergroup>
        /// <returns>The EDT days for the first-class service.  Other services may have the same of higher but not lower EDT.</returns>
        /// <example>
        /// <code>ServiceStandard.GetEDT("95050", "60654")</code>
        /// </example>
        public static string GetEDT(string fromZip, string toZip)
        {
            // Anything shorter than 5 characters returns null; longer values are accepted, but
            // only the first three characters are used.
            if (!String.IsNullOrEmpty(fromZip) && fromZip.Length >= 5 &&
                !String.IsNullOrEmpty(toZip) && toZip.Length >= 5)
            {

                //First try to find the facility city meta data, the facility is specified by the
                //first 3 digits of the ship-from ZIP code.
                string fromKey = fromZip.Substring(0, 3);
                // For "95050" to "60654": m["950"] gives the facility, then e[facility]["606"]
                // gives the days.
                if (data != null && data.m != null && data.e != null && data.m.ContainsKey(fromKey))
                {
                        //Decode it from the metadata
                        string fromServiceStandardKey = data.m[fromKey];
                        string toServiceStandardKey = toZip.Substring(0, 3);

                        if (data.e.ContainsKey(fromServiceStandardKey) &&
                            data.e[fromServiceStandardKey].ContainsKey(toServiceStandardKey)
                            )
                        {
                            //Found the EDT, return it
                            return data.e[fromServiceStandardKey][toServiceStandardKey];
                        }
                }
            }
            return null;
        }
    }
}
