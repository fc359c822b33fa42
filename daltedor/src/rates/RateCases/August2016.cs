/*
 * Static rate rules for one rate change. IsOneOfTheChangedPmiPackages flags rates whose service
 * type Utils.IsPMI accepts and whose package is one of four flat-rate types. Two public checks
 * return that flag unchanged, and RemoveDeliveryConfirmationAddOnForSelectivePackageTypesWhenPmi
 * uses it to strip DED add-ons from rate.AddOns. Separately, shipments to Cuba with a declared
 * value over 200 are rejected by throwing.
 */
using System;
using System.Collections.Generic;
using RateAPI;
using System.Linq;
using protocol = daltedor.altalix.rates.protocol;
using RateSet = RateAPI.RateSet.Minimalistic.RateSet;
using daltedor.rates.domestic;

namespace daltedor.rates.RateCases
{
    public class August2016
    {
        public static void RemoveDeclaredValueCannotExceed400RestrictionForSelectedPackageTypesWhenPmi(RateSet rateset, protocol.Rate rate)
        {
            var isCaseChanged = IsOneOfTheChangedPmiPackages(rate);
        }

        /// <summary>
        /// Returns exactly the result of IsOneOfTheChangedPmiPackages for the rate.
        /// </summary>
        public static bool MustUseCP72ForSelectedPackageTypesWhenPmi(RateSet rateset, protocol.Rate rate)
        {
            var isCaseChanged = IsOneOfTheChangedPmiPackages(rate);
            return isCaseChanged;
        }

        public static void DiscontinuePackagesToCubaExceedingDeclaredValue200(RateSet rateset, protocol.Rate rate)
        {
            // Example: ToCountry "cu" with DeclaredValue 250 is uppercased to "CU", and 250 > 200
            // throws invalid_rate; a value of exactly 200 passes.
            if (IsShippingToCuba(rate.ToCountry) && rate.DeclaredValue > 200)
            {
                Utils.ThrowException(error_code.invalid_rate, "Declared value must be $200 or less");
            }
        }

        public static bool DeliveryConfirmationNoLongerAppliesToSelectivePackageTypesWhenPmi(RateSet rateset, protocol.Rate rate)
        {
            var isCaseChanged = IsOneOfTheChangedPmiPackages(rate);
            return isCaseChanged;
        }

        public static void RemoveDeliveryConfirmationAddOnForSelectivePackageTypesWhenPmi(RateSet rateset, protocol.Rate rate)
        {
            // When the flag is set, rate.AddOns is replaced by a new array, and a null add-on
            // array stays null.
            if (DeliveryConfirmationNoLongerAppliesToSelectivePackageTypesWhenPmi(rateset, rate))
            {
                rate.AddOns = CreateNewAddOnsExcludingTheDCAddon(rate.AddOns);
            }
        }

        /// <summary>
        /// Copies every add-on except those of type DED into a new array, keeping their order; an
        /// empty input gives an empty array, not null.
        /// </summary>
        private static protocol.AddOn[] CreateNewAddOnsExcludingTheDCAddon(protocol.AddOn[] addOns) {
            if (addOns == null)
            {
                return null;
            }

            List<protocol.AddOn> newAddOns = new List<protocol.AddOn>(0);

            for (int i = 0; i < addOns.Length; ++i)
            {
                if (addOns[i].AddOnType != protocol.AddOnType.DED)
                {
                    newAddOns.Add(addOns[i]);
                }
            }

            return newAddOns.ToArray();
        }

        private static bool IsShippingToCuba(string toCountry) {
            // The comparison ignores case through ToUpper, and a null or empty country returns
            // false.
            if(!string.IsNullOrEmpty(toCountry) && toCountry.ToUpper() == "CU")
            {
                return true;
            }
            return false;
        }

        private static bool IsOneOfTheChangedPmiPackages(protocol.Rate rate)
        {
            // Only rates accepted by Utils.IsPMI are considered; among them, only the four listed
            // package types return true, and every other package type falls through to false.
            if (Utils.IsPMI(rate.ServiceType))
            {
                switch (rate.PackageType)
                {
                    case protocol.PackageType.FLATRATEENV:
                    case protocol.PackageType.FLATRATELEGALENV:
                    case protocol.PackageType.FLATRATEPADENV:
                    case protocol.PackageType.SM_FLATRATEBOX:
                        {
                            return true;
                        }
                } //protocol.PackageType.FLATRATEBOX - not valid for PMI
            }

            return false;
        }
    }
}
