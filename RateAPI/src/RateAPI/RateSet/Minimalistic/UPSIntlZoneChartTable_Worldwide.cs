/*
 * Maps a source zip and a destination country id to an int value in a two-level JSON table. The
 * constructor sorts the source-zip keys once with BuildSort. FindRateValue uses that array to turn
 * a cleansed zip into a section key with BinarySearchForCeiling, then keys by the country id.
 * ExtractFilteredZoneChartTable copies only the sections the given zips fall into and builds a new
 * table of the same type from them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSIntlZoneChartTable_Worldwide : RateValueTableNativeJSONLookup_2D<int>
    {
        /// <summary>
        /// Filled in the constructor body after the base has run, and shared by lookup and
        /// filtering.
        /// </summary>
        private readonly string[] cachedSourceZipCeilingSortedArray_;

        public UPSIntlZoneChartTable_Worldwide(string jSONString)
            : base(RateTableIndicator.UPSIntlZoneChart_Worldwide, jSONString)
        {
            cachedSourceZipCeilingSortedArray_ = BuildSort(nativeJSONObject_);
        }

        public int FindRateValue(string sourceZip, int destCountryListEnumID, int rateValueIndexOneBased)
        {
            sourceZip = CleanseToNumericZip(sourceZip);

            string sourceZipSection = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, sourceZip);

            // Unlike the other zone charts, this calls FindRateValueInternal_ExactLeaf. The
            // country id is passed as its decimal string, so 38 becomes "38".
            return FindRateValueInternal_ExactLeaf(sourceZipSection, destCountryListEnumID.ToString(), rateValueIndexOneBased);
        }

        public UPSIntlZoneChartTable_Worldwide ExtractFilteredZoneChartTable(int[] sourceZipCodes)
        {
            // Piece together a supporting JSON object for the filtered <UPSIntlZoneChartTable_Worldwide> that consists of just the source zips which pertain to the given manifest records.
            Dictionary<string, Dictionary<string, int?[]>> nativeJSONObjectFull = (Dictionary<string, Dictionary<string, int?[]>>)nativeJSONObject_;
            Dictionary<string, Dictionary<string, int?[]>> nativeJSONObjectFiltered = new Dictionary<string, Dictionary<string, int?[]>>();

            foreach (int parcelSourceZip in sourceZipCodes)
            {
                string parcelSourceRootPath = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, parcelSourceZip.ToString());

                // Repeated zips, or zips in one section, overwrite the same entry. A section
                // absent from the full table throws KeyNotFoundException.
                nativeJSONObjectFiltered[parcelSourceRootPath] = nativeJSONObjectFull[parcelSourceRootPath];
            }

            string nativeJSONStringFiltered = JsonConvert.SerializeObject(nativeJSONObjectFiltered);
            // The new instance goes through the same constructor, so it builds its own sorted
            // array from the filtered JSON.
            UPSIntlZoneChartTable_Worldwide unsortedZoneTableFiltered = new UPSIntlZoneChartTable_Worldwide(nativeJSONStringFiltered);
            return unsortedZoneTableFiltered;
        }
    }
}
