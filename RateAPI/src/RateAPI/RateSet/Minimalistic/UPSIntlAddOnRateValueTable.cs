/*
 * Looks up an international add-on charge in a 4D JSON table. The keys are service, package,
 * add-on and weight, each as the decimal string of its int value.
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    public class UPSIntlAddOnRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSIntlAddOnRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSIntlAddOn, jSONString)
        {
        }

        /// <summary>
        /// The weight is in tenths of an ounce, so 25 is looked up as "25". The one-based index is
        /// passed through unchanged.
        /// </summary>
        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(
                ((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
}
