/*
 * Holds the base price tables. Each class is bound to one RateTableIndicator and forwards string
 * keys to a generic lookup. The first three classes use the 3D base with service, package and
 * weight as keys. The six remaining classes use the 2D base with package and weight only. Enum
 * arguments become the decimal string of their int value, and weight in tenths of an ounce becomes
 * its own digits, so 160 becomes "160".
 */
using daltedor.altalix.rates.protocol;

namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Key order is service, then package, then weight. The last argument picks which value at that
    /// leaf is returned, counting from one.
    /// </summary>
    public class UPSDomesticRateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomesticRateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            // Casting to int before ToString matters: an enum's own ToString would give its member
            // name, not the number used as the key.
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same service, package and weight keys, read from the UPSDomestic_Air_AK table.
    /// </summary>
    public class UPSDomestic_Air_AK_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomestic_Air_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_Air_AK, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Same service, package and weight keys, read from the UPSDomestic_Air_HI table.
    /// </summary>
    public class UPSDomestic_Air_HI_RateValueTable : RateValueTableNativeJSONLookup_3D<decimal>
    {
        public UPSDomestic_Air_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_Air_HI, jSONString)
        {
        }

        public decimal FindRateValue(MailClass serviceTypeId, PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)serviceTypeId).ToString(), ((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// A 2D table, so no service key is given; the lookup goes by package and weight only.
    /// </summary>
    public class UPSDomestic_EAM_AK_RateValueTable : RateValueTableNativeJSONLookup_2D<decimal>
    {
        public UPSDomestic_EAM_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_EAM_AK, jSONString)
        {
        }

        /// <summary>
        /// For example, a package enum with value 2 and a weight of 35 are looked up as "2", then
        /// "35".
        /// </summary>
        public decimal FindRateValue(PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package and weight keys, read from the UPSDomestic_EAM_HI table.
    /// </summary>
    public class UPSDomestic_EAM_HI_RateValueTable : RateValueTableNativeJSONLookup_2D<decimal>
    {
        public UPSDomestic_EAM_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_EAM_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package and weight keys, read from the UPSDomestic_Gnd_AK table.
    /// </summary>
    public class UPSDomestic_Gnd_AK_RateValueTable : RateValueTableNativeJSONLookup_2D<decimal>
    {
        public UPSDomestic_Gnd_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_Gnd_AK, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package and weight keys, read from the UPSDomestic_Gnd_HI table.
    /// </summary>
    public class UPSDomestic_Gnd_HI_RateValueTable : RateValueTableNativeJSONLookup_2D<decimal>
    {
        public UPSDomestic_Gnd_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_Gnd_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package and weight keys, read from the UPSDomestic_IntraGnd_AK table.
    /// </summary>
    public class UPSDomestic_IntraGnd_AK_RateValueTable : RateValueTableNativeJSONLookup_2D<decimal>
    {
        public UPSDomestic_IntraGnd_AK_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_IntraGnd_AK, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }

    /// <summary>
    /// Package and weight keys, read from the UPSDomestic_IntraGnd_HI table.
    /// </summary>
    public class UPSDomestic_IntraGnd_HI_RateValueTable : RateValueTableNativeJSONLookup_2D<decimal>
    {
        public UPSDomestic_IntraGnd_HI_RateValueTable(string jSONString)
            : base(RateTableIndicator.UPSDomestic_IntraGnd_HI, jSONString)
        {
        }

        public decimal FindRateValue(PackageType packageTypeId, int weightUpToTenthsOz, int rateValueIndexOneBased)
        {
            return FindRateValueInternal(((int)packageTypeId).ToString(), weightUpToTenthsOz.ToString(), rateValueIndexOneBased);
        }
    }
}
