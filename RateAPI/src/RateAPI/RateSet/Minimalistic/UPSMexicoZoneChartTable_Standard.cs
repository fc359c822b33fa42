/*
 * Maps a source zip to an int value in a one-level JSON table. FindRateValue passes the zip
 * straight to the base lookup, without cleansing or section search. ExtractFilteredZoneChartTable
 * instead finds each zip's section through the base's cached sorted key array and builds a new
 * table from those sections only.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSMexicoZoneChartTable_Standard : RateValueTableNativeJSONLookup_1D<int>
    {
        public UPSMexicoZoneChartTable_Standard(string jSONString)
            : base(RateTableIndicator.UPSMexicoZoneChart_Standard, jSONString)
        {
        }

        public int FindRateValue(string sourceZip, int rateValueIndexOneBased)
        {
            // The zip is used as given, so its format must match the stored keys.
            return FindRateValueInternal(sourceZip, rateValueIndexOneBased);
        }

        public UPSMexicoZoneChartTable_Standard ExtractFilteredZoneChartTable(int[] sourceZipCodes)
        {
            // Piece together a supporting JSON object for the filtered <UPSMexicoZoneChartTable_Standard> that consists of just the source zips which pertain to the given manifest records.
            Dictionary<string, int?[]> nativeJSONObjectFull = (Dictionary<string, int?[]>)nativeJSONObject_;
            Dictionary<string, int?[]> nativeJSONObjectFiltered = new Dictionary<string, int?[]>();

            foreach (int parcelSourceZip in sourceZipCodes)
            {
                // Uses the base's GetCachedSortRootAsStringArray, since this class keeps no sorted
                // array of its own.
                string parcelSourceRootPath = BinarySearchForCeiling(GetCachedSortRootAsStringArray(), parcelSourceZip.ToString());

                // A section is copied once however many zips map to it. An empty input builds a
                // table from "{}", and a missing section throws KeyNotFoundException.
                nativeJSONObjectFiltered[parcelSourceRootPath] = nativeJSONObjectFull[parcelSourceRootPath];
            }

            string nativeJSONStringFiltered = JsonConvert.SerializeObject(nativeJSONObjectFiltered);
            UPSMexicoZoneChartTable_Standard unsortedZoneTableFiltered = new UPSMexicoZoneChartTable_Standard(nativeJSONStringFiltered);
            return unsortedZoneTableFiltered;
        }
    }
}
