/*
 * Looks up int rate values in a two-level JSON table for Canadian destinations. The constructor
 * builds a sorted array of source-zip keys once, and both lookup and filtering reuse it. A lookup
 * maps the cleansed source zip to a section with BinarySearchForCeiling, then keys the destination
 * by the first three characters of its postal code. ExtractFilteredZoneChartTable copies the
 * sections that the given source zips fall into and builds a new table of the same type from them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;
using System.Collections.Generic;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSCanadaZoneChartTable_Standard : RateValueTableNativeJSONLookup_2D<int>
    {
        /// <summary>
        /// The base constructor runs before this class's constructor body, so BuildSort reads
        /// whatever nativeJSONObject_ the base left. The array is readonly and set only here.
        /// </summary>
        private readonly string[] cachedSourceZipCeilingSortedArray_;

        public UPSCanadaZoneChartTable_Standard(string jSONString)
            : base(RateTableIndicator.UPSCanadaZoneChart_Standard, jSONString)
        {
            cachedSourceZipCeilingSortedArray_ = BuildSort(nativeJSONObject_);
        }

        public int FindRateValue(string sourceZip, string destinationPostalCode, int rateValueIndexOneBased)
        {
            // Validation comes first because the Substring below needs at least three characters.
            ValidateDestCanadaZipForZoning(destinationPostalCode);

            sourceZip = CleanseToNumericZip(sourceZip);

            string sourceZipSection = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, sourceZip);

            // For example, "K1A 0B1" is keyed as "K1A". The destination is not passed through
            // CleanseToNumericZip.
            return FindRateValueInternal(sourceZipSection, destinationPostalCode.Substring(0, 3), rateValueIndexOneBased);
        }

        public UPSCanadaZoneChartTable_Standard ExtractFilteredZoneChartTable(int[] sourceZipCodes)
        {
            // Piece together a supporting JSON object for the filtered <UPSCanadaZoneChartTable_Standard> that consists of just the source zips which pertain to the given manifest records.
            Dictionary<string, Dictionary<string, int?[]>> nativeJSONObjectFull = (Dictionary<string, Dictionary<string, int?[]>>)nativeJSONObject_;
            Dictionary<string, Dictionary<string, int?[]>> nativeJSONObjectFiltered = new Dictionary<string, Dictionary<string, int?[]>>();

            foreach (int parcelSourceZip in sourceZipCodes)
            {
                // int.ToString gives no leading zeros, so a zip stored as 2134 is searched as
                // "2134".
                string parcelSourceRootPath = BinarySearchForCeiling(cachedSourceZipCeilingSortedArray_, parcelSourceZip.ToString());

                // Zips that repeat or share a section overwrite a single entry. A section missing
                // from the full table makes the indexer throw KeyNotFoundException, and an empty
                // input serializes to "{}".
                nativeJSONObjectFiltered[parcelSourceRootPath] = nativeJSONObjectFull[parcelSourceRootPath];
            }

            string nativeJSONStringFiltered = JsonConvert.SerializeObject(nativeJSONObjectFiltered);
            UPSCanadaZoneChartTable_Standard unsortedZoneTableFiltered = new UPSCanadaZoneChartTable_Standard(nativeJSONStringFiltered);
            return unsortedZoneTableFiltered;
        }
    }
}
