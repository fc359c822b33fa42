/*
 * Rejects or strips COD add-ons for callers whose interface version is below 57. This happens only
 * when the special rating rule for the rate's ship date is 12 or more and the static
 * IS_CODHFPU_ENABLED flag is true. ValidateCollectOnDelivery throws if a COD add-on is present.
 * CleanseCollectOnDelivery instead removes COD from the add-on list and from each remaining
 * add-on's ProhibitedWithAnyOf and RequiresAllOf entries. Callers at version 57 or above skip both
 * methods.
 */
using RateAPI.RateSet.Minimalistic;
using daltedor.rates.domestic;
using daltedor.altalix.rates.protocol;
using System.Collections.Generic;
using System.Linq;

namespace daltedor.rates.RateCases
{
    public class January2017
    {
        /// <summary>
        /// Callers whose interface version is at or above this value bypass both COD checks.
        /// </summary>
        private const int STARTING_SWSIM_INTERFACE_VERSION = 57;

        /// <summary>
        /// A public mutable static shared by every caller; while it stays false, IsCODHFPUInEffect
        /// returns false for any rule.
        /// </summary>
        public static bool IS_CODHFPU_ENABLED = false;

        /// <summary>
        /// Example: rule 11 returns false and rule 12 returns true.
        /// </summary>
        public static bool IsInEffect(int specialRatingRule)
        {
            return specialRatingRule >= 12;
        }

        public static bool IsCODHFPUInEffect(int specialRatingRule)
        {
            if (!January2017.IsInEffect(specialRatingRule))
            {
                return false;
            }
            else
            {
                return January2017.IS_CODHFPU_ENABLED;
            }
        }

        public static void ValidateCollectOnDelivery(int swsimInterfaceVersion, Rate rate, RateSet rateset)
        {
            // Example: version 57 returns here, while version 56 continues to the rule lookup.
            if (STARTING_SWSIM_INTERFACE_VERSION <= swsimInterfaceVersion)
            {
                return;
            }

            int specialRatingRule = DomesticRateCalculationHelper.GetSpecialRatingRule(rateset, rate.ShipDate);

            if (!January2017.IsCODHFPUInEffect(specialRatingRule))
            {
                return;
            }

            // The thrown message names 57 as the lowest version that accepts COD.
            if (rate.ContainsAddonType(AddOnType.COD))
            {
                Utils.ThrowException(error_code.invalid_rate, "USPS_COD is only available in versions " + STARTING_SWSIM_INTERFACE_VERSION + " and above.");
            }
        }

        public static void CleanseCollectOnDelivery(int swsimInterfaceVersion, Rate rate, RateSet rateset)
        {
            if (STARTING_SWSIM_INTERFACE_VERSION <= swsimInterfaceVersion)
            {
                return;
            }

            // A null or empty add-on array returns before the rating rule is looked up, leaving
            // rate.AddOns unchanged.
            if (rate.AddOns == null)
            {
                return;
            }

            if (rate.AddOns.Length == 0)
            {
                return;
            }

            int specialRatingRule = DomesticRateCalculationHelper.GetSpecialRatingRule(rateset, rate.ShipDate);

            if (!January2017.IsCODHFPUInEffect(specialRatingRule))
            {
                return;
            }

            List<AddOn> addOnList = new List<AddOn>(rate.AddOns.Length);
            for (int i = 0; i < rate.AddOns.Length; ++i)
            {
                addOnList.Add(rate.AddOns[i]);
            }

            addOnList = January2017.CleanseCollectOnDeliveryFromAddOnList(addOnList);

            // An empty result is stored as null rather than as an empty array.
            rate.AddOns = addOnList.Count == 0 ? null : addOnList.ToArray();
        }

