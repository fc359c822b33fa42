using System;
using System.Collections.Generic;
using CymeNo;

namespace Address_Knowledge
{
    /// <summary>
    /// What the rating rules need to know about US state codes: military (APO/FPO/DPO) states,
    /// the contiguous states, and the destinations where USPS restricts some special services.
    /// </summary>
    public static class StateAbbrs
    {
        // The 48 contiguous states and DC.
        private static readonly HashSet<string> contiguousStates = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AL", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "ID", "IL", "IN", "IA", "KS", "KY", "LA",
            "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH", "NJ", "NM", "NY", "NC", "ND", "OH",
            "OK", "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT", "VT", "VA", "WA", "WV", "WI", "WY"
        };

        // Territories and freely associated states served as domestic mail.
        private static readonly HashSet<string> territories = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "PR", "VI", "GU", "AS", "MP", "FM", "MH", "PW"
        };

        // Special services (bits of DomesticRateCalculationHelper.MapAddonToAddressKnowledgeSpecialService)
        // that USPS does not offer to a restricted destination: COD (16, 1048576) and adult
        // signature (4096, 8192, 8388608) for military and freely associated states.
        private const int NoCodNoAdultSignature = 16 | 1048576 | 4096 | 8192 | 8388608;
        private static readonly Dictionary<string, int> unsupportedSpecialServices = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "AA", NoCodNoAdultSignature }, { "AE", NoCodNoAdultSignature }, { "AP", NoCodNoAdultSignature },
            { "FM", NoCodNoAdultSignature }, { "MH", NoCodNoAdultSignature }, { "PW", NoCodNoAdultSignature }
        };

        public static bool IsAPOFPOState(string state)
        {
            return APOFPO.IsAPOFPOState(state);
        }

        public static bool IsUSPSContiguousState(string state)
        {
            return state != null && contiguousStates.Contains(state.Trim());
        }

        /// <summary>
        /// Military states, territories and freely associated states.
        /// </summary>
        public static bool IsUSPSRestricted(string state)
        {
            return state != null && (IsAPOFPOState(state.Trim()) || territories.Contains(state.Trim()));
        }

        /// <summary>
        /// True when the ZIP code is a military one or lies in a US territory.
        /// </summary>
        public static bool IsUnitedStatesAPOorTerritory(string zipCode)
        {
            if (APOFPO.IsAPOFPOZip(zipCode))
            {
                return true;
            }
            string state = ZipCodeToStateCodeMapper.MapZipCodeToStateCode(zipCode);
            return IsAPOFPOState(state) || (state != null && territories.Contains(state));
        }

        /// <summary>
        /// checkList holds one bit per special service; true when none of them is refused for the state.
        /// </summary>
        public static bool IsUSPSSpecialServiceSupported(string state, string zipCode, int checkList)
        {
            int unsupported;
            if (state == null || !unsupportedSpecialServices.TryGetValue(state.Trim(), out unsupported))
            {
                return true;
            }
            return (checkList & unsupported) == 0;
        }
    }
}
