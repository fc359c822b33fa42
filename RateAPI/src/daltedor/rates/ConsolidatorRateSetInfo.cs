/*
 * Holds one rate set's identifier, four rate strings and their in-memory companions, and turns
 * them into JSON in two ways. Under opt-in serialization, Newtonsoft writes only the fields that
 * carry a property name. So the identifier, the four strings and the "t" value travel in JSON,
 * while the hash strings, the record arrays and the path stay in memory.
 * AppendSerializedDataToJsonInParts writes the same keys by hand into a caller's StringBuilder.
 * The two outputs stay alike only while their keys and "t" value are kept the same.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;

namespace daltedor.rates
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ConsolidatorRateSetInfo
    {
        /// <summary>
        /// Single-letter keys keep the JSON short, and each rate string sits under one key with its
        /// "Next" counterpart under another: "i" and "x" for international, "d" and "w" for
        /// domestic.
        /// </summary>
        [JsonProperty("r")]
        private int rateSetId_;

        [JsonProperty("i")]
        private string internationalRate_;
        [JsonProperty("x")]
        private string internationalRateNext_;

        [JsonProperty("d")]
        private string domesticRate_;
        [JsonProperty("w")]
        private string domesticRateNext_;

        /// <summary>
        /// The serializer ignores the fields from here down to the path, so a deserialized instance
        /// has them null until something sets them through the properties.
        /// </summary>
        [JsonIgnore]
        private String internationalRateHash_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] iRateData_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] iRateDataNext_;

        [JsonIgnore]
        private String domesticRateHash_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] dRateData_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] dRateDataNext_;

        [JsonIgnore]
        private string rateSetPath_;

        /// <summary>
        /// Starts at 6 and is serialized as "t". The hand-written output below writes a literal 6
        /// rather than reading this field, so the two agree only while both stay at 6.
        /// </summary>
        [JsonProperty("t")]
        private int typeIndentifier_ = 6;


        public int RateSetId
        {
            get { return this.rateSetId_; }
            set { this.rateSetId_ = value; }
        }
        
        public String RateSetPath
        {
            get { return this.rateSetPath_; }
            set { this.rateSetPath_ = value; }
        }

        public String InternationalRate
        {
            get { return this.internationalRate_; }
            set { this.internationalRate_ = value; }
        }
        public String InternationalRateNext
        {
            get { return this.internationalRateNext_; }
            set { this.internationalRateNext_ = value; }
        }

        public String InternationalRateHash
        {
            get { return this.internationalRateHash_; }
            set { this.internationalRateHash_ = value; }
        }
        public String DomesticRate
        {
            get { return this.domesticRate_; }
            set { this.domesticRate_ = value; }
        }
        public String DomesticRateNext
        {
            get { return this.domesticRateNext_; }
            set { this.domesticRateNext_ = value; }
        }

        public String DomesticRateHash
        {
            get { return this.domesticRateHash_; }
            set { this.domesticRateHash_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IRateData
        {
            get { return iRateData_; }
            set { iRateData_ = value; }
        }
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IRateDataNext
        {
            get { return iRateDataNext_; }
            set { iRateDataNext_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DRateData
        {
            get { return dRateData_; }
            set { dRateData_ = value; }
        }
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DRateDataNext
        {
            get { return dRateDataNext_; }
            set { dRateDataNext_ = value; }
        }

        /// <summary>
        /// Appends one JSON object to sb with keys in the order t, r, i, x, d, w, and writes
        /// nothing before the opening brace or after the closing one. Each string field goes
        /// through RateData.AppendAsNestedJSONStringValue right after its key, while the integer
        /// identifier is appended directly.
        /// </summary>
        public void AppendSerializedDataToJsonInParts(StringBuilder sb)
        {
            sb.Append("{");
            sb.Append("\"t\":6");
            sb.Append(",\"r\":");
            sb.Append(this.rateSetId_);
            sb.Append(",\"i\":");
            RateData.AppendAsNestedJSONStringValue(this.internationalRate_, sb);
            sb.Append(",\"x\":");
            RateData.AppendAsNestedJSONStringValue(this.internationalRateNext_, sb);
            sb.Append(",\"d\":");
            RateData.AppendAsNestedJSONStringValue(this.domesticRate_, sb);
            sb.Append(",\"w\":");
            RateData.AppendAsNestedJSONStringValue(this.domesticRateNext_, sb);
            sb.Append("}");
        }
    }
}
