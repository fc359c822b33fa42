/*
 * Holds a zone set's domestic and international zone strings for JSON, alongside a path, a hash
 * and two record arrays that are never serialized. Only the fields with a property name reach
 * Newtonsoft output: "d", "i" and "t", which starts at 8. AppendSerializedDataToJsonInParts emits
 * the same three keys by hand in a fixed order. Either route therefore gives an object with those
 * three members while the field and the literal agree.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;

namespace daltedor.rates
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ConsolidatorZoneInfo
    {
        [JsonProperty("d")]
        private string domesticZone_;
        [JsonProperty("i")]
        private string internationalZone_;

        /// <summary>
        /// The serializer ignores these fields, so after deserialization the hash, both arrays and
        /// the zone set path stay null until assigned.
        /// </summary>
        [JsonIgnore]
        private String zoneHash_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] domesticData_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] internationalData_;

        [JsonIgnore]
        private String zoneSetPath_;
        [JsonProperty("t")]
        private int typeIndentifier_ = 8;
        
        public String ZoneSetPath
        {
            get { return this.zoneSetPath_; }
            set { this.zoneSetPath_ = value; }
        }

        public String DomesticZone
        {
            get { return this.domesticZone_; }
            set { this.domesticZone_ = value; }
        }
        public String InternationalZone
        {
            get { return this.internationalZone_; }
            set { this.internationalZone_ = value; }
        }

        public String ZoneHash
        {
            get { return this.zoneHash_; }
            set { this.zoneHash_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DZoneData
        {
            get { return domesticData_; }
            set { domesticData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IZoneData
        {
            get { return internationalData_; }
            set { internationalData_ = value; }
        }

        /// <summary>
        /// The literal 8 written here is not read from typeIndentifier_, so the two agree only
        /// while both are left at 8; the strings go out in the order d, then i.
        /// </summary>
        public void AppendSerializedDataToJsonInParts(StringBuilder sb)
        {
            sb.Append("{");
            sb.Append("\"t\":8");
            sb.Append(",\"d\":");
            RateData.AppendAsNestedJSONStringValue(this.domesticZone_, sb);
            sb.Append(",\"i\":");
            RateData.AppendAsNestedJSONStringValue(this.internationalZone_, sb);
            sb.Append("}");
        }
    }
}
