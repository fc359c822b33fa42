using System;
using System.Collections.Generic;
using daltedor.common;
using daltedor.altalix.rates;
using daltedor.altalix.rates.protocol;
using RateAPI.RateSet.Minimalistic;

namespace daltedor.rates
{
    /// <summary>
    /// Names the rate set ids and the data files loaded for rates, zones, delivery times and
    /// holidays.
    /// </summary>
    public class RateSets
    {
        /// <summary>
        /// List of postal rate sets by priority.
        /// </summary>
        public enum DefaultPostalRateSet
        {
            /// <summary>
            /// The explicit values are the ids, so reordering members keeps them, but changing a
            /// number does not.
            /// </summary>
            RateSet0 = 0,
            RateSet1 = 1,
            RateSet2 = 2,
            RateSet3 = 3,
            /// <summary>
            /// Retail is kept apart at 99, so numbered sets added after RateSet3 do not shift it.
            /// </summary>
            RateSetRetail = 99
        };

        /// <summary>
        /// List of consolidator rate sets by priority.
        /// </summary>
        public enum DefaultConsolidatorRateSet
        {
            /// <summary>
            /// Only one consolidator set exists. Its id 0 equals postal RateSet0, so a number alone
            /// does not tell the enums apart.
            /// </summary>
            RateSet0 = 0
        };

        /// <summary>
        /// List of custom consolidator rate sets by priority.
        /// </summary>
        public enum DefaultConsolidatorParcelGuardRateSet
        {
            RateSet0 = 0
        };

        /// <summary>
        /// List of usps insurance rate sets.
        /// </summary>
        public enum DefaultUspsInsuranceRateSet
        {
            RateSet0,
            RateSet1,
            RateSet2,
            RateSet3,
            /// <summary>
            /// Values 0 to 3 are implicit and 4 is skipped. Removing "= 5" would renumber RateSet5
            /// to 4.
            /// </summary>
            RateSet5 = 5,
            RateSet6 = 6
        };

        public enum RateSetType
        {
            Postal,
            UspsInsurance,
            Zone,
            EDT,
            PostalHoliday,
            RDCCode,
            Consolidator,
            ZipToConsolidator,
            ConsolidatorZone,
            ConsolidatorRemoteArea,
            CarrierHoliday,
            GPCountryGroups,
            ConsolidatorParcelGuard
        }

        /// <summary>
        /// List of rate files by priority.
        /// </summary>
        public static readonly string[] PostalRateSetFiles = new String[]
        {
            @"domestic-rates.json",
            @"domestic-rates-next.json",
            @"international-rates.json",
            @"international-rates-next.json"
        };

        /// <summary>
        /// Unlike the postal list, international files come before domestic ones here. Each current
        /// file is followed by its next file.
        /// </summary>
        public static readonly string[] ConsolidatorRateSetFiles = new String[]
        {
            @"international-consolidator-rates.json",
            @"international-consolidator-rates-next.json",
            @"domestic-consolidator-rates.json",
            @"domestic-consolidator-rates-next.json"
        };

        /// <summary>
        /// List of rate files by priority.
        /// </summary>
        public static readonly string[] UspsInsuranceRateSetFiles = new String[]
        {
            @"domestic-insurance-rates.json",
            @"domestic-insurance-rates-next.json",
            @"international-insurance-rates.json",
            @"international-insurance-rates-next.json"
        };

        /// <summary>
        /// An empty array, not null, so code that iterates it sees zero files.
        /// </summary>
        public static readonly string[] ConsolidatorInsuranceRateSetFiles = new String[] {
		};

        /// <summary>
        /// List of zone files by priority.
        /// </summary>
        public static readonly string[] ZoneFiles = new string[]
        {
            @"zones.json",
            @"local-zones.json",
            @"zones-exception.json", 
            @"international-zones.json"
        };

        /// <summary>
        /// Also an empty array rather than null.
        /// </summary>
        public static readonly string[] ConsolidatorZoneFiles = new string[]
        {
        };

        /// <summary>
        /// List of remote area files.
        /// </summary>
        public static readonly Dictionary<RateTableIndicator, string> ConsolidatorRemoteAreaFiles = new Dictionary<RateTableIndicator, string>()
        {
            {RateTableIndicator.DhlCities, @"jsonDhlExpress\DHLExpressRemoteAreaCities.json"},
            {RateTableIndicator.DhlPassThru5, @"jsonDhlExpress\DHLExpressRemoteAreaZips.json"},
            {RateTableIndicator.FedExDomestic, @"jsonFedEx\FedExDomesticRemoteAreaZips.json"},
            {RateTableIndicator.FedExIntlCities, @"jsonFedEx\FedExIntlRemoteAreaCities.json"},
            {RateTableIndicator.FedExIntlPassThru, @"jsonFedEx\FedExIntlRemoteAreaZips.json"},
        };

        /// <summary>
        /// List of EDT files by priority.
        /// </summary>
        public static readonly string[] EDTFiles = new string[]
        {
            @"edtxxx.json",
            @"edt_5to5_exception.json",
            @"edt_5to3_exception.json",
            @"edtxxx_3to5_exception.json",
            @"OSM_EDT.json"
        };

        /// <summary>
        /// Holidays file. Holidays affect EDT and rate calculation.
        /// </summary>
        public static readonly string PostalHolidayFile = @"holidays.json";
        /// <summary>
        /// Holidays file. Holidays affect EDT and rate calculation.
        /// </summary>
        public static readonly string CarrierHolidayFile = @"carrier_holidays.json";

        /// <summary>
        /// RDC code file. Used by displaying of RDC code.
        /// </summary>
        public static readonly string RDCCodeFile = @"rdc-codes.dat";

        /// <summary>
        /// A single file, not a prioritized list.
        /// </summary>
        public static readonly string ZipToConsolidatorInfoFile = @"zipcode-to-international-consolidator.json";

        public static readonly string GPCountryGroupsFile = "gp-country-groups.json";
    };
}