        /// <summary>
        /// Builds a list without COD add-ons, then rewrites the ProhibitedWithAnyOf and
        /// RequiresAllOf fields on the entries it kept. Null input returns null.
        /// </summary>
        private static List<AddOn> CleanseCollectOnDeliveryFromAddOnList(List<AddOn> addOns)
        {
            if (addOns == null)
            {
                return addOns;
            }

            List<AddOn> retList = new List<AddOn>(0);

            for (int i = 0; i < addOns.Count; ++i)
            {
                if (addOns[i].AddOnType != AddOnType.COD)
                {
                    retList.Add(addOns[i]);
                }
            }

            // Example: ProhibitedWithAnyOf [COD, X] becomes [X], and [COD] alone becomes null.
            for (int i = 0; i < retList.Count; ++i)
            {
                if (retList[i].ProhibitedWithAnyOf != null && retList[i].ProhibitedWithAnyOf.Length != 0)
                {
                    List<AddOnType> prohibitedWithAnyOf = new List<AddOnType>(retList[i].ProhibitedWithAnyOf.Length);
                    for (int j = 0; j < retList[i].ProhibitedWithAnyOf.Length; ++j)
                    {
                        prohibitedWithAnyOf.Add(retList[i].ProhibitedWithAnyOf[j]);
                    }

                    prohibitedWithAnyOf = January2017.CleanseCollectOnDeliveryFromAddOnTypeList(prohibitedWithAnyOf);

                    retList[i].ProhibitedWithAnyOf = prohibitedWithAnyOf.Count == 0 ? null : prohibitedWithAnyOf.ToArray();
                }
            }

            // Each inner array of RequiresAllOf has COD removed; the whole field becomes null only
            // when no inner arrays remain.
            for (int i = 0; i < retList.Count; ++i)
            {
                if (retList[i].RequiresAllOf != null && retList[i].RequiresAllOf.Length != 0)
                {
                    List<AddOnType[]> requiresAllOf = new List<AddOnType[]>(retList[i].RequiresAllOf.Length);
                    for (int j = 0; j < retList[i].RequiresAllOf.Length; ++j)
                    {
                        requiresAllOf.Add(retList[i].RequiresAllOf[j]);
                    }

                    requiresAllOf = January2017.CleanseCollectOnDeliveryFromAddOnTypeArrayList(requiresAllOf);

                    retList[i].RequiresAllOf = requiresAllOf.Count == 0 ? null : requiresAllOf.ToArray();
                }
            }

            return retList;
        }

        private static List<AddOnType> CleanseCollectOnDeliveryFromAddOnTypeList(List<AddOnType> addOnTypes)
        {
            if (addOnTypes == null)
            {
                return addOnTypes;
            }

            List<AddOnType> retList = new List<AddOnType>(0);

            for (int i = 0; i < addOnTypes.Count; ++i)
            {
                if (addOnTypes[i] != AddOnType.COD)
                {
                    retList.Add(addOnTypes[i]);
                }
            }

            return retList;
        }

        /// <summary>
        /// Null or empty inner arrays are dropped, but an inner array that held only COD is kept as
        /// an empty array. For example, [[COD], [A, COD], null] becomes [[], [A]].
        /// </summary>
        private static List<AddOnType[]> CleanseCollectOnDeliveryFromAddOnTypeArrayList(List<AddOnType[]> addOnTypeArrays)
        {
            if (addOnTypeArrays == null)
            {
                return addOnTypeArrays;
            }

            List<AddOnType[]> retList = new List<AddOnType[]>(0);

            for (int i = 0; i < addOnTypeArrays.Count; ++i)
            {
                if (addOnTypeArrays[i] != null && addOnTypeArrays[i].Length != 0)
                {
                    List<AddOnType> addOnList = new List<AddOnType>(addOnTypeArrays[i].Length);
                    for (int j = 0; j < addOnTypeArrays[i].Length; ++j)
                    {
                        addOnList.Add(addOnTypeArrays[i][j]);
                    }

                    addOnList = January2017.CleanseCollectOnDeliveryFromAddOnTypeList(addOnList);

                    if (addOnList != null)
                    {
                        retList.Add(addOnList.ToArray());
                    }
                }
            }

            return retList;
        }
    }
}
