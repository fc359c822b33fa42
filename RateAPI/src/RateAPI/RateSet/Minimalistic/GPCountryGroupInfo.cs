/*
 * Keeps a process-wide static registry from country ID to a country-group record holding a group
 * ID, a multi-zone flag and a disabled flag. It also keeps a second index of the multi-zone
 * groups, keyed by group ID. Init adopts a whole country map and Add inserts one country; both
 * feed the multi-zone index, which is only ever added to. GetGroupId and IsDisabled read the
 * country map, while IsMultiZone reads only the index.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Field serialization writes the private backing fields under the short keys g, z and d.
    /// </summary>
    [JsonObject(MemberSerialization.Fields)]
    public class GPCountryGroup
    {
        public GPCountryGroup(int groupId, bool isMultiZone, bool isDisabled)
        {
            GroupID_ = groupId;
            IsMultiZone_ = isMultiZone;
            IsDisabled_ = isDisabled;
        }
        [JsonProperty("g")]
        private int GroupID_;
        public int GroupID
        {
            set
            {
                GroupID_ = value;
            }
            get
            {
                return GroupID_;
            }
        }

        [JsonProperty("z")]
        private bool IsMultiZone_;
        public bool IsMultiZone
        {
            set
            {
                IsMultiZone_ = value;
            }
            get
            {
                return IsMultiZone_;
            }
        }

        [JsonProperty("d")]
        private bool IsDisabled_;
        public bool IsDisabled
        {
            set
            {
                IsDisabled_ = value;
            }
            get
            {
                return IsDisabled_;
            }
        }
    }

    [JsonObject(MemberSerialization.Fields)]
    public class GPCountryGroupInfo
    {
        [JsonProperty("m")]
        private static Dictionary<int, GPCountryGroup> CountryGroupByCountryID;

        private static Dictionary<int, GPCountryGroup> ZoneBasedGroupsByGroupID;

        static GPCountryGroupInfo()
        {
            CountryGroupByCountryID = new Dictionary<int, GPCountryGroup>();
            ZoneBasedGroupsByGroupID = new Dictionary<int, GPCountryGroup>();
        }

        /// <summary>
        /// Stores the caller's dictionary itself rather than a copy, so later changes to it show
        /// through. For each group ID, the first multi-zone record seen enters the index: countries
        /// 10 and 11 both in multi-zone group 5 give one index entry.
        /// </summary>
        public static void Init(Dictionary<int,GPCountryGroup> data)
        {
            CountryGroupByCountryID = data;
            foreach (KeyValuePair<int, GPCountryGroup> kvp in data)
            {
                if (kvp.Value.IsMultiZone && !ZoneBasedGroupsByGroupID.ContainsKey(kvp.Value.GroupID))
                {
                    ZoneBasedGroupsByGroupID.Add(kvp.Value.GroupID, kvp.Value);
                }
            }
        }

        /// <summary>
        /// A country already present keeps its first group, yet the multi-zone index is still
        /// checked against the new group.
        /// </summary>
        public static void Add(int countryId, GPCountryGroup group)
        {
            if (!CountryGroupByCountryID.ContainsKey(countryId))
            {
                CountryGroupByCountryID.Add(countryId, group);
            }
            if (group.IsMultiZone && !ZoneBasedGroupsByGroupID.ContainsKey(group.GroupID))
            {
                ZoneBasedGroupsByGroupID.Add(group.GroupID, group);
            }
        }

        public static int GetGroupId(int countryId, out bool isMultiZone)
        {
            // An unknown country gives group 0 with isMultiZone false.
            if (null == CountryGroupByCountryID || !CountryGroupByCountryID.ContainsKey(countryId))
            {
                isMultiZone = false;
                return 0;
            }
            isMultiZone = CountryGroupByCountryID[countryId].IsMultiZone;
            return CountryGroupByCountryID[countryId].GroupID;
        }

        public static bool IsMultiZone(int groupId)
        {
            return ZoneBasedGroupsByGroupID.ContainsKey(groupId);
        }

        public static bool IsDisabled(int countryId)
        {
            if (null == CountryGroupByCountryID || !CountryGroupByCountryID.ContainsKey(countryId))
            {
                return true; // Unknown ID, disabled
            }
            return CountryGroupByCountryID[countryId].IsDisabled;
        }
    }
}
