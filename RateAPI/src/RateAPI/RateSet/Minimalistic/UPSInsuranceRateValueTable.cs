/*
 * Looks up a decimal insurance charge in a one-key JSON table. The key is the insured amount
 * converted to whole cents.
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSInsuranceRateValueTable : RateValueTableNativeJSONLookup_1D<decimal>
    {
        public UPSInsuranceRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSInsurance, jSONString)
        {
        }

        public decimal FindRateValue(decimal insuredValue, int rateValueIndexOneBased)
        {
            // The cast truncates toward zero, so 12.345 becomes 1234. Amounts beyond the int
            // range, about 21.4 million, throw OverflowException.
            int insuranceValueCents = (int)(insuredValue * 100);
            return FindRateValueInternal(insuranceValueCents.ToString(), rateValueIndexOneBased);
        }
    }
}
