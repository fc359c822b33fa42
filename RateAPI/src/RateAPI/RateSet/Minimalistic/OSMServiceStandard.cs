/*
 * Estimates delivery days between two US zips in two steps. The origin's three-character prefix
 * maps to a facility zip, and that facility zip together with the destination's three-character
 * prefix maps to a days string. Both Add methods keep the first value given for a key. GetEDT
 * returns an empty string whenever an input is short or a step has no entry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    [JsonObject(MemberSerialization.Fields)]
    public class OSMServiceStandard
    {
        [JsonProperty("m")]
        private Dictionary<string, string> FromZipPrefixToFacilityZipMapping = new Dictionary<string, string>();

        /// <summary>
        /// Data:
        ///     FacilityZip1
        ///         ToZipPrefix1 days
        ///         ToZipPrefix2 days
        ///     FacilityZip2
        ///         ToZipPrefix1 days
        ///         ToZipPrefix2 days
        ///         ToZipPrefix3 days
        ///     FacilityZip3
        ///         ToZipPrefix4 days
        ///         ToZipPrefix5 days
        /// </summary>
        [JsonProperty("e")]
        private Dictionary<string, Dictionary<string, string>> EDT = new Dictionary<string, Dictionary<string, string>>();

        public void AddFromZipPrefixToFacilityZipMapping(string fromZipPrefix, string facilityZip)
        {
            if (!FromZipPrefixToFacilityZipMapping.ContainsKey(fromZipPrefix))
            {
                FromZipPrefixToFacilityZipMapping.Add(fromZipPrefix, facilityZip);
            }
        }

        /// <summary>
        /// The inner map for a facility is created on first use, so callers need not register
        /// facilities beforehand.
        /// </summary>
        public void AddEDT(string facilityZip, string toZipPrefix, string deliverDays)
        {
            if (!EDT.ContainsKey(facilityZip))
            {
                EDT.Add(facilityZip, new Dictionary<string, string>());
            }

            if (!EDT[facilityZip].ContainsKey(toZipPrefix))
            {
                EDT[facilityZip].Add(toZipPrefix, deliverDays);
            }
        }

        public string GetEDT(string fromZip, string toZip)
        {
            // Each zip needs at least five characters after trimming, but the prefix is cut from
            // the untrimmed string. For fromZip 80014 and toZip 80203, the lookup uses prefix 800
            // to find the facility, then that facility's entry for 802.
            if (!string.IsNullOrEmpty(fromZip) 
                && fromZip.Trim().Length >= 5
                && !string.IsNullOrEmpty(toZip)
                && toZip.Trim().Length >= 5)
            {
                string fromZipPrefix = fromZip.Substring(0, 3);
                if (FromZipPrefixToFacilityZipMapping.ContainsKey(fromZipPrefix))
                {
                    string fromFacilityZip = FromZipPrefixToFacilityZipMapping[fromZipPrefix];
                    string toZipPrefix = toZip.Substring(0, 3);
                    if (EDT.ContainsKey(fromFacilityZip) && EDT[fromFacilityZip].ContainsKey(toZipPrefix))
                    {
                        return EDT[fromFacilityZip][toZipPrefix];
                    }
                }
            }
            return "";
        }
    }
}
