/*
 * Looks up an international surcharge in a 4D JSON table. The keys are service, package, surcharge
 * type and weight, each as the decimal string of its int value.
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSIntlSurchargeRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSIntlSurchargeRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSIntlSurcharge, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            // For example, a service of 2, package 1, surcharge 5 and weight 80 are looked up as
            // "2", "1", "5", "80".
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
}
