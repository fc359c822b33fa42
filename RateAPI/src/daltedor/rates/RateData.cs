/*
 * Holds the index of rate data parts and writes it out as compact JSON. Each class uses opt-in
 * serialization, so only members marked JsonProperty are written, under one-letter names, and each
 * part carries a "t" value that tells the part types apart. Paths, hashes and parsed tables are
 * marked JsonIgnore and stay in memory only. RateData.AppendSerializedDataToJsonInParts builds the
 * top-level object by hand in a StringBuilder. For rate sets, zone sets and the consolidator zone
 * and remote-area parts it calls each part's own writer, and it passes the other parts to
 * JsonDataSerializer. The part writers use AppendAsNestedJSONStringValue to put their payload text
 * in as quoted JSON strings rather than nested objects.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using RateAPI.Data;

namespace daltedor.rates
{
    /// <summary>
    /// This is a holiday file containing holidays.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PostalHolidayInfo
    {
        /// <summary>
        /// Path of the holidays file; in memory only and never part of the JSON.
        /// </summary>
        [JsonIgnore]
        private string pHolidaysPath_;

        /// <summary>
        /// The holiday content itself, written under "d". Together with "t" it is the only member
        /// of this class that reaches the output.
        /// </summary>
        [JsonProperty("d")]
        private string pHolidays_;
        /// <summary>
        /// Holidays file path
        /// </summary>
        public string PHolidaysPath
        {
            get { return pHolidaysPath_; }
            set { pHolidaysPath_ = value; }
        }

        /// <summary>
        /// Raw holiday content as stored in "d"; the PHolidayData and PHolidayDataDict members
        /// below hold parsed forms.
        /// </summary>
        public string PHolidays
        {
            get
            {
                return pHolidays_;
            }
            set
            {
                pHolidays_ = value;
            }
        }

        /// <summary>
        /// Hash of the holiday content; kept out of the JSON by JsonIgnore.
        /// </summary>
        [JsonIgnore]
        private string pHolidaysHash_;

        public string PHolidaysHash
        {
            get { return pHolidaysHash_; }
            set { pHolidaysHash_ = value; }
        }

        /// <summary>
        /// Parsed holiday data as nested TableRecord values keyed by int; not serialized.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.TableRecord<RateAPI.RateSet.Minimalistic.TableRecord<RateAPI.RateSet.Minimalistic.PostalHolidayRecord, int>, int> pHolidayData_;
        /// <summary>
        /// Holidays Data
        /// </summary>
        public RateAPI.RateSet.Minimalistic.TableRecord<RateAPI.RateSet.Minimalistic.TableRecord<RateAPI.RateSet.Minimalistic.PostalHolidayRecord, int>, int> PHolidayData
        {
            get { return pHolidayData_; }
            set { pHolidayData_ = value; }
        }

        /// <summary>
        /// Lookup table form of the holiday data; not serialized.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.PostalHolidayTable pholidaysDataDict_;
        public RateAPI.RateSet.Minimalistic.PostalHolidayTable PHolidayDataDict
        {
            get { return pholidaysDataDict_; }
            set { pholidaysDataDict_ = value; }
        }

        /// <summary>
        /// Part type 1 marks holiday info. The other values used here are 0 for RateData, 2 for
        /// RateSetInfo, 4 for ZoneInfo and 7 for ZipToConsolidatorInfo.
        /// </summary>
        [JsonProperty("t")]
        private int typeIndentifier_ = 1;
    }

    /// <summary>
    /// Represents the rate data.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RateData
    {
        /// <summary>
        /// Has no initializer, so it is 0 unless deserialization sets it.
        /// AppendSerializedDataToJsonInParts writes the literal 0 whatever this holds.
        /// </summary>
        [JsonProperty("t")]
        private int typeIndentifier_;
        /// <summary>
        /// "h" and "u" both hold PostalHolidayInfo: this one for postal holidays,
        /// carrierHolidayInfo_ for carrier holidays.
        /// </summary>
        [JsonProperty("h")]
        private PostalHolidayInfo postalHolidayInfo_;
        /// <summary>
        /// The three arrays "r", "z" and "c" are written element by element in the hand-built JSON,
        /// each element through its own writer.
        /// </summary>
        [JsonProperty("r")]
        private RateSetInfo[] rateSetInfo_;
        [JsonProperty("i")]
        private InsuranceSetInfo insuranceSetInfo_;
        [JsonProperty("s")]
        private InsuranceSetInfo consolidatorInsuranceSetInfo_;
        [JsonProperty("z")]
        private ZoneInfo[] zoneInfo_;
        [JsonProperty("e")]
        private EDTInfo[] edtInfo_;
        [JsonProperty("c")]
        private ConsolidatorRateSetInfo[] consolidatorRateSetInfo_;
        [JsonProperty("m")]
        private ZipToConsolidatorInfo zipToConsolidatorInfo_;
        [JsonProperty("y")]
        private ConsolidatorZoneInfo consolidatorZoneInfo_;
        [JsonProperty("a")]
        private ConsolidatorRemoteAreaInfo consolidatorRemoteAreaInfo_;
        [JsonProperty("u")]
        private PostalHolidayInfo carrierHolidayInfo_;
        /// <summary>
        /// A plain string, serialized as one JSON string value.
        /// </summary>
        [JsonProperty("g")]
        private string gpCountryGroupInfo_;

        public PostalHolidayInfo PostalHolidayInfo
        {
            get { return postalHolidayInfo_; }
            set { postalHolidayInfo_ = value; }
        }

        public RateSetInfo[] RateSetInfo
        {
            get { return rateSetInfo_; }
            set { rateSetInfo_ = value; }
        }
 
        public InsuranceSetInfo InsuranceSetInfo
        {
            get { return insuranceSetInfo_; }
            set { insuranceSetInfo_ = value; }
        }

        public InsuranceSetInfo ConsolidatorInsuranceSetInfo
        {
            get {  return consolidatorInsuranceSetInfo_; }
            set { consolidatorInsuranceSetInfo_ = value; }
        }


        public ZoneInfo[] ZoneInfo
        {
            get { return zoneInfo_; }
            set { zoneInfo_ = value; }
        }

        public EDTInfo[] EDTInfo
        {
            get { return edtInfo_; }
            set { edtInfo_ = value; }
        }

        public ConsolidatorRateSetInfo[] ConsolidatorRateSetInfo
        {
            get { return consolidatorRateSetInfo_; }
            set { consolidatorRateSetInfo_ = value; }
        }

        public ZipToConsolidatorInfo ZipToConsolidatorInfo
        {
            get { return zipToConsolidatorInfo_; }
            set { zipToConsolidatorInfo_ = value; }
        }

        public ConsolidatorZoneInfo ConsolidatorZoneInfo
        {
            get { return consolidatorZoneInfo_; }
            set { consolidatorZoneInfo_ = value; }
        }

        public ConsolidatorRemoteAreaInfo ConsolidatorRemoteAreaInfo
        {
            get { return consolidatorRemoteAreaInfo_; }
            set { consolidatorRemoteAreaInfo_ = value; }
        }

        public PostalHolidayInfo CarrierHolidayInfo
        {
            get { return carrierHolidayInfo_; }
            set { carrierHolidayInfo_ = value; }
        }

        public string GPCountryGroupInfo
        {
            get { return gpCountryGroupInfo_; }
            set { gpCountryGroupInfo_ = value; }
        }

        /// <summary>
        /// Appends the passed-in JSON string data value surrounded in quotes. The passed-in data must
        /// be a serialized value in string format.
        /// </summary>
        /// <param name="jsonStrValue"></param>
        /// <param name="sb"></param>
        internal static void AppendAsNestedJSONStringValue(string jsonStrValue, System.Text.StringBuilder sb)
        {
            // A null value becomes the bare JSON literal null, not the quoted text "null".
            if (null == jsonStrValue)
            {
                sb.Append("null");
                return;
            }

            // Only backslash and double quote are escaped, and every other character is copied as
            // is. Example: the input {"a":"b\c"} becomes "{\"a\":\"b\\c\"}", so a payload that is
            // itself JSON is kept as one string value.
            sb.Append('\"');
            foreach (char c in jsonStrValue)
            {
                // Each character is looked at once, so escaping a backslash can never
                // double-escape the backslash added for a quote.
                if ('\\' == c)
                {
                    sb.Append("\\\\");
                    continue;
                }
                if ('\"' == c)
                {
                    sb.Append("\\\"");
                    continue;
                }
                sb.Append(c);
            }
            sb.Append('\"');
            return;
        }

        /// <summary>
        /// Serializes this RateData instance into a JSON string. The serialization may or may not output each
        /// individual data item. If this class is in a state where all block data is loaded, then the output
        /// will represent all individual data items. If this class is in a state where all block data is NOT
        /// loaded, the output will represent a more compact version of this data where all rate data is presented
        /// as strings, instead of the rate sets. The remote file data will be output as the file hash versus actual
        /// data.
        /// </summary>
        public void AppendSerializedDataToJsonInParts(System.Text.StringBuilder sb)
        {
            // Json.NET serializes null to the text null. This value is worked out once and reused
            // for every null part and null array element below.
            string strNull = JsonDataSerializer.SerializeDataToJson(null);

            // Keys are written in the order t, h, r, i, s, z, e, c, m, y, a, u, g, with the same
            // names as the JsonProperty attributes on the fields. Output from this method and
            // output from Json.NET over this class therefore use the same keys.
            sb.Append("{");
            sb.Append("\"t\":0"); // RateData file type;
            sb.Append(",\"h\":");
            // Goes through JsonDataSerializer with type info on (TypeNameHandling.Auto). Its
            // ValueTypeJsonConverter only handles decimal and enum values, and the serialized
            // members of PostalHolidayInfo are a string and an int.
            sb.Append(JsonDataSerializer.SerializeDataToJson(postalHolidayInfo_));
            sb.Append(",\"r\":");
            // A null array is written as null, not as []. An empty array gives [].
            if (null != rateSetInfo_)
            {
                sb.Append("[");
                for (int ii = 0; ii < rateSetInfo_.Length; ii++)
                {
                    RateSetInfo rsInfo = rateSetInfo_[ii];
                    if (null == rsInfo)
                    {
                        sb.Append(strNull);
                    }
                    else
                    {
                        // Each rate set writes its own object, with its four rate payloads as
                        // quoted strings.
                        rsInfo.AppendSerializedDataToJsonInParts(sb);
                    }
                    // A comma goes only between elements. For a length of 3, commas follow index 0
                    // and index 1, and none follows the last element.
                    if (ii + 1 < rateSetInfo_.Length)
                    {
                        sb.Append(",");
                    }
                }
                sb.Append("]");
            }
            else
            {
                sb.Append(strNull);
            }
            sb.Append(",\"i\":");
            // The insurance parts, "i" here and "s" next, are serialized whole with type info
            // rather than through their own writers.
            sb.Append(JsonDataSerializer.SerializeDataToJson(insuranceSetInfo_));
            sb.Append(",\"s\":");
            sb.Append(JsonDataSerializer.SerializeDataToJson(consolidatorInsuranceSetInfo_));
            sb.Append(",\"z\":");
            if (null != zoneInfo_)
            {
                sb.Append("[");
                for (int ii = 0; ii < zoneInfo_.Length; ii++)
                {
                    ZoneInfo zInfo = zoneInfo_[ii];
                    if (null == zInfo)
                    {
                        sb.Append(strNull);
                    }
                    else
                    {
                        zInfo.AppendSerializedDataToJsonInParts(sb);
                    }
                    if (ii + 1 < zoneInfo_.Length)
                    {
                        sb.Append(",");
                    }
                }
                sb.Append("]");
            }
            else
            {
                sb.Append(strNull);
            }
            sb.Append(",\"e\":");
            // Unlike "r", "z" and "c", the EDT array is passed to the serializer as a whole, so a
            // null array or null element comes out as Json.NET writes it.
            sb.Append(JsonDataSerializer.SerializeDataToJson(edtInfo_));
            sb.Append(",\"c\":");
            if (null != consolidatorRateSetInfo_)
            {
                sb.Append("[");
                for (int ii = 0; ii < consolidatorRateSetInfo_.Length; ii++)
                {
                    ConsolidatorRateSetInfo crsInfo = consolidatorRateSetInfo_[ii];
                    if (null == crsInfo)
                    {
                        sb.Append(strNull);
                    }
                    else
                    {
                        crsInfo.AppendSerializedDataToJsonInParts(sb);
                    }
                    if (ii + 1 < consolidatorRateSetInfo_.Length)
                    {
                        sb.Append(",");
                    }
                }
                sb.Append("]");
            }
            else
            {
                sb.Append(strNull);
            }
            sb.Append(",\"m\":");
            // Only the "t" and "z" members of ZipToConsolidatorInfo reach the output; its path,
            // hash and parsed list are ignored.
            sb.Append(JsonDataSerializer.SerializeDataToJson(zipToConsolidatorInfo_));
            sb.Append(",\"y\":");
            // "y" and "a" use their own writers when set, and null otherwise.
            if (null == consolidatorZoneInfo_)
            {
                sb.Append(strNull);
            }
            else
            {
                consolidatorZoneInfo_.AppendSerializedDataToJsonInParts(sb);
            }
            sb.Append(",\"a\":");
            if (null == consolidatorRemoteAreaInfo_)
            {
                sb.Append(strNull);
            }
            else
            {
                consolidatorRemoteAreaInfo_.AppendSerializedDataToJsonInParts(sb);
            }
            sb.Append(",\"u\":");
            // Carrier holidays are serialized the same way as postal holidays under "h".
            sb.Append(JsonDataSerializer.SerializeDataToJson(carrierHolidayInfo_));
            sb.Append(",\"g\":");
            // Json.NET quotes and escapes the string, and a null value becomes null.
            sb.Append(JsonDataSerializer.SerializeDataToJson(gpCountryGroupInfo_));
            sb.Append("}");
        }
    }

    /// <summary>
    /// The file format for a rate set is included in this class.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RateSetInfo
    {
        /// <summary>
        /// Part type 2 marks a rate set. The hand-written writer below writes the same 2 as a
        /// literal.
        /// </summary>
        [JsonProperty("t")]
        private int typeIndentifier_ = 2;

        /// <summary>
        /// Written as a bare JSON number in the hand-built output.
        /// </summary>
        [JsonProperty("r")]
        private int rateSetId_;
        public int RateSetId
        {
            get { return rateSetId_; }
            set { rateSetId_ = value; }
        }

        [JsonIgnore]
        private string rateSetPath_;
        public string RateSetPath
        {
            get { return rateSetPath_; }
            set { rateSetPath_ = value; }
        }

        /// <summary>
        /// The four payload strings are the current and next domestic rates ("d", "n") and the
        /// current and next international rates ("i", "x").
        /// </summary>
        [JsonProperty("d")]
        private string domesticRate_;
        public string DomesticRate
        {
            get { return domesticRate_; }
            set { domesticRate_ = value; }
        }

        [JsonProperty("n")]
        private string domesticRateNext_;
        public string DomesticRateNext
        {
            get { return domesticRateNext_; }
            set { domesticRateNext_ = value; }
        }

        [JsonProperty("i")]
        private string internationalRate_;
        public string InternationalRate
        {
            get { return internationalRate_; }
            set { internationalRate_ = value; }
        }

        [JsonProperty("x")]
        private string internationalRateNext_;
        public string InternationalRateNext
        {
            get { return internationalRateNext_; }
            set { internationalRateNext_ = value; }
        }

        /// <summary>
        /// The hashes of the domestic and international rate content are kept out of the JSON.
        /// </summary>
        [JsonIgnore]
        private string domesticRateHash_;
        public string DomesticRateHash
        {
            get { return domesticRateHash_; }
            set { domesticRateHash_ = value; }
        }

        [JsonIgnore]
        private string internationalRateHash_;
        public string InternationalRateHash
        {
            get { return internationalRateHash_;  }
            set { internationalRateHash_ = value; }
        }

        /// <summary>
        /// Parsed current and next domestic and international records, as IValueRecordBase arrays.
        /// None of the four arrays is serialized.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] dRateData_;
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DRateData
        {
            get { return dRateData_; }
            set { dRateData_ = value; }
        }

        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] dRateDataNext_;
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] DRateDataNext
        {
            get { return dRateDataNext_; }
            set { dRateDataNext_ = value; }
        }

        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] iRateData_;
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IRateData
        {
            get { return iRateData_; }
            set { iRateData_ = value; }
        }

        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.IValueRecordBase[] iRateDataNext_;
        public RateAPI.RateSet.Minimalistic.IValueRecordBase[] IRateDataNext
        {
            get { return iRateDataNext_; }
            set { iRateDataNext_ = value; }
        }

        /// <summary>
        /// Serializes this RateSetInfo and appends it into a JSON string.
        /// </summary>
        public void AppendSerializedDataToJsonInParts(System.Text.StringBuilder sb)
        {
            // Writes "t", then the id, then each payload nested as a string. Example: id 5 with a
            // null domestic rate starts as {"t":2,"r":5,"d":null.
            sb.Append("{");
            sb.Append("\"t\":2"); // RateSetFile type;
            sb.Append(",\"r\":");
            sb.Append(rateSetId_);
            sb.Append(",\"d\":");
            RateData.AppendAsNestedJSONStringValue(domesticRate_, sb);
            sb.Append(",\"n\":");
            RateData.AppendAsNestedJSONStringValue(domesticRateNext_, sb);
            sb.Append(",\"i\":");
            RateData.AppendAsNestedJSONStringValue(internationalRate_, sb);
            sb.Append(",\"x\":");
            RateData.AppendAsNestedJSONStringValue(internationalRateNext_, sb);
            sb.Append("}");
        }
    }

    /// <summary>
    /// Zip-to-consolidator part with type 7. Only its raw content "z" is serialized next to "t".
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ZipToConsolidatorInfo
    {
        [JsonProperty("t")]
        private int typeIndentifier_ = 7;
        [JsonProperty("z")]
        private string zipConsolidator_;

        [JsonIgnore]
        private string zipConsolidatorPath_;
        public string ZipConsolidatorPath
        {
            get {  return zipConsolidatorPath_; }
            set { zipConsolidatorPath_ = value; }
        }

        public string ZipConsolidator
        {
            get { return zipConsolidator_; }
            set { zipConsolidator_ = value; }
        }

        [JsonIgnore]
        private string zipConsolidatorHash_;
        public string ZipConsolidatorHash
        {
            get { return zipConsolidatorHash_; }
            set { zipConsolidatorHash_ = value; }
        }

        /// <summary>
        /// Parsed content as a list of int-to-int TableRecord entries; not serialized.
        /// </summary>
        [JsonIgnore]
        private System.Collections.Generic.List<RateAPI.RateSet.Minimalistic.TableRecord<int, int>> zipConsolidatorData_;
        public System.Collections.Generic.List<RateAPI.RateSet.Minimalistic.TableRecord<int, int>> ZipConsolidatorData
        {
            get { return zipConsolidatorData_; }
            set { zipConsolidatorData_ = value; }
        }
    }

    /// <summary>
    /// Zone set part with type 4. It serializes a zip code "c" and four zone payload strings: local
    /// "l", exception "e", domestic "z" and international "i".
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ZoneInfo
    {
        [JsonProperty("t")]
        private int typeIndentifier_ = 4;
        [JsonProperty("c")]
        private int zipCode_;
        [JsonProperty("l")]
        private string localZone_;
        [JsonProperty("e")]
        private string zoneException_;
        [JsonProperty("z")]
        private string zone_;
        [JsonProperty("i")]
        private string internationalZone_;

        /// <summary>
        /// Hash of the zone content; in memory only.
        /// </summary>
        [JsonIgnore]
        private string zoneHash_;

        /// <summary>
        /// Parsed local zone content: a table keyed by int with MultipleValues on both value sides.
        /// Not serialized.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.RateValueTable<int,
            RateAPI.RateSet.Minimalistic.MultipleValues,
            RateAPI.RateSet.Minimalistic.MultipleValues> localZoneData_;

        /// <summary>
        /// Parsed zone exceptions: a two-dimensional table over two ValueRange axes with
        /// MultipleValues results. Not serialized.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.RateValueTableTwoDimensional<int,
            RateAPI.RateSet.Minimalistic.ValueRange,
            RateAPI.RateSet.Minimalistic.ValueRange,
            RateAPI.RateSet.Minimalistic.MultipleValues> zoneExceptionData_;

        /// <summary>
        /// Parsed domestic zone chart.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.ZoneChartTable zoneData_;

        /// <summary>
        /// Parsed international zone charts, one ZoneChartTable per array slot.
        /// </summary>
        [JsonIgnore]
        private RateAPI.RateSet.Minimalistic.ZoneChartTable[] intlZoneData_;

        [JsonIgnore]
        private string zoneSetPath_;

        public int ZipCode
        {
            get { return zipCode_; }
            set { zipCode_ = value; }
        }

        public string ZoneSetPath
        {
            get { return zoneSetPath_; }
            set { zoneSetPath_ = value; }
        }

        public string Zone
        {
            get { return zone_; }
            set { zone_ = value; }
        }

        public string InternationalZone
        {
            get { return internationalZone_; }
            set { internationalZone_ = value; }
        }

        public string LocalZone
        {
            get { return localZone_; }
            set { localZone_ = value; }
        }

        public string ZoneException
        {
            get { return zoneException_; }
            set { zoneException_ = value; }
        }

        public string ZoneHash
        {
            get { return zoneHash_; }
            set { zoneHash_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.ZoneChartTable ZoneData
        {
            get { return zoneData_; }
            set { zoneData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.ZoneChartTable[] IntlZoneData
        {
            get { return intlZoneData_; }
            set { intlZoneData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.RateValueTable<int,
            RateAPI.RateSet.Minimalistic.MultipleValues,
            RateAPI.RateSet.Minimalistic.MultipleValues> LocalZoneData
        {
            get { return localZoneData_; }
            set { localZoneData_ = value; }
        }

        public RateAPI.RateSet.Minimalistic.RateValueTableTwoDimensional<int,
            RateAPI.RateSet.Minimalistic.ValueRange,
            RateAPI.RateSet.Minimalistic.ValueRange,
            RateAPI.RateSet.Minimalistic.MultipleValues> ZoneExceptionData
        {
            get { return zoneExceptionData_; }
            set { zoneExceptionData_ = value; }
        }

        /// <summary>
        /// Mirrors the JsonProperty fields in order. The zip code is written as a bare number
        /// ("c":0 when unset), and each zone payload is written as a quoted string or as null.
        /// </summary>
        public void AppendSerializedDataToJsonInParts(System.Text.StringBuilder sb)
        {
            sb.Append("{");
            sb.Append("\"t\":4"); // ZoneSetFile type;
            sb.Append(",\"c\":");
            sb.Append(zipCode_);
            sb.Append(",\"l\":");
            RateData.AppendAsNestedJSONStringValue(localZone_, sb);
            sb.Append(",\"e\":");
            RateData.AppendAsNestedJSONStringValue(zoneException_, sb);
            sb.Append(",\"z\":");
            RateData.AppendAsNestedJSONStringValue(zone_, sb);
            sb.Append(",\"i\":");
            RateData.AppendAsNestedJSONStringValue(internationalZone_, sb);
            sb.Append("}");
        }

    }
}
