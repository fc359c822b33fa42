/*
 * Each class tests whether a rate case applies by checking that a special rating rule number
 * reaches a fixed threshold. A higher rule therefore switches on every case with a lower threshold
 * as well. Callers pass the rule number that the postal rate set reports for a ship date.
 */
using System.Xml.Serialization;

namespace daltedor.rates.RateCases
{
    /// <summary>
    /// Adhoc Event; No service cost affected PSLW to be effective September 7th 
    /// </summary>
    public class April2022
    {
        /// <summary>
        /// True for 18 and above, so a ship date whose rule is 19 also counts as this case being in
        /// effect.
        /// </summary>
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 18;
        }
    }

    public class January2018
    {
        public static bool IsInEffect(int specialRatingRule)
        {
            // The thresholds do not follow declaration order: June2019 uses 15, between
            // January2019 at 14 and January2020 at 16. Compare against the number, not the
            // position in the file.
            return specialRatingRule >= 13;
        }
    }

    public class January2019
    {
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 14;
        }
    }

    public class January2020
    {
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 16;
        }
    }

    public class January2021
    {
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 17;
        }
    }

    /// <summary>
    /// Permanent Rate Case - Rates to be Effective July 24th 2022
    /// </summary>
    public class July2022
    {
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 19;
        }
    }

    public class June2019
    {
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 15;
        }
    }
}
