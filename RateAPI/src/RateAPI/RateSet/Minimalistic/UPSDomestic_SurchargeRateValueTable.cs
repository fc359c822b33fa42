/*
 * Holds the surcharge price tables. Each class is bound to one RateTableIndicator and forwards its
 * arguments as string keys to a generic JSON lookup, returning a decimal. The first three classes
 * use the 4D base with keys service, package, surcharge and weight. The six remaining classes use
 * the 3D base, which has no service key. Enums are cast to int before ToString, so the keys are
 * numbers, not member names.
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Key order is service, package, surcharge, weight. The one-based index then picks the value
    /// within the leaf.
    /// </summary>
    public class UPSDomesticSurchargeRateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSDomesticSurchargeRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            // The order must follow the nesting of the JSON. For example, a service of 1, package
            // 3, surcharge 7 and weight 40 are looked up as "1", "3", "7", "40".
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same four keys as UPSDomesticSurchargeRateValueTable, read from the
    /// UPSDomesticSurcharge_Air_AK table.
    /// </summary>
    public class UPSDomesticSurcharge_Air_AK_RateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSDomesticSurcharge_Air_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_Air_AK, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same four keys, read from the UPSDomesticSurcharge_Air_HI table.
    /// </summary>
    public class UPSDomesticSurcharge_Air_HI_RateValueTable : RateValueTableNativeJSONLookup_4D<decimal>
    {
        public UPSDomesticSurcharge_Air_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_Air_HI, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// A 3D table: keys are package, surcharge and weight, with no service level.
    /// </summary>
    public class UPSDomesticSurcharge_EAM_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticSurcharge_EAM_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_EAM_AK, jSONString)
        {
        }

        /// <summary>
        /// The signature has no MailClass, so callers cannot choose a service for this table.
        /// </summary>
        public decimal FindRateValue(PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package, surcharge and weight keys, read from the UPSDomesticSurcharge_EAM_HI table.
    /// </summary>
    public class UPSDomesticSurcharge_EAM_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticSurcharge_EAM_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_EAM_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package, surcharge and weight keys, read from the UPSDomesticSurcharge_Gnd_AK table.
    /// </summary>
    public class UPSDomesticSurcharge_Gnd_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticSurcharge_Gnd_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_Gnd_AK, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package, surcharge and weight keys, read from the UPSDomesticSurcharge_Gnd_HI table.
    /// </summary>
    public class UPSDomesticSurcharge_Gnd_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticSurcharge_Gnd_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_Gnd_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package, surcharge and weight keys, read from the UPSDomesticSurcharge_IntraGnd_AK table.
    /// </summary>
    public class UPSDomesticSurcharge_IntraGnd_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticSurcharge_IntraGnd_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_IntraGnd_AK, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package, surcharge and weight keys, read from the UPSDomesticSurcharge_IntraGnd_HI table.
    /// </summary>
    public class UPSDomesticSurcharge_IntraGnd_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticSurcharge_IntraGnd_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomesticSurcharge_IntraGnd_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, SurchargeType surchargeTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), ((int)surchargeTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
}
