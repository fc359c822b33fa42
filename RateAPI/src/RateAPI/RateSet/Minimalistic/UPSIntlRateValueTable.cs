/*
 * Looks up an international base price in a 3D JSON table. The keys are service, package and
 * weight, with enums cast to their int value before being turned into strings.
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSIntlRateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSIntlRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSIntl, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            // The key order must match the JSON nesting; the index picks the value within the
            // leaf, counting from one.
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
}
