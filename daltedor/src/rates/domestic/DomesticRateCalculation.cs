/*
 * Prices domestic shipments. It validates a Rate request, then prices postal classes through
 * RateCalc.PostalRS or consolidator carrier classes through per-carrier consolidator rate sets,
 * and attaches add-ons and surcharges. GetRates is the entry point: when the class or package type
 * is Dummy it fans out through GetAllValidRates and TryGetRate over cloned rates; otherwise it
 * prices one clone through GetRate, GetServices, GetCarrierSpecialServices and
 * GetCarrierSurchargeServices. Nearly all state travels on the Rate, which these methods change in
 * place. GetUspsRate sets the zone before SetWeightParms, and SetWeightParms runs before
 * CheckWeightAndSize and pricing, because the later steps read the zone and effective weight the
 * earlier ones store. CalculateAmounts re-prices a finished rate and totals base, add-on and
 * surcharge amounts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RateAPI;
using RateAPI.RateSet.Minimalistic;
using Daltedor.Common.PostalProtocol;
using daltedor.common;
using daltedor.rates;
using daltedor.altalix.rates.protocol;

namespace daltedor.rates.domestic
{
    #region DomesticRateCalculation

    /// <summary>
    /// Declares no instance fields of its own; each method works on the Rate passed in and on rate
    /// sets reached through RateCalc and RateCalculator. One shared value is also written:
    /// RateCalc.RateCalcFactors.ParcelSelectLightWeight can be cleared during Parcel Select
    /// pricing.
    /// </summary>
    public class DomesticRateCalculation : RateCalculationBase
    {
        private static readonly Logger log = Logger.GetLogger(typeof(DomesticRateCalculation).ToString());

        static DomesticRateCalculation()
        {
            ignoredMailClasses = new ArrayList(new MailClass[] { MailClass.Dummy });
        }

        /// <summary>
        /// Sentinel and cap for weights held in tenths of an ounce. A negative weight is replaced
        /// by it, every effective weight is clamped to it, and callers treat an exact match as "no
        /// usable weight"; for example GetEffectiveWeightInOz and SetWeightParms report 0 ounces
        /// for it.
        /// </summary>
        public static readonly int MaximumWeightValue = 10000000;

        static ArrayList ignoredMailClasses;
        /// <summary>
        /// CalculateAmounts passes this as the bridge version, so GetRateCategory takes its newest
        /// branches: 999 passes both the "&gt;= 14" and "&gt;= 16" tests.
        /// </summary>
        public static readonly int DummyHighestBridgeVersioNumber = 999;
        public DomesticRateCalculation(RateCalculator rs) :
            base(rs)
        {
        }

        /// <summary>
        /// Delegates to the same static ZoneCalculator check that GetUspsRate uses to reject an
        /// originating ZIP, judged for the given ship date.
        /// </summary>
        public bool IsZIPPrefixValid(string zipCode, DateTime shipDate)
        {
            return RateAPI.RateSet.Minimalistic.ZoneCalculator.IsZipPrefixValid(zipCode, shipDate);
        }

        /// <summary>
        /// Always assigns Rates: an empty array for the two ATKN classes, the list from
        /// GetAllValidRates when ServiceType or PackageType is Dummy, or a one-element array
        /// holding a priced clone of the request. On an explicit class, failures surface as
        /// invalid_rate exceptions instead of an empty result. The validation helpers receive the
        /// caller's Rate itself, so whatever they change stays on it and is copied into every clone
        /// made afterwards.
        /// </summary>
        public void GetRates(Rate Rate, AddOnType[] addOnTypesSelected, out Rate[] Rates) {
            if (MailClass.ATKNSingleItem == Rate.ServiceType || MailClass.ATKNBuyersPack == Rate.ServiceType) {
                Rates = new Rate[0]{};
                return;
            }

            string s = "GetRates: " + Rate.ToString();
            log.Debug(s);

            // Ship-date and add-on date checks run on the caller's Rate before any clone exists,
            // so a rejected date stops the whole request.
            DomesticRateCalculationHelper.CheckValidShipDate(Rate);

            // The special rating rule is a number looked up for the ship date. It picks which
            // domestic classes are offered and, throughout this class, which rate cases apply,
            // since each RateCases entry's IsInEffect takes it.
            int specialRatingRule = RateCalc.PostalRS.GetSpecialRatingRule(Rate.ShipDate);
            MailClass[] DomesticMailClasses = Utils.GetDesiredDomesticMailClasses(specialRatingRule, Rate);

            DomesticRateCalculationHelper.ValidateAddonsShipDate(Rate);
            DomesticRateCalculationHelper.AttemptToResolveStateFromZipCode(Rate);

            // Either field being Dummy means shopping: every allowed class, or every package type
            // for the given class, is tried on its own clone.
            if (Rate.ServiceType == MailClass.Dummy
                || Rate.PackageType == PackageType.Dummy)
            {
                log.Debug("GetAllValidRates - ServiceType and PackageType are unknown.");
                Rates = GetAllValidRates(Rate, addOnTypesSelected, DomesticMailClasses);

                // When nothing prices, CheckWeightAndSize is run on the request so that a weight
                // or size problem is thrown as a readable invalid_rate message; if the check
                // passes, an empty array is returned.
                if (Rates.Length == 0)
                {
                    CheckWeightAndSize(Rate);
                    
                    if (RateCases.April2022.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(Rate.ShipDate)))
                    {
                        ApplySurchargesBasedOnSize(Rate);
                    }

                    Rates = new Rate[0];
                }
            }
            else
            {
                // An explicit class must be in the list the rating rule allows for this request,
                // otherwise invalid_rate is thrown before any pricing.
                if (Utils.IndexOf(DomesticMailClasses, Rate.ServiceType) == -1)
                {
                    string general_exception = "Mail class " + ExceptionUtil.ToString(EnumType.MailClass, Rate.ServiceType) + " not supported.";
                    Utils.ThrowException(error_code.invalid_rate, general_exception);
                }

                // Pricing works on a clone, so zone, effective weight, amount, add-ons and
                // surcharges land on the returned element and not on the caller's Rate.
                Rates = new Rate[1];
                Rates[0] = ((Rate)Rate.Clone());
                GetRate(Rates[0]);

                // Postal pricing already throws when the amount is zero, but consolidator pricing
                // does not, so this check catches those classes; the reason text comes from
                // DetermineFailureReason applied to the original request.
                if (Rates[0].Amount == (decimal)0.0)
                {
                    string reason = DetermineFailureReason(Rate);
                    string general_exception =
                        "The specified mail class " +
                        ExceptionUtil.ToString(EnumType.MailClass, Rate.ServiceType) +
                        " is not available: " +
			                  reason + ".";
                    Utils.ThrowException(error_code.invalid_rate, general_exception);
                }

                // Order matters. Postal add-ons are priced first, carrier add-ons are then
                // appended to the same AddOns array, and surcharges come last because the fuel
                // surcharge is a percentage of the base amount plus selected add-on amounts.
                GetServices(Rates[0]);
                GetCarrierSpecialServices(Rates[0]);
                GetCarrierSurchargeServices(Rates[0], addOnTypesSelected);
            }

            log.Debug("GetRates: returning");
        }

        /// <summary>
        /// For mail type based addons, see if we can find a rate.
        /// </summary>
        /// <param name="rate"></param>
        internal void GetServices(Rate rate)
        {
            // Only nextInCats, the third value from GetAdjustedTime, is used here; it is the
            // reference point for deciding whether the ship date is a future mailing.
            DateTime currentInRates;
            DateTime currentAdjusted;
            DateTime nextInCats;
            Utils.GetAdjustedTime(out currentInRates, out currentAdjusted, out nextInCats);

            // More than seven days after nextInCats counts as a future mailing. Example: with
            // nextInCats at midnight, a ship date eight days later qualifies, while one exactly
            // seven days later does not, because the test is strictly greater.
            bool futureMailing = rate.ShipDate > nextInCats.AddDays(7);

            // Pre-V5 requests get a fixed add-on list. Others get the add-ons allowed for this
            // rate under the current rule and under the shared Parcel Select light-weight factor.
            AddOnType[] addonTypes = null;
            int ruleNo = RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            if (rate.PreV5Rate)
            {
                addonTypes = Utils.GetPreRateV5Addons();
            }
            else
            {
                addonTypes = Utils.GetAvailableAddOnByMailClass(rate, ruleNo, RateCalc.RateCalcFactors.ParcelSelectLightWeight);
            }
            
            // Add-ons already on the rate are kept at the front and newly priced ones are appended
            // after them; nothing here skips a type that is already present.
            List<AddOn> addOns = new List<AddOn>(0);
            if (rate.AddOns != null)
            {
                foreach (AddOn currAddon in rate.AddOns)
                {
                    addOns.Add(currAddon);
                }
            }

            foreach (AddOnType addOnType in addonTypes)
            {
                // Each add-on type is tried on its own. An invalid_rate exception while pricing
                // skips just that type, while any other exception is logged and rethrown, which
                // ends the whole call.
                try
                {
                    // UPSS-1878 Bring back DC and SC, and agreed on the facility that applies here.
                    if (futureMailing)
                    {
                        //If shipdate is > 7 days skip DC and SC add-on
                        if (addOnType == AddOnType.DeliveryConfirmation ||
                            addOnType == AddOnType.SignatureConfirmation)
                        {
                            string msg = "skipping DC or SC for ship date [" + rate.ShipDate.ToString() + "] more than 7 days";
                            log.Debug(msg);
                            continue;
                        }
                    }

                    // Delivery and signature confirmation are not offered for Priority or Express
                    // envelopes and letters.
                    if (addOnType == AddOnType.DeliveryConfirmation ||
                        addOnType == AddOnType.SignatureConfirmation)
                    {
                        if (rate.PackageType == PackageType.Envelope
                            || rate.PackageType == PackageType.Letter)
                        {
                            if (rate.ServiceType == MailClass.PriorityMail || rate.ServiceType == MailClass.ExpressMail)
                            {
                                log.Debug("skipping DC for letter or postcard");
                                continue;
                            }
                        }
                    }

                    // Hidden postage on an envelope is offered only for CriticalMail.
                    if (addOnType == AddOnType.HiddenPostage && rate.PackageType == PackageType.Envelope && rate.ServiceType != MailClass.CriticalMail)
                    {
                        log.Debug("skipping Hidden Postage for non-critical mail envelopes");
                        continue;
                    }

                    // Insurance and pay-on-use types are offered only when the rate's capability
                    // flags allow them; PayOnUse needs at least one of its two print flags.
                    if (addOnType == AddOnType.DALTEDORInsurance && !rate.DALTEDORInsuranceSupported)
                    {
                        continue;
                    }

                    if (addOnType == AddOnType.ParcelGuardInsurance && !rate.ParcelGuardInsuranceSupported)
                    {
                        continue;
                    }

                    if (addOnType == AddOnType.PayOnUse && !rate.CanPrintPayOnUse && !rate.CanPrintUPSPayOnUse)
                    {
                        continue;
                    }

                    // The destination and the package/class pair must both support the add-on. The
                    // print layout must also support it, with one exception that bypasses the
                    // layout test: USPSReturn on PriorityMailReturn, because && binds tighter than
                    // ||.
                    if (DomesticRateCalculationHelper.IsAddonSupportedByDestination(rate, addOnType) &&
                        DomesticRateCalculationHelper.IsAddOnSupportedForPackageType(addOnType, rate.PackageType, rate.ServiceType))
                    {
                        if (DomesticRateCalculationHelper.IsAddOnSupportedForPrintLayout(addOnType, rate.PrintLayout)
                            || rate.ServiceType == MailClass.PriorityMailReturn && addOnType == AddOnType.USPSReturn)
                        {
                            // With validateMissingData true, PriceService can return an add-on
                            // carrying MissingData at zero amount, and that add-on is still
                            // stored. A null return means the type is not offered for this rate.
                            AddOn addOn = PriceService(rate, addOnType, true, true, true);
                            if (addOn != null)
                            {
                                // The object returned by GetAddOnConstraints replaces the priced
                                // one, and that returned object is the one stored.
                                addOn = Utils.GetAddOnConstraints(rate, addOn, ruleNo);
                                addOns.Add(addOn);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    uint exceptionCode = ExceptionUtil.GetTopicExceptionCode(e);
                    if (exceptionCode == error_code.invalid_rate)
                    {
                        string s = "Ignore the exception '" + e.Message + "'";
                        log.Debug(s);
                        continue;
                    }
                    else
                    {
                        log.Debug(e.ToString(), e);
                        throw e;
                    }
                }
            }

            // The merged list is written back before GetRateRequirements runs, so that call runs
            // against the complete add-on set.
            rate.AddOns = addOns.ToArray();
            Utils.GetRateRequirements(rate, this.RateCalculator);
        }

        /// <summary>
        /// Collects the rates that price successfully, either for each allowed class when
        /// ServiceType is Dummy or for each package type of the fixed class. Every candidate is a
        /// clone, so the request itself is only read here. Delivery dates are computed only for
        /// candidates that priced, duplicates by IsRateExist are dropped, and an empty array means
        /// nothing priced.
        /// </summary>
        public Rate[] GetAllValidRates(Rate Rate, AddOnType[] addOnTypesSelected, MailClass[] classes)
        {
            List<Rate> validRates = new List<Rate>(0);

            DateTime currentInRates;
            DateTime currentAdjusted;
            DateTime nextInCats;
            Utils.GetAdjustedTime(out currentInRates, out currentAdjusted, out nextInCats);

            // The future-mailing cut-off here is the configurable MaxDateAdvanceForShippingLabel,
            // not the fixed seven days used in GetServices. Example: with a limit of 3, a ship
            // date four days after nextInCats is a future mailing, while one exactly three days
            // after is not.
            bool isFutureMailing = Rate.ShipDate > nextInCats.AddDays(Rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel);


            if (Rate.ServiceType == MailClass.Dummy)
            {
                foreach (MailClass eClass in classes)
                {
                    // The facility is reset from the request for each class, so an override chosen
                    // for one class does not carry over to the next.
                    DestinationFacilityTypeV1 intendedRatesFacility = Rate.DestinationFacilityType;

                    // Future mailings keep only First-Class, Parcel Select, RetailGround and Media
                    // unless the package type is Envelope or still Dummy; in those two cases every
                    // class stays.
                    if (isFutureMailing && 
                        !Utils.IsFirstClass(eClass) && 
                        !Utils.IsParcelSelect(eClass) 
                        && eClass != MailClass.RetailGround 
                        && eClass != MailClass.Media 
                        && Rate.PackageType != PackageType.Envelope 
                        && Rate.PackageType != PackageType.Dummy)
                    {
                        string msg = "Excluding non FC PP MM mail as shipdate " 
                                     + Rate.ShipDate + " is more than " 
                                     + Rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel 
                                     + " days in the future (except for letter).";
                        log.Debug(msg);
                        continue;
                    }

                    // Express with the PMEOD capability turns an Unknown facility into
                    // ElectronicOption and keeps any facility already given; without that
                    // capability the facility is forced to Unknown.
                    if (eClass == MailClass.ExpressMail)
                    {
                        if (Rate.CanPrintPMEOD)
                        {
                            if (Rate.DestinationFacilityType == DestinationFacilityTypeV1.Unknown)
                            {
                                intendedRatesFacility = DestinationFacilityTypeV1.ElectronicOption;
                            }
                        }
                        else
                        {
                            intendedRatesFacility = DestinationFacilityTypeV1.Unknown;
                        }
                        if (isFutureMailing && Rate.PackageType != PackageType.Envelope 
                                               && Rate.PackageType != PackageType.Dummy)
                        {
                            string msg = 
                                "Excluding Express mail as shipdate " 
                                + Rate.ShipDate + " is more than "
                                + Rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel + " days in the future.";
                            log.Debug(msg);
                            continue;
                        }
                    }
                    // Priority follows the same facility rule as Express, gated on the PMOD
                    // capability instead.
                    if (eClass == MailClass.PriorityMail)
                    {
                        if (Rate.CanPrintPMOD)
                        {
                            if (Rate.DestinationFacilityType == DestinationFacilityTypeV1.Unknown)
                            {
                                intendedRatesFacility = DestinationFacilityTypeV1.ElectronicOption;
                            }

                        }
                        else
                        {
                            intendedRatesFacility = DestinationFacilityTypeV1.Unknown;
                        }
                    }
                    // Parcel Select keeps the requested facility only when the PSLW capability is
                    // present; otherwise the facility becomes Unknown.
                    if (Utils.IsParcelSelect(eClass))
                    {
                        if (!Rate.CanPrintPSLW)
                        {
                            intendedRatesFacility = DestinationFacilityTypeV1.Unknown;
                        }
                    }
                    // With no package type given, every entry of AllPackageTypes is tried with
                    // this class, each on a fresh clone carrying the chosen facility.
                    if (Rate.PackageType == PackageType.Dummy)
                    {
                        foreach (PackageType packageType in AllPackageTypes)
                        {
                            Rate rate = (Rate)Rate.Clone();
                            rate.ServiceType = eClass;
                            rate.PackageType = packageType;
                            rate.DestinationFacilityType = intendedRatesFacility;
                            // TryGetRate turns the known "not available" error codes into false,
                            // so unsupported class/package pairs simply drop out of the list.
                            if (TryGetRate(eClass, rate, addOnTypesSelected))
                            {
                                RateCalculator.CalculateDeliveryDate(rate);
                                // IsRateExist compares against the rates already collected, so two
                                // package types that price to an equivalent result appear only
                                // once.
                                if (!DomesticRateCalculationHelper.IsRateExist(validRates, rate))
                                {
                                    validRates.Add(rate);
                                }
                            }
                        }
                    }
                    else
                    {
                        Rate rate = (Rate)Rate.Clone();
                        rate.ServiceType = eClass;
                        if (TryGetRate(eClass, rate, addOnTypesSelected))
                        {
                            RateCalculator.CalculateDeliveryDate(rate);
                            if (!DomesticRateCalculationHelper.IsRateExist(validRates, rate))
                            {
                                validRates.Add(rate);
                            }
                        }
                    }
                }
            }
            else
            {
                // The class is fixed and only the package type is unknown, so every package type
                // is tried; the requested facility is kept unchanged.
                foreach (PackageType packageType in AllPackageTypes)
                {
                    Rate rate = (Rate)Rate.Clone();
                    rate.PackageType = packageType;
                    if (TryGetRate(Rate.ServiceType, rate, addOnTypesSelected))
                    {
                        RateCalculator.CalculateDeliveryDate(rate);
                        if (!DomesticRateCalculationHelper.IsRateExist(validRates, rate))
                        {
                            validRates.Add(rate);
                        }
                    }
                }
            }
            return validRates.ToArray();
        }

        /// <summary>
        /// Returns true only when GetRate produces a nonzero amount, after also attaching postal
        /// add-ons, carrier add-ons and surcharges to the rate. A zero amount returns false without
        /// attaching anything. Exceptions with one of the five listed codes also return false; any
        /// other exception is logged and rethrown.
        /// </summary>
        private bool TryGetRate(MailClass mailClass, Rate rate, AddOnType[] addOnTypesSelected)
        {
            try
            {
                GetRate(rate);
                if (rate.Amount != 0) //verify that weight and size meet requirements
                {
                    GetServices(rate);
                    GetCarrierSpecialServices(rate);
                    GetCarrierSurchargeServices(rate, addOnTypesSelected);
                    
                    return true;
                }
            }
            catch (Exception e)
            {
                uint exceptionCode = ExceptionUtil.GetTopicExceptionCode(e);
                if (exceptionCode != error_code.invalid_rate &&
                    exceptionCode != error_code.ServiceTypeNotCompatibleWithPackageType &&
                    exceptionCode != error_code.ServiceTypeNotAllowed &&
                    exceptionCode != error_code.PackageTypeNotAvailableForAccount &&
                    exceptionCode != error_code.invalid_insurance)
                {
                    log.Debug(e.ToString(), e);
                    throw e;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts tenths to ounces for the rate set and back again. The int cast applies before
        /// the multiply, so the fractional ounce is dropped: 12.7 oz returned by the rate set comes
        /// back as 120 tenths.
        /// </summary>
        private int GetPriorityMailEffectiveWeight(int tenthOfOunces, decimal volume, bool isRectangularShaped, DateTime shipDate, int zone, PackageType packagetype, out string dimWeightingUsed, out decimal dimWeight)
        {
            decimal ounces = RateCalc.PostalRS.GetPriorityMailEffectiveWeight(packagetype, ((decimal)tenthOfOunces) / 10, volume, zone, shipDate, isRectangularShaped, out dimWeightingUsed, out dimWeight);
            return ((int)ounces) * 10;
        }

        /// <summary>
        /// Scales before truncating, so a rate-set result of 12.75 oz becomes 127 tenths.
        /// Dimensional-weight outputs are passed through to the caller's out parameters.
        /// </summary>
        private int GetParcelSelectEffectiveWeight(int tenthOfOunces, decimal volume, bool isRectangularShaped, DateTime shipDate, int zone, PackageType packagetype, out string dimWeightingUsed, out decimal dimWeight)
        {
            decimal ounces = RateCalc.PostalRS.GetParcelSelectEffectiveWeight(packagetype, ((decimal)tenthOfOunces) / 10, volume, zone, shipDate, isRectangularShaped, out dimWeightingUsed, out dimWeight);
            return (int)(ounces * 10);
        }

        /// <summary>
        /// Looks up the consolidator rate set registered for the rate's carrier type and writes
        /// DimWeighting and DimWeight directly onto the rate. When no rate set is registered for
        /// that carrier, the input multiplied by ten is returned.
        /// </summary>
        private int GetGPParcelSelectEffectiveWeight(int tenthOfOunces, decimal volume, Rate rate, int zone)
        {
            RateSet consolidatorRS;
            if (RateCalc.ConsolidatorRatesets.TryGetValue((rate.GetCarrierType()), out consolidatorRS))
            {
                decimal ounces = consolidatorRS.GetGPParcelSelectEffectiveWeight(rate.PackageType, ((decimal)tenthOfOunces) / 10, volume, zone, rate.ShipDate, rate.RectangularShaped, out rate.DimWeighting, out rate.DimWeight);
                return (int)(ounces * 10);
            }
            else
            {
                return (tenthOfOunces * 10);
            }
        }

        /// <summary>
        /// Same conversion as the Parcel Select helper, using the Express effective-weight rule of
        /// the postal rate set.
        /// </summary>
        private int GetExpressMailEffectiveWeight(int tenthOfOunces, decimal volume, bool isRectangularShaped, DateTime shipDate, int zone, PackageType packagetype, out string dimWeightingUsed, out decimal dimWeight)
        {
            decimal ounces = RateCalc.PostalRS.GetExpressMailEffectiveWeight(packagetype, ((decimal)tenthOfOunces) / 10, volume, zone, shipDate, isRectangularShaped, out dimWeightingUsed, out dimWeight);
            return (int)(ounces * 10);
        }

        /// <summary>
        /// Same conversion, using the RetailGround effective-weight rule of the postal rate set.
        /// </summary>
        private int GetRetailGroundEffectiveWeight(int tenthOfOunces, decimal volume, bool isRectangularShaped, DateTime shipDate, int zone, PackageType packagetype, out string dimWeightingUsed, out decimal dimWeight)
        {
            decimal ounces = RateCalc.PostalRS.GetRetailGroundEffectiveWeight(packagetype, ((decimal)tenthOfOunces) / 10, volume, zone, shipDate, isRectangularShaped, out dimWeightingUsed, out dimWeight);
            return (int)(ounces * 10);
        }

        /// <summary>
        /// This function accepts a rate object that specifies a domestic mail package or envelope, and 
        /// returns the effective weight in ounces.
        /// </summary>
        /// <param name="rate"> A rate holder.</param>
        /// <returns>Effective weight in ounces.</returns>
		public int GetEffectiveWeightInOz(Rate rate)
		{
			// Zone 0 asks the weight routine to look the zone up itself for classes that need one.
			int tenthOfOunces = GetEffectiveWeightInTenthsOfOzs(rate, 0);

			int effectiveWeightInOunces = 0;
			// Rounds tenths up to whole ounces: 123 tenths becomes 13 and 120 stays 12. The
			// sentinel value yields 0 instead of a huge ounce count.
			if (tenthOfOunces != MaximumWeightValue)
			{
				effectiveWeightInOunces = (tenthOfOunces + 9) / 10;
			}

			return effectiveWeightInOunces;
		}

		/// <summary>
		/// Returns the weight in tenths of an ounce that pricing should use. It starts from the
		/// entered weight rounded up to a whole ounce, then switches to the total weight for
		/// open-and-distribute or light-weight cases, or to the class's dimensional-weight rule. A
		/// zone of 0 is looked up locally and not stored in rate.Zone, though IsLocal, DimWeighting
		/// and DimWeight are written to the rate. Classes without a branch below keep the entered
		/// weight.
		/// </summary>
		public int GetEffectiveWeightInTenthsOfOzs(Rate rate, int zone)
        {
            // Rounds pounds times 16 plus ounces up to a whole ounce before scaling: 1 lb 2.3 oz
            // gives ceil(18.3) = 19, so 190 tenths. A negative result is replaced by the sentinel.
            int tenthsOfOzFromInputs = (int)Math.Ceiling(rate.WeightLb * 16 + rate.WeightOz);
            int weightTenthOfOunces = tenthsOfOzFromInputs * 10;
            if (weightTenthOfOunces < 0)
                weightTenthOfOunces = MaximumWeightValue;

            // The total weight is scaled and then truncated, not rounded up, so 18.34 oz gives 183
            // tenths.
            int weightTotalOfOunces = (int)(rate.TotalWeightInOunces * 10);
            if (weightTotalOfOunces < 0)
                weightTotalOfOunces = MaximumWeightValue;

            // Because && binds tighter than ||, a known OpenAndDistributeContentsIndicator alone
            // makes this true. Otherwise it needs Priority with PMOD or Express with PMEOD,
            // together with an open-and-distribute package/facility pair.
            bool openAndDistribute = ((rate.ServiceType == MailClass.PriorityMail && rate.CanPrintPMOD) ||
                                      (rate.ServiceType == MailClass.ExpressMail && rate.CanPrintPMEOD)) &&
                                     Utils.IsOpenAndDistribute(rate.PackageType, rate.DestinationFacilityType) ||
                                     (rate.OpenAndDistributeContentsIndicator != OpenAndDistributeContentsIndicatorV1.Unknown);

            // RetailGround always looks up its zone with the rate-case flag set to true, while the
            // other branches pass whether the January2018 case is in effect.
            if (rate.ServiceType == MailClass.RetailGround)
            {
                if (zone == 0)
                {
                    zone = ZoneCalculator.GetZone(rate.FromZIPCode, rate.ToZIPCode, rate.ShipDate, rate.ServiceType, rate.PackageType, true, ref rate.IsLocal);
                }

                weightTenthOfOunces = GetRetailGroundEffectiveWeight(weightTenthOfOunces, (decimal)DomesticRateCalculationHelper.CalculateVolumeForEffectiveWeight(rate), rate.RectangularShaped, rate.ShipDate, zone, rate.PackageType, out rate.DimWeighting, out rate.DimWeight); 
            }
            else if (rate.ServiceType == MailClass.ParcelSelect)
            {
                // With the shared light-weight factor on, Parcel Select prices on the total weight
                // and skips dimensional weight entirely.
                if (RateCalc.RateCalcFactors.ParcelSelectLightWeight)
                {
                    weightTenthOfOunces = weightTotalOfOunces;
                }
                else
                {
                    if (zone == 0)
                    {
                        zone = ZoneCalculator.GetZone(rate.FromZIPCode, rate.ToZIPCode, rate.ShipDate, rate.ServiceType, rate.PackageType, RateCases.January2018.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate)), ref rate.IsLocal);
                    }

                    weightTenthOfOunces = GetParcelSelectEffectiveWeight(weightTenthOfOunces, (decimal)DomesticRateCalculationHelper.CalculateVolumeForEffectiveWeight(rate), rate.RectangularShaped, rate.ShipDate, zone, rate.PackageType, out rate.DimWeighting, out rate.DimWeight);
                }
            }
            else if (rate.ServiceType == MailClass.GPParcelSelect)
            {
                // GPParcelSelect follows the same light-weight rule as Parcel Select.
                if (RateCalc.RateCalcFactors.ParcelSelectLightWeight)
                {
                    weightTenthOfOunces = weightTotalOfOunces;
                }
                else
                {
                    if (zone == 0)
                    {
                        // GPParcelSelect looks up its zone as ParcelSelect, so both classes share
                        // one zone chart.
                        zone = ZoneCalculator.GetZone(rate.FromZIPCode, rate.ToZIPCode, rate.ShipDate, MailClass.ParcelSelect, rate.PackageType, RateCases.January2018.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate)), ref rate.IsLocal);
                    }

                    weightTenthOfOunces = GetGPParcelSelectEffectiveWeight(weightTenthOfOunces, (decimal)DomesticRateCalculationHelper.CalculateVolumeForEffectiveWeight(rate), rate, zone);
                }
            }
            else if (rate.ServiceType == MailClass.PriorityMail)
            {
                // For Priority, open-and-distribute switches to total weight only for Package and
                // NonRectangularParcel; other package types still go through dimensional
                // weighting.
                if (openAndDistribute &&
                    (rate.PackageType == PackageType.Package || rate.PackageType == PackageType.NonRectangularParcel))
                {
                    weightTenthOfOunces = weightTotalOfOunces;
                }
                else
                {
                    if (zone == 0)
                    {
                        zone = ZoneCalculator.GetZone(rate.FromZIPCode, rate.ToZIPCode, rate.ShipDate, rate.ServiceType, rate.PackageType, RateCases.January2018.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate)), ref rate.IsLocal);
                    }

                    weightTenthOfOunces = GetPriorityMailEffectiveWeight(weightTenthOfOunces, (decimal)DomesticRateCalculationHelper.CalculateVolumeForEffectiveWeight(rate), rate.RectangularShaped, rate.ShipDate, zone, rate.PackageType, out rate.DimWeighting, out rate.DimWeight);
                }
            }
            else if (rate.ServiceType == MailClass.ExpressMail)
            {
                // Any open-and-distribute Express piece uses the total weight, whatever its
                // package type.
                if (openAndDistribute)
                {
                    weightTenthOfOunces = weightTotalOfOunces;
                }
                else
                {
                    if (zone == 0)
                    {
                        zone = ZoneCalculator.GetZone(rate.FromZIPCode, rate.ToZIPCode, rate.ShipDate, rate.ServiceType, rate.PackageType, RateCases.January2018.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate)), ref rate.IsLocal);
                    }

                    weightTenthOfOunces = GetExpressMailEffectiveWeight(weightTenthOfOunces, (decimal)DomesticRateCalculationHelper.CalculateVolumeForEffectiveWeight(rate), rate.RectangularShaped, rate.ShipDate, zone, rate.PackageType, out rate.DimWeighting, out rate.DimWeight);
                }
            }

            // Rate-set results above the sentinel are clamped to it, so callers need to test only
            // that one value.
            if (weightTenthOfOunces >= MaximumWeightValue)
                weightTenthOfOunces = MaximumWeightValue;
            return weightTenthOfOunces;
        }

		/// <summary>
		/// This function returns weight in tenth of oz
		/// 
		/// </summary>
		/// <param name="rate"> A rate holder.</param>
		/// <returns>
		/// *** Return only *** 
		/// Weight in tenth of oz.
		/// </returns>
		public void SetWeightParms(Rate rate, out int weightTenthOfOunces)
        {
            // Passes the zone already stored on the rate; when it is 0, the weight routine looks
            // one up itself but does not store it.
            weightTenthOfOunces = GetEffectiveWeightInTenthsOfOzs(rate, rate.Zone);
            // EffectiveWeightInOunces truncates tenths, so 127 tenths stores 12, whereas
            // GetEffectiveWeightInOz would round up to 13. The sentinel stores 0.
            if (weightTenthOfOunces != MaximumWeightValue)
            {
                rate.EffectiveWeightInOunces = (weightTenthOfOunces / 10);
            }
            else
            {
                rate.EffectiveWeightInOunces = 0;
            }

            // First-Class envelopes are priced on the entered weight at tenth-of-an-ounce
            // precision instead of whole ounces. Example: 1.23 oz gives ceil(12.3) = 13 tenths
            // rather than the 20 produced above. EffectiveWeightInOunces keeps the value already
            // set.
            if (rate.ServiceType == MailClass.First && rate.PackageType == PackageType.Envelope)
            {
                int tenthsOfOzFromInputs = (int)Math.Ceiling((rate.WeightLb * 160) + (rate.WeightOz * 10));
                if (tenthsOfOzFromInputs >= 0)
                    weightTenthOfOunces = tenthsOfOzFromInputs;
                else
                    weightTenthOfOunces = MaximumWeightValue;
            }
        }

        /// <summary>
        /// Asks the rate set for the class maximum in ounces and truncates it to tenths. A 0 from
        /// the rate set passes through unchanged; CheckWeightAndSize then returns false and
        /// IsMachinableWeight rejects every positive weight.
        /// </summary>
        public static int GetMaxWeightInTenthOfOuncesRS(RateSet rateSet, MailClass mailClass, PackageType packageType, DateTime date, bool isMachinable, bool isLightWeight, ContentType contentType)
        {
            int weightTenthOfOunces = 0;

            decimal ounces = rateSet.GetMaxWeight(mailClass, packageType, date, isMachinable, isLightWeight, 0, false, RatingDataType.DomesticPriceCategory, contentType);

            weightTenthOfOunces = (int)(ounces * 10);

            return weightTenthOfOunces;
        }

        /// <summary>
        /// Throws invalid_rate for negative weights (flat-rate packaging excepted), overweight
        /// pieces, excess length plus girth, and First-Class size limits. Consolidator classes and
        /// First-Class letters skip the checks and return true. False is returned only when no
        /// maximum weight is found. The rate can be modified: negative flat-rate weights are
        /// clamped and NonMachinable is set temporarily.
        /// </summary>
        internal bool CheckWeightAndSize(Rate rate)
        {
            #region Consolidator checks

            // Weight check is already included on Consolidator Ratesets, so return true to avoid unnecessary section of code
            if (Utils.IsFedExDomesticConsolidator(rate.ServiceType) || Utils.IsUPSDomesticConsolidator(rate.ServiceType) || Utils.IsCanadaPostDomesticMailClass(rate.ServiceType))
            {
                return true;
            }
            #endregion

            // The caller's flag is saved, then NonMachinable is forced to true so the maximum
            // weight is looked up with isMachinable false; the saved value is put back once the
            // weight checks pass.
            bool nonMachinableToBeSet = rate.NonMachinable;

            rate.NonMachinable = true;
            if (rate.WeightLb < 0 || rate.WeightOz < 0)
            {
                // For the flat-rate types a negative part is clamped rather than rejected:
                // negative pounds become 0 and negative ounces become 1. Every other package type
                // with a negative part throws.
                switch (rate.PackageType)
                {
                    //weight being negative is ignored for these package types
                    case PackageType.FlatRateBox:
                    case PackageType.FlatRateEnvelope: 
                    case PackageType.SmallFlatRateBox:
                    case PackageType.LargeFlatRateBox:
                    case PackageType.PaddedFlatRateEnvelope:
                    case PackageType.LegalFlatRateEnvelope:
                        {
                            if (rate.WeightLb < 0)
                            {
                                rate.WeightLb = 0;
                            }
                            if (rate.WeightOz < 0)
                            {
                                rate.WeightOz = 1;
                            }
                        }
                        break;
                    default:
                        {
                            string general_exception = "";
                            general_exception = "Weights must be greater or equal to 0";
                            Utils.ThrowException(error_code.invalid_rate, general_exception);
                        }
                        break;
                }
            }

            // UPSS-1265 exception clause, do not check weight/size for FCL letter
            if (rate.ServiceType == MailClass.First
              && rate.PackageType == PackageType.Letter)
            {
                return true;
            }
			// The light-weight factor and the content type also select which maximum applies.
			int maxWeightInTenthOfOunces = GetMaxWeightInTenthOfOuncesRS(RateCalc.PostalRS, rate.ServiceType,rate.PackageType,rate.ShipDate,!rate.NonMachinable,RateCalc.RateCalcFactors.ParcelSelectLightWeight, rate.ContentType);
			// A zero maximum ends the checks and returns false without throwing.
			if(maxWeightInTenthOfOunces == 0){
				return false;
			}
			// Despite the name this holds whole pounds. Example: an 11200-tenth maximum is 1120
			// oz, giving 70 here and 0 in the ounce remainder below.
			int maxWeightInOunces = maxWeightInTenthOfOunces / 10 / 16;

			int maxWeightInOzOverFullLbs = maxWeightInTenthOfOunces / 10 % 16;
            
			
            // The entered weight in tenths from the helper; the general branch compares it with
            // the tenths maximum.
            double userEnteredWeight = DomesticRateCalculationHelper.ToTenthOfOunces(rate.WeightLb, rate.WeightOz) ;            

            #region USPS Check
            // First-Class packages compare ounces to three decimal places. A 160-tenth maximum is
            // lowered by a hundredth of a tenth to just under 16 oz, so a 16 oz package (16000
            // against 15998 or 15999) is rejected while 15.99 oz passes.
            if (rate.ServiceType == MailClass.First && Utils.IsPackage(rate.PackageType))
            {
                double givenWeightInOunces = (16 * rate.WeightLb) + rate.WeightOz;
                double maximumWeightInOunces = (maxWeightInTenthOfOunces == 160) ? ((maxWeightInTenthOfOunces - .01) / 10) : (maxWeightInTenthOfOunces / 10d);

                if ((int)(givenWeightInOunces * 1000) > (int)(maximumWeightInOunces * 1000))
                {
                    maxWeightInOunces = (int)maximumWeightInOunces / 16;
                    double maxWeightInOzOverFullLbs_doublePrecision = (int)(((maximumWeightInOunces % 16) * 1000)) / 1000d;
                    string general_exception = "";
                    general_exception = "Invalid rate. Mailpiece is over maximum weight of " + maxWeightInOunces + " lb " + maxWeightInOzOverFullLbs_doublePrecision + " oz";
                    Utils.ThrowException(error_code.invalid_rate, general_exception);

                }
            }
            else if (userEnteredWeight > maxWeightInTenthOfOunces)
            {
                // if parcel select light weight rate case is in effect, skip weight check, let parcelselect web method handles weight check instead
                if (!(rate.ServiceType == MailClass.ParcelSelect && RateCalc.RateCalcFactors.ParcelSelectLightWeight))
                {
                    // Only First-Class envelopes show the remainder with its tenth. Example: a
                    // 35-tenth maximum reads "0 lb 3.5 oz" instead of "0 lb 3 oz". The check is
                    // skipped for Parcel Select while the light-weight factor is on.
                    bool valueAfterDecimalPlaces = (rate.ServiceType == MailClass.First && rate.PackageType == PackageType.Envelope);

                    double roundTo2DecimalPlaces = (maxWeightInTenthOfOunces - maxWeightInOunces * 160) / 10.0;
                    string general_exception = "";
                    general_exception = "Mailpiece is over maximum weight of " + maxWeightInOunces + " lb " + (valueAfterDecimalPlaces ? roundTo2DecimalPlaces : maxWeightInOzOverFullLbs) + " oz";
                    Utils.ThrowException(error_code.invalid_rate, general_exception);
                }
            }
            #endregion
            // The caller's machinable flag is back in place before the size checks and before
            // later pricing reads it.
            rate.NonMachinable = nonMachinableToBeSet;
            if (rate.PackageType == PackageType.Package ||
                rate.PackageType == PackageType.NonRectangularParcel ||
                rate.PackageType == PackageType.RectangularParcel ||
                rate.PackageType == PackageType.Parcel)
            {
                // The length-plus-girth limit is 108 inches, or 130 for Parcel Select classes and
                // RetailGround, and it applies only to parcel-type packages.
                double lengthPlusGirthLimitation = (!Utils.IsParcelSelect(rate.ServiceType) && rate.ServiceType != MailClass.RetailGround) ? 
                    108 : 130;

                double r = Utils.GetLengthPlusGirthOfPackage(rate);
                if (r > lengthPlusGirthLimitation)
                {
                    string s = "Cannot ship " + rate.ServiceType +
                        " packages that have a combined length and girth of more than  " +
                        lengthPlusGirthLimitation + " inches.";
                    Utils.ThrowException(error_code.invalid_rate, s);
                }
            }

            // First-Class size limits apply after the general checks, and only to Flat, Parcel and
            // Package.
            EnforceFirstClassMaxDimensions(rate);

            return true;
        }

        #region "Check First-Class max dimension limitations"
		/// <summary>
		/// Selects the size limits for First-Class flats and packages; every other class or package
		/// type passes without a check.
		/// </summary>
		private static void EnforceFirstClassMaxDimensions(Rate rate)
		{
			if (rate.ServiceType == MailClass.First)
			{
				switch (rate.PackageType)
				{
					case PackageType.Flat:
						{
							ValidateMaxDimensions(rate, 15, 12, 0.75, "flats");
							break;
						}
					case PackageType.Parcel:
					case PackageType.Package:
						{
							ValidateMaxDimensions(rate, 22, 18, 15, "packages");
							break;
						}
				}
			}
		}

		/// <summary>
		/// Compares sorted sides with the limits: the longest against maxLengthInches, the middle
		/// against maxWidthInches and the shortest against maxHeightInches. Example for packages
		/// (22, 18, 15): 20 x 10 x 17 sorts to 20, 17, 10 and passes, while 23 x 5 x 5 fails on
		/// length.
		/// </summary>
		private static void ValidateMaxDimensions(Rate rate, double maxLengthInches, double maxWidthInches, double maxHeightInches, string invalidRateMessagePackageTypeKeyword)
		{
			double length = 0;
			double width = 0;
			double height = 0;

			DetermineCorrectDimensionsFromUserSuppliedDimensions(rate, ref length, ref width, ref height);

			if (length > maxLengthInches || width > maxWidthInches || height > maxHeightInches)
			{
				string err = "Cannot ship First-Class " + invalidRateMessagePackageTypeKeyword +
					" larger than " + maxLengthInches + "\" x " + maxWidthInches + "\" x " + maxHeightInches + "\"";
				Utils.ThrowException(error_code.invalid_rate, err);
			}
		}

		/// <summary>
		/// Orders the three entered sides so that length is the largest, height the smallest and
		/// width the remaining one, whatever order the caller used. When two sides are equal, width
		/// is Length if Length equals Width and Height otherwise, which gives the middle value in
		/// every case: 10 x 5 x 5 gives 10, 5, 5. Otherwise width is the first side equal to
		/// neither extreme: 12 x 4 x 8 gives 12, 8, 4.
		/// </summary>
		private static void DetermineCorrectDimensionsFromUserSuppliedDimensions(Rate rate, ref double length, ref double width, ref double height)
		{
			double[] dims = new double[] { rate.Length, rate.Width, rate.Height };
			bool anyDimensionsEqual = rate.Length == rate.Width || rate.Width == rate.Height || rate.Height == rate.Length;
			length = rate.Length;
			if (length < rate.Width)
				length = rate.Width;
			if (length < rate.Height)
				length = rate.Height;

			height = rate.Height;
			if (height > rate.Width)
				height = rate.Width;
			if (height > rate.Length)
				height = rate.Length;

			if (anyDimensionsEqual)
			{
				width = rate.Length == rate.Width ? rate.Length : rate.Height;
			}
			else
			{
				for (int i = 0; i < 3; i++)
				{
					if (dims[i] != length && dims[i] != height)
					{
						width = dims[i];
						break;
					}
				}
			}

		}
		#endregion

		/// <summary>
		/// Adds size surcharges to parcel-type packages in the five listed classes, using sorted
		/// sides. A longest side over 30 inches adds DoubleLength, over 22 and up to 30 adds
		/// OverSized, and a volume over 2 cubic feet (1728 cubic inches each) adds Cubic. Each
		/// surcharge comes with a zero-amount marker add-on. Example: 24 x 12 x 12 is 3456 cubic
		/// inches, exactly 2 cubic feet, so only OverSized applies.
		/// </summary>
		internal void ApplySurchargesBasedOnSize(Rate rate)
		{
			decimal surcharge = 0.0m;
			if (rate.ServiceType == MailClass.ExpressMail ||
				rate.ServiceType == MailClass.PriorityMail ||
				rate.ServiceType == MailClass.ParcelSelect ||
				rate.ServiceType == MailClass.RetailGround ||
				rate.ServiceType == MailClass.PriorityMailReturn)
			{
				if (rate.PackageType == PackageType.Parcel ||
					rate.PackageType == PackageType.Package ||
					rate.PackageType == PackageType.NonRectangularParcel ||
					rate.PackageType == PackageType.RectangularParcel)
				{
					double length = 0, width = 0, height = 0;
					DetermineCorrectDimensionsFromUserSuppliedDimensions(rate, ref length, ref width, ref height);

					if (length > 30)
					{
						// ElectronicOption, the two NDC facility types and every other facility
						// each read their own table; the same three-way split repeats for all
						// three surcharges.
						switch (rate.DestinationFacilityType)
						{
							case DestinationFacilityTypeV1.ElectronicOption:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_DouLen_EOD, rate.ShipDate);
								break;
							case DestinationFacilityTypeV1.MixedNDC:
							case DestinationFacilityTypeV1.NDCOption:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_DouLen_DDU, rate.ShipDate);
								break;
							default:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_DouLen, rate.ShipDate);
								break;
						}
						AddSurcharge(rate, SurchargeType.DoubleLength, surcharge);
						Utils.AddAddon(rate, AddOnType.DoubleLengthPrice, 0.0m);
					}
					else if (length > 22 && length <= 30)
					{
						switch (rate.DestinationFacilityType)
						{
							case DestinationFacilityTypeV1.ElectronicOption:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_Len_EOD, rate.ShipDate);
								break;
							case DestinationFacilityTypeV1.MixedNDC:
							case DestinationFacilityTypeV1.NDCOption:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_Len_DDU, rate.ShipDate);
								break;
							default:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_Len, rate.ShipDate);
								break;
						}
						AddSurcharge(rate, SurchargeType.OverSized, surcharge);
						Utils.AddAddon(rate, AddOnType.OverSizedPrice, 0.0m);
					}

					if (((length * height * width) / 1728) > 2)
					{
						switch (rate.DestinationFacilityType)
						{
							case DestinationFacilityTypeV1.ElectronicOption:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_Cub_EOD, rate.ShipDate);
								break;
							case DestinationFacilityTypeV1.MixedNDC:
							case DestinationFacilityTypeV1.NDCOption:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_Cub_DDU, rate.ShipDate);
								break;
							default:
								surcharge = RateCalc.PostalRS.GetNonStandardSurchargeRate(RateTableIndicator.Pkg_Cub, rate.ShipDate);
								break;
						}
						AddSurcharge(rate, SurchargeType.Cubic, surcharge);
						Utils.AddAddon(rate, AddOnType.Bulky, 0.0m);
					}
				}
			}
		}

		/// <summary>
		/// Keeps at most one surcharge per type: if the type is already present, nothing changes,
		/// including its amount. Otherwise the array is copied into one a slot longer with the new
		/// entry last, and a null array becomes a one-element array.
		/// </summary>
		public static void AddSurcharge(Rate rate, SurchargeType surchargeType, decimal amount)
        {

            if (!rate.ContainsSurchargeType(surchargeType))
            {
                Surcharge[] surcharges;
                if (rate.Surcharges == null)
                {
                    surcharges = new Surcharge[1];
                }
                else
                {
                    surcharges = new Surcharge[rate.Surcharges.Length + 1];
                    for (int i = 0; i < rate.Surcharges.Length; i++)
                    {
                        surcharges[i] = rate.Surcharges[i];
                    }
                }
                Surcharge surcharge = new Surcharge(surchargeType, amount);
                surcharges[surcharges.Length - 1] = surcharge;
                rate.Surcharges = surcharges;
            }
        }

        /// <summary>
        /// Lists the classes whose price depends on the zone; GetUspsRate rejects these on a full
        /// rating when the zone is 0.
        /// </summary>
        public bool IsMailClassZoneBased(MailClass mailClass)
        {
            if (Utils.IsParcelSelect(mailClass) || mailClass == MailClass.PriorityMail || mailClass == MailClass.PriorityMailReturn || mailClass == MailClass.CriticalMail || mailClass == MailClass.ExpressMail || mailClass == MailClass.ParcelPost || mailClass == MailClass.RetailGround)
                return true;
            return false;
        }

        /// <summary>
        /// Dispatches by class: the listed consolidator classes go to GetDomesticConsolidatorRate,
        /// and every other class goes to GetUspsRate with full validation. Both write their result
        /// to rate.Amount.
        /// </summary>
        public void GetRate(Rate rate)
        {
            switch (rate.ServiceType)
            {
                #region Consolidator mail classes
                case MailClass.FedExGround:
                case MailClass.FedExGroundNonCustom:
                case MailClass.FedExGroundPackage:
                case MailClass.FedExGroundPackageEconomy:
                case MailClass.FedExGroundPackageExpress:
                case MailClass.FedExGroundPackageInternational:
                case MailClass.UPSGround:
                case MailClass.UPSStandard:
                case MailClass.UPSSurepostParcelSelect:
                case MailClass.UPSSurepostLessThan1Pound:
                case MailClass.UPSSurepostGroundReturnConsolidated:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSSecondDayAir:
                case MailClass.UPSInternationalExpress:
                case MailClass.UPSInternationalExpressSaver:
                case MailClass.UPSInternationalExpedited:
                case MailClass.UPSInternationalStandard:
                case MailClass.UPSWorldwideMedia:
                    {
                        GetDomesticConsolidatorRate(rate);
                        break;
                    }
                #endregion
                default:
                    {
                        GetUspsRate(rate,false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Prices a postal class on the rate in place. With calculatePriceOnly false it runs
        /// package, ZIP and zero-amount validation and throws on failure; with true it only
        /// computes, leaving 0 when nothing prices. calledByRateRangeByZone means the zone is
        /// already set and must not be recomputed. It writes Zone, IsLocal, effective weight, cubic
        /// flags, surcharges, Amount and RateCategory.
        /// </summary>
        public void GetUspsRate(Rate rate, bool calculatePriceOnly, bool calledByRateRangeByZone = false)
        {
            bool useReturnCubicRate = false;
            int specialRatingRule = this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate);

            // Without both ZIP codes there is no zone, so the request becomes a minimum/maximum
            // over zones 1 to 9. GetRateRangeByZone calls back with calledByRateRangeByZone true,
            // which stops the recursion.
            if ((string.IsNullOrEmpty(rate.FromZIPCode) || string.IsNullOrEmpty(rate.ToZIPCode)) && !calledByRateRangeByZone)
            {
                    GetRateRangeByZone(rate);
                    return;
            }

            #region Check RateSetZipException before computing zone
            // Some class/package pairs are excluded for certain three-digit ZIP prefixes. A match
            // at either end throws RateSetZipExclusion on a full rating; a price-only call carries
            // on.
            if (DomesticRateCalculationHelper.HasUSPSDomesticRateSetZipException(rate.ServiceType, rate.PackageType))
            {
                int zipExclusionSetId = 0;
                if (RateCalc.PostalRS.HasZipExclusion(rate.ShipDate, Utils.Get3DigitZipCode(rate.FromZIPCode), out zipExclusionSetId) ||
                    RateCalc.PostalRS.HasZipExclusion(rate.ShipDate, Utils.Get3DigitZipCode(rate.ToZIPCode), out zipExclusionSetId))
                {
                    if (!calculatePriceOnly)
                    {
                        Utils.ThrowException(error_code.RateSetZipExclusion, zipExclusionSetId, rate.FromZIPCode, rate.ToZIPCode);
                    }
                }               
            }
            #endregion

            // These flags are reset so values left by an earlier pricing of the same object do not
            // carry over; incomplete_zone_applied stays true unless a real zone is found below.
            rate.IsIntraBMC = false;
            rate.IsLocal = false;
            rate.effective_zone_supports_dimensional_weight = false;
            rate.incomplete_zone_applied = true;
            if ((rate.ServiceType != MailClass.PriorityMail) && (rate.ServiceType != MailClass.PriorityMailReturn))
            {
                // Set initial cubic pricing status for non-Priority Mail classes
                rate.CubicPricing = false;
            }

            // If not called from RateRangeByZone then compute the zone.
            if (calledByRateRangeByZone == false)
            {
                // The lookup also sets IsLocal through the ref argument; a zone of 0 leaves the
                // zone marked incomplete.
                rate.Zone = ZoneCalculator.GetZone(rate.FromZIPCode, rate.ToZIPCode, rate.ShipDate, rate.ServiceType, rate.PackageType, RateCases.January2018.IsInEffect(specialRatingRule), ref rate.IsLocal);

                if (rate.Zone > 0)
                {
                    rate.incomplete_zone_applied = false;
                    // Dimensional weight becomes possible from zone 5 up for any class, or in
                    // every zone for Priority, Parcel Select and Express under June2019, and for
                    // RetailGround under January2020.
                    if ((RateCases.June2019.IsInEffect(specialRatingRule) && 
                        ((rate.ServiceType == MailClass.PriorityMail) || (rate.ServiceType == MailClass.ParcelSelect) || (rate.ServiceType == MailClass.ExpressMail))) ||
                        (RateCases.January2020.IsInEffect(specialRatingRule) && rate.ServiceType == MailClass.RetailGround)
                        || (rate.Zone >= 5))
                    {
                        rate.effective_zone_supports_dimensional_weight = true;
                    }
                }
            }

            //Make sure we can find a PackageType for the given dimensions
            if (!calculatePriceOnly)
            {
                // These checks run only on a full rating and before weighting, so the package type
                // they leave is the one the weight and price lookups use.
                DomesticRateCalculationHelper.OverridePackageTypeBasedOnDimensions(rate);
                DomesticRateCalculationHelper.CheckImpbCompatibility(rate);
                DomesticRateCalculationHelper.CheckPackageAndMailClassCompatibility(rate, specialRatingRule);
            }

            if (!string.IsNullOrEmpty(rate.ToZIPCode))
            {
                DomesticRateCalculationHelper.AttemptToResolveStateFromZipCode(rate);
            }


            int weightTenthOfOunces;
            // Must follow the zone lookup, because it reads rate.Zone for dimensional weight. It
            // must also precede the weight check and the price switch; the EffectiveWeightInOunces
            // it stores is what CriticalMail pricing reads.
            SetWeightParms(rate, out weightTenthOfOunces);
            CheckWeightAndSize(rate);

            // Size surcharges are added only under April2022; they go into rate.Surcharges and are
            // not folded into amount here.
            if (RateCases.April2022.IsInEffect(specialRatingRule))
            {
                ApplySurchargesBasedOnSize(rate);
            }

            decimal amount = new decimal(0);

            string s = "GetRate: calling RateCalc; (lb)=" + (rate.EffectiveWeightInOunces / 16)
                + ", (oz)=" + (rate.EffectiveWeightInOunces % 16) + ", " + rate.ShipDate + ", (zone)=" + rate.Zone;
            log.Debug(s);

            if (calculatePriceOnly == false)
            {
                // On a full rating, an unknown origin prefix, or a zone of 0 for a zone-based
                // class, is an invalid_rate error; price-only calls skip both checks.
                if (ZoneCalculator.IsZipPrefixValid(rate.FromZIPCode, rate.ShipDate) == false)
                {
                    s = "Invalid Originating ZIP in GetRate: " + rate.FromZIPCode;
                    Utils.ThrowException(error_code.invalid_rate, s);
                }

                //Zone-based rates are not calculated correctly when zone = 0.
                if (IsMailClassZoneBased(rate.ServiceType) && rate.Zone == 0)
                {
                    s = "Invalid Destination ZIP in GetRate: " + rate.ToZIPCode;
                    Utils.ThrowException(error_code.invalid_rate, s);
                }
            }

            // Same open-and-distribute rule as in the weight routine: a known contents indicator
            // alone is enough, because && binds tighter than ||.
            bool openAndDistributeRate = ((rate.ServiceType == MailClass.PriorityMail && rate.CanPrintPMOD) ||
                                          (rate.ServiceType == MailClass.ExpressMail && rate.CanPrintPMEOD)) &&
                                         Utils.IsOpenAndDistribute(rate.PackageType, rate.DestinationFacilityType) ||
                                         (rate.OpenAndDistributeContentsIndicator != OpenAndDistributeContentsIndicatorV1.Unknown);

            bool contentsOnlyFlatRate = false;
            // Price lookups take decimal ounces from the tenths weight, so 127 tenths becomes 12.7
            // oz.
            decimal ouncesWithDecimal = (decimal)weightTenthOfOunces / 10;
            switch (rate.ServiceType)
            {
                case MailClass.First:
                    {
                        // Contents-only flat rate applies to First-Class only when the return
                        // conditions and capability are met, the package type supports returns,
                        // and a USPSReturn add-on is already on the rate.
                        contentsOnlyFlatRate = (rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn)
                            && Utils.IsUspsReturnSupportedFCPackage(rate.PackageType)
                            && rate.ContainsAddonType(AddOnType.USPSReturn));
                        amount = RateCalc.PostalRS.GetFirstClassMailRate(ouncesWithDecimal, rate.Zone, rate.PackageType, rate.ShipDate, rate.NonMachinable,
                            rate.RectangularShaped, contentsOnlyFlatRate, out rate.IsNSA, out rate.NonMachinableSurcharge, ref rate.IsRetail,
                            RateCases.January2019.IsInEffect(specialRatingRule));
                        break;
                    }

                case MailClass.ExpressMail:
                    {
                        // Open-and-distribute Express needs PMEOD; without it the amount is 0,
                        // which a full rating turns into an error after the switch.
                        if (!rate.CanPrintPMEOD)
                        {
                            if (openAndDistributeRate)
                            {
                                amount = 0;
                                break;
                            }
                        }
                        // Express FlatRateBox is not priced from rule 10 on.
                        if ((rate.PackageType == PackageType.FlatRateBox) &&
                            (specialRatingRule >= 10))
                        {
                            amount = 0;
                            break;
                        }
                        amount = RateCalc.PostalRS.GetExpressMailRate(ouncesWithDecimal, rate.Zone, rate.PackageType, rate.ShipDate, rate.Netstamp || rate.IsRetail, out rate.IsNSA);
                        s = "GetRate: returning from RateSet.GetExpressMailRate: amount = " + amount; log.Debug(s);
                        break;
                    }

                case MailClass.Media:
                    {
                        amount = RateCalc.PostalRS.GetMediaMailRate(ouncesWithDecimal, rate.ShipDate);
                        rate.IsNSA = false;
                        break;
                    }

                case MailClass.Library:
                    {
                        amount = RateCalc.PostalRS.GetLibraryMailRate(ouncesWithDecimal, rate.PackageType, rate.ShipDate);
                        s = "GetRate: returning from RateSet.GetLibraryMailRate: amount = " + amount; log.Debug(s);
                        break;
                    }

                case MailClass.PriorityMail:
                    {
                        bool toApoFpoState = Address_Knowledge.StateAbbrs.IsAPOFPOState(rate.ToState);

                        contentsOnlyFlatRate = (rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn)
                            && Utils.IsUspsReturnSupportedPMPackage(rate.PackageType)
                            && rate.ContainsAddonType(AddOnType.USPSReturn));

                        if (!rate.CanPrintPMOD)
                        {
                            if (openAndDistributeRate)
                            {
                                amount = 0;
                                break;
                            }
                        }

                        // Open-and-distribute Package and NonRectangularParcel turn
                        // UseCubicPricing off, which also skips the cubic block below.
                        if (rate.PackageType == PackageType.Package || rate.PackageType == PackageType.NonRectangularParcel)
                        {
                            if (openAndDistributeRate)
                            {
                                rate.UseCubicPricing = false;
                            }
                        }

                        amount = RateCalc.PostalRS.GetPriorityMailRate(ouncesWithDecimal, rate.Zone, rate.PackageType, rate.ShipDate, rate.Netstamp || rate.IsRetail,
                          Utils.IsOpenAndDistributePackageType(rate.PackageType), rate.DestinationFacilityType == DestinationFacilityTypeV1.ElectronicOption, toApoFpoState, contentsOnlyFlatRate, out rate.IsNSA);

                        // UseCubicPricing null means "take the cheaper", true means cubic was
                        // requested, and false skips cubic entirely. Cubic volume is kept in
                        // tenths, so it is divided by 10 when passed to the rate set.
                        if ((rate.UseCubicPricing == null) || (rate.UseCubicPricing.Value == true))
                        {
                            decimal cubicPrice = 0m;
                            bool cubicPriceIsNsa = false;
                            int cubicVolume = 0;                            

                            #region check for soft pack and padded envelope cubic pricing
                            // Soft packs and padded envelopes get their cubic volume from the
                            // helper instead of from the entered sides.
                            if (DomesticRateCalculationHelper.IsSoftPackAndPaddedEnvelopeCubicPricingApplicable(rate, RateCalc.RateSetId, specialRatingRule, out cubicVolume))
                            {
                                cubicPrice = RateCalc.PostalRS.GetPriorityMailCubicRate((decimal)cubicVolume / 10m, ouncesWithDecimal, rate.Zone, rate.ShipDate, rate.Netstamp || rate.IsRetail,
                                    contentsOnlyFlatRate, out cubicPriceIsNsa);

                                // Cubic replaces the weight price when it is nonzero, has a
                                // volume, and is cheaper or was requested. Example: a weight price
                                // of 9.40 and a cubic price of 8.10 with UseCubicPricing null
                                // picks 8.10; a cubic price of 9.90 keeps 9.40 unless the caller
                                // asked for cubic.
                                if ((cubicPrice != 0m) && (cubicVolume != 0) &&
                                    // Use cubic pricing if cost is cheaper or client explicitly requested it
                                    (cubicPrice < amount || ((rate.UseCubicPricing.HasValue) && (rate.UseCubicPricing.Value == true))))
                                {
                                    amount = cubicPrice;
                                    rate.CubicPricing = true;
                                }
                                else
                                {
                                    rate.CubicPricing = false;
                                }
                            }
                            else if ((rate.Length != 0) && (rate.Width != 0) && (rate.Height != 0))
                            {
                                // Volume from the entered sides needs all three to be nonzero and
                                // a package type that allows cubic pricing.
                                if (Utils.IsAllowCubicPricing(rate.PackageType))
                                {
                                    // Before rule 3, each side is rounded to the nearest inch with
                                    // halves going up: 11.5 x 6.4 x 3.2 gives 12 x 6 x 3 = 216,
                                    // stored as 2160. From rule 3 on, each side goes through
                                    // RoundDownToQuarterInch, but only when none exceeds
                                    // MaxDimension; otherwise the volume stays 0 and cubic cannot
                                    // be chosen.
                                    if (specialRatingRule < 3)
                                    {
                                        cubicVolume = (int)Math.Ceiling(Math.Round(rate.Length, 0, MidpointRounding.AwayFromZero) * Math.Round(rate.Width, 0, MidpointRounding.AwayFromZero) * Math.Round(rate.Height, 0, MidpointRounding.AwayFromZero) * 10);
                                    }
                                    else if (rate.Length <= DomesticRateCalculationHelper.MaxDimension && rate.Width <= DomesticRateCalculationHelper.MaxDimension && rate.Height <= DomesticRateCalculationHelper.MaxDimension)
                                    {
                                        cubicVolume = (int)Math.Ceiling(DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Length) * DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Width) * DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Height) * 10);
                                    }

                                    cubicPrice = RateCalc.PostalRS.GetPriorityMailCubicRate((decimal)cubicVolume / 10m, ouncesWithDecimal, rate.Zone, rate.ShipDate, rate.Netstamp || rate.IsRetail, contentsOnlyFlatRate, out cubicPriceIsNsa);

                                    if ((cubicPrice != 0m) && (cubicVolume != 0) &&
                                        // Use cubic pricing if cost is cheaper or client explicitly requested it
                                        ((cubicPrice < amount) || ((rate.UseCubicPricing.HasValue) && (rate.UseCubicPricing.Value == true))))
                                    {
                                        amount = cubicPrice;
                                        rate.CubicPricing = true;
                                        rate.IsNSA = cubicPriceIsNsa;
                                    }
                                    else
                                    {
                                        rate.CubicPricing = false;
                                    }
                                }
                                else
                                {
                                    rate.CubicPricing = false;
                                }
                            }
                            #endregion
                            #region else no client data available for calculating cubic volume
                            else if (rate.UseCubicPricing == null)
                            {
                                // no data available for determining cubic price, so get cubic price by sending min cubic (i.e 0.1 cube)
                                cubicVolume = 1;
                                cubicPrice = RateCalc.PostalRS.GetPriorityMailCubicRate(((decimal)cubicVolume / 10m), ouncesWithDecimal, rate.Zone, rate.ShipDate, rate.Netstamp || rate.IsRetail, contentsOnlyFlatRate, out cubicPriceIsNsa);
                                // This probe with the smallest volume only records whether a cubic
                                // price exists at all; amount keeps the weight price.
                                if (cubicPrice != 0m)
                                {
                                    rate.CubicPricing = true;
                                }
                                else
                                {
                                    rate.CubicPricing = false;
                                }
                            }
                            #endregion

                            // If cubic pricing was set explicitly then set dim weight to N as the rate is not going to be weight based. 
                            if ((rate.CubicPricing == true) && (rate.DimWeighting == "Y"))
                            {
                                rate.DimWeighting = "N";
                            }
                        }
                        break;
                    }

                case MailClass.ParcelSelect:
                    {
                        // For Parcel Select, contents-only flat rate depends on the return
                        // conditions and package type alone; no USPSReturn add-on is required.
                        contentsOnlyFlatRate = (rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn) && Utils.IsUspsReturnSupportedPSPackage(rate.PackageType));
                        bool parcelSelectLightWeight = RateCalc.RateCalcFactors.ParcelSelectLightWeight;
                        bool machinable = !rate.NonMachinable;

                        // With USPSReturn on a supporting package, light weight is turned off both
                        // locally and on the shared RateCalc.RateCalcFactors, so later calls
                        // through the same calculator also see it off.
                        if (Utils.IsUspsReturnSupportedPSPackage(rate.PackageType) && rate.ContainsAddonType(AddOnType.USPSReturn))
                        {
                            parcelSelectLightWeight = RateCalc.RateCalcFactors.ParcelSelectLightWeight = false;
                        }

                        // machinable and the light-weight flag go in by ref and come back as the
                        // rate set leaves them; those outputs decide the two light-weight-applied
                        // flags below.
                        amount = RateCalc.PostalRS.GetParcelSelectRate(ouncesWithDecimal, rate.Zone, (decimal)Utils.GetLengthPlusGirthOfPackage(rate), rate.PackageType,
                            rate.ShipDate, rate.CanPrintPSLW, rate.DestinationFacilityType, rate.SortType, contentsOnlyFlatRate, ref machinable, ref parcelSelectLightWeight, out rate.IsNSA);

                        // The machinable light-weight flag needs light weight and machinable. The
                        // non-machinable one needs light weight without machinable. Both are false
                        // when light weight is off.
                        rate.parcel_select_light_weight_machinable_rate_applied = !parcelSelectLightWeight ? false : machinable;
                        rate.parcel_select_light_weight_non_machinable_rate_applied = (parcelSelectLightWeight && !machinable);

                        if (RateCases.July2022.IsInEffect(specialRatingRule))
                        {
                            // Check if the algorithm below should be executed. The algorithm above determines the non-cubic cost for Parcel Select.
                            // The algorithm below make sense only in the following cases:
                            //      . If we're to use cubic pricing.
                            //      . Even if we're not to use cubic pricing, we will still want to determine the cubic pricing cost if weight is up to 20 lbs.
                            if ((rate.UseCubicPricing == null || (bool)rate.UseCubicPricing != false) && ouncesWithDecimal <= 320)
                            {
                                // The cubic block runs only under July2022, when cubic is not
                                // refused, and for at most 320 oz (20 lb). dummy receives the
                                // cubic lookup's NSA flag and is copied to IsNSA only on the
                                // dimension path.
                                bool dummy = false;
                                decimal cubicPrice = 0m;
                                int cubicVolume = 0;

                                #region Check cases for invoking cubic pricing
                                // Determine cubic volume
                                if (DomesticRateCalculationHelper.IsSoftPackAndPaddedEnvelopeCubicPricingApplicable(rate, RateCalc.RateSetId, specialRatingRule, out cubicVolume))
                                {
                                    cubicPrice = RateCalc.PostalRS.GetParcelSelectCubicRate((decimal)cubicVolume / 10m, rate.Zone, rate.ShipDate, out dummy);

                                    // Use cubic pricing if cost is cheaper or client explicitly requested it
                                    if ((cubicPrice != 0m && cubicVolume != 0) &&
                                        (cubicPrice < amount || ((rate.UseCubicPricing != null && (bool)rate.UseCubicPricing == true))))
                                    {
                                        // Choosing cubic clears both light-weight-applied flags,
                                        // because the cubic price replaces the light-weight price.
                                        amount = cubicPrice;
                                        rate.CubicPricing = true;
                                        rate.parcel_select_light_weight_machinable_rate_applied = false;
                                        rate.parcel_select_light_weight_non_machinable_rate_applied = false;
                                    }
                                    else
                                    {
                                        rate.CubicPricing = false;
                                    }
                                }
                                else if ((rate.Length != 0) && (rate.Width != 0) && (rate.Height != 0))
                                {
                                    if (Utils.IsAllowCubicPricing(rate.PackageType))
                                    {
                                        // Parcel Select has no pre-rule-3 rounding branch. A side
                                        // over MaxDimension leaves the volume 0, so cubic is not
                                        // chosen.
                                        if ((rate.Length <= DomesticRateCalculationHelper.MaxDimension) && (rate.Width <= DomesticRateCalculationHelper.MaxDimension) && (rate.Height <= DomesticRateCalculationHelper.MaxDimension))
                                        {
                                            cubicVolume = (int)Math.Ceiling(DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Length) * DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Width) * DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Height) * 10);
                                        }

                                        cubicPrice = RateCalc.PostalRS.GetParcelSelectCubicRate((decimal)cubicVolume / 10m, rate.Zone, rate.ShipDate, out dummy);

                                        if ((cubicPrice != 0m && cubicVolume != 0) &&
                                            ((cubicPrice < amount) || ((rate.UseCubicPricing != null && (bool)rate.UseCubicPricing == true))))
                                        {
                                            amount = cubicPrice;
                                            rate.CubicPricing = true;
                                            rate.IsNSA = dummy;
                                            rate.parcel_select_light_weight_machinable_rate_applied = false;
                                            rate.parcel_select_light_weight_non_machinable_rate_applied = false;
                                        }
                                        else
                                        {
                                            rate.CubicPricing = false;
                                        }
                                    }
                                    else
                                    {
                                        rate.CubicPricing = false;
                                    }
                                }
                                else if (rate.UseCubicPricing == null)
                                {
                                    // we're here because no data available for determining cubic price
                                    // so get cubic price by sending min cubic (i.e 0.1 cube) to GetCubicRate()
                                    cubicVolume = 1;
                                    cubicPrice = RateCalc.PostalRS.GetParcelSelectCubicRate((decimal)cubicVolume / 10m, rate.Zone, rate.ShipDate, out dummy);

                                    if (cubicPrice != 0m)
                                    {
                                        rate.CubicPricing = true;
                                    }
                                    else
                                    {
                                        rate.CubicPricing = false;
                                    }
                                }
                                #endregion
                                
                                // If cubic pricing was set explicitly then set dim weight to N as the rate is not going to be weight based. 
                                if (rate.CubicPricing && rate.DimWeighting == "Y")
                                {
                                    rate.DimWeighting = "N";
                                }
                            }
                        }
                        break;
                    }

                case MailClass.CriticalMail:
                    {
                        // CriticalMail pricing reads the whole-ounce EffectiveWeightInOunces
                        // stored by SetWeightParms, not ouncesWithDecimal, and is never NSA.
                        amount = PriceCriticalMail(RateCalc.PostalRS, rate, false);
                        rate.IsNSA = false;
                        break;
                    }

                case MailClass.RetailGround:
                    {
                        // RetailGround price depends on length plus girth as well as weight and
                        // zone.
                        amount = RateCalc.PostalRS.GetRetailGroundRate(ouncesWithDecimal, rate.Zone, (decimal)Utils.GetLengthPlusGirthOfPackage(rate), rate.PackageType, rate.ShipDate, out rate.IsNSA);
                        break;
                    }

                case MailClass.GPFirstClass:
                    {
                        RateSet consolidatorRS;
                        // GP classes need a consolidator rate set registered for the rate's
                        // carrier type; without one the amount is 0, which a full rating reports
                        // as unavailable.
                        if (RateCalc.ConsolidatorRatesets.TryGetValue(rate.GetCarrierType(), out consolidatorRS))
                        {
                            amount = consolidatorRS.GetGPFirstClassRate(ouncesWithDecimal, rate.Zone, rate.PackageType, rate.ShipDate);
                        }
                        else
                        {
                            amount = 0;
                        }
                        break;
                    }

                case MailClass.GPParcelSelect:
                    {
                        RateSet consolidatorRS;
                        if (RateCalc.ConsolidatorRatesets.TryGetValue(rate.GetCarrierType(), out consolidatorRS))
                        {
                            amount = consolidatorRS.GetGPParcelSelectRate(ouncesWithDecimal, rate.Zone, rate.PackageType, rate.ShipDate);
                        }
                        else
                        {
                            amount = 0;
                        }
                        break;
                    }

                case MailClass.PriorityMailReturn:
                    {
                        bool toApoFpoState = Address_Knowledge.StateAbbrs.IsAPOFPOState(rate.ToState);
                        // The return rate set also reports, through useReturnCubicRate, whether
                        // cubic pricing must be used for this piece.
                        amount = RateCalc.PostalRS.GetUspsReturnRate(ouncesWithDecimal, rate.Zone, rate.PackageType, rate.ShipDate, rate.Netstamp || rate.IsRetail,
                            Utils.IsOpenAndDistributePackageType(rate.PackageType), rate.DestinationFacilityType == DestinationFacilityTypeV1.ElectronicOption, toApoFpoState, out rate.IsNSA, out useReturnCubicRate);

                        if ((rate.UseCubicPricing == null) || (rate.UseCubicPricing.Value == true))
                        {
                            decimal cubicPrice = 0m;
                            bool cubicPriceIsNsa = false;
                            int cubicVolume = 0;
                            bool cubicRatesNotDefined = false;

                            if (DomesticRateCalculationHelper.IsSoftPackAndPaddedEnvelopeCubicPricingApplicable(rate, RateCalc.RateSetId, specialRatingRule, out cubicVolume))
                            {
                                cubicPrice = RateCalc.PostalRS.GetUspsReturnCubicRate((decimal)cubicVolume / 10m, ouncesWithDecimal, rate.Zone, rate.ShipDate, rate.Netstamp || rate.IsRetail, out cubicPriceIsNsa, out cubicRatesNotDefined);

                                // When the rate set requires cubic and cubic rates are defined,
                                // the cubic price wins even if it costs more. Otherwise the same
                                // cheaper-or-requested rule as Priority applies.
                                if (useReturnCubicRate && !cubicRatesNotDefined)
                                {
                                    amount = cubicPrice;
                                    rate.CubicPricing = true;
                                }
                                else if ((cubicPrice != 0m) && (cubicVolume != 0) &&
                                    (cubicPrice < amount || ((rate.UseCubicPricing.HasValue) && (rate.UseCubicPricing.Value == true))))
                                {
                                    amount = cubicPrice;
                                    rate.CubicPricing = true;
                                }
                                else
                                {
                                    rate.CubicPricing = false;
                                }
                            }
                            else if ((rate.Length != 0) && (rate.Width != 0) && (rate.Height != 0))
                            {
                                if (Utils.IsAllowCubicPricing(rate.PackageType))
                                {
                                    if (specialRatingRule < 3)
                                    {
                                        cubicVolume = (int)Math.Ceiling(Math.Round(rate.Length, 0, MidpointRounding.AwayFromZero) * Math.Round(rate.Width, 0, MidpointRounding.AwayFromZero) * Math.Round(rate.Height, 0, MidpointRounding.AwayFromZero) * 10);
                                    }
                                    else if (rate.Length <= DomesticRateCalculationHelper.MaxDimension && rate.Width <= DomesticRateCalculationHelper.MaxDimension && rate.Height <= DomesticRateCalculationHelper.MaxDimension)
                                    {
                                        cubicVolume = (int)Math.Ceiling(DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Length) * DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Width) * DomesticRateCalculationHelper.RoundDownToQuarterInch(rate.Height) * 10);
                                    }

                                    cubicPrice = RateCalc.PostalRS.GetUspsReturnCubicRate((decimal)cubicVolume / 10m, ouncesWithDecimal, rate.Zone, rate.ShipDate, rate.Netstamp || rate.IsRetail, out cubicPriceIsNsa, out cubicRatesNotDefined);

                                    if (useReturnCubicRate && !cubicRatesNotDefined)
                                    {
                                        amount = cubicPrice;
                                        rate.CubicPricing = true;
                                        rate.IsNSA = cubicPriceIsNsa;
                                    }
                                    else if ((cubicPrice != 0m) && (cubicVolume != 0) &&
                                        ((cubicPrice < amount) || ((rate.UseCubicPricing.HasValue) && (rate.UseCubicPricing.Value == true))))
                                    {
                                        amount = cubicPrice;
                                        rate.CubicPricing = true;
                                        rate.IsNSA = cubicPriceIsNsa;
                                    }
                                    else
                                    {
                                        rate.CubicPricing = false;
                                    }
                                }
                                else
                                {
                                    rate.CubicPricing = false;
                                }
                            }
                            else if (rate.UseCubicPricing == null)
                            {
                                cubicVolume = 1;
                                cubicPrice = RateCalc.PostalRS.GetUspsReturnCubicRate((decimal)cubicVolume / 10m, ouncesWithDecimal, rate.Zone, rate.ShipDate, rate.Netstamp || rate.IsRetail, out cubicPriceIsNsa, out cubicRatesNotDefined);
                                if (cubicPrice != 0m)
                                {
                                    rate.CubicPricing = true;
                                }
                                else
                                {
                                    rate.CubicPricing = false;
                                }
                            }

                            if (rate.CubicPricing && rate.DimWeighting == "Y")
                            {
                                rate.DimWeighting = "N";
                            }
                        }
                        // The Priority return label fee is added after weight or cubic pricing, so
                        // it is part of rate.Amount for this class.
                        amount += rate.PMReturnLabelFee;
                        break;
                    }

                // GetRate never routes the consolidator classes here; any other class not handled
                // above throws.
                default:
                    {
                        string general_exception = "Unsupported mail class in GetRate: " + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType);
                        Utils.ThrowException(error_code.invalid_rate, general_exception);
                        break;
                    }
            }

            // Amount is written even on price-only calls, because GetRateRangeByZone,
            // GetRateCategory and IsNSARate read the result from the rate.
            rate.Amount = amount;
            if (!calculatePriceOnly)
            {

                if (rate.Amount == 0)
                {

                    string general_exception;
                    uint e_code;

                    // Zero-amount errors: RegionalRateBoxC gets a fixed message;
                    // open-and-distribute package types on Priority or Express get
                    // PackageTypeNotAvailableForAccount, which TryGetRate treats as "not
                    // available"; everything else gets invalid_rate with DetermineFailureReason's
                    // text.
                    if (rate.PackageType == PackageType.RegionalRateBoxC)
                    {
                        e_code = error_code.invalid_rate;
                        general_exception = "The USPS no longer supports 'Regional Rate Box C'.";
                    }
                    else if ((rate.ServiceType == MailClass.PriorityMail || rate.ServiceType == MailClass.ExpressMail) &&
                        Utils.IsOpenAndDistributePackageType(rate.PackageType))
                    {
                        e_code = error_code.PackageTypeNotAvailableForAccount;
                        general_exception = ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType);
                    }
                    else
                    {
                        e_code = error_code.invalid_rate;
                        general_exception = "The specified mail class " + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType) +
                            " is not available: " + DetermineFailureReason(rate) + ".";
                    }
                    Utils.ThrowException(e_code, general_exception);
                }
            }

            if (!calculatePriceOnly && rate.CalculateDeliveryTime)
            {
                // Delivery days are estimated only on full ratings that ask for them.
                rate.DeliverDays = DomesticRateCalculationHelper.EstimateDeliveryTime(rate);
            }

            // RateCategory is set to 1000 here; CalculateAmounts replaces it with the computed
            // category.
            rate.RateCategory = 1000;

            s = "GetRate: returning; rate amount = " + rate.Amount;
            s += "; delivery days = " + rate.DeliverDays + "; IsNSA = " + rate.IsNSA;
            log.Debug(s);
        }


        /// <summary>
        /// Prices a request without ZIP codes. A clone is rated price-only at each zone from 1 to
        /// 9; the caller's rate receives the lowest amount in Amount, together with the package
        /// type that produced it, and the highest amount in MaxAmount.
        /// </summary>
        public void GetRateRangeByZone(Rate rate)
        {
            Rate myRate = (Rate)rate.Clone();
            // Compatibility checks run once, before the loop. The package override runs on every
            // pass, because GetUspsRate skips it on price-only calls.
            DomesticRateCalculationHelper.CheckImpbCompatibility(rate);

            int specialRatingRule = this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            DomesticRateCalculationHelper.CheckPackageAndMailClassCompatibility(myRate, specialRatingRule);
            DomesticRateCalculationHelper.AttemptToResolveStateFromZipCode(myRate);

            int lowestZone = 1;
            for (int zone = lowestZone; zone <= 9; zone++)
            {
                // With lowestZone 1, zones 1 and 2 are priced as local and intra-BMC, and zones 3
                // to 9 are not.
                if (zone <= lowestZone + 1)
                {
                    myRate.IsIntraBMC = true;
                    myRate.IsLocal = true;
                }
                else
                {
                    myRate.IsIntraBMC = false;
                    myRate.IsLocal = false;                
                }
                myRate.Zone = zone;
                DomesticRateCalculationHelper.OverridePackageTypeBasedOnDimensions(myRate);
                GetUspsRate(myRate, /*calculatePriceOnly = */true, /*calledByRateRangeByZone = */ true);
                // Zone 1 seeds both Amount and MaxAmount; later zones can only lower Amount or
                // raise MaxAmount. Example: zone prices of 7.50 rising to 12.40 leave Amount 7.50
                // and MaxAmount 12.40.
                if (zone == 1)
                {
                    rate.Amount = rate.MaxAmount = myRate.Amount;
                    rate.PackageType = myRate.PackageType;
                }
                else 
                {
                    if (rate.Amount > myRate.Amount)
                    {
                        rate.Amount = myRate.Amount;
                        rate.PackageType = myRate.PackageType;
                    }
                    if (rate.MaxAmount < myRate.Amount)
                    {
                        rate.MaxAmount = myRate.Amount;
                    }
                }
                // The check runs after every zone, so a class that prices to 0 in zone 1 throws at
                // once without trying the other zones.
                if (rate.Amount == (decimal)0.0 && rate.MaxAmount == (decimal)0.0)
                {
                    string general_exception;
                    uint e_code;
                    if ((rate.ServiceType == MailClass.PriorityMail || rate.ServiceType == MailClass.ExpressMail) &&
                        Utils.IsOpenAndDistributePackageType(rate.PackageType))
                    {
                        e_code = error_code.PackageTypeNotAvailableForAccount;
                        general_exception = ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType);
                    }
                    else
                    {
                        e_code = error_code.invalid_rate;
                        general_exception = "The specified mail class " + ExceptionUtil.ToString(EnumType.MailClass, myRate.ServiceType) + " is not available: " + DetermineFailureReason(myRate);
                    }
                    log.Debug(general_exception);
                    Utils.ThrowException(e_code, general_exception);
                }
                // Delivery days and RateCategory are rewritten on each pass, so the values from
                // zone 9 remain.
                if (myRate.CalculateDeliveryTime == true) 
                {
                    rate.DeliverDays = DomesticRateCalculationHelper.EstimateDeliveryTime(myRate);
                }
                rate.RateCategory = 1000;
                string s = "GetRateRangeByZone: returning; rate amount = " + rate.Amount;
                s += "; delivery days = " + rate.DeliverDays + "; IsNSA = " + rate.IsNSA;
                log.Debug(s);
            }
        }

        /// <summary>
        /// Builds the reason text for "not available" messages by re-running CheckWeightAndSize.
        /// Its invalid_rate message becomes the reason, other exceptions propagate, and a passing
        /// check gives the generic text. The check can change the rate it is given, clamping
        /// weights and setting NonMachinable.
        /// </summary>
        public string DetermineFailureReason(Rate rate)
        {
            if (rate.ServiceType == MailClass.Dummy)
                return "No mail classes are available.";

            try
            {
                CheckWeightAndSize(rate);
            }
            catch (Exception e)
            {
                uint exceptionCode = ExceptionUtil.GetTopicExceptionCode(e);
                if (exceptionCode == error_code.invalid_rate)
                {
                    return e.Message;
                }
                else
                {
                    log.Debug(e.ToString(), e);
                    throw e;
                }
            }

            return "Not available.";
        }

        /// <summary>
        /// Returns 0 unless the rate is CriticalMail in an Envelope or Flat with a zone of at least
        /// 1; local shipments are priced as zone 1. It reads EffectiveWeightInOunces, so it depends
        /// on SetWeightParms having run. PriceService calls it with isSignatureConfirmation true to
        /// derive the signature fee as a difference.
        /// </summary>
        private decimal PriceCriticalMail(RateSet rateSet, Rate rate, bool isSignatureConfirmation)
        {
            if (rate.ServiceType != MailClass.CriticalMail ||
                (rate.PackageType != PackageType.Envelope && rate.PackageType != PackageType.Flat) ||
                rate.Zone < 1)
            {
                return 0;
            }

            int z = rate.Zone;
            if (rate.IsLocal)
                z = 1;

            bool error;
            return rateSet.GetCriticalMailRate(rate.EffectiveWeightInOunces, z, rate.PackageType, rate.ShipDate, isSignatureConfirmation, out error);
        }
        /// <summary>
        /// Checks if a transaction qualifies for the Parcel Select lightweight rate.
        /// Checks if it is Parcel Select (or an unknown mail class when the service type is ignored)
        /// Checks if it matches the package type (or an unknown package type when the package type is ignored)
        /// Weight is Lightweight -- Qualification in Parcel Select Rateset
        /// Length + Girth is Lightweight (&lt;= 108")
        /// </summary>
        /// <param name="rate">Input Transction params</param>
        /// <param name="ignoreServiceType">Boolean</param>
        /// <param name="ignorePackageType">Boolean</param>
        internal bool EligibleForParcelSelectLightWeightRate(Rate rate, bool ignoreServiceType, bool ignorePackageType)
        {
            // The flag starts false and is set only after all three steps pass, so any failing
            // step returns false.
            bool peelOffEligibilityFlag = false;
			if (rate.ServiceType == MailClass.ParcelSelect ||
				(rate.ServiceType == MailClass.Dummy && ignoreServiceType))
			{
					// Step 1 - Check Package Type            
					if ((rate.PackageType == PackageType.Dummy && ignorePackageType) ||
                    (rate.PackageType == PackageType.Package ||
                    rate.PackageType == PackageType.NonRectangularParcel ||
                    rate.PackageType == PackageType.Parcel))
					{
						// Step 2 - Weight Check
						if (IsParcelSelectLightweight(rate, ignoreServiceType, ignorePackageType) == true)
						{
							// Step 3 - Length + Girth Check - 108
							double lengthPlusGirthOfPackage = Utils.GetLengthPlusGirthOfPackage(rate);

							if (lengthPlusGirthOfPackage <= 108)
							{
								peelOffEligibilityFlag = true;
							}
						}
					}
			}

            return peelOffEligibilityFlag;
        }

        /// <summary>
        /// Determines the type of eligibility for parcel select light weight.
        /// </summary>
        /// <returns>True if the Parcel Select lightweight rate applies, else false</returns>
        /// <param name="rate">Rate.</param>
        /// <param name="ignoreServiceType">If set to <c>true</c> ignore service type.</param>
        /// <param name="ignorePackageType">If set to <c>true</c> ignore package type.</param>
        private bool IsParcelSelectLightweight(Rate rate, bool ignoreServiceType, bool ignorePackageType)
        {
            // Applies only to domestic rates without the PS presort or GP domestic capability; any
            // other rate gets false. GetParcelSelectRate is called only for its flag outputs, and
            // its price is discarded.
            if (rate.IsDomestic && !rate.CanPrintPSPresort && !rate.CanPrintGPDomestic)
            {
				// The argument positions match GetUspsRate's call. The local named nonmachinable
				// holds the machinable value and fills the machinable slot; nsaApplies fills the
				// light-weight slot; the out argument receives the NSA flag. The value returned is
				// therefore the light-weight flag as the rate set leaves it.
				bool nsaApplies = true;
				bool nonmachinable = !rate.NonMachinable;
                bool isParcelSelectLightWeight = false;

                // Uses total weight, not effective weight. The integer division in the call passes
                // whole ounces, so 183 tenths becomes 18.
                int tenthOfOunces = (int)(rate.TotalWeightInOunces * 10);
                if (tenthOfOunces < 0)
                    tenthOfOunces = MaximumWeightValue;

                // A USPSReturn add-on on a supporting package turns light weight off before the
                // call, matching the rule in GetUspsRate.
                if (Utils.IsUspsReturnSupportedPSPackage(rate.PackageType) && rate.ContainsAddonType(AddOnType.USPSReturn))
                {
                    nsaApplies = false;
                }
                
                bool contentsOnlyFlatRate = (rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn) && Utils.IsUspsReturnSupportedPSPackage(rate.PackageType));

                // A Dummy package type is priced as Package.
                RateCalc.PostalRS.GetParcelSelectRate((tenthOfOunces / 10), rate.Zone,
                    (decimal)Utils.GetLengthPlusGirthOfPackage(rate),
                    rate.PackageType==PackageType.Dummy?PackageType.Package:rate.PackageType,
                    rate.ShipDate,
                    rate.CanPrintPSLW,
                    rate.DestinationFacilityType,
                    rate.SortType,
                    contentsOnlyFlatRate,
                    ref nonmachinable,
                    ref nsaApplies,
                    out isParcelSelectLightWeight);

                return nsaApplies;
            }

            return false;
        }

        /// <summary>
        /// This method returns a value for which if passed in the PriceService() method would result in the PriceService()
        /// method returning a non-zero rate. This value in essence is the greatest insurance value the given mail class can provide 
        /// at no cost.
        /// </summary>
        /// <param name="mail_class">The mail class</param>
        /// <param name="shipping_label">Indicates if a shipping label is to be created.</param>
        /// <param name="ship_date">Ship date</param>
        /// <returns>The maximum free insurance value for the given mail class.</returns>
        public decimal GetMaxFreeInsuranceValue(MailClass mail_class, bool shipping_label, DateTime ship_date)
        {
            // Builds a bare rate with only date, class and shipping-label flag set, then probes
            // insured values upward in steps of 100 under July2022 or 50 before it. It returns the
            // last value that priced to zero or was not offered. Example: with steps of 100, if
            // 100 is free and 200 is charged, the loop tries 100 and then 200, and returns 100.
            Rate r = new Rate();
            r.ShipDate = ship_date;
            r.ServiceType = mail_class;
            r.ShippingLabel = shipping_label;
            decimal previousMaxFreeInsurance = 0.0m;
            bool USPSInsuranceIncreaseApplicable;
            int specialRatingRule = this.RateCalculator.PostalRS.GetSpecialRatingRule(r.ShipDate);

            USPSInsuranceIncreaseApplicable = RateCases.July2022.IsInEffect(specialRatingRule);

            while (true)
            {
                r.InsuredValue = USPSInsuranceIncreaseApplicable ? 
                    previousMaxFreeInsurance + 100 : previousMaxFreeInsurance + 50;
                AddOn add_on = (AddOn)PriceService(r, AddOnType.Insurance, false, false, false);
                if (add_on != null && add_on.Amount > 0.0m)
                {
                    break;
                }
                previousMaxFreeInsurance = USPSInsuranceIncreaseApplicable ? 
                    previousMaxFreeInsurance + 100 : previousMaxFreeInsurance + 50;
            }
            return previousMaxFreeInsurance;
        }

        /// <summary>
        /// Linear search through rate.AddOns. The array must not be null, since foreach over null
        /// throws. PriceService reaches this only for RestrictedDelivery outside GetRates.
        /// </summary>
        internal bool RateRequestHasAddOnType(Rate rate, AddOnType addOnType)
        {
            foreach (AddOn addOn in rate.AddOns)
            {
                if (addOn.AddOnType == addOnType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A zero insured value costs nothing and skips the lookup. Consolidator classes read the
        /// consolidator ParcelGuard rate set, and others the insurance rate set. A maximum of 0
        /// means no cap; above a nonzero cap invalid_insurance is thrown, which TryGetRate treats
        /// as "not available".
        /// </summary>
        internal decimal PriceParcelGuardInsurance(decimal insuredValue, DateTime shipDate, bool isConsolidator = false)
        {
            if (insuredValue == (decimal)0.0)
                return 0;

			RateSet ratesetToUse = isConsolidator ? RateCalc.ConsolidatorParcelGuardRS : RateCalc.InsuranceRS;
            decimal maximumInsuredValue = ratesetToUse.GetDomesticParcelGuardInsuranceMaxAmount(shipDate);
            if ((maximumInsuredValue != (decimal)0.0) && (insuredValue > maximumInsuredValue))
            {
                string s = "Insured value exceeds maximum allowed amount of " + maximumInsuredValue;
                Utils.ThrowException(error_code.invalid_insurance, s);
            }

            decimal amount = ratesetToUse.GetDomesticParcelGuardInsuranceRate(insuredValue, shipDate);
            return amount;
        }

        /// <summary>
        /// Prices one add-on type for the rate and returns an AddOn, or null when the type is not
        /// offered. The returned AddOn carries MissingData at 0 when validateMissingData finds
        /// gaps, holds the amount when it is nonzero, or sits at 0 for cost-free types. forGetRates
        /// changes RestrictedDelivery and SignatureServiceOption handling, and validate_data
        /// enables the First-Class/Media and constraint checks. SignatureServiceOption also writes
        /// SignatureRequiredOptional on the rate.
        /// </summary>
        internal AddOn PriceService(Rate rate, AddOnType addOnType, bool validateMissingData, bool forGetRates, bool validate_data)
        {
            int specialRatingRule = RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            bool IsCostFree = false;
            // Computed for every type; the result is used by the postal insurance and
            // DALTEDORInsurance branches.
            decimal includedInsurance = Utils.SetIncludedInsurance(addOnType, rate);
            AddOn addOn = new AddOn(addOnType, /*amount = */(decimal)0.0);

            if (validateMissingData)
            {
                addOn.MissingData = addOn.ContainsMissingDataForDomestic(rate, addOnType);

                if (addOn.MissingData != null && addOn.MissingData.Length > 0)
                {
                    return addOn;
                }
            }
            // Insurance is not offered with ReturnReceiptForMerchandise when the insured value
            // exceeds the minimum; the minimum in force changes at rule 9.
            if (addOnType == AddOnType.Insurance &&
                rate.ContainsAddonType(AddOnType.ReturnReceiptForMerchandise))
            {
                if (rate.InsuredValue > (specialRatingRule >= 9 ?
                    AddOn.MinimumInsuredValueApril2015 : AddOn.MinimumInsuredValue))
                {
                    return null;
                }
            }

            // Registered mail and COD are offered only when the declared value lies within their
            // minimum and maximum, inclusive.
            if (addOnType == AddOnType.RegisteredMail)
            {
                if ((rate.RegisteredValue < AddOn.MinimumRegisteredValue) || (rate.RegisteredValue > AddOn.MaximumRegisteredValue))
                {
                    return null;
                }
            }

            if (addOnType == AddOnType.COD)
            {
                if ((rate.CODValue < AddOn.MinimumCODValue) || (rate.CODValue > AddOn.MaximumCODValue))
                {
                    return null;
                }
            }

            string constraintMessage = "";
            // First-Class and Media add-ons are filtered only when validate_data is true.
            if (Utils.IsFirstClass(rate.ServiceType) || rate.ServiceType == MailClass.Media)
            {
                // Are these checks cumbersome? Yes. But the requirements are the requirements. Hopefully this
                // will stay centralized in one location, so further changes can be made easily.
                if (validate_data && !DomesticRateCalculationHelper.AreAddonsValidForFCAndMMFlats(rate.ServiceType, 
                    rate.PackageType, addOnType, out constraintMessage))
                    return null;
            }

            if ((addOnType == AddOnType.HiddenPostage) && (DomesticRateCalculationHelper.IsAnEnvelope(rate)))
            {
                return null;
            }
            if (addOnType == AddOnType.ParcelGuardInsurance &&
                rate.ServiceType == MailClass.First)
            {
                if (rate.PackageType == PackageType.Envelope ||
                    rate.PackageType == PackageType.Letter)
                {
                    return null;
                }
            }

            // DALTEDORInsurance is priced and returned here, even at 0, given an origin ZIP, an
            // allowed destination state and non-negative included insurance. Failing any of these,
            // it reaches the switch default and returns null.
            if (addOnType == AddOnType.DALTEDORInsurance && 
                !String.IsNullOrEmpty(rate.FromZIPCode) && 
                DomesticRateCalculationHelper.IsStateCodeAllowed(rate.ToState) && includedInsurance >= 0)
            {
                CalculateDaltedorUspsInsuranceAddon(addOn, rate.ToState, includedInsurance, rate.ShipDate);
                return addOn;
            }

            decimal amount = 0;
            // Canada Post classes with the matching capability get a zero-amount add-on for any
            // type, and no price lookup is made here.
            if (rate.CanPrintCanadaPost && (Utils.IsCanadaPostMailClass(rate.ServiceType)))
            {
                return addOn;
            }
            switch (addOnType)
            {
                // The CollectOnDelivery price is the COD rate with the fourth argument true minus
                // the same rate with it false; both calls use the same registered-mail flag.
                case AddOnType.CollectOnDelivery:
                    IsCostFree = true;
                    decimal registeredAmount = PriceCOD(rate.CODValue, rate.ShipDate, rate.ContainsAddonType(AddOnType.RegisteredMail), true);
                    decimal notAsRegisteredAmount = PriceCOD(rate.CODValue, rate.ShipDate, rate.ContainsAddonType(AddOnType.RegisteredMail), false);
                    amount = registeredAmount - notAsRegisteredAmount;
                    break;
                case AddOnType.Certified:
                    amount = PriceCertifiedMail(rate.ServiceType, rate.ShipDate);
                    break;
                case AddOnType.DeliveryConfirmation:
                    amount = PriceDeliveryConfirmation(rate.ServiceType, rate.ShipDate, rate.ElectronicServices);
                    // For these classes delivery confirmation is cost-free, so it is kept even at
                    // 0; for any other class a zero price drops it.
                    if ((rate.ServiceType == MailClass.PriorityMail) ||
                        (rate.ServiceType == MailClass.CriticalMail) ||
                        Utils.IsFirstClass(rate.ServiceType) ||
                        (rate.ServiceType == MailClass.ExpressMail) ||
                        Utils.IsParcelSelect(rate.ServiceType) ||
                        (rate.ServiceType == MailClass.Media) ||
                        (rate.ServiceType == MailClass.Library) ||
                        (rate.ServiceType == MailClass.RetailGround) ||
                        (rate.ServiceType == MailClass.PriorityMailReturn))
                    {
                        IsCostFree = true;
                    }
                    break;
                case AddOnType.Insurance:
                    {
                        IsCostFree = true;
                        // Insurance that was added automatically for indicium creation is reported
                        // at 0 and still kept.
                        if (rate.USPSInsuranceAddedAutomaticallyForCreateIndicium == true)
                        {
                            amount = 0;
                        }
                        else
                        {
                            amount = PricePostalInsurance(rate.ServiceType, includedInsurance, rate.ShipDate, rate.ShippingLabel);
                        }
                    }
                    break;
                case AddOnType.ParcelGuardInsurance:
                    {
                        IsCostFree = true;
                        // GlobalNWExpress and the domestic consolidator classes read the
                        // consolidator ParcelGuard rate set.
                        var isConsolidator = ((MailClass.GlobalNWExpress == rate.ServiceType) ||
                        Utils.IsFedExDomesticConsolidator(rate.ServiceType) ||
                                              Utils.IsUPSDomesticConsolidator(rate.ServiceType));
                        amount = PriceParcelGuardInsurance(rate.InsuredValue, rate.ShipDate, isConsolidator);
                        break;
                    }
                case AddOnType.RegisteredMail:
                    IsCostFree = true;
                    amount = PriceRegisteredMail(rate.ServiceType, rate.RegisteredValue, rate.ShipDate);
                    break;
                case AddOnType.ReturnReceipt:
                    amount = PriceReturnReceipt(rate.ServiceType, rate.ShipDate);
                    break;
                case AddOnType.COD:
                    IsCostFree = true;
                    amount = PriceCOD(rate.CODValue, rate.ShipDate, rate.ContainsAddonType(AddOnType.RegisteredMail), false);
                    break;
                case AddOnType.RestrictedDelivery:
                    // From rule 13, in GetRates or with Certified already on the rate, the
                    // certified-mail restricted delivery price applies, and GetRates shows the
                    // higher of that and the plain price. Every other case uses the plain price.
                    if (specialRatingRule >= 13)
                    {
                        // Bug: UPSS-97
                        // According to: http://pe.usps.gov/text/dmm300/503.htm
                        // #14 you can't ship "Restricted Delivery" (the canned scenario) as a single item
                        // but with "certified + restricted delivery" you can.
                        if (forGetRates || RateRequestHasAddOnType(rate, AddOnType.Certified))
                        {
                            amount = PriceRestrictedDeliveryForCertifiedMail(rate.ServiceType, rate.ShipDate);
                            // GIVEN A CANNONED SHOPKEY WITH CONSTRAINTS MC (certified, restricted delivery) and MC (certified)
                            // Display both RDCM amount and RDC amount
                            if (forGetRates == true)
                            {
                                decimal rdcAmount = PriceRestrictedDelivery(rate.ServiceType, rate.ShipDate);
                                if (rdcAmount > amount)
                                {
                                    amount = rdcAmount;
                                }
                            }
                            break;
                        }
                    }
                    amount = PriceRestrictedDelivery(rate.ServiceType, rate.ShipDate);
                    break;

                case AddOnType.ReturnReceiptForMerchandise:
                    amount = PriceReturnReceiptForMerchandise(rate.ServiceType, rate.ShipDate);
                    break;
                case AddOnType.ElectronicReturnReceipt:
                    amount = ElectronicReturnReceiptRS(rate.ServiceType, rate.ShipDate);
                    break;
                case AddOnType.SignatureConfirmation:
                    // For CriticalMail the fee is the critical-mail price with signature minus the
                    // base already in rate.Amount, so the base must be priced first. Example: 9.80
                    // with signature and a 7.50 base gives 2.30; a zero signature price gives 0.
                    if (rate.ServiceType == MailClass.CriticalMail)
                    {
                        decimal priceCriticalMailWoSignConfirm = PriceCriticalMail(RateCalc.PostalRS, rate, true);
                        if (priceCriticalMailWoSignConfirm == 0)
                        {
                            amount = 0;
                        }
                        else
                        {
                            amount = priceCriticalMailWoSignConfirm - rate.Amount;
                        }
                    }
                    else
                    {
                        amount = PriceSignatureConfirmation(rate.ServiceType, rate.ShipDate, rate.ElectronicServices);
                    }
                    // If the insured value is above the minimum, the sig conf fee will be 0. 
                    if ((specialRatingRule >= 9)&& (rate.ContainsAddonType(AddOnType.Insurance)) && (rate.InsuredValue > AddOn.MinimumInsuredValueApril2015))
                    {
                        amount = 0;    
                    }
                    break;

                case AddOnType.SignatureServiceOption:
                    if (rate.ServiceType == MailClass.ExpressMail)
                    {
                        amount = 0;
                        IsCostFree = true;

                        // The signature stays optional only in GetRates when insurance is not
                        // above MinimumInsuredValueWithWDS. Otherwise, and always outside
                        // GetRates, SignatureRequiredOptional is set to false.
                        if ( (rate.ContainsAddonType(AddOnType.Insurance) &&
                                rate.InsuredValue > AddOn.MinimumInsuredValueWithWDS) ||
                            !forGetRates)
                        {
                            rate.SignatureRequiredOptional = false;
                        }
                        else
                        {
                            rate.SignatureRequiredOptional = true;
                        }
                    }
                    else
                    {
                        return null;
                    }
                    break;
                case AddOnType.NoSaturdayDropOff:
                    if (rate.ServiceType == MailClass.ExpressMail)
                    {
                        string constraint = "";
                        // NoSaturdayDropOff is offered only when validate_data is true and the
                        // constraint check passes, so skipping validation drops it.
                        // SundayHolidayDelivery, by contrast, is priced whenever validation is
                        // skipped.
                        if (validate_data && DomesticRateCalculationHelper.CheckAddonConstraints(rate, addOnType, out constraint))
                        {
                            amount = 0;
                            IsCostFree = true;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                    break;
                case AddOnType.SundayHolidayDelivery:
                    if (rate.ServiceType == MailClass.ExpressMail)
                    {
                        string constraint = "";
                        if (validate_data && !DomesticRateCalculationHelper.CheckAddonConstraints(rate, addOnType, out constraint))
                        {
                            return null;
                        }

                        amount = RateCalc.PostalRS.GetSundayHolidayDeliveryRate(rate.ServiceType, rate.ShipDate);
                    }
                    else
                    {
                        return null;
                    }
                    break;

                case AddOnType.HiddenPostage:
                case AddOnType.Registered:
                case AddOnType.PickupOnDemand:
                case AddOnType.SignatureRequired:
                case AddOnType.ODD:
                    amount = 0;
                    IsCostFree = true;
                    break;

                case AddOnType.SpecialHandling:
                    {
                        // The int cast truncates total ounces before scaling, so 18.7 oz gives 180
                        // tenths. From rule 9 a fixed 1600 tenths is passed instead, and the fee
                        // no longer depends on weight.
                        int tenOunces = (int)rate.TotalWeightInOunces * 10;
                        if (specialRatingRule >= 9)
                        {
                            const int poundsInTenthsOzs = 1600;
                            tenOunces = poundsInTenthsOzs;
                        }
                        amount = SpecialHandlingRS(rate.ServiceType, rate.ShipDate, tenOunces);
                        break;
                    }

                case AddOnType.Express1030Delivery:
                    amount = Express1030DeliveryRS(rate.ServiceType, rate.ShipDate);
                    break;

                case AddOnType.LiveAnimal:
                    {
                        // Total ounces are rounded up and then scaled: 18.2 oz becomes 190 tenths,
                        // which LiveAnimalRS passes on as 19.0 oz.
                        int tenthsOfOzs = (int)Math.Ceiling(rate.TotalWeightInOunces);
                        amount = LiveAnimalRS(rate.ShipDate, tenthsOfOzs * 10);
                        break;
                    }

                case AddOnType.AdultSignatureRequired:
                    amount = AdultSignatureRS(rate.ShipDate);
                    break;

                case AddOnType.AdultSignatureRestrictedDelivery:
                    amount = AdultSignatureRestrictedDeliveryRS(rate.ShipDate);
                    break;

                case AddOnType.HoldForPickup:
                    amount = HoldForPickupRS(rate.ShipDate);
                    IsCostFree = true;
                    break;

                case AddOnType.OpenAndDistribute:
                    {
                        amount = OpenAndDistributeRS(rate);
                        IsCostFree = true;
                        break;
                    }

                case AddOnType.PayOnUse:
                    // Pay-on-use is dropped when no cost can be found, and kept (even at 0) when
                    // one is found.
                    if (!TryGetPayOnUseCost(rate, out amount))
                    {
                        return null;
                    }
                    IsCostFree = true;
                    break;

                case AddOnType.USPSReturn:
                    // Return label fee: none for PriorityMailReturn, whose base price already has
                    // PMReturnLabelFee added; the per-label fee for dedicated-mailer NSA, EPS
                    // accounts or client-pays-every-time; then the class fee for First, Priority
                    // or Parcel Select; otherwise 0.
                    if (rate.ServiceType == MailClass.PriorityMailReturn)
                    {
                        amount = 0;
                    }
                    else if (rate.HasDedicatedMailerIdTypeNsa || rate.IsEpsAccount ||
                        rate.PayOnUseReturnChargeType == PayOnUseReturnChargeType.clientPaysEveryTime)
                    {
                        amount = rate.PayOnUseReturnPerLabelFee;
                    }
                    else if (rate.ServiceType == MailClass.First)
                    {
                        amount = rate.FCReturnLabelFee;
                    }
                    else if (rate.ServiceType == MailClass.PriorityMail)
                    {
                        amount = rate.PMReturnLabelFee;
                    }
                    else if (rate.ServiceType == MailClass.ParcelSelect)
                    {
                        amount = rate.PSReturnLabelFee;
                    }
                    else
                    {
                        amount = 0;
                    }
                    IsCostFree = true;
                    break;

                case AddOnType.USPSInstaLabel:
                    // The insta-label fee depends on carrier type: UspsInstaLabelFee for every
                    // carrier except UPS.
                    amount = (rate.GetCarrierType() != Carrier.UPS) ? rate.UspsInstaLabelFee : rate.UpsInstaLabelFee;
                    IsCostFree = true;
                    break;

                case AddOnType.UPSPayOnUse:
                    // UPSPayOnUse is never priced here; it survives at 0 only when
                    // CanPrintUPSPayOnUseReturns is set.
                    IsCostFree = rate.CanPrintUPSPayOnUseReturns;
                    break;

                default:
                    return null;
            }

            // Final rule: a nonzero amount is always returned, and a zero amount survives only for
            // types marked cost-free.
            if (amount != (decimal)0.0)
            {
                addOn.Amount = amount;
                return addOn;
            }

            if (IsCostFree)
            {
                return addOn;
            }

            return null;
        }

        /// <summary>
        /// Sets the amount only for an allowed destination state and a non-negative insured value;
        /// otherwise the add-on keeps whatever amount it already had.
        /// </summary>
        public void CalculateDaltedorUspsInsuranceAddon(AddOn addOn, string toState, decimal insured_value, DateTime shipDate)
        {
            if (DomesticRateCalculationHelper.IsStateCodeAllowed(toState) && (insured_value >= 0))
                addOn.Amount = GetDaltedorUspsInsuranceRate(insured_value, shipDate);        
        }

        /// <summary>
        /// A zero insured value is free. A value above a nonzero maximum from the insurance rate
        /// set throws invalid_insurance, while a maximum of 0 means no cap. The same variable is
        /// then reused to hold the rate returned.
        /// </summary>
        public decimal GetDaltedorUspsInsuranceRate(decimal insuredValue, DateTime shipDate)
        {
            if (insuredValue == (decimal)0.0)
                return 0;

            decimal maximumInsuredValue = RateCalc.InsuranceRS.GetDomesticDaltedorInsuranceMaxAmount(shipDate);
            if ((maximumInsuredValue != (decimal)0.0) && (insuredValue > maximumInsuredValue))
            {
                string s = "Insured value exceeds maximum allowed amount of " + maximumInsuredValue;
                Utils.ThrowException(error_code.invalid_insurance, s);
            }

            maximumInsuredValue = RateCalc.InsuranceRS.GetDomesticDaltedorInsuranceRate(insuredValue, shipDate);
            return maximumInsuredValue;
        }

        public decimal GetUspsMinInsuranceAmount(MailClass mailClass, DateTime shipDate, bool is_shipping_label)
        {
            return RateCalc.PostalRS.GetUspsMinInsuranceAmount(mailClass, shipDate, is_shipping_label);
        }

        public decimal GetUspsMaxInsuranceAmount(MailClass eClass, DateTime date, bool isShippingLabel, bool isHoldforPickup)
        {
            return RateCalc.PostalRS.GetUspsMaxInsuranceAmount(eClass, date, isShippingLabel, isHoldforPickup);
        }

        public decimal PriceRegisteredMail(MailClass eClass, decimal cyDeclaredValue, DateTime date)
        {
            return RateCalc.PostalRS.GetRegisteredMailRate(eClass, cyDeclaredValue, date);
        }

        public decimal PriceCOD(decimal cyAmountToCollect, DateTime date, bool bRegisteredCOD, bool bNoticeOfNonDelivery)
        {
            return RateCalc.PostalRS.GetCODRate(cyAmountToCollect, date, bRegisteredCOD, bNoticeOfNonDelivery);
        }

        public decimal PricePostalInsurance(MailClass eClass, decimal cyDeclaredValue, DateTime date, bool isShippingLabel)
        {
            return RateCalc.PostalRS.GetUspsInsuranceRate(eClass, cyDeclaredValue, date, isShippingLabel);
        }

        public decimal PriceCertifiedMail(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetCertifiedMailRate(eClass, date);
        }

        /// <summary>
        /// The class is first mapped through GetCompatibleUSPSService, so the confirmation lookup
        /// uses the compatible class.
        /// </summary>
        public decimal PriceDeliveryConfirmation(MailClass eClass, DateTime date, bool bElectronicRate)
        {
            // UPSS-714, we need to map HALPC mail class to PM for Electronic delivery confirmation calculations
            eClass = Utils.GetCompatibleUSPSService(eClass);

            return RateCalc.PostalRS.GetDeliveryConfirmationRate(eClass, date, bElectronicRate);
        }

        public decimal PriceSignatureConfirmation(MailClass eClass, DateTime date, bool bElectronicRate)
        {
            return RateCalc.PostalRS.GetSignatureConfirmationRate(eClass, date, bElectronicRate);
        }

        /// <summary>
        /// eClass is not used; the rate set takes only the date.
        /// </summary>
        public decimal PriceReturnReceipt(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetReturnReceiptRate(date);
        }

        public decimal PriceRestrictedDelivery(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetRestrictedDeliveryRate(eClass, date);
        }

        public decimal PriceRestrictedDeliveryForCertifiedMail(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetRestrictedDeliveryForCertifiedMailRate(eClass, date);
        }

        public decimal PriceReturnReceiptForMerchandise(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetReturnReceiptForMerchandiseRate(eClass, date);
        }

        /// <summary>
        /// Prices the open-and-distribute Priority rate from the entered weight as pounds times 16
        /// plus ounces, with no rounding and no dimensional weight. The open-and-distribute flag is
        /// forced on, APO/FPO and contents-only are off, and the NSA output is discarded.
        /// </summary>
        public decimal OpenAndDistributeRS(Rate rate)
        {
            bool openAndDistributeRate = true;
            bool isElectronicOptionFacility = (rate.DestinationFacilityType == DestinationFacilityTypeV1.ElectronicOption);

            bool isNSA;
            return RateCalc.PostalRS.GetPriorityMailRate(
                (decimal)(rate.WeightLb * 16) + (decimal)(rate.WeightOz),
                rate.Zone, rate.PackageType,
                rate.ShipDate,
                rate.IsRetail,
                openAndDistributeRate,
                isElectronicOptionFacility, false, false, out isNSA);
        }

        /// <summary>
        /// eClass is not used; only the date selects the rate.
        /// </summary>
        public decimal ElectronicReturnReceiptRS(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetElectronicReturnReceiptRate(date);
        }

        public decimal AdultSignatureRS(DateTime date)
        {
            return RateCalc.PostalRS.GetAdultSignatureRate(date);
        }

        public decimal AdultSignatureRestrictedDeliveryRS(DateTime date)
        {
            return RateCalc.PostalRS.GetAdultSignatureRestrictedDeliveryRate(date);
        }


        public decimal HoldForPickupRS(DateTime date)
        {
            return RateCalc.PostalRS.GetHoldForPickupRate(date);
        }

        /// <summary>
        /// eClass is not used; tenths are converted to decimal ounces, so 1600 becomes 160.0.
        /// </summary>
        public decimal SpecialHandlingRS(MailClass eClass, DateTime date, int tenthOfOunces)
        {
            return RateCalc.PostalRS.GetSpecialHandlingRate(((decimal)tenthOfOunces / 10), date);
        }

        /// <summary>
        /// Converts tenths to decimal ounces before the lookup, so 190 becomes 19.0.
        /// </summary>
        public decimal LiveAnimalRS(DateTime date, int tenthOfOunces)
        {
            return RateCalc.PostalRS.GetLiveAnimalRate(((decimal)tenthOfOunces / 10), date);
        }

        public decimal Express1030DeliveryRS(MailClass eClass, DateTime date)
        {
            return RateCalc.PostalRS.GetExpress1030DeliveryRate(eClass, date);
        }

        public DateTime GetRateChangeDate()
        {
            return RateCalc.PostalRS.GetRateChangeDate(RatingDataType.DomesticPriceCategory);
        }

        public string GetRateFoldVersion(DateTime date)
        {
            return RateCalc.PostalRS.GetRateFoldVersion(date);
        }

        /// <summary>
        /// Follow US-720 Design doc, this method invokes domestic calculator logic for consolidator transactions.
        /// </summary>
        public void GetDomesticConsolidatorRate(Rate rate)
        {
            // Validation order: package/class compatibility, then dimensions, then weight. Each
            // step throws invalid_rate on failure, so no price is looked up for a rejected piece.
            int specialRatingRule = this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            DomesticRateCalculationHelper.CheckPackageAndMailClassCompatibility(rate, specialRatingRule);
            ValidatePackageDimension(rate);
            ValidateConsolidatorWeight(rate);

            // The rate set is chosen by the rate's carrier type, and its dimensional weight is
            // stored on the rate before pricing.
            RateSet consolidatorRS = Utils.GetConsolidatorRateSet(RateCalc, rate.GetCarrierType());
            rate.UPSDimensionalWeightInOunces = consolidatorRS.GetUPSDimWeightInOunces(rate.GetCarrierType(), rate.ServiceType, rate.PackageType, rate.ShipDate, rate.Length, rate.Width, rate.Height);

            try
            {
                bool isUPSAHSApplicable = false;
                // For classes where IsUPSDomesticConsolidator holds, isUPSAHSApplicable comes from
                // the OverMax test on the sorted sides and is passed to the price lookup.
                if(Utils.IsUPSDomesticConsolidator(rate.ServiceType))
                {
                    List<double> dimensions = new List<double>(0);
                    dimensions.Add(rate.Length);
                    dimensions.Add(rate.Width);
                    dimensions.Add(rate.Height);
                    dimensions = Utils.SortDimensions(dimensions);
                    isUPSAHSApplicable = IsSurchargeApplicableToUPS(SurchargeType.OverMax, rate, dimensions);
                }

                rate.Amount = consolidatorRS.GetDomesticServiceRate(
                    rate.ShipDate, rate.FromZIPCode, rate.ToZIPCode, rate.ServiceType, rate.PackageType,
					//The BillableWeight is the weight in ounces.
                    (decimal)rate.BillableWeightInOunces, isUPSAHSApplicable);
            }
            catch (Exception e)
            {
                // Two exact rate-set messages are rethrown as invalid_rate, so callers such as
                // TryGetRate treat them as "not available"; any other exception propagates
                // unchanged.
                if (("No data in Rate Set." == e.Message) ||
                 ("Based on the package information specified the service requested is not available." == e.Message))
                {
                    Utils.ThrowException(error_code.invalid_rate, e.Message);
                }
                else
                {
                    throw e;
                }
            }

            if (rate.CalculateDeliveryTime)
            {
                rate.DeliverDays = DomesticRateCalculationHelper.EstimateDeliveryTime(rate);
            }
        }

        /// <summary>
        /// Checks the longest side and the length plus girth against per-carrier limits. FedEx
        /// consolidator classes read their limits from the consolidator rate set for the
        /// destination country. UPS consolidator classes use 108 and 165 inches, or 60 and 130 for
        /// UPSWorldwideMedia, which also has minimum sides. Canada Post classes use 78.7 and 118.
        /// Other classes are not checked.
        /// </summary>
        private void ValidatePackageDimension(Rate rate)
        {
            Decimal Max_Dimension = 0;
            Decimal Max_Length_Plus_Girth = 0;
            Decimal Min_Dimension = 0;
            Decimal Min_Length_Plus_Girth = 0;

            #region FedEx Validation
            if (Utils.IsFedExDomesticConsolidator(rate.ServiceType))
            {
                RateSet fedexRS = Utils.GetConsolidatorRateSet(RateCalc, rate.GetCarrierType());
                fedexRS.GetMaxDimension(rate.ServiceType, rate.PackageType, rate.ShipDate, rate.ToCountryID, out Max_Dimension, out Max_Length_Plus_Girth, out Min_Dimension, out Min_Length_Plus_Girth);

                if (Utils.GetLongestDimension(rate) > Max_Dimension)
                {
                    string err = "The package’s longest side must be less than or equal to " + Max_Dimension + " for " + rate.ServiceType + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, err);
                }

                if (Utils.GetLengthPlusGirth(rate) > Max_Length_Plus_Girth)
                {
                    string err = "The package girth plus length must be less than or equal to " + Max_Length_Plus_Girth + " for " + rate.ServiceType + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, err);
                    return; 
                }
            }

            #endregion
            #region UPS Validation
            else if (Utils.IsUPSDomesticConsolidator(rate.ServiceType))
            {
                Max_Dimension = MailClass.UPSWorldwideMedia == rate.ServiceType ? 
                    (decimal)60.0 : (decimal)108.0;
                if (Utils.GetLongestDimension(rate) > Max_Dimension)
                {
                    string err = "The package’s longest side must be less than or equal to " +
                                  Max_Dimension + " for " + rate.ServiceType + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, err);
                }

                Max_Length_Plus_Girth = MailClass.UPSWorldwideMedia == rate.ServiceType ? 
                    (decimal)130.0 : (decimal)165.0;
                if (Utils.GetLengthPlusGirth(rate) > Max_Length_Plus_Girth)
                {
                    string err = "The package girth plus length must be less than or equal to " +
                                  Max_Length_Plus_Girth + " for " + rate.ServiceType + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, err);
                }

                // Minimum Packaging Measurement
                if ((MailClass.UPSWorldwideMedia == rate.ServiceType) &&
                    ((rate.Length != 0) || (rate.Height != 0) || (rate.Width != 0)))
                {
                    List<double> dimensions = new List<double>(0);
                    dimensions.Add(Utils.GetAbsoluteValue(rate.Length));
                    dimensions.Add(Utils.GetAbsoluteValue(rate.Height));
                    dimensions.Add(Utils.GetAbsoluteValue(rate.Width));
                    dimensions = Utils.SortDimensions(dimensions);

                    // The absolute sides are sorted, then index 2 is held to at least 6 inches,
                    // index 1 to 4 and index 0 to 0.75, matching the message. The check runs only
                    // when at least one dimension was entered.
                    if (dimensions[2] < 6.0 || dimensions[1] < 4.0 || dimensions[0] < 0.75)
                    {
                        string err = "The package must be at least 6 inches long, 4 inches high and 0.75 inches wide.";
                        Utils.ThrowException(error_code.invalid_rate, err);
                        return;
                    }
                }
            }
            #endregion
            #region Canada Post Validation
            else if (Utils.IsCanadaPostDomesticMailClass(rate.ServiceType))
            {
                Max_Dimension = (decimal)78.7;
                if (Utils.GetLongestDimension(rate) > Max_Dimension)
                {
                    string err = "The package’s longest side must be less than or equal to " +
                                  Max_Dimension + " in order to use " + rate.ServiceType + ".";
                    Utils.ThrowException(error_code.invalid_rate, err);
                }

                Max_Length_Plus_Girth = (decimal)118.0;
                if (Utils.GetLengthPlusGirth(rate) > Max_Length_Plus_Girth)
                {
                    string err = "The package length plus girth must be less than or equal to " + Max_Length_Plus_Girth + " for " + rate.ServiceType + ".";
                    Utils.ThrowException(error_code.invalid_rate, err);
                }
            }
            #endregion
        }

        /// <summary>
        /// Rate-set maxima are divided by 10 to give ounces comparable with BillableWeightInOunces.
        /// Fixed limits: for the listed UPS domestic classes, 8 oz for envelopes and 2400 oz (150
        /// lb) for any piece; for the international classes, 1056 oz (66 lb). Classes not listed
        /// pass unchecked.
        /// </summary>
        private void ValidateConsolidatorWeight(Rate rate)
        {
            #region Consolidator weight validation
            switch (rate.ServiceType)
            {
                case MailClass.FedExGround:
                case MailClass.FedExGroundNonCustom:
                case MailClass.FedExGroundPackage:
                case MailClass.FedExGroundPackageEconomy:
                case MailClass.FedExGroundPackageExpress:
                case MailClass.FedExGroundPackageInternational:
                    {
                        #region FedEx

                        RateSet consolidatorRS = Utils.GetConsolidatorRateSet(RateCalc, rate.GetCarrierType());
                        decimal maxWeight = consolidatorRS.GetMaxWeightForConsolidator(rate.ServiceType, rate.PackageType, rate.ShipDate, Utils.US_ISO_ID) / 10;
                        if ((Decimal)rate.BillableWeightInOunces > maxWeight)
                        {
                            // When the dimensional weight exceeds the actual weight, the
                            // dimensional message is thrown instead of the per-package one.
                            if (rate.DimensionalWeightInOunces > rate.TotalWeightInOunces)
                            {
                                Utils.ThrowException(error_code.invalid_rate, "The dimensions specified result in a dimensional weight, which is greater than the maximum allowed for FedEx.");
                                return; 
                            }

                            switch (rate.PackageType)
                            {
                                case PackageType.FedExEnvelope:
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + maxWeight + "oz for FedEx Envelope.");
                                    break;
                                case PackageType.Package:
                                    // The limit is shown in pounds here: a 2400-ounce maximum
                                    // reads as 150.
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + (maxWeight / 16m) + "lbs for FedEx Package.");
                                    break;
                                case PackageType.FedExPak:
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + (maxWeight / 16m) + "lbs for FedEx Pak.");
                                    break;
                                default:
                                    Utils.ThrowException(error_code.invalid_rate, "Unexpected PackageType on max weight validation.");
                                    break;
                            }
                        }

                        #endregion
                        break;
                    }
                case MailClass.UPSGround:
                case MailClass.UPSStandard:
                case MailClass.UPSSurepostParcelSelect:
                case MailClass.UPSSurepostLessThan1Pound:
                case MailClass.UPSSurepostGroundReturnConsolidated:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSSecondDayAir:
                    {
                        #region UPS domestic
                        if ((Decimal)rate.BillableWeightInOunces > 8.0m && rate.PackageType == PackageType.Envelope)
                        {
                            Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 8 oz. in order to use " + rate.PackageType);
                            return; 
                        }
                        if ((Decimal)rate.BillableWeightInOunces > 2400.0m)
                        {
                            Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 150 lbs. in order to use " + rate.ServiceType);
                            return; 
                        }
                        #endregion
                        break;
                    }
                case MailClass.UPSWorldwideMedia:
                    {
                        #region UPS
                        RateSet upsRS = Utils.GetConsolidatorRateSet(RateCalc, rate.GetCarrierType());
                        decimal maxWeight = upsRS.GetMaxWeightForConsolidator(rate.ServiceType, rate.PackageType, rate.ShipDate, Utils.US_ISO_ID) / 10;
                        if ((Decimal)rate.BillableWeightInOunces > maxWeight)
                        {
                            // Converted to pounds for the message, so a 1120-ounce limit reads 70.
                            decimal lbsWeightLimit = maxWeight / 16;
                            Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than " + lbsWeightLimit + " lbs. in order to use " + rate.ServiceType);
                        }
                        #endregion
                        break;
                    }
				 case MailClass.UPSInternationalExpress:
				 case MailClass.UPSInternationalExpressSaver:
				 case MailClass.UPSInternationalExpedited:
				 case MailClass.UPSInternationalStandard:
					if ((Decimal)rate.BillableWeightInOunces > 1056.0m)
					{
						Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 66 lbs. in order to use " + rate.ServiceType + ".");
					}
					break;
                default: // Carrier.USPS
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Appends consolidator add-ons to rate.AddOns. Each available type is first filtered to
        /// the classes that carry it, then priced through GetDomesticConsolidatorAddOnRate, and
        /// kept only when positive. For FedEx consolidator classes, PineappleServiceFee is added at
        /// 0 without a price lookup. invalid_rate skips one type; any other exception ends the
        /// call.
        /// </summary>
        private void GetCarrierSpecialServices(Rate rate)
        {
            int ruleNo = RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            AddOnType[] addonTypes = Utils.GetAvailableAddOnByMailClass(rate, ruleNo, RateCalc.RateCalcFactors.ParcelSelectLightWeight);

            List<AddOn> addOns = new List<AddOn>(0);
            if (rate.AddOns != null)
            {
                foreach (AddOn currAddon in rate.AddOns)
                {
                    addOns.Add(currAddon);
                }
            }

            foreach (AddOnType addOnType in addonTypes)
            {
                try
                {
                    switch (addOnType)
                    {
                        case AddOnType.HoldAtLocation:

                            switch (rate.ServiceType)
                            {
                                case MailClass.FedExGroundPackage:
                                case MailClass.FedExGroundPackageInternational:
                                case MailClass.UPSGround:
                                case MailClass.UPSStandard:
                                case MailClass.UPSSurepostLessThan1Pound:
                                case MailClass.UPSSurepostGroundReturnConsolidated:
                                case MailClass.SmartPost:
                                    break;

                                default:
                                    // continue inside this nested switch skips to the next add-on
                                    // type of the foreach, so the type is not priced.
                                    continue;
                            }
                            break;

                        case AddOnType.AdditionalHandling:
                            if (!Utils.IsFedExDomesticConsolidator(rate.ServiceType) &&
                               !Utils.IsUPSDomesticConsolidator(rate.ServiceType) &&
                               !Utils.IsCanadaPostDomesticMailClass(rate.ServiceType))
                            {
                                continue;
                            }
                            break;

                        case AddOnType.ChainOfSignatures:
                            if (!Utils.IsCanadaPostDomesticMailClass(rate.ServiceType))
                                continue;
                            break;

                        case AddOnType.PineappleServiceFee:
                            if (!Utils.IsUPSDomesticConsolidator(rate.ServiceType) &&
                                !Utils.IsCanadaPostDomesticMailClass(rate.ServiceType))
                            {
                                if (Utils.IsFedExDomesticConsolidator(rate.ServiceType))
                                {
                                    AddOn fedExAddon = new AddOn(addOnType, 0);
                                    addOns.Add(fedExAddon);
                                }
                                continue;
                            }
                            break;

                        case AddOnType.USPSPineappleFee:
                            switch (rate.ServiceType)
                            {
                                case MailClass.UPSStandard:
                                case MailClass.UPSSurepostParcelSelect: 
                                case MailClass.UPSSurepostLessThan1Pound: 
                                case MailClass.UPSSurepostGroundReturnConsolidated:
                                case MailClass.UPSNextDayAir:
                                case MailClass.UPSSecondDayAir:
                                case MailClass.HomeDelivery:
                                case MailClass.SmartPost:
                                case MailClass.MailService:
                                case MailClass.InternationalEconomyFreight:
                                case MailClass.EuropeFirstInternationalPriority:
                                    break;
                                default:
                                    if (!Utils.IsCanadaPostDomesticMailClass(rate.ServiceType))
                                        continue;
                                    break;
                            }
                            break;

                        case AddOnType.LineHaulSurcharge:
                        case AddOnType.ProtectCoverageFee:
                        case AddOnType.PrepaymentCommisionPaid:
                            break;

                        default:
                        {
                            continue;
                        }
                    }

                    decimal amount = GetDomesticConsolidatorAddOnRate(
                        rate.ShipDate, rate.InsuredValue,
                        rate.FromZIPCode, rate.ToZIPCode,
                        rate.GetCarrierType(), rate.ServiceType,
                        rate.PackageType, addOnType,
                        (decimal)rate.BillableWeightInOunces, rate.UpsInstaLabelFee);
                    // A zero or negative price means the add-on is not offered; there is no
                    // cost-free exception in this path.
                    if (0 < amount)
                    {
                        AddOn addOn = new AddOn(addOnType, amount);
                        addOn = Utils.GetAddOnConstraints(rate, addOn, ruleNo);
                        addOns.Add(addOn);
                    }
                }
                catch (Exception e)
                {
                    uint exceptionCode = ExceptionUtil.GetTopicExceptionCode(e);
                    if (exceptionCode == error_code.invalid_rate)
                    {
                        string s = "Ignore the exception '" + e.Message + "'";
                        log.Debug(s);
                        continue;
                    }
                    else
                    {
                        log.Debug(e.ToString(), e);
                        throw e;
                    }
                }
            }

            rate.AddOns = addOns.ToArray();
        }

        /// <summary>
        /// Return the amount of the AddOn by provided carrier type.
        /// </summary>
        /// <param name="shipDate"></param>
        /// <param name="insuredValue"></param>
        /// <param name="sourceZip"></param>
        /// <param name="destinationZip"></param>
        /// <param name="consolidatorType"></param>
        /// <param name="mailClass"></param>
        /// <param name="packageType"></param>
        /// <param name="addOnType"></param>
        /// <param name="weightInOunces"></param>
        /// <param name="upsInstaLabelFee"></param>
        /// <returns></returns>
        public decimal GetDomesticConsolidatorAddOnRate(DateTime shipDate, decimal insuredValue, string sourceZip, string destinationZip, Carrier consolidatorType, MailClass mailClass, PackageType packageType, AddOnType addOnType, Decimal weightInOunces, decimal upsInstaLabelFee)
        {
	        // Returns 0 when no consolidator rate set is registered for the carrier type.
	        decimal retval = new Decimal(0);
            RateSet consolidatorRS = Utils.GetConsolidatorRateSet(RateCalc, consolidatorType);
            if (null != consolidatorRS)
            {
                retval = consolidatorRS.GetDomesticServiceAddOnRate(shipDate, insuredValue, sourceZip, destinationZip, mailClass, packageType, addOnType, weightInOunces, upsInstaLabelFee);
		    }
	        return retval; 
        }

        /// <summary>
        /// Adds the consolidator surcharges that apply to the sorted sides and weight; each is
        /// priced through GetDomesticConsolidatorSurchargeRate and kept only when positive. The
        /// fuel amount from the rate set is treated as a percentage of a base: rate.Amount, plus
        /// the surcharges that feed fuel, plus the selected add-ons that feed fuel, rounded up to
        /// the cent.
        /// </summary>
        private void GetCarrierSurchargeServices(Rate rate, AddOnType[] addOnTypesSelected)
        {
            int specialRatingRule = RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            SurchargeType[] SurchargeTypes = Utils.GetPossibleSurchargeByMailClass(rate, specialRatingRule);

            List<Surcharge> surcharges = new List<Surcharge>(0);
            if (rate.Surcharges != null)
            {
                foreach (Surcharge currSurcharge in rate.Surcharges)
                {
                    surcharges.Add(currSurcharge);
                }
            }

            List<double> dimensions = new List<double>(0);
            dimensions.Add(rate.Length);
            dimensions.Add(rate.Width);
            dimensions.Add(rate.Height);
            dimensions = Utils.SortDimensions(dimensions);

            // The base starts at the shipping price. Fuel is finalized only after the loop, so a
            // surcharge listed after fuel still counts toward the base.
            decimal fuelSurchargeBaseAmount = rate.Amount;
            Surcharge fuelSurcharge = null;
            foreach (SurchargeType surchargeType in SurchargeTypes)
            {
                if(IsSurchargeApplicable(surchargeType, rate, dimensions))
                {
                    try
                    {
                        decimal amount = GetDomesticConsolidatorSurchargeRate(rate.ShipDate, rate.FromZIPCode, rate.ToZIPCode, rate.GetCarrierType(),
                          rate.ServiceType, rate.PackageType, surchargeType, (decimal)rate.BillableWeightInOunces, addOnTypesSelected, (decimal)rate.TotalWeightInLbs);
                        if (0m < amount)
                        {
                            Surcharge surcharge = new Surcharge(surchargeType, amount);
                            surcharges.Add(surcharge);
                            if (SurchargeType.FuelSurcharge == surchargeType)
                            {
                                fuelSurcharge = surcharge;
                            }
                            else if (DoesSurchargeTypeAddToFuelSurcharge(rate.ServiceType, surchargeType))
                            {
                                fuelSurchargeBaseAmount += surcharge.Amount;
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        uint exceptionCode = ExceptionUtil.GetTopicExceptionCode(e);
                        if (exceptionCode == error_code.invalid_rate)
                        {
                            string s = "Ignore the exception '" + e.Message + "'";
                            log.Debug(s);
                            continue;
                        }
                        else
                        {
                            log.Debug(e.ToString(), e);
                            throw e;
                        }
                    }
                }
            }
            if (null != fuelSurcharge)
            {
                if (null != rate.AddOns)
                {
                    foreach (AddOn addOn in rate.AddOns)
                    {
                        if (DoesAddOnTypeAddToFuelSurcharge(rate.ServiceType, addOn.AddOnType, addOnTypesSelected))
                        {
                            fuelSurchargeBaseAmount += addOn.Amount;
                        }
                    }
                }
                // Example: 12.5 percent on a base of 19.99 gives ceiling(249.875) = 250, which
                // divided by 100 is 2.50.
                fuelSurcharge.Amount = (Decimal.Ceiling(fuelSurcharge.Amount * fuelSurchargeBaseAmount) / 100m);
            }

            rate.Surcharges = surcharges.ToArray();
        }
        /// <summary>
        /// For FedEx ground classes only OverMax and the remote-area surcharge feed the fuel base,
        /// plus GroundResidential for the two FedExGround classes. For the listed UPS classes every
        /// surcharge feeds it. Other classes contribute nothing.
        /// </summary>
        private bool DoesSurchargeTypeAddToFuelSurcharge(MailClass serviceType, SurchargeType surchargeType)
        {
            switch (serviceType)
            {
                case MailClass.FedExGround:
                case MailClass.FedExGroundNonCustom:
                    switch (surchargeType)
                    {
                        case SurchargeType.OverMax:
                        case SurchargeType.RemoteAreaSurcharge:
						case SurchargeType.GroundResidential:
                            return true;
                    }
                    break;
                case MailClass.FedExGroundPackage:
                case MailClass.FedExGroundPackageEconomy:
                case MailClass.FedExGroundPackageExpress:
                case MailClass.FedExGroundPackageInternational:
                    switch (surchargeType)
                    {
                        case SurchargeType.OverMax:
                        case SurchargeType.RemoteAreaSurcharge:
                            return true;
                    }
                    break;
                case MailClass.UPSGround:
                case MailClass.UPSStandard:
                case MailClass.UPSSurepostParcelSelect:
                case MailClass.UPSSurepostLessThan1Pound:
                case MailClass.UPSSurepostGroundReturnConsolidated:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSSecondDayAir:
                case MailClass.UPSWorldwideMedia:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Only add-ons the caller selected can count. Then FedEx ground classes count
        /// AdditionalHandling, plus HoldAtLocation for the package classes, and the UPS classes
        /// count every type except PineappleServiceFee.
        /// </summary>
        private bool DoesAddOnTypeAddToFuelSurcharge(MailClass serviceType, AddOnType addOnType, AddOnType[] addOnTypesSelected)
        {
            if (!Rate.sAddOnTypesContainsAddonType(addOnTypesSelected, addOnType))
                return false;
            switch (serviceType)
            {
                case MailClass.FedExGround:
                case MailClass.FedExGroundNonCustom:
                    switch (addOnType)
                    {
                        case AddOnType.AdditionalHandling:
                            return true;
                    }
                    break;

                case MailClass.FedExGroundPackage:
                case MailClass.FedExGroundPackageEconomy:
                case MailClass.FedExGroundPackageExpress:
                case MailClass.FedExGroundPackageInternational:
                    switch (addOnType)
                    {
                        case AddOnType.HoldAtLocation:
                        case AddOnType.AdditionalHandling:
                            return true;
                        default:
                            break;
                    }
                    break;

                case MailClass.UPSGround:
                case MailClass.UPSStandard:
                case MailClass.UPSSurepostParcelSelect:
                case MailClass.UPSSurepostLessThan1Pound:
                case MailClass.UPSSurepostGroundReturnConsolidated:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSSecondDayAir:
                case MailClass.UPSWorldwideMedia:
                    if (addOnType != AddOnType.PineappleServiceFee)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Returns true and sets amount when a fixed value replaces the rate-set lookup. For FedEx
        /// classes the remote-area amount depends on the destination state mapped from the ZIP,
        /// with a fallback when AdditionalHandling is selected. For UPS classes OverMax is fixed
        /// when AdditionalHandling is selected, and AdditionalHandling is fixed above 50 lb except
        /// for WorldwideMedia. False leaves amount untouched.
        /// </summary>
        private bool HardCodeOverrideSurchargeRate(ref decimal amount, SurchargeType surchargeType, MailClass mailClass, string destinationZip, AddOnType[] addOnContext, decimal actualWeightInLbs)
        {
            #region FedEx remote area rates
            if (Utils.IsFedExDomesticConsolidator(mailClass))
            {
                switch (surchargeType)
                {
                    case SurchargeType.RemoteAreaSurcharge:
                        string state = Address_Knowledge.ZipCodeToStateCodeMapper.MapZipCodeToStateCode(destinationZip);
                        bool hasAdditionalHandling = Rate.sAddOnTypesContainsAddonType(addOnContext, AddOnType.AdditionalHandling);
                        switch (mailClass)
                        {
                            case MailClass.FedExGround:
                            case MailClass.FedExGroundNonCustom:
                                {
                                    switch (state.ToString())
                                    {
                                        case "AK":
                                            amount = 30.0m;
                                            return true;
                                        case "HI":
                                            amount = 12.0m;
                                            return true;
                                        default:
                                            if (hasAdditionalHandling)
                                            {
                                                if (MailClass.FedExGround == mailClass)
                                                {
                                                    amount = 4.0m;
                                                }
                                                else
                                                {
                                                    amount = 3.45m;
                                                }
                                                return true;
                                            }
                                            break;
                                    }
                                }
                                break;
                            default:
                                switch(state.ToString())
                                {
                                    case "AK":
                                        amount = 26.0m;
                                        return true;
                                    case "HI":
                                        amount = 8.0m;
                                        return true;
                                    default:
                                        if(hasAdditionalHandling)
                                        {
                                            amount = 4.0m;
                                            return true;
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }
            #endregion
            #region Established UPS surcharge rates

            if (Utils.IsUPSDomesticConsolidator(mailClass))
            {
                switch (surchargeType)
                {
                    case SurchargeType.OverMax:
                        if (Rate.sAddOnTypesContainsAddonType(addOnContext, AddOnType.AdditionalHandling))
                        {
                            amount = 81.25m;
                            return true;
                        }
                        break;
                    case SurchargeType.AdditionalHandling:
                        if (actualWeightInLbs > 50.0m && MailClass.UPSWorldwideMedia != mailClass)
                        {
                            amount = 17.0m;
                            return true;
                        }
                        break;
                }
            }

            #endregion
            return false;
        }
        /// <summary>
        /// Return the surcharge rate.
        /// </summary>
        public decimal GetDomesticConsolidatorSurchargeRate(DateTime shipDate, string sourceZip, string destinationZip, Carrier consolidatorType,
          MailClass mailClass, PackageType packageType, SurchargeType surchargeType, decimal weightInOunces, AddOnType[] addOnContext,
          decimal actualWeightInLbs)
        {
	        // Without a rate set the result is 0 and the override is never consulted; otherwise a
	        // fixed override wins over the rate-set lookup.
	        decimal retval = new Decimal(0);
            RateSet consolidatorRS = Utils.GetConsolidatorRateSet(RateCalc, consolidatorType);
            if ((null != consolidatorRS) && (!HardCodeOverrideSurchargeRate(ref retval, surchargeType, mailClass, destinationZip, addOnContext, actualWeightInLbs)))
            {
		        retval = consolidatorRS.GetDomesticServiceSurchargeRate(shipDate, sourceZip, destinationZip, mailClass, packageType, surchargeType, weightInOunces);
	        }
	        return retval; 
        }
        /// <summary>
        /// Gets pay on use cost for the rate request by the provided rate-set, or returns false if the rate set is unknown.
        /// </summary>
        public bool TryGetPayOnUseCost(Rate rate, out decimal amount)
        {
            // amount starts at -1 and stays there whenever false is returned, before or during the
            // lookup; only the UPS-class path returns 0 directly. First-Class and Parcel Select
            // read the USPS-carrier rate set, while FedEx classes use their own carrier type.
            amount = (decimal)-1.0;
            Carrier carrierType = Carrier.Dummy; // Unknown
            if (Utils.IsFedExDomesticConsolidator(rate.ServiceType))
            {
                carrierType = rate.GetCarrierType();
            }
            else if (rate.ServiceType == MailClass.First || rate.ServiceType == MailClass.ParcelSelect)
            {
                carrierType = Carrier.USPS;
            }
            else if (Utils.IsUPSDomesticConsolidator(rate.ServiceType) && rate.GetCarrierType() == Carrier.UPS)
            {
                amount = 0;
                return true;
            }
            else
            {
                return false;
            }

            RateSet rs = Utils.GetConsolidatorRateSet(RateCalc, carrierType);
            if (rs == null)
                return false;

            try
            {
                amount = rs.GetPayOnUseCost(rate.ShipDate, carrierType, rate.ServiceType);
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Gets the Pay On Use amount from the rate set applicable to the carrier type.
        /// The shipper will pay the pay on use liability for himself upon final scanning.
        /// </summary>
        public decimal GetPayOnUseCost(Rate rate)
        {
            // The success flag is ignored, so a failed lookup returns -1, and callers that compare
            // with 0 treat that as not free.
            decimal amount = (decimal)0.0;
            TryGetPayOnUseCost(rate, out amount);
            return amount;
        }

        /// <summary>
        /// dimensions is sorted with index 2 as the longest side. Additional handling applies when
        /// the longest exceeds 48 (60 for the package classes, which also need a longest side of at
        /// most 108), the middle exceeds 30, or the weight exceeds 70 lb. OverMax applies when
        /// length plus twice the other two sides exceeds 130; 50 x 30 x 20 gives 150. Fuel always
        /// applies; the remote-area surcharge depends on the destination ZIP table.
        /// </summary>
        private bool IsSurchargeApplicableToFedEx(SurchargeType surchargeType, Rate rate, List<double> dimensions)
        {
            switch (surchargeType)
            {
                case SurchargeType.AdditionalHandling:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExGround:
                        case MailClass.FedExGroundNonCustom:
                            if ((dimensions[2] > 48) ||
                                (dimensions[1] > 30) ||
                                (rate.TotalWeightInLbs > 70))
                            {
                                return true;
                            }
                            break;

                        case MailClass.FedExGroundPackage:
                        case MailClass.FedExGroundPackageEconomy:
                        case MailClass.FedExGroundPackageExpress:
                        case MailClass.FedExGroundPackageInternational:
                            // transactions of oversized dimensions are not subject to this surcharge
                            if (dimensions[2] <= 108)
                            {
                                if ((dimensions[2] > 60) ||
                                    (dimensions[1] > 30) ||
                                    (rate.TotalWeightInLbs > 70))
                                {
                                    return true;
                                }
                            }
                            break;
                    }
                    break;
                case SurchargeType.FuelSurcharge:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExGround:
                        case MailClass.FedExGroundNonCustom:
                        case MailClass.FedExGroundPackage:
                        case MailClass.FedExGroundPackageEconomy:
                        case MailClass.FedExGroundPackageExpress:
                        case MailClass.FedExGroundPackageInternational:
                            return true;
                    }
                    break;
                case SurchargeType.OverMax:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExGround:
                        case MailClass.FedExGroundNonCustom:
                            if ((dimensions[2] + (dimensions[1] * 2) + (dimensions[0] * 2)) > 130)
                            {
                                return true;
                            }
                            break;
                        case MailClass.FedExGroundPackage:
                        case MailClass.FedExGroundPackageEconomy:
                        case MailClass.FedExGroundPackageExpress:
                        case MailClass.FedExGroundPackageInternational:
                            if ((dimensions[2] > 108) ||
                                ((dimensions[2] + (dimensions[1] * 2) + (dimensions[0] * 2)) > 130))
                            {
                                return true;
                            }
                            break;
                    }
                    break;

                case SurchargeType.RemoteAreaSurcharge:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExGround:
                        case MailClass.FedExGroundNonCustom:
                        case MailClass.FedExGroundPackage:
                        case MailClass.FedExGroundPackageEconomy:
                        case MailClass.FedExGroundPackageExpress:
                        case MailClass.FedExGroundPackageInternational:
                            RateSet remoteAreaRS =
                                Utils.GetConsolidatorRateSet(RateCalc, Carrier.Smallpiece);
                            if (remoteAreaRS.IsDomesticRemoteArea(RateTableIndicator.UPSDomesticRemoteAreas, rate.ToZIPCode))
                            {
                                    return true;
                            }
                            break;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Additional handling is excluded for WorldwideMedia and whenever OverMax applies, which
        /// is checked by a one-level recursive call. Otherwise any one of over 50 lb, longest over
        /// 48, middle over 30, length plus girth over 105, or NonMachinable triggers it. OverMax
        /// applies when length plus girth exceeds 130 or the longest side exceeds 96; fuel always
        /// applies.
        /// </summary>
        private bool IsSurchargeApplicableToUPS(SurchargeType surchargeType, Rate rate, List<double> dimensions)
        {
            switch (surchargeType)
            {
                case SurchargeType.AdditionalHandling:
		    if (rate.ServiceType == MailClass.UPSWorldwideMedia)
		    {
			return false;
		    }

		    bool isOverMax = IsSurchargeApplicableToUPS(SurchargeType.OverMax, rate, dimensions);
                    if ((rate.TotalWeightInLbs > 50) &&
                        (isOverMax == false))
                        return true;
                    if ((dimensions[2] > 48) &&
                        (isOverMax == false))
                        return true;
                    if ((dimensions[1] > 30) &&
                        (isOverMax == false))
                        return true;
                    if ((Utils.GetLengthPlusGirthOfPackage(rate) > 105) &&
                        (isOverMax == false))
                        return true;
                    if (rate.NonMachinable == true && (isOverMax == false))
                        return true;
                    break;
                case SurchargeType.FuelSurcharge:
                    return true;
                case SurchargeType.OverMax:
                    if ((dimensions[2] + (dimensions[1] * 2) + (dimensions[0] * 2)) > 130)
                        return true;
                    if (dimensions[2] > 96)
                        return true;
                    break;

                case SurchargeType.RemoteAreaSurcharge:
                case SurchargeType.RemoteAreaSurchargeAHBulk:
                case SurchargeType.RemoteAreaSurchargeAHOversized:
                case SurchargeType.RemoteAreaSurchargeOversized:
                    // Only applies to Participating Postal Codes
                    RateSet consolidatorRS = Utils.GetConsolidatorRateSet(RateCalc, Carrier.UPS);
                    if (consolidatorRS.IsUPSExtendedAreaSurcharge(RateTableIndicator.UPSRemoteAreaSurcharges, surchargeType, 203, rate.ToZIPCode))
                        return true;
                    break;

                // Oversize applies only to WorldwideMedia: a longest side over 34 and up to 48, at
                // least two sides over 17 and up to 30, or a billable weight over 560 oz. Example:
                // 28 x 20 x 10 has two sides in range, so it applies.
                case SurchargeType.OversizePackage:
                    if(MailClass.UPSWorldwideMedia != rate.ServiceType)
                    {
                        return false;
                    }
                    if (34.0 < dimensions[2] && dimensions[2] <= 48.0)
                        return true;
                    int outOfAHandLRange = 0;
                    if (17.0 < dimensions[0] && dimensions[0] <= 30.0)
                        outOfAHandLRange++;
                    if (17.0 < dimensions[1] && dimensions[1] <= 30.0)
                        outOfAHandLRange++;
                    if (17.0 < dimensions[2] && dimensions[2] <= 30.0)
                        outOfAHandLRange++;
                    if (1 < outOfAHandLRange)
                        return true;
                    if (560 < rate.BillableWeightInOunces)
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// This method determines whether a given surcharge rate type is applicable to the given mail class and mail params.
        /// </summary>
        private bool IsSurchargeApplicable(SurchargeType surchargeType, Rate rate, List<double> dimensions)
        {
            // Classes of any other carrier get no consolidator surcharges.
            if (Utils.IsFedExDomesticConsolidator(rate.ServiceType))
            {
                return IsSurchargeApplicableToFedEx(surchargeType, rate, dimensions);
            }
			if (Utils.IsUPSDomesticConsolidator(rate.ServiceType))
			{
				return IsSurchargeApplicableToUPS(surchargeType, rate, dimensions);
			}
            return false;
        }

        /// <summary>
        /// Calculates the add-on amounts for consolidator mail classes.
        /// Return true accomplished, false not supported.
        /// </summary>
        private bool CalculateWeightBasedAddOnAmount(Rate rate)
        {
            // For consolidator classes, re-prices every add-on already on the rate and returns
            // true; other classes return false so that CalculateAddOnsAmount falls back to postal
            // pricing. DALTEDORInsurance with a negative amount after pricing is dropped. PayOnUse
            // is appended at 0 when absent, CanPrintFedExPayOnUse is set and the looked-up cost is
            // 0.
            switch (rate.ServiceType)
            {
                case MailClass.FedExGround:
                case MailClass.FedExGroundNonCustom:
                case MailClass.FedExGroundPackage:
                case MailClass.FedExGroundPackageEconomy:
                case MailClass.FedExGroundPackageExpress:
                case MailClass.FedExGroundPackageInternational:
                    #region FedEx

                    List<AddOn> addOns = new List<AddOn>(0);
                    if (rate.AddOns != null)
                    {
                        foreach (AddOn addOn in rate.AddOns)
                        {
                            if (AddOnType.PayOnUse == addOn.AddOnType)
                            {
                                addOn.Amount = GetPayOnUseCost(rate);
                            }
                            else if (addOn.AddOnType == AddOnType.ParcelGuardInsurance &&
                                rate.ParcelGuardInsuranceSupported)
                            {
                                // The return value is not used here; ParcelGuard is then priced
                                // from the consolidator rate set using rate.InsuredValue.
                                Utils.SetIncludedInsurance(addOn.AddOnType, rate);
                                addOn.Amount = PriceParcelGuardInsurance(rate.InsuredValue, rate.ShipDate, true);
                            }
                            else if (AddOnType.DALTEDORInsurance == addOn.AddOnType &&
                                !String.IsNullOrEmpty(rate.FromZIPCode) &&
                                DomesticRateCalculationHelper.IsStateCodeAllowed(rate.ToState) && rate.InsuredValue >= 0)
                            {
                                CalculateDaltedorUspsInsuranceAddon(addOn, rate.ToState, rate.InsuredValue,rate.ShipDate);
                                if (addOn.Amount < 0)
                                {
                                    continue;
                                }
                            }
                            else if (AddOnType.UPSPayOnUse == addOn.AddOnType)
                            {
                                addOn.Amount = 0;
                            }
                            else if(AddOnType.PineappleServiceFee == addOn.AddOnType)
                            {
                                addOn.Amount = 0;
                            }
                            else
                            {
                                addOn.Amount = GetDomesticConsolidatorAddOnRate(
                                    rate.ShipDate,
                                    rate.InsuredValue, rate.FromZIPCode,
                                    rate.ToZIPCode, rate.GetCarrierType(),
                                    rate.ServiceType, rate.PackageType,
                                    addOn.AddOnType, (decimal)rate.BillableWeightInOunces, rate.UpsInstaLabelFee);
                            }
                            addOns.Add(addOn);
                        }
                    }
                    if ((!rate.ContainsAddonType(AddOnType.PayOnUse)) && (rate.CanPrintFedExPayOnUse) && (GetPayOnUseCost(rate) == 0))
                    {
                        addOns.Add(new AddOn(AddOnType.PayOnUse, 0));
                    }
                    rate.AddOns = addOns.ToArray();

                    #endregion
                    break;

                case MailClass.UPSGround:
                case MailClass.UPSStandard:
                case MailClass.UPSSurepostParcelSelect:
                case MailClass.UPSSurepostLessThan1Pound:
                case MailClass.UPSSurepostGroundReturnConsolidated:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSSecondDayAir:
                case MailClass.UPSWorldwideMedia:
                    #region UPS

                    List<AddOn> upsAddOns = new List<AddOn>(0);
                    if (rate.AddOns != null)
                    {
                        foreach (AddOn addOn in rate.AddOns)
                        {
                            if (AddOnType.PayOnUse == addOn.AddOnType)
                            {
                                addOn.Amount = GetPayOnUseCost(rate);
                            }
                            else if (addOn.AddOnType == AddOnType.ParcelGuardInsurance &&
                                rate.ParcelGuardInsuranceSupported)
                            {
                                Utils.SetIncludedInsurance(addOn.AddOnType, rate);
                                addOn.Amount = PriceParcelGuardInsurance(rate.InsuredValue, rate.ShipDate, true);
                            }
                            else if (AddOnType.DALTEDORInsurance == addOn.AddOnType &&
                                !String.IsNullOrEmpty(rate.FromZIPCode) &&
                                DomesticRateCalculationHelper.IsStateCodeAllowed(rate.ToState) && rate.InsuredValue >= 0)
                            {
                                CalculateDaltedorUspsInsuranceAddon(addOn, rate.ToState, rate.InsuredValue, rate.ShipDate);
                                if (addOn.Amount < 0)
                                {
                                    continue;
                                }
                            }
                            else if (AddOnType.UPSPayOnUse == addOn.AddOnType)
                            {
                                addOn.Amount = 0;
                            }
                            else
                            {
                                addOn.Amount = GetDomesticConsolidatorAddOnRate(
                                    rate.ShipDate,
                                    rate.InsuredValue, rate.FromZIPCode,
                                    rate.ToZIPCode, rate.GetCarrierType(),
                                    rate.ServiceType, rate.PackageType,
                                    addOn.AddOnType, (decimal)rate.BillableWeightInOunces, rate.UpsInstaLabelFee);
                            }
                            upsAddOns.Add(addOn);
                        }
                    }
                    if ((!rate.ContainsAddonType(AddOnType.PayOnUse)) && (rate.CanPrintFedExPayOnUse) && (GetPayOnUseCost(rate) == 0))
                    {
                        upsAddOns.Add(new AddOn(AddOnType.PayOnUse, 0));
                    }
                    rate.AddOns = upsAddOns.ToArray();

                    #endregion
                    break;

                default:
                    return false;
            }

            return true;
        }


        /// <summary>
        ///	Calculates the surcharges for consolidator mail classes.
        /// </summary>
        private bool CalculateWeightBasedSurchargesAmount(Rate rate, AddOnType[] addOnTypesSelected)
        {
            // For consolidator classes, appends freshly computed surcharges to any already on the
            // rate and returns true; for other classes it returns false without touching
            // surcharges.
            switch (rate.ServiceType)
            {
                case MailClass.FedExGround:
                case MailClass.FedExGroundNonCustom:
                case MailClass.FedExGroundPackage:
                case MailClass.FedExGroundPackageEconomy:
                case MailClass.FedExGroundPackageExpress:
                case MailClass.FedExGroundPackageInternational:
                case MailClass.UPSGround:
                case MailClass.UPSStandard:
                case MailClass.UPSSurepostParcelSelect:
                case MailClass.UPSSurepostLessThan1Pound:
                case MailClass.UPSSurepostGroundReturnConsolidated:
                case MailClass.UPSNextDayAir:
                case MailClass.UPSSecondDayAir:
                case MailClass.UPSWorldwideMedia:
					GetCarrierSurchargeServices(rate, addOnTypesSelected);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public static uint GetMinWeightInTenthOfOuncesRS(MailClass mailClass, DateTime date)
        {
            // Returns 10 tenths (1 oz) for every class and date.
            return 10u;
        }

        /// <summary>
        /// This method returns the rate category for the given rate inputs.
        /// </summary>
        /// <param name="rate">The rate holder of the mailpiece.</param>
        /// <param name="isNSA">True if the rate needs additional surcharges to be added.</param>
        /// <param name="noDestinationZipDefined">True, if we are requesting rates without specifying the destination zip code</param>
        /// <param name="bridgeVersionNumber">Bridge version number.</param>
        /// <param name="priceCategory">Price category of the mailpiece.</param>
        /// <returns>Rate category for the given inputs</returns>
        internal int GetRateCategory(Rate rate, bool isNSA, bool noDestinationZipDefined, Int32 bridgeVersionNumber, out Daltedor.Common.RateCategory.PriceCategory priceCategory)
        {
            // Assigned first so the out parameter holds a value on every path.
            priceCategory = Daltedor.Common.RateCategory.PriceCategory.Retail;
            int FormFactor = convert.ConvertPackageTypeToFormFactorEx(rate.PackageType);

            // Entered pounds times 16 plus ounces; the 8-ounce flag below reads this value.
            double effectiveWeightInOz = (((double)rate.WeightLb) * 16.0d) + rate.WeightOz;
            UInt32 actualWeightInOz = Convert.ToUInt32(Math.Ceiling(effectiveWeightInOz));
            Byte CubicTier = (Byte)DomesticRateCalculationHelper.ComputeCubicPricingTier(RateCalc.PostalRS, rate.Length, rate.Width, rate.Height, rate.CubicPricing, rate.ServiceType, rate.PackageType, rate.ShipDate);
                
            bool toApoFpoState = Address_Knowledge.StateAbbrs.IsAPOFPOState(rate.ToState);

            priceCategory = Daltedor.Common.RateCategory.PriceCategory.Retail;
            // Precedence: retail flag, then NSA, CriticalMail, a missing destination ZIP, and
            // class-specific rules; the first match wins.
            if (rate.IsRetail)
            {
                priceCategory = Daltedor.Common.RateCategory.PriceCategory.Retail;
            }
            else if (isNSA == true)
            {
                priceCategory = Daltedor.Common.RateCategory.PriceCategory.FullOrPartialNSA;
            }
            else if (rate.ServiceType == MailClass.CriticalMail)
            {
                priceCategory = Daltedor.Common.RateCategory.PriceCategory.CommercialPlus;
            }
            else if (noDestinationZipDefined == true)
            {
                if (rate.ServiceType == MailClass.ExpressMail || rate.ServiceType == MailClass.PriorityMail)
                {
                    priceCategory = Daltedor.Common.RateCategory.PriceCategory.BulkRate;
                }
                else if ((rate.ServiceType == MailClass.First) && (bridgeVersionNumber >= 14) &&
                    ((rate.PackageType == PackageType.Package) || (rate.PackageType == PackageType.NonRectangularParcel) || (rate.PackageType == PackageType.Parcel)))
                {
                    priceCategory = Daltedor.Common.RateCategory.PriceCategory.BulkRate;
                }
                else
                {
                    priceCategory = Daltedor.Common.RateCategory.PriceCategory.Retail;
                }
            }
            else if (rate.ServiceType == MailClass.First)
            {
                if ((rate.PackageType == PackageType.Package) || (rate.PackageType == PackageType.NonRectangularParcel) || (rate.PackageType == PackageType.Parcel))
                {
                    // Bridge version 16 and above take the category from the rate set's pricing
                    // for the class and package, 14 and 15 get BulkRate, and older versions keep
                    // Retail.
                    if (bridgeVersionNumber >= 16)
                    {
                        RateSet postalRS = RateCalc.PostalRS;
                        int pricing = postalRS.GetPricing(rate.ServiceType, rate.PackageType, rate.ShipDate);
                        priceCategory = postalRS.ConvertPricingToRateCategory(pricing);
                    }
                    else if (bridgeVersionNumber >= 14)
                    {
                        priceCategory = Daltedor.Common.RateCategory.PriceCategory.BulkRate;
                    }
                }
                else
                {
                    //Flat
                    priceCategory = Daltedor.Common.RateCategory.PriceCategory.Retail;
                }
            }
            else if (rate.ServiceType == MailClass.ExpressMail || rate.ServiceType == MailClass.PriorityMail ||
                     rate.ServiceType == MailClass.ParcelSelect || rate.ServiceType == MailClass.RetailGround)
            {
                // A clone is re-priced price-only to learn whether cubic pricing was chosen,
                // leaving the caller's rate untouched. Cubic gives CommercialPlus when RateSetId
                // is nonzero, and BulkRate otherwise.
                Rate r = (Rate)rate.Clone();
                GetUspsRate(r, /*calculatePriceOnly =*/ true, /*calledByRateRangeByZone = */ false);

                if (r.CubicPricing)
                {
                    priceCategory = (RateCalc.RateSetId != 0) ? Daltedor.Common.RateCategory.PriceCategory.CommercialPlus : Daltedor.Common.RateCategory.PriceCategory.BulkRate;
                }
                else
                {
                    RateSet postalRS = RateCalc.PostalRS;
                    int pricing = postalRS.GetPricing(r.ServiceType, r.PackageType, r.ShipDate);
                    priceCategory = postalRS.ConvertPricingToRateCategory(pricing);
                }
            }
            else if ((rate.ServiceType == MailClass.Media) || (rate.ServiceType == MailClass.Library))
            {
                priceCategory = Daltedor.Common.RateCategory.PriceCategory.Retail;
            }
            else
            {
                priceCategory = Daltedor.Common.RateCategory.PriceCategory.BulkRate;
            }

            int cubicVolume = 0;
            int specialRatingRule = this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            MailClass classOfMail = rate.ServiceType;
            int form = FormFactor;
            Daltedor.Common.RateCategory.PriceCategory priceCategoryIn = priceCategory;
            Boolean isNonMachinable = rate.NonMachinable;
            Boolean isToApoFpo = toApoFpoState;
            // True when the entered weight is at most 8 oz.
            Boolean isHeavyWt = (bool)(effectiveWeightInOz <= 8);
            Byte cubeTier = CubicTier;
            Boolean isSundayHolidayDelivery = rate.ContainsAddonType(AddOnType.SundayHolidayDelivery);
            Boolean isExpress1030Delivery = rate.ContainsAddonType(AddOnType.Express1030Delivery);
            int srl = 99;
            Boolean isPSLW = rate.parcel_select_light_weight_machinable_rate_applied;
            Boolean isPSLW_Nonmachinable = rate.parcel_select_light_weight_non_machinable_rate_applied;
            Boolean isSoftPackCubic = DomesticRateCalculationHelper.IsSoftPackAndPaddedEnvelopeCubicPricingApplicable(rate, RateCalc.RateSetId, specialRatingRule, out cubicVolume);
            Boolean isPMNonElectronicOption = (rate.ServiceType == MailClass.PriorityMail) ?
                (rate.DestinationFacilityType != DestinationFacilityTypeV1.ElectronicOption) : false;

            // The enum casts convert by numeric value. The dimensional-weight flag is read from
            // DimWeighting, which cubic pricing may have reset to "N".
            return Daltedor.Common.RateCategory.RateCategory.GetFourDigitMailCategory((Daltedor.Common.RateCategory.MailService)classOfMail, (Daltedor.Common.RateCategory.FormFactor)form, priceCategoryIn, isNonMachinable, isToApoFpo, isHeavyWt, (Daltedor.Common.RateCategory.CubicTier)cubeTier,
                isSundayHolidayDelivery, isExpress1030Delivery, srl, isPSLW, isPSLW_Nonmachinable, isSoftPackCubic, isPMNonElectronicOption, rate.DimWeighting == "Y", specialRatingRule, rate.NonMachinableSurchargeApplied, false, rate.ResellerId);
        }


        /// <summary>
        /// Compares total ounces with 0 and the class maximum converted from tenths; a rate-set
        /// maximum of 0 rejects every positive weight.
        /// </summary>
        private bool IsMachinableWeight(Rate rate)
        {
            decimal lbMinWeight = 0.0m;
            decimal lbMaxWeight = 0.0m;

            lbMaxWeight = GetMaxWeightInTenthOfOuncesRS(RateCalc.PostalRS, rate.ServiceType, rate.PackageType, rate.ShipDate, !rate.NonMachinable, RateCalc.RateCalcFactors.ParcelSelectLightWeight, rate.ContentType) / 10m;
            
            return ((rate.TotalWeightInOunces >= (double)(lbMinWeight)) && (rate.TotalWeightInOunces <= (double)lbMaxWeight) ? true : false);
        }

        /// <summary>
        /// Starts as machinable and marks a piece non-machinable in two cases. The first needs all
        /// three sorted sides below 6, 3 and 0.25 inches and less than 6 oz. The second needs all
        /// three above 27, 17 and 17 with a weight over 25 lb, or 35 lb for RectangularParcel. Each
        /// case needs all three sides out of range, so 30 x 10 x 10 at 40 lb stays machinable.
        /// </summary>
        private bool IsMachinableDimensions(Rate rate)
        {
            bool isMachinable = true;

            double maximumParcelInnerDimensionLength = 27.0;
            double maximumParcelInnerDimensionWidth = 17.0;
            double maximumParcelInnerDimensionHeight = 17.0;
            double minimumInnerDimensionLength = 6.0;
            double minimumInnerDimensionWidth = 3.0;
            double minimumInnerDimensionHeight = 0.25;
            double maxWeightLbsMachinablePkg = 25.0;
            double maxWeightLbsMachinablePkg12 = 35.0;

            double abs_length;
            double abs_width;
            double abs_height;
            DomesticRateCalculationHelper.SortDimensions(rate, out abs_length, out abs_width, out abs_height);

            // start non-machinable tests
            if (abs_length < minimumInnerDimensionLength
                && abs_width < minimumInnerDimensionWidth
                && abs_height < minimumInnerDimensionHeight
                && rate.TotalWeightInOunces < 6.0)
            {
                isMachinable = false;
            }
            else if (abs_length > maximumParcelInnerDimensionLength
                && abs_width > maximumParcelInnerDimensionWidth
                && abs_height > maximumParcelInnerDimensionHeight)
            {
                if (rate.TotalWeightInLbs > maxWeightLbsMachinablePkg && rate.PackageType != PackageType.RectangularParcel
                    || (rate.TotalWeightInLbs > maxWeightLbsMachinablePkg12
                    && rate.PackageType == PackageType.RectangularParcel))
                {
                    isMachinable = false;
                }
            }
            // end non-machinable tests

            return isMachinable;
        }

        /// <summary>
        /// Determine if a rate is machinable
        /// </summary>
        /// <param name="rate">A rate holder</param>
        /// <param name="hasSASOverride">True if the machinable dimension check may be skipped.</param>
        public bool IsMachinable(Rate rate, bool hasSASOverride = false)
        {
            // First-Class envelopes and letters are always machinable and other First-Class pieces
            // never are; flats are never machinable. Any other piece must pass the weight check
            // and then the dimension check, except that Parcel Select with no dimensions entered
            // and hasSASOverride counts as machinable.
            bool isMachinable;

            // Certain package types make isMachinable flag irrelevant
            if (rate.ServiceType == MailClass.First)
            {
                if (rate.PackageType == PackageType.Envelope ||
                    rate.PackageType == PackageType.Letter)
                {
                    isMachinable = true;
                }
                else
                {
                    isMachinable = false;
                }
            }
            else if (rate.PackageType == PackageType.Flat)
            {
                isMachinable = false;
            }
            else
            {
                if (IsMachinableWeight(rate))
                {
                    //Determine if weight/inches meet usps standards
                    isMachinable = false;
                    bool stillLogic = true;

                    // UPSS-6740
                    if (hasSASOverride && rate.ServiceType == MailClass.ParcelSelect &&
                        rate.Length == 0 && rate.Width == 0 && rate.Height == 0)
                    {
                        stillLogic = false;
                        isMachinable = true;
                    }

                    if (stillLogic)
                    {
                        isMachinable = IsMachinableDimensions(rate);
                    }
                }
                else
                {
                    isMachinable = false;
                }
            }
            return isMachinable;
        }


        /// <summary>
        /// Not quite like GetRate().  This one is used by direct USPS SOAP (ZCM) mailclasses.
        /// </summary>
        /// <returns>true if the combination of passed parameters represents a valid Rate hash</returns>
        public bool VerifyRateConstraints(Rate rate)
        {
            // Every check throws on failure, so true is the only value returned; nothing is
            // priced.
            DomesticRateCalculationHelper.CheckValidShipDate(rate);

            DomesticRateCalculationHelper.ValidateAddonsShipDate(rate);
            int specialRatingRule = this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            DomesticRateCalculationHelper.CheckPackageAndMailClassCompatibility(rate, specialRatingRule);

            DomesticRateCalculationHelper.CheckPrintLayoutAndMailClassCompatibility(rate);
            DomesticRateCalculationHelper.CheckDestinationAndMailClassCompatibility(rate);
            CheckWeightAndSize(rate);

            return true;
        }

        public bool IsNSARate(Rate rate)
        {
            // For these three classes the rate is re-priced price-only to refresh IsNSA, and
            // Amount is then restored. Other fields written by GetUspsRate, such as Zone,
            // effective weight, cubic flags and RateCategory, keep their new values. Other classes
            // return the flag already on the rate.
            if (rate.ServiceType == MailClass.CriticalMail || rate.ServiceType == MailClass.PriorityMail || rate.ServiceType == MailClass.ExpressMail)
            {
                decimal amount = rate.Amount;
                GetUspsRate(rate, /*calculatePriceOnly = */true, /*calledByRateRangeByZone = */ false);
                rate.Amount = amount;
            }

            return rate.IsNSA;
        }

        /// <summary>
        /// This method post process the information in rate and update the Amount, RateCategory, and TotalPrice
        /// Need to update the prices after the shipdate and possible changed packageType and other fields are ready. 
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="addOnTypesSelected"></param>
        internal decimal CalculateAmounts(Rate rate, AddOnType[] addOnTypesSelected)
        {
            // Order: price, then the category (using the NSA flag and cubic choice just computed,
            // with the highest bridge version), then removal of add-ons whose constraints fail,
            // then the total. Example: amount 8.00 plus add-ons 3.25 plus surcharges 1.10 gives a
            // TotalPrice of 12.35.
            GetRate(rate);
            int category = GetRateCategory(rate, rate.IsNSA, false, DummyHighestBridgeVersioNumber, out rate.priceCat);
            rate.RateCategory = category;
            DomesticRateCalculationHelper.RemoveInvalidConstrainedAddOns(rate);
            rate.TotalPrice = rate.Amount + CalculateAddOnsAmount(rate, true) + CalculateSurchargesAmount(rate, addOnTypesSelected);
            return rate.TotalPrice;
        }

        /// <summary>
        /// Consolidator path: after re-pricing, sums every add-on except DALTEDORInsurance,
        /// ParcelGuardInsurance and USPSInstaLabel. Postal path: size markers, HiddenPostage and
        /// NonStandardSurcharge are kept unpriced and not summed; every other add-on is re-priced
        /// through PriceService and dropped when that returns null; DALTEDORInsurance, PayOnUse,
        /// ParcelGuardInsurance and USPSInstaLabel are kept but left out of the sum.
        /// </summary>
        public decimal CalculateAddOnsAmount(Rate rate, bool validate_data)
        {
            if (CalculateWeightBasedAddOnAmount(rate))
            {
                decimal amount = 0.0m;
                if (rate.AddOns != null)
                {
                    foreach (AddOn addOn in rate.AddOns)
                    {
                        if ((addOn.AddOnType != AddOnType.DALTEDORInsurance) &&
                            (addOn.AddOnType != AddOnType.ParcelGuardInsurance) &&
                            (addOn.AddOnType != AddOnType.USPSInstaLabel))
                        {
                            amount += addOn.Amount;
                        }
                    }
                }
                return amount;
            }

            decimal retAmount = 0.0m;

            List<AddOn> addOns = new List<AddOn>();
            if (rate.AddOns != null)
            {
                foreach (AddOn sourceAddOn in rate.AddOns)
                {
                    if (sourceAddOn.AddOnType == AddOnType.HiddenPostage
                        || sourceAddOn.AddOnType == AddOnType.NonStandardSurcharge
                        || sourceAddOn.AddOnType == AddOnType.OverSizedPrice
                        || sourceAddOn.AddOnType == AddOnType.DoubleLengthPrice
                        || sourceAddOn.AddOnType == AddOnType.Bulky)
                    {
                        addOns.Add(sourceAddOn);
                        continue;
                    }

                    AddOn addOn = PriceService(rate, sourceAddOn.AddOnType, /* validateMissingData = */ false, /* forGetRates */false, validate_data);
                    if (addOn != null)
                    {
                        sourceAddOn.Amount = addOn.Amount;
                        if (sourceAddOn.AddOnType != AddOnType.DALTEDORInsurance &&
                            sourceAddOn.AddOnType != AddOnType.PayOnUse &&
                            sourceAddOn.AddOnType != AddOnType.ParcelGuardInsurance &&
                            sourceAddOn.AddOnType != AddOnType.USPSInstaLabel)
                        {
                            retAmount += sourceAddOn.Amount;
                        }
                        addOns.Add(sourceAddOn);
                    }
                }
            }

            // PayOnUse is appended at 0 for presort pay-on-use accounts when absent and the
            // looked-up cost is exactly 0.
            if ((!rate.ContainsAddonType(AddOnType.PayOnUse)) && (rate.CanPrintPresortPayOnUse) && (GetPayOnUseCost(rate) == 0))
            {
                addOns.Add(new AddOn(AddOnType.PayOnUse, 0));
            }

            // The array is replaced only when something was kept, so if every add-on was dropped
            // the old array stays on the rate.
            if (addOns.Count > 0)
            {
                rate.AddOns = addOns.ToArray();
            }

            return retAmount;
        }

        public decimal CalculateSurchargesAmount(Rate rate, AddOnType[] addOnTypesSelected)
        {
            // Surcharges are totalled only for consolidator classes, after recomputing them, or
            // when a size surcharge from ApplySurchargesBasedOnSize is present; any other rate
            // returns 0 even if it carries surcharges.
            if (CalculateWeightBasedSurchargesAmount(rate, addOnTypesSelected)
                || rate.ContainsSurchargeType(SurchargeType.OverSized)
                || rate.ContainsSurchargeType(SurchargeType.DoubleLength)
                || rate.ContainsSurchargeType(SurchargeType.Cubic))
            {
                decimal amount = (decimal).0;
                if (rate.Surcharges != null)
                {
                    foreach (Surcharge surcharge in rate.Surcharges)
                    {
                        amount += surcharge.Amount;
                    }
                }
                return amount;
            }
            return (decimal).0;
        }

        /// <summary>
        /// Retrieve the RDC from the calculator for a given rate.
        /// </summary>
        /// <param name="rate">The rate holder that will be evaluated.</param>
        /// <returns></returns>
        public string GetRdcCode(Rate rate)
        {
            // Gives a four-digit zero-padded code, so 42 becomes "0042", or an empty string when
            // RateManager returns 0 or less.
            string sRDC = "";
            int rdc = RateManager.GetRdcCode(rate);

            if (rdc > 0)
            {
                sRDC = String.Format("{0:0000}", rdc);
            }

            return sRDC;
        }
    }

    #endregion
}
