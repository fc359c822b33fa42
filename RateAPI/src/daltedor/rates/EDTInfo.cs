/*
 * Carries one zip code and five named strings for JSON. Like InsuranceSetInfo, it has no
 * hand-written writer, so Newtonsoft alone decides its output. Opt-in serialization includes every
 * field except edtHash_, under the keys "c", "e", "f", "i", "l", "o" and "t", with "t" starting at
 * 5.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;

namespace daltedor.rates
{
    [JsonObject(MemberSerialization.OptIn)]
    public class EDTInfo
    {
        /// <summary>
        /// Stored as an int, so a zip code with leading zeros loses them; for example, 01234 is
        /// held and serialized as 1234.
        /// </summary>
        [JsonProperty("c")]
        private int zipCode_;
        [JsonProperty("e")]
        private string edtV3_;
        [JsonProperty("f")]
        private string edtExp5To5_;
        [JsonProperty("i")]
        private string edtExp5To3_;
        [JsonProperty("l")]
        private string edtExp3To5_;
        [JsonProperty("o")]
        private string osmEdt_;
        /// <summary>
        /// The hash is excluded from JSON and is null after deserialization.
        /// </summary>
        [JsonIgnore]
        private String edtHash_;
        [JsonProperty("t")]
        private int typeIndentifier_ = 5;
        
        public int ZipCode
        {
            get { return this.zipCode_; }
            set { this.zipCode_ = value; }
        }

        public String EDTV3
        {
            get { return this.edtV3_; }
            set { this.edtV3_ = value; }
        }

        public String OsmEDT
        {
            get { return this.osmEdt_; }
            set { this.osmEdt_ = value; }
        }

        public String EDTExp5To5
        {
            get { return this.edtExp5To5_; }
            set { this.edtExp5To5_ = value; }
        }

        public String EDTExp5To3
        {
            get { return this.edtExp5To3_; }
            set { this.edtExp5To3_ = value; }
        }

        public String EDTExp3To5
        {
            get { return this.edtExp3To5_; }
            set { this.edtExp3To5_ = value; }
        }

        public String EDTHash
        {
            get { return this.edtHash_; }
            set { this.edtHash_ = value; }
        }
    }
}
