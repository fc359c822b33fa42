/*
 * Looks up an int rate value for a Canadian destination keyed only by the first three characters
 * of its postal code. The Canadian validation runs before that cut, and there is no source-zip
 * level.
 */
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSCanadaZoneChartTable_Worldwide : RateValueTableNativeJSONLookup_1D<int>
    {
        public UPSCanadaZoneChartTable_Worldwide(string jSONString)
            : base(RateTableIndicator.UPSCanadaZoneChart_Worldwide, jSONString)
        {
        }

        public int FindRateValue(string destinationPostalCode, int rateValueIndexOneBased)
        {
            ValidateDestCanadaZipForZoning(destinationPostalCode);

            return FindRateValueInternal(destinationPostalCode.Substring(0, 3), rateValueIndexOneBased);
        }
    }
}
