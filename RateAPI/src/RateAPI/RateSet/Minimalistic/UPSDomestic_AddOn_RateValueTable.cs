/*
 * Holds the add-on price tables. Each class is bound to one RateTableIndicator and turns typed
 * arguments into string keys for a base lookup. Enums are cast to their int value and then to a
 * decimal string; for example, an enum member with value 4 becomes "4". Weight in tenths of an
 * ounce is passed as its own string, so 25 becomes "25". The first three classes go through the 4D
 * base with the service as the leading key. The remaining six use the 3D base and have no service
 * key.
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Key order is service, package, add-on, weight, followed by the one-based index of the value
    /// to return.
    /// </summary>
    public class UPSDomesticAddOnRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSDomesticAddOnRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            // The order of the four keys must match the nesting of the JSON. Swapping the package
            // and add-on arguments would look up a different branch or miss entirely.
            return FindRateValueInternal(
                ((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same four keys and order as UPSDomesticAddOnRateValueTable, but it reads the
    /// UPSDomesticAddOn_Air_AK table.
    /// </summary>
    public class UPSDomesticAddOn_Air_AK_RateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSDomesticAddOn_Air_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_Air_AK, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(
                ((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same four-key lookup as the Air_AK class, bound to the UPSDomesticAddOn_Air_HI table.
    /// </summary>
    public class UPSDomesticAddOn_Air_HI_RateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSDomesticAddOn_Air_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_Air_HI, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(
                ((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// A 3D table, so the service is not part of the key. Lookup goes by package, add-on and weight
    /// only.
    /// </summary>
    public class UPSDomesticAddOn_EAM_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticAddOn_EAM_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_EAM_AK, jSONString)
        {
        }

        /// <summary>
        /// The one-based index is forwarded unchanged. Converting it to or from zero-based is left
        /// to the base lookup.
        /// </summary>
        public decimal FindRateValue(PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same three keys as the EAM_AK class, read from the UPSDomesticAddOn_EAM_HI table.
    /// </summary>
    public class UPSDomesticAddOn_EAM_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticAddOn_EAM_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_EAM_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Three keys: package, add-on and weight, from the UPSDomesticAddOn_Gnd_AK table.
    /// </summary>
    public class UPSDomesticAddOn_Gnd_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticAddOn_Gnd_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_Gnd_AK, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Three keys: package, add-on and weight, from the UPSDomesticAddOn_Gnd_HI table.
    /// </summary>
    public class UPSDomesticAddOn_Gnd_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticAddOn_Gnd_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_Gnd_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Three keys: package, add-on and weight, from the UPSDomesticAddOn_IntraGnd_AK table.
    /// </summary>
    public class UPSDomesticAddOn_IntraGnd_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticAddOn_IntraGnd_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_IntraGnd_AK, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Three keys: package, add-on and weight, from the UPSDomesticAddOn_IntraGnd_HI table.
    /// </summary>
    public class UPSDomesticAddOn_IntraGnd_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticAddOn_IntraGnd_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticAddOn_IntraGnd_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, AddOnType addOnTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)addOnTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
}
