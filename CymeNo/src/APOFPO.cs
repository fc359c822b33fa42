using System;
using System.Text.RegularExpressions;

namespace CymeNo
{
    /// <summary>
    /// Recognizes military overseas addresses by state code or by ZIP prefix. Either signal alone
    /// is enough.
    /// </summary>
    public class APOFPO
    {
        /// <summary>
        /// Military (APO/FPO/DPO) state codes.
        /// </summary>
        public static string[] APOFPOStates = {
                                                  "AA",
                                                  "AE",
                                                  "AP"
                                              };

        /// <summary>
        /// APO/FPO/DPO
        /// </summary>
        public static string[] APOFPOZipcodes = {
                                       @"^09[0-8]",
                                       @"^340",
                                       @"^96[2-6]"
                                   };

        /// <summary>
        /// www.apo.equalfocus.com/apo-zip-codes/
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static bool IsAPOFPOState(string state)
        {
            if (state == null)
            {
                return false;
            }

            foreach (var apofpoState in APOFPOStates)
            {
                // The input is upper-cased before the ordinal compare, so "ae" and "Ae" match
                // "AE". The table entries must therefore stay upper-case.
                if (state.ToUpper() == apofpoState)
                {
                      return true;

                }
            }

                return false;
        }

        public static bool IsAPOFPOZip(string zip)
        {
            // Values under five characters are rejected before the prefix tests. The patterns are
            // anchored only at the start, so just the leading characters decide: "09012" and
            // "96601-1234" match, "09901" does not.
            if (zip == null || zip.Length < 5)
            {
                return false;
            }
            foreach (var apofpoZipcode in APOFPOZipcodes)
            {
                var regex = new Regex(apofpoZipcode);
                var match = regex.Match(zip);

                if (match.Success)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsAPOFPOAddress(string state, string zipcode)
        {
            // True when either test passes, e.g. state "AP" with an empty ZIP, or state "NY" with
            // ZIP "34001".
            return IsAPOFPOState(state) || IsAPOFPOZip(zipcode);
        }

        /// <summary>
        /// With (forced) addresses, Melissa data may give back 'DPO' as city and a state of 'AE' or 'AA'
        /// and a zip code.  Determine if we have the alt APO address ifentifer of 'dpo' and state/zipcode
        /// information as indicated.
        /// </summary>
        public static bool IsDpoAddress(string city, string state, string zipCode)
        {
            if (city == null)
            {
                return false;
            }

            // Only a city of "dpo", in any case, qualifies. For any other city the state/ZIP test
            // is never reached.
            if (city.ToLower() != "dpo") return false;
            return IsAPOFPOAddress(state, zipCode);
        }
    }
}
