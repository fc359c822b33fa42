/*
 * Looks up int rate values in a two-level JSON table keyed by a source-zip section and then by
 * destination zip. The constructor sorts the source keys once with BuildSort. FindRateValue reuses
 * that array through BinarySearchForCeiling, and ExtractFilteredZoneChartTable uses it to copy
 * only the sections the given zips need into a new, smaller table.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSDomesticZoneChartTable : RateValueTableNativeJSONLookup_2D<int>
    {
        /// <summary>
        /// Set once in the constructor after the base has run. It is shared by every lookup and
        /// every filter call on this instance.
        /// </summary>
        private readonly string[] cachedSourceZipCeilingSortedArray_;

        public UPSDomesticZoneChartTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticZoneChart, jSONString)
        {
            cachedSourceZipCeilingSortedArray_ = BuildSort(nativeJSONObject_);
        }

        public int FindRateValue(string sourceZip, string destinationZip, int rateValueIndexOneBased)
        {
            // The destination is validated in its raw form, before cleansing. Unlike the Canadian
            // chart, both zips are cleansed here, and the destination is used whole rather than
            // cut.
            ValidateDestUSZipForZoning(destinationZip);

            sourceZip = CleanseToNumericZip(sourceZip);
            destinationZip = CleanseToNumericZip(destinationZip);

            // The result is a key from the sorted array, not the input itself, so the first level
            // is reached even when the exact zip is not a key.
            string sourceZipSection = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, sourceZip);

            return FindRateValueInternal(sourceZipSection, destinationZip, rateValueIndexOneBased);
        }

        public UPSDomesticZoneChartTable ExtractFilteredZoneChartTable(int[] sourceZipCodes)
        {
            // Piece together a supporting JSON object for the filtered <UPSDomesticZoneChartTable> that consists of just the source zips which pertain to the given manifest records.
            Dictionary<string, Dictionary<string, int?[]>> nativeJSONObjectFull = (Dictionary<string, Dictionary<string, int?[]>>)nativeJSONObject_;
            Dictionary<string, Dictionary<string, int?[]>> nativeJSONObjectFiltered = new Dictionary<string, Dictionary<string, int?[]>>();

            foreach (int parcelSourceZip in sourceZipCodes)
            {
                string parcelSourceRootPath = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, parcelSourceZip.ToString());

                // Repeated zips, or zips in the same section, collapse into one entry. A section
                // that is absent throws KeyNotFoundException.
                nativeJSONObjectFiltered[parcelSourceRootPath] = nativeJSONObjectFull[parcelSourceRootPath];
            }

            string nativeJSONStringFiltered = JsonConvert.SerializeObject(nativeJSONObjectFiltered);
            // The round trip through a JSON string lets the new table run the normal constructor
            // and build its own sorted array.
            UPSDomesticZoneChartTable unsortedZoneTableFiltered = new UPSDomesticZoneChartTable(nativeJSONStringFiltered);
            return unsortedZoneTableFiltered;
        }
    }
}
