/*
 * Carries domestic and international remote-area strings for JSON, alongside a hash and two record
 * arrays that are kept only in memory. Newtonsoft writes the "d", "i" and "t" fields.
 * AppendSerializedDataToJsonInParts writes the same three keys by hand, with "t" fixed at 9 to
 * match this field's starting value.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;

namespace daltedor.rates
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ConsolidatorRemoteAreaInfo
    {
        [JsonProperty("d")]
        private string domesticInfo_;
        [JsonProperty("i")]
        private string internationalInfo_;

        /// <summary>
        /// The serializer ignores these three fields, so they come back null after deserialization
        /// and must be set through their properties.
        /// </summary>
        [JsonIgnore]
        private String infoHash_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] domesticData_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] internationalData_;

        [JsonProperty("t")]
        private int typeIndentifier_ = 9;
        
        public String DomesticInfo
        {
            get { return this.domesticInfo_; }
            set { this.domesticInfo_ = value; }
        }
        public String InternationalInfo
        {
            get { return this.internationalInfo_; }
            set { this.internationalInfo_ = value; }
        }

        public String InfoHash
        {
            get { return this.infoHash_; }
            set { this.infoHash_ = value; }
        }

        /// <summary>
        /// DInfoData and IInfoData hand back the same array instance they were given, so element
        /// changes made by any holder of it are seen by all.
        /// </summary>
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DInfoData
        {
            get { return domesticData_; }
            set { domesticData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IInfoData
        {
            get { return internationalData_; }
            set { internationalData_ = value; }
        }

        /// <summary>
        /// Writes "t" first, then "d" and "i", passing each string to
        /// RateData.AppendAsNestedJSONStringValue after its key. The 9 is a literal and is not read
        /// from typeIndentifier_.
        /// </summary>
        public void AppendSerializedDataToJsonInParts(StringBuilder sb)
        {
            sb.Append("{");
            sb.Append("\"t\":9");
            sb.Append(",\"d\":");
            RateData.AppendAsNestedJSONStringValue(this.domesticInfo_, sb);
            sb.Append(",\"i\":");
            RateData.AppendAsNestedJSONStringValue(this.internationalInfo_, sb);
            sb.Append("}");
        }
    }
}
