/*
 * Describes one insurance rate set: an identifier, domestic and international rate strings each
 * with a "Next" counterpart, matching hash strings, four record arrays and a path. With opt-in
 * serialization, Newtonsoft writes only the identifier, the four strings and "t", which starts at
 * 3. The hashes, arrays and path are left out and come back null after deserialization. There is
 * no hand-written writer, so the attributes alone fix the JSON shape.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;

namespace daltedor.rates
{
    [JsonObject(MemberSerialization.OptIn)]
    public class InsuranceSetInfo
    {
        [JsonProperty("r")]
        private int insuranceRateSetId_;

        /// <summary>
        /// The keys here are "d" and "n" for the domestic pair and "i" and "x" for the
        /// international pair. ConsolidatorRateSetInfo uses "w" instead of "n" for its domestic
        /// next value, so the same letters do not map to the same meaning across classes.
        /// </summary>
        [JsonProperty("d")]
        private string domesticInsuranceRate_;
        [JsonProperty("n")]
        private string domesticInsuranceRateNext_;

        [JsonProperty("i")]
        private string internationalInsuranceRate_;
        [JsonProperty("x")]
        private string internationalInsuranceRateNext_;

        /// <summary>
        /// Two separate hashes are kept, one per direction, and each is reached through the
        /// property of the matching direction below.
        /// </summary>
        [JsonIgnore]
        private String domesticInsuranceRatHash_;
        [JsonIgnore]
        private String internationalInsuranceRateHash_;
        /// <summary>
        /// Each of the four rate strings has its own record array slot, and each setter stores the
        /// array reference exactly as given.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] dInsuranceRateData_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] dInsuranceRateDataNext_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] iInsuranceRateData_;
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] iInsuranceRateDataNext_;
        [JsonIgnore]
        private string insuranceSetPath_;
        [JsonProperty("t")]
        private int typeIndentifier_ = 3;
        
        public int InsuranceRateSetId
        {
            get { return this.insuranceRateSetId_; }
            set { this.insuranceRateSetId_ = value; }
        }
        
        public String InsuranceSetPath
        {
            get { return this.insuranceSetPath_; }
            set { this.insuranceSetPath_ = value; }
        }

        public String DomesticInsuranceRate
        {
            get { return this.domesticInsuranceRate_; }
            set { this.domesticInsuranceRate_ = value; }
        }
        public String DomesticInsuranceRateNext
        {
            get { return this.domesticInsuranceRateNext_; }
            set { this.domesticInsuranceRateNext_ = value; }
        }

        public String InternationalInsuranceRate
        {
            get { return this.internationalInsuranceRate_; }
            set { this.internationalInsuranceRate_ = value; }
        }
        public String InternationalInsuranceRateNext
        {
            get { return this.internationalInsuranceRateNext_; }
            set { this.internationalInsuranceRateNext_ = value; }
        }

        public String DomesticInsuranceRateHash
        {
            get { return this.domesticInsuranceRatHash_; }
            set { this.domesticInsuranceRatHash_ = value; }
        }

        public String InternationalInsuranceRateHash
        {
            get { return this.internationalInsuranceRateHash_; }
            set { this.internationalInsuranceRateHash_ = value; }
        }

        /// <summary>
        /// These getters return the stored array itself, so a caller that modifies its elements
        /// changes what every later reader of the property sees.
        /// </summary>
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DInsuranceRateData
        {
            get { return this.dInsuranceRateData_; }
            set { this.dInsuranceRateData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DInsuranceRateDataNext
        {
            get { return this.dInsuranceRateDataNext_; }
            set { this.dInsuranceRateDataNext_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IInsuranceRateData
        {
            get { return this.iInsuranceRateData_; }
            set { this.iInsuranceRateData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IInsuranceRateDataNext
        {
            get { return this.iInsuranceRateDataNext_; }
            set { this.iInsuranceRateDataNext_ = value; }
        }
    }
}
