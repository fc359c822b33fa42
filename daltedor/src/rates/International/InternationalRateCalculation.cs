/*
 * Prices international shipments and builds the Rate objects returned for them, either for one
 * requested mail class and package type or for every allowed combination. GetRates checks the ship
 * date and weight, then goes through get_single_rate or through get_all_rates and
 * build_rate_for_get_all. Both paths run calculate_mail_class_amount, which checks country support
 * from get_international_country_info, dimensions and weight, then prices through
 * GetGlobalPostGAPRate or GetIntlServiceRate; add-ons, surcharges, service descriptions and a
 * total follow. Most steps write into the Rate they receive, so these callers clone the input
 * first, and surcharges are computed after the base amount and add-on amounts because the fuel
 * surcharge is a percentage of them. Failures are raised through Utils.ThrowException with error
 * codes, and the listing path reads those codes to decide whether to skip a combination or
 * rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RateAPI.RateSet.Minimalistic;
using daltedor.altalix.rates.protocol;
using daltedor.rates.RateCases;
using daltedor.rates.domestic;
using Address_Knowledge;
using Daltedor.Common.RateCategory;
using RateCategory = Daltedor.Common.RateCategory.RateCategory;
using MailClass = daltedor.altalix.rates.protocol.MailClass;
using PriceCategory = Daltedor.Common.RateCategory.PriceCategory;
using SpecialRatingRule = daltedor.altalix.rates.protocol.SpecialRatingRule;

namespace daltedor.rates.International
{
    /// <summary>
    /// An instance is bound to one RateCalculator through the base constructor; the base supplies
    /// RateCalc and RateCalculator, from which the postal, insurance and consolidator rate sets
    /// used below are read.
    /// </summary>
    public class InternationalRateCalculation:RateCalculationBase
    {
        /// <summary>
        /// Single-bit flag that DetermineOptions ORs into its options mask, so further flags can
        /// share the same uint.
        /// </summary>
        const uint FCM_NONMACHINABLE = 0x00000008;

        /// <summary>
        /// Shared by all instances; most caught failures are logged at Debug, with the stack trace,
        /// before they are swallowed or rethrown, and failed table lookups are logged at Warn.
        /// </summary>
        static private readonly daltedor.rates.Logger log = daltedor.rates.Logger.GetLogger(typeof(InternationalRateCalculation).ToString());
        /// <summary>
        /// Read only by the third branch of get_all_rates, when a package type is given but no mail
        /// class. Each entry is still filtered against the request's allowed classes and the
        /// caller's print permissions, so adding a class here does not enable it by itself, and the
        /// order here is the order of the returned rates.
        /// </summary>
        static private readonly daltedor.altalix.rates.protocol.MailClass[] all_service_types_ =
        {
            MailClass.FirstClassMailInternational,
            MailClass.PriorityMailInternational,
            MailClass.ExpressMailInternational,
            MailClass.GPSinglePieceParcel,
            MailClass.GPSinglePieceParcelSecure,
            MailClass.GPSmartSaverParcel,
            MailClass.GPSmartSaverParcelSecure,
            MailClass.GPSinglePiece,
            MailClass.GPSmartSaver,
            MailClass.GPSinglePieceSecure,
            MailClass.GPSmartSaverSecure,
            MailClass.GPSinglePieceExpress,
            MailClass.GPSmartSaverExpress,
            MailClass.DhlExpressEnvelope,
            MailClass.FedExInternationalPriority,
            MailClass.FedExInternationalConnectPlus,
            MailClass.FedExInternationalPriorityExpress,
            MailClass.UPSExpedited,
            MailClass.UPSExpressSaver,
            MailClass.UPSExpressEarlySM,
            MailClass.UPSExpressSaverSM,
            MailClass.UPSAccessPoint,
            MailClass.CanadaPostInternationalPriority,
            MailClass.CanadaPostUSAPriority,
            MailClass.CanadaPostInternationalXpresspost,
            MailClass.CanadaPostUSAXpresspost,
            MailClass.CanadaPostUSAExpeditedParcel,
            MailClass.CanadaPostInternationalTrackedPacket,
            MailClass.CanadaPostUSATrackedPacket,
            MailClass.CanadaPostInternationalSmallPacketAir,
            MailClass.CanadaPostInternationalSmallPacketSurface,
            MailClass.CanadaPostInternationalSmallPacketUSAAir,
            MailClass.CanadaPostInternationalParcelAir,
            MailClass.CanadaPostInternationalParcelSurface
        };

        /// <summary>
        /// Throws invalid_rate when USPS delivery confirmation cannot be offered. The check has two
        /// stages: first whether the destination allows confirmation for the priority or
        /// first-class family, then whether the package type qualifies for the class. Express (EMI)
        /// classes skip the country stage and are only package-checked; classes outside the PMI,
        /// first-class and EMI families pass both stages. The warning is logged only when logErrors
        /// is set.
        /// </summary>
        internal void VerifyDeliveryConfSupported(daltedor.altalix.rates.protocol.Rate rate, bool logErrors)
        {
            CountryInfo country_info;
            // Only the CountryInfo out value is used; the rating data type comes from the
            // requested class, so consolidator classes read their own country data.
            get_international_country_info(rate.ToCountryID, rate.ShipDate, rate.GetCarrierType(), Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType), out country_info);
            if( (Utils.IsPMI(rate.ServiceType) && ! country_info.IsPriorityDeliveryConfirmationSupported)
             || (Utils.IsFirstClassInternational(rate.ServiceType) && ! country_info.IsFirstClassDeliveryConfirmationSupported) )
            {
                string err = string.Format("{0} is not supported for mail class {1} for country {2}.", AddOnType.USPS_Delivery_Confirmation, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType), rate.ToCountry);
                if( logErrors )
                    log.Warn( err );
                throw new invalid_rate(err);
            }
            else if ((Utils.IsFirstClassInternational(rate.ServiceType) && !InternationalRateCalculationHelper.IsValidPackageTypeForFirstClassDelCon2(rate) && !InternationalRateCalculationHelper.IsValidPackageTypeForFirstClassDelCon(rate.PackageType))
                || (Utils.IsPMI(rate.ServiceType) && !InternationalRateCalculationHelper.IsValidPackageTypeForPriorityDelCon(rate))
                || (Utils.IsEMI(rate.ServiceType) && !InternationalRateCalculationHelper.IsValidPackageTypeForExpressDelCon(rate)))
            {
                // Reached when the country allows confirmation but the package does not qualify.
                // For first class, both package tests must reject, the rate-based
                // IsValidPackageTypeForFirstClassDelCon2 and the package-type-only
                // IsValidPackageTypeForFirstClassDelCon, before this error is raised.
                string err = string.Format("{0} is not supported in combination with mail class {1} and package type {2}.", AddOnType.USPS_Delivery_Confirmation, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType), ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType));
                if( logErrors )
                    log.Warn( err );
                throw new invalid_rate(err);
            }
        }

        /// <summary>
        /// Validates a rate without pricing it: the ship date window, the sign of the weights,
        /// insurance caps for retail and presort cases, then destination and mail class
        /// compatibility. The rate's weights can be changed in place for flat-rate packaging, and
        /// CheckDestinationAndMailClassCompatibility runs last, so it sees the adjusted weights.
        /// </summary>
        internal static void verify_rate_constraints(daltedor.altalix.rates.protocol.Rate rate)
        {
            // The USPS-compatible service indexes IncludedInsurance, so a consolidator class is
            // checked against the included amount of its USPS counterpart.
            MailClass service_type = Utils.GetCompatibleUSPSService(rate.ServiceType);

            // Source zip is not needed for GetInternationalService/AddOn/Surcharge so don't verify it

            // Ship date verification
            InternationalRateCalculation.verify_ship_date(rate);

            // Weight sanity checks
            if (rate.WeightLb < 0 || rate.WeightOz < 0)
            {
                // Negative weights on flat-rate packaging are clamped instead of rejected: pounds
                // go to 0 and ounces to 1. For example, -1 lb and -2 oz become 0 lb 1 oz, while -1
                // lb and 5 oz become 0 lb 5 oz, because each part is tested on its own.
                if (rate.PackageType == PackageType.FlatRateBox || rate.PackageType == PackageType.SmallFlatRateBox ||
                    rate.PackageType == PackageType.LargeFlatRateBox || rate.PackageType == PackageType.FlatRateEnvelope ||
                    rate.PackageType == PackageType.PaddedFlatRateEnvelope || rate.PackageType == PackageType.LegalFlatRateEnvelope)
                {
                    if (rate.WeightLb < 0)
                        rate.WeightLb = 0;
                    if (rate.WeightOz < 0)
                        rate.WeightOz = 1;
                }
                else
                {
                    // Any other package type with a negative pound or ounce value is rejected with
                    // invalid_rate.
                    string str = "Weights must be greater or equal to 0";
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
            }
            // The USPS insurance cap applies only to retail PMI and retail express international,
            // meaning the caller cannot print the matching presort rate. For those, an insured
            // value above the included amount for the compatible service is rejected; a value
            // equal to it passes.
            if (rate.ContainsAddonType(AddOnType.USPS_Insurance)
                    && (service_type == MailClass.PriorityMailInternational && !rate.CanPrintPMIPresort
                    || service_type == MailClass.ExpressMailInternational && !rate.CanPrintPMEIPresort)
                )
            {
                if (rate.InsuredValue > rate.IncludedInsurance[service_type])
                {
                    Utils.ThrowException(error_code.invalid_rate, $"Insured value must not exceed the included USPS insurance for {rate.ServiceType} ({rate.IncludedInsurance[service_type]}).");
                }
            }
            // The Parcel Guard cap applies only when general Parcel Guard support is off but one
            // of the presort or GP print permissions is on. With ParcelGuardInsuranceSupported
            // set, no cap is checked here; the maximum is checked later when
            // GetInternationalInsuranceRate prices the insurance.
            if (rate.ContainsAddonType(AddOnType.ParcelGuardInsurance) && !rate.ParcelGuardInsuranceSupported)
            {
                if (rate.CanPrintFCIPresort || rate.CanPrintPMIPresort || rate.CanPrintPMEIPresort || rate.CanPrintGPRate || rate.CanPrintGPSmartSaverRate)
                {
                    if (rate.InsuredValue > rate.IncludedInsurance[service_type])
                    {
                        Utils.ThrowException(error_code.invalid_rate, $"Insured value must not exceed the included Parcel Guard insurance for {rate.ServiceType} ({rate.IncludedInsurance[service_type]}).");
                    }
                }
            }
            InternationalRateCalculationHelper.CheckDestinationAndMailClassCompatibility(rate);

        }

        /// <summary>
        /// Lighter pricing overload used by GetRateCategory. It validates consolidator requests,
        /// confirms that a service_id exists for the class and package, then prices. Unlike the
        /// four-argument overload, it does not test country support flags, dimensions, maximum
        /// weight or the declared value limit, does not add the first-class non-document cost, and
        /// stores a zero amount without throwing.
        /// </summary>
        private void calculate_mail_class_amount(ref daltedor.altalix.rates.protocol.Rate rate)
        {
            RatingDataType eRatingDataType = Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType);
            if (eRatingDataType == RatingDataType.UPSAndGroundAdvantage)
            {
                // Only classes rated from consolidator data (UPSAndGroundAdvantage) get the
                // dimension, declared value and origin zip validation of
                // VerifyConsolidatorRateRequest.
                Utils.VerifyConsolidatorRateRequest(rate.Length ,rate.Width, rate.Height, rate.DeclaredValue, rate.ServiceType ,rate.PackageType, rate.FromZIPCode);
            }

            CountryInfo ci;
            // The InternationalCountryRateInfo is needed only by the GP GAP path, which reads its
            // price groups and maximum weights; the CountryInfo is not used here.
            InternationalCountryRateInfo icri = get_international_country_info(rate.ToCountryID, rate.ShipDate, rate.GetCarrierType(), eRatingDataType, out ci);
            service_id service_id;
            if (!InternationalRateCalculationHelper.get_service_id(rate.ServiceType, rate.PackageType, out service_id))
            {
                string str = string.Format("Mail class '{0}' or package type '{1}' or their combination is not supported.",
                    rate.ServiceType, rate.PackageType);
                throw new invalid_rate(str);
            }

            decimal maxAmt = 0;
            // The GP GAP path is taken when the current or the original service type is a GAP
            // service, or, with the new global post rate structure switched on, for IPA
            // consolidator classes (IsSasIpaConsolidator). Everything else goes through
            // GetIntlServiceRate, which also writes the NSA flag straight into rate.IsNSA.
            if (Utils.IsGlobalPostGAPService(rate.ServiceType) || Utils.IsGlobalPostGAPService(rate.OriginalServiceType) ||
                ((RateCalculator.UseNewGlobalPostRateStructure) && Utils.IsSasIpaConsolidator(rate.ServiceType)))
                rate.Amount = GetGlobalPostGAPRate(ref rate, ref maxAmt, icri);
            else
                rate.Amount = GetIntlServiceRate(ref rate, ref maxAmt, ref rate.IsNSA);
            
            // MaxAmount is written only when a pricing path produced a maximum, which happens when
            // the postal codes needed for a zone were missing; otherwise any MaxAmount already on
            // the rate is left as it was.
            if(maxAmt != 0)
                rate.MaxAmount = maxAmt;
        }

        public bool IsNSARate(daltedor.altalix.rates.protocol.Rate rate)
        {
            // GP GAP rates are never NSA, so no pricing is done for them.
            if (Utils.IsGlobalPostGAPService(rate.ServiceType) || Utils.IsGlobalPostGAPService(rate.OriginalServiceType) ||
                ((RateCalculator.UseNewGlobalPostRateStructure) && Utils.IsSasIpaConsolidator(rate.ServiceType)))
                return false;

            bool isNSA = false;
            decimal maxAmt = 0;
            // The price is discarded; the call runs only to learn the NSA flag. Because the rate
            // is passed by ref, its Region, Zone and UPSDimensionalWeightInOunces can still be
            // overwritten as a side effect.
            GetIntlServiceRate(ref rate, ref maxAmt, ref isNSA);
            return isNSA;
        }

        /// <summary>
        /// Assigns the rate category and price category of the rate.
        /// </summary>
        public void SetMiscellaneousValues(ref daltedor.altalix.rates.protocol.Rate rate, bool isNSA) 
        {
            // GetRateCategory may reprice clones of the rate and copy their Region and Zone back,
            // so for non-retail, non-NSA package rates this call also refreshes those two fields.
            rate.RateCategory = GetRateCategory(ref rate, isNSA, out var priceCat);
            rate.priceCat = priceCat;
        }

        /// <summary>
        /// Picks a price category, then combines it with the service, form factor, price group and
        /// a few add-on flags into the four-digit mail category. The tests run in a fixed order:
        /// retail wins over NSA, NSA over first-class non-package pieces (also Retail), and only
        /// the remaining rates are repriced to tell Online from Tier1.
        /// </summary>
        internal int GetRateCategory(ref daltedor.altalix.rates.protocol.Rate rate, bool isNSA, out PriceCategory priceCategory)
        {
            MailClass service_type = Utils.GetCompatibleUSPSService(rate.ServiceType);
            if (rate.IsRetail)
                priceCategory = PriceCategory.Retail;
            else if (isNSA)
                priceCategory = PriceCategory.NSA;
            else if (Utils.IsFirstClassInternational(service_type) && !Utils.IsPackage(rate.PackageType))
            {
                priceCategory = PriceCategory.Retail;
            }
            else
            {
                // Both prices are computed on clones, so the caller's rate is unchanged apart from
                // Region and Zone, which are copied back below from the first clone.
                daltedor.altalix.rates.protocol.Rate clone_rate = (daltedor.altalix.rates.protocol.Rate)rate.Clone();
                calculate_mail_class_amount(ref clone_rate);

                daltedor.altalix.rates.protocol.Rate newClone_rate = (daltedor.altalix.rates.protocol.Rate)rate.Clone();
                var cacheCalculator = new RateManager();
                // RateManager.Config is static and is set before the calculator is requested, so
                // the fresh calculator is built from the current RateCalculator configuration.
                RateManager.Config = daltedor.rates.RateCalculator.Config;
                // Invalidate any cached calculator so the second calculation is a fresh one
                cacheCalculator.GetCreateCalculator(0, 0, true);
                calculate_mail_class_amount(ref newClone_rate);

                // Equal amounts before and after the fresh calculator mean Online pricing; any
                // difference means Tier1. For example, 24.50 against 24.50 gives Online, and 24.50
                // against 23.10 gives Tier1.
                if (newClone_rate.Amount == clone_rate.Amount)
                {
                    priceCategory = PriceCategory.Online;
                }
                else
                {
                    priceCategory = PriceCategory.Tier1;
                }
                rate.Region = clone_rate.Region;
                rate.Zone = clone_rate.Zone;
            }
            // The price group comes from the postal rate set for the compatible USPS service, with
            // the rating data type chosen for that service.
            var priceGroup = RateCalc.PostalRS.GetInternationalPriceGroup(rate.ToCountryID, service_type, rate.PackageType, rate.ShipDate, Utils.GetAppropriateInternationalRatingDataType(service_type));
            var pkgFormFactor = convert.ConvertPackageTypeToFormFactor(rate.PackageType);
            // The service and form factor are cast to the domestic category enums. Only informed
            // delivery, the address change notice, the price group, the special rating rule, the
            // non-machinable surcharge flag and the reseller id vary here; every other flag is
            // fixed to false and the cubic tier to None for all international rates.
            return RateCategory.GetFourDigitMailCategory((MailService)service_type, (FormFactor)pkgFormFactor, priceCategory,
                false,
                false,
                false,
                CubicTier.None,
                rate.ContainsAddonType(AddOnType.InformedDelivery),
                rate.ContainsAddonType(AddOnType.NotifyUSPSAddressChange),
                priceGroup,
                false,
                false,
                false,
                false,
                false,
                this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate),
                rate.NonMachinableSurchargeApplied,
                false,
                rate.ResellerId);
        }

        public uint DetermineOptions(daltedor.altalix.rates.protocol.Rate rate)
        {
            uint options = 0;
            // Tests the requested service type, not the compatible USPS one, so only first-class
            // international classes ever set the flag; every other rate returns 0.
            if (Utils.IsFirstClassInternational(rate.ServiceType) && rate.NonMachinable)
                options |= FCM_NONMACHINABLE;
            return options;
        }

        public void CalculateDaltedorUspsInsuranceAddon(AddOn addOn, daltedor.altalix.rates.protocol.Rate rate, decimal insured_value, DateTime shipDate)
        {
            // Leaves addOn.Amount untouched when insurance is not available for the rate or
            // insured_value is negative; an insured value of 0 gives 0 through
            // GetInternationalInsuranceRate without a table lookup.
            if (InternationalRateCalculationHelper.is_insurance_available(rate) && insured_value >= 0.0m)
                addOn.Amount = GetDaltedorUspsInternationalInsuranceRate(insured_value, rate.ToCountryID, shipDate, Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType));
        }

        public decimal GetMaxFreeInsuranceValue(MailClass mail_class, int country_id, DateTime ship_date)
        {
            // Delegates to the postal rate set; nothing here is cached.
            return RateCalc.PostalRS.GetMaxFreeInsuranceValue(mail_class, country_id, ship_date);
        }

        public bool ValidateIntlPostalCode(uint country_id, string postal_code_prefix)
        {
            // Countries without postal codes always pass. For others the prefix is checked against
            // DateTime.Now rather than a ship date, so the answer follows the data in effect
            // today.
            return Utils.DoesCountryHavePostal((int) country_id)==false//we only check postal for the countries with postal 
                || ZoneCalculator.IsPostalCodeValid(postal_code_prefix, (int)country_id, DateTime.Now);
        }

        /// <summary>Uses declared ship date for the input rate</summary>
        public bool ValidateIntlPostalCode(daltedor.altalix.rates.protocol.Rate rate, uint country_id, string postal_code_prefix)
        {
            bool retVal = true;
            // Unlike the overload above, this one checks every country, including those without
            // postal codes, and uses the rate's ship date.
            retVal = ZoneCalculator.IsPostalCodeValid(postal_code_prefix, (int)country_id, rate.ShipDate);
            return retVal;
        }

        public InternationalRateCalculation(RateCalculator rs)
            : base(rs)
        {
        }

        #region GetRates

        /// <summary>
        /// Returns an empty array for MailClass.None before any validation. An unknown service type
        /// or PackageType.None selects listing mode, which can return any number of rates,
        /// including none; otherwise exactly one element is returned, which can be a blank
        /// placeholder Rate when the GP class is not enabled for the caller.
        /// </summary>
        public daltedor.altalix.rates.protocol.Rate[] GetRates(daltedor.altalix.rates.protocol.Rate rate, AddOnType[] addOnTypesSelected)
        {
            if (MailClass.None == rate.ServiceType) { return new daltedor.altalix.rates.protocol.Rate[0]; }

            // Computed before validation; both modes use it to reject or filter classes the
            // request may not use.
            MailClass[] allowed_mail_classes = Utils.GetDesiredInternationalMailClasses(rate);
            daltedor.altalix.rates.protocol.Rate[] ret_rates = null;

            verify_ship_date(rate);

            // Weight sanity checks
            if (rate.WeightLb < 0 || rate.WeightOz < 0)
            {
                // Same clamping as in verify_rate_constraints, applied to the caller's rate rather
                // than a clone, so the caller sees the adjusted weights after this returns.
                if (rate.PackageType == PackageType.FlatRateBox || rate.PackageType == PackageType.SmallFlatRateBox ||
                    rate.PackageType == PackageType.LargeFlatRateBox || rate.PackageType == PackageType.FlatRateEnvelope ||
                    rate.PackageType == PackageType.PaddedFlatRateEnvelope || rate.PackageType == PackageType.LegalFlatRateEnvelope)
                {
                    if (rate.WeightLb < 0)
                        rate.WeightLb = 0;
                    if (rate.WeightOz < 0)
                        rate.WeightOz = 1;
                }
                else
                {
                    String str = "";
                    str = "Weights must be greater or equal to 0";
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
            }

            // A known service type with PackageType.None also lands in listing mode and is handled
            // by get_all_rates' second branch; an unknown service with a concrete package type
            // goes to its third branch.
            if (rate.ServiceType == MailClass.Unknown || rate.PackageType == PackageType.None)
            {
                ret_rates = get_all_rates(rate, addOnTypesSelected, allowed_mail_classes);
            }
            else
            {
                ret_rates = new daltedor.altalix.rates.protocol.Rate[1];
                ret_rates[0] = get_single_rate(rate, addOnTypesSelected, allowed_mail_classes);
            }
            return ret_rates;
        }

        /// <summary>
        /// Returns true only for destination "CU", compared case-sensitively, combined with presort
        /// PMI, presort express international, or a GP express or secure single-piece or
        /// smart-saver class whose print permission is on. With throwExp set, Utils.ThrowException
        /// is called with MailClassNotAllowedForDestCountry before true is returned;
        /// calculate_mail_class_amount passes false so it can choose its own error code.
        /// </summary>
        private bool DisallowPMIPresortOrPMEIPresortToCuba(daltedor.altalix.rates.protocol.Rate rate, bool throwExp=true)
        {
            if (rate.ToCountry == "CU")
            {
                // && binds tighter than ||, so each class-and-permission pair is its own
                // alternative; for example, PMI to "CU" without CanPrintPMIPresort does not match.
                if (rate.ServiceType == MailClass.PriorityMailInternational && rate.CanPrintPMIPresort
                || rate.ServiceType == MailClass.ExpressMailInternational && rate.CanPrintPMEIPresort
                || ((rate.ServiceType == MailClass.GPSinglePieceExpress || rate.ServiceType == MailClass.GPSinglePieceSecure) && rate.CanPrintGPRate
                    || (rate.ServiceType == MailClass.GPSmartSaverExpress || rate.ServiceType == MailClass.GPSmartSaverSecure) && rate.CanPrintGPSmartSaverRate))
                {
                    if (throwExp)
                    {
                        string msg = "Mail class '" + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType) +
                                    "' is not available for the destination country.";
                        uint err = error_code.MailClassNotAllowedForDestCountry;
                        Utils.ThrowException(err, msg);
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Three listing modes. With both class and package unknown, every allowed class is
        /// combined with every package type; with a known class, that class is combined with every
        /// package type; with an unknown class and a given package, each allowed class in
        /// all_service_types_ is combined with that package. Combinations that
        /// build_rate_for_get_all rejects come back null and are left out, so an empty array is a
        /// normal result.
        /// </summary>
        private daltedor.altalix.rates.protocol.Rate[] get_all_rates(daltedor.altalix.rates.protocol.Rate input_rate,
            AddOnType[] addOnTypesSelected, MailClass[] allowed_mail_classes)
        {
            List<daltedor.altalix.rates.protocol.Rate> ret_list = new List<daltedor.altalix.rates.protocol.Rate>(0);
            if (input_rate.ServiceType == MailClass.Unknown && input_rate.PackageType == PackageType.None)
            {
                // Iterates allowed_mail_classes rather than all_service_types_, so the result
                // follows the order from Utils.GetDesiredInternationalMailClasses. The nested
                // tests let a class through unless it belongs to a family whose print permission
                // is off; a plain USPS class passes all of them.
                foreach (MailClass service_type in allowed_mail_classes)
                {
                    //GPSinglePiece and GPSmartSaver are not returned if they haven't been turned on.
                    if (!Utils.IsGlobalPostSinglePiece(service_type) || input_rate.CanPrintGPRate)
                    {

                        if (!Utils.IsGlobalPostSmartSaver(service_type) || input_rate.CanPrintGPSmartSaverRate)
                        {

                            if (service_type != MailClass.DhlExpressEnvelope || input_rate.CanPrintDhlExpress)
                            {

                                if (!Utils.IsFedExInternationalConsolidator(service_type) || input_rate.CanPrintFedEx)
                                {

                                    if (!Utils.IsUPSInternationalConsolidator(service_type) || input_rate.CanPrintUPS)
                                    {

                                        if (!Utils.IsCanadaPostInternationalMailClass(service_type) || input_rate.CanPrintCanadaPost)
                                        {

                                            // Each class and package pair is priced independently
                                            // through a fresh clone, so the work grows with the
                                            // number of classes times the number of package types.
                                            foreach (PackageType package_type in AllPackageTypes)
                                            {
                                                daltedor.altalix.rates.protocol.Rate cloned_rate = build_rate_for_get_all(input_rate,
                                                    addOnTypesSelected, service_type, package_type);
                                                if (cloned_rate != null)
                                                {
                                                    ret_list.Add(cloned_rate);
                                                }
                                            } // end of package_type
                                        }
                                    }
                                }
                            }
                        }
                    }
                } // end of service_type
            }
            else if (input_rate.ServiceType != MailClass.Unknown)
            {
                // In this mode the destination and allowed-list checks throw instead of yielding
                // an empty list, because the caller named the class explicitly.
                DisallowPMIPresortOrPMEIPresortToCuba(input_rate);

                if (Utils.IndexOf(allowed_mail_classes, input_rate.ServiceType) == -1)
                {
                    string msg = "The specified mail class " + ExceptionUtil.ToString(EnumType.MailClass, input_rate.ServiceType) + " is not in the allowed list of mail classes";
                    Utils.ThrowException(error_code.invalid_rate, msg);
                }
                
                // Unlike the first branch, the GP test names the four parcel classes directly.
                // When the caller lacks the permission, the result is an empty array with no
                // error.
                if ((input_rate.ServiceType != MailClass.GPSinglePieceParcel && input_rate.ServiceType != MailClass.GPSinglePieceParcelSecure || input_rate.CanPrintGPRate)
                    && (input_rate.ServiceType != MailClass.GPSmartSaverParcel && input_rate.ServiceType != MailClass.GPSmartSaverParcelSecure || input_rate.CanPrintGPSmartSaverRate)
                    && (input_rate.ServiceType != MailClass.DhlExpressEnvelope || input_rate.CanPrintDhlExpress)
                    && (!Utils.IsFedExInternationalConsolidator(input_rate.ServiceType) || input_rate.CanPrintFedEx)
                    && (!Utils.IsUPSInternationalConsolidator(input_rate.ServiceType) || input_rate.CanPrintUPS)
                    && (!Utils.IsCanadaPostInternationalMailClass(input_rate.ServiceType) || input_rate.CanPrintCanadaPost))
                {
                    foreach (PackageType package_type in AllPackageTypes)
                    {
                        daltedor.altalix.rates.protocol.Rate cloned_rate = 
                            build_rate_for_get_all(input_rate, addOnTypesSelected, input_rate.ServiceType, package_type);
                        if (cloned_rate != null)
                        {
                            ret_list.Add(cloned_rate);
                        }
                    }
                }
            }
            else
            {
                // Result order follows all_service_types_, and only classes also present in
                // allowed_mail_classes are priced.
                foreach (MailClass service_type in all_service_types_)
                {
                    if (Utils.IndexOf(allowed_mail_classes, service_type) != -1)
                    {
                        if((service_type != MailClass.GPSinglePieceParcel && service_type != MailClass.GPSinglePieceParcelSecure || input_rate.CanPrintGPRate)
                        && (service_type != MailClass.GPSmartSaverParcel && service_type != MailClass.GPSmartSaverParcelSecure || input_rate.CanPrintGPSmartSaverRate)
                        && (service_type != MailClass.DhlExpressEnvelope || input_rate.CanPrintDhlExpress)
                        && (!Utils.IsFedExInternationalConsolidator(service_type) || input_rate.CanPrintFedEx)
                        && (!Utils.IsUPSInternationalConsolidator(service_type) || input_rate.CanPrintUPS)
                        && (!Utils.IsCanadaPostInternationalMailClass(service_type) || input_rate.CanPrintCanadaPost))
                        {
                            daltedor.altalix.rates.protocol.Rate cloned_rate = build_rate_for_get_all(input_rate, addOnTypesSelected, service_type, input_rate.PackageType);
                            if (cloned_rate != null)
                            {
                                ret_list.Add(cloned_rate);
                            }
                        }
                    }
                }
            }

            return ret_list.ToArray();
        }

        /// <summary>
        /// Returns a priced clone for one class and package pair, or null when the pair is to be
        /// left out of the listing. The pricing steps run in a fixed order: mail class amount,
        /// offered add-ons for the destination, then surcharges, which need the base amount and
        /// add-on amounts for the fuel surcharge; service info and descriptions come last.
        /// </summary>
        private daltedor.altalix.rates.protocol.Rate build_rate_for_get_all(daltedor.altalix.rates.protocol.Rate template_rate, AddOnType[] addOnTypesSelected, MailClass service_type, PackageType package_type)
        {
            daltedor.altalix.rates.protocol.Rate cloned_rate = (daltedor.altalix.rates.protocol.Rate)template_rate.Clone();
            cloned_rate.ServiceType = service_type;
            cloned_rate.PackageType = package_type;

            // IPA is only offered when shipping from a contiguous US state.
            if (Utils.IsSasIpaConsolidator(service_type))
            {
                // The mapper returns a state code despite the variable's name; an origin outside
                // the contiguous states makes the IPA pair unavailable.
                string zipCode = Address_Knowledge.ZipCodeToStateCodeMapper.MapZipCodeToStateCode(cloned_rate.FromZIPCode);
                if (!Address_Knowledge.StateAbbrs.IsUSPSContiguousState(zipCode))
                {
                    return null;
                }
            }

            CountryInfo ci = null;
            service_id service_id = service_id.service_intl_unknown;
            try
            {
                calculate_mail_class_amount(cloned_rate, true, out ci, out service_id);

                set_add_ons(cloned_rate, ci);

                calculate_surcharge_amount(cloned_rate, addOnTypesSelected);
            }
            catch (Exception e)
            {
                log.Debug(e.StackTrace);
                uint code = ExceptionUtil.GetTopicExceptionCode(e);
                // invalid_rate and invalid_insurance from any pricing step mean the pair is not
                // offered. For consolidator and IPA classes, size, weight and destination errors
                // are treated the same way, and the exact message "No data in Rate Set." means the
                // weight has no table entry. Any other error is rethrown and ends the whole
                // listing.
                if (code == error_code.invalid_rate || code == error_code.invalid_insurance)
                {
                    return null;
                }
                else if ((Utils.IsSasIpaConsolidator(cloned_rate.ServiceType)        || MailClass.DhlExpressEnvelope == cloned_rate.ServiceType || Utils.IsFedExInternationalConsolidator(cloned_rate.ServiceType)
                       || Utils.IsUPSInternationalConsolidator(cloned_rate.ServiceType) || Utils.IsCanadaPostInternationalMailClass(cloned_rate.ServiceType) )
                       && (code == error_code.DimensionsTooLarge   || code == error_code.CombinedDimensionsTooLarge
                        || code == error_code.InvalidWeightTooLarge || code == error_code.MailClassNotAllowedForDestCountry))
                {
                    return null;
                }
                // Not all weights are supported
                else if(e.Message == "No data in Rate Set.")
                {
                    return null; // This means, skip it, it will not be included in the returned rates
                }
                log.Debug(e.ToString(), e);
                throw;
            }

            service_info service_info = null;
            try
            {
                // The rating data type for the service info lookup is chosen here, not through
                // GetAppropriateInternationalRatingDataType: every consolidator family reads its
                // descriptions from the consolidator rate sets.
                RatingDataType eRatingDataType = RatingDataType.IntlPrices;
                if (Utils.IsSasIpaConsolidator(cloned_rate.ServiceType)        || MailClass.DhlExpressEnvelope == cloned_rate.ServiceType || Utils.IsFedExInternationalConsolidator(cloned_rate.ServiceType)
                         || Utils.IsUPSInternationalConsolidator(cloned_rate.ServiceType) || Utils.IsCanadaPostInternationalMailClass(cloned_rate.ServiceType))
                {
                    eRatingDataType = RatingDataType.UPSAndGroundAdvantage;
                }
                get_international_service_info(service_id, cloned_rate.ShipDate, eRatingDataType, cloned_rate.GetCarrierType(), out service_info);
            }
            catch (Exception e)
            {
                log.Debug(e.StackTrace);
                uint code = ExceptionUtil.GetTopicExceptionCode(e);
                // A pair with no service info is left out rather than failing the listing.
                if (code == error_code.invalid_rate)
                {
                    return null;
                }
                log.Debug(e.ToString(), e);
                throw;
            }
            // ci is not null here, because get_international_country_info assigns a new
            // CountryInfo before any lookup, and set_rate_descriptions reads its prohibitions and
            // restrictions.
            set_rate_descriptions(cloned_rate, ci, service_info);

            // 1000 marks the category as temporary; GetRateCategory computes the four-digit value.
            cloned_rate.RateCategory = 1000; // Temporary rate category
            cloned_rate.IsFirstClassDeliveryConfirmationSupported = ci.IsFirstClassDeliveryConfirmationSupported;
            return cloned_rate;
        }

        /// <summary>
        /// Only the date part of ShipDate is compared, against bounds from Utils.GetAdjustedTime.
        /// Because the ship date is truncated to midnight, whether today passes the lower bound
        /// depends on whether current_time carries a time of day. The upper bound is the
        /// future-adjusted time plus MaxDateAdvanceForShippingLabel days; with 7, the error text
        /// reads "within 7 days".
        /// </summary>
        public static void verify_ship_date(daltedor.altalix.rates.protocol.Rate rate)
        {
            DateTime ship_date = rate.ShipDate.Date;
            Utils.GetAdjustedTime(out DateTime arbitrary_rule_change_time, out DateTime current_time, out DateTime current_time_with_future_adjustment);
            byte maxDateAdvance = rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel;
            DateTime maxDateInFuture = current_time_with_future_adjustment.AddDays(maxDateAdvance);
            if (ship_date < current_time || ship_date > maxDateInFuture)
            {
                string err = "Ship date must be within " + maxDateAdvance + " days in the future";
                Utils.ThrowException(error_code.invalid_rate, err);
            }
        }

        /// <summary>
        /// Prices one clone of the input. The destination and allowed-list checks throw, while a GP
        /// class without its print permission returns a blank Rate with DeliverDays null instead of
        /// an error.
        /// </summary>
        private daltedor.altalix.rates.protocol.Rate get_single_rate(daltedor.altalix.rates.protocol.Rate input_rate, AddOnType[] addOnTypesSelected, MailClass[] allowed_mail_classes)
        {
            DisallowPMIPresortOrPMEIPresortToCuba(input_rate);
            if (Utils.IndexOf(allowed_mail_classes, input_rate.ServiceType) == -1)
            {
                string msg = "The specified mail class " + ExceptionUtil.ToString(EnumType.MailClass, input_rate.ServiceType)
                    + " is not in the allowed list of mail classes";
                Utils.ThrowException(error_code.invalid_rate, msg);
            }

            daltedor.altalix.rates.protocol.Rate cloned_rate = (daltedor.altalix.rates.protocol.Rate)input_rate.Clone();

            //GPSinglePiece and GPSmartSaver are not returned in Single-rate mode if their rates aren't turned on for the caller.
            if ((Utils.IsGlobalPostSinglePiece(input_rate.ServiceType) && !input_rate.CanPrintGPRate)
                || (Utils.IsGlobalPostSmartSaver(input_rate.ServiceType) && !input_rate.CanPrintGPSmartSaverRate) )
            {
                cloned_rate = new daltedor.altalix.rates.protocol.Rate();
                cloned_rate.DeliverDays = null;                                     
                return cloned_rate;
            }

            try
            {
                CountryInfo country_info;
                service_info service_info;
                service_id service_id;

                // calculate_amounts prices the mail class, reprices any add-ons already on the
                // rate, applies surcharges, sets DeliverDays and computes TotalPrice. set_add_ons
                // then replaces AddOns with the list offered for the rate, and the second
                // surcharge pass recomputes the fuel base from that new list; TotalPrice is not
                // recomputed after these two steps.
                calculate_amounts(cloned_rate, addOnTypesSelected, true /*Allow online discount calculation*/, out country_info, out service_id, out service_info);
                set_rate_descriptions(cloned_rate, country_info, service_info);
                set_add_ons(cloned_rate, country_info);
                calculate_surcharge_amount(cloned_rate, addOnTypesSelected);
                cloned_rate.RateCategory = 1000; // Temporary rate category
                cloned_rate.IsFirstClassDeliveryConfirmationSupported = country_info.IsFirstClassDeliveryConfirmationSupported;
            }
            catch (Exception e)
            {
                log.Debug(e.StackTrace);
                uint code = ExceptionUtil.GetTopicExceptionCode(e);

                // For IPA classes, invalid_rate and size or weight errors turn into a blank Rate
                // with DeliverDays null, so the caller still receives one element; every other
                // error, and every error for any other class, is rethrown.
                if (Utils.IsSasIpaConsolidator(cloned_rate.ServiceType))
                {
                    if (code == error_code.invalid_rate || code == error_code.DimensionsTooLarge     || code == error_code.CombinedDimensionsTooLarge
                        || code == error_code.InvalidWeightTooLarge)
                    {
                        cloned_rate = new daltedor.altalix.rates.protocol.Rate();
                        cloned_rate.DeliverDays = null;
                    }
                    else
                    {
                        log.Debug(e.ToString(), e);
                        throw;
                    }
                }
                else
                {
                    log.Debug(e.ToString(), e);
                    throw;
                }
            }
            return cloned_rate;
        }

        /// <summary>
        /// Builds the list of add-ons offered for the rate and replaces rate.AddOns with it. The
        /// candidate types come from a fixed pre-v5 list or from the mail class and special rating
        /// rule; each type then has its own condition and price, and GetRateRequirements runs on
        /// the final list.
        /// </summary>
        private void set_add_ons(daltedor.altalix.rates.protocol.Rate rate, CountryInfo countryInfo)
        {
            AddOnType[] add_ons = null;
            if (rate.PreV5Rate)
                add_ons = Utils.GetPreRateV5Addons();
            else
                add_ons = Utils.GetAvailableAddOnByMailClass(rate, RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate), RateCalc.RateCalcFactors.ParcelSelectLightWeight);
            List<AddOn> ret_add_ons = new List<AddOn>(0);

            // SetIncludedInsurance runs before pricing and can change the rate. The add-on is
            // offered with its cost when the cost is above zero, or at 0 with MissingData when
            // data is missing; a cost of exactly 0 with nothing missing, such as an insured value
            // of 0, leaves it out.
            if (Utils.IndexOf(add_ons, AddOnType.DaltedorUspsInternationalInsurance) != -1 && InternationalRateCalculationHelper.is_insurance_available(rate))
            {
                Utils.SetIncludedInsurance(AddOnType.DaltedorUspsInternationalInsurance, rate);
                decimal insuranceCost = GetDaltedorUspsInternationalInsuranceRate(rate.InsuredValue, rate.ToCountryID, rate.ShipDate, Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType));
                string missing_data = AddOn.ContainsMissingDataForIntl(rate, AddOnType.DaltedorUspsInternationalInsurance);

                if (insuranceCost > 0.0m)
                {
                    AddOn ao = new AddOn(AddOnType.DaltedorUspsInternationalInsurance, insuranceCost);
                    ret_add_ons.Add(ao);
                }
                else if (!String.IsNullOrEmpty(missing_data))
                {
                    AddOn ao = new AddOn(AddOnType.DaltedorUspsInternationalInsurance, 0.0m);
                    ao.MissingData = missing_data;
                    ret_add_ons.Add(ao);
                }
            }


            // Marks rates that use a presort or GP class the caller may print. It is computed only
            // when Parcel Guard is a candidate, otherwise it stays false, and it later suppresses
            // the USPS_Insurance add-on.
            bool isPresortOrNSA = false;
            if(Utils.IndexOf(add_ons,AddOnType.ParcelGuardInsurance) != -1)
            {
                if ( rate.CanPrintGPRate && Utils.IsGlobalPostSinglePiece(rate.ServiceType ) )
                    isPresortOrNSA = true;

                if ( rate.CanPrintGPSmartSaverRate && Utils.IsGlobalPostSmartSaver(rate.ServiceType ) )
                    isPresortOrNSA = true;

                if ( rate.CanPrintFCIPresort && rate.ServiceType == MailClass.FirstClassMailInternational )
                    isPresortOrNSA = true;

                if (rate.CanPrintPMIPresort && rate.ServiceType == MailClass.PriorityMailInternational )
                    isPresortOrNSA = true;

                if ( rate.CanPrintPMEIPresort && rate.ServiceType == MailClass.ExpressMailInternational )
                    isPresortOrNSA = true;

                if ( rate.ParcelGuardInsuranceSupported || isPresortOrNSA )
                {
                    // IPA and IsCanadaPostInternationalMailClass classes are not counted as
                    // consolidators here, so they are priced from the international Parcel Guard
                    // tables rather than the domestic calculation.
                    bool isConsolidator = rate.ServiceType == MailClass.DhlExpressEnvelope || Utils.IsFedExInternationalConsolidator(rate.ServiceType) || Utils.IsUPSInternationalConsolidator(rate.ServiceType);
                
                    decimal insuranceCost = GetParcelGuardInternationalInsuranceRate(rate.InsuredValue, rate.ToCountryID, rate.ShipDate, isConsolidator);
                    AddOn ao = new AddOn(AddOnType.ParcelGuardInsurance, insuranceCost);
                    ao.MissingData = AddOn.ContainsMissingDataForIntl(rate, AddOnType.ParcelGuardInsurance);
                    ret_add_ons.Add(ao);
                }
            }

            // USPS insurance is offered at no charge only for retail PMI and retail express
            // international, and only when IncludedInsurance has an entry for the compatible
            // service that covers the insured value.
            if (Utils.IndexOf(add_ons, AddOnType.USPS_Insurance) != -1 && !isPresortOrNSA)
            {
                MailClass service_type = Utils.GetCompatibleUSPSService(rate.ServiceType);
                if (rate.IncludedInsurance.ContainsKey(service_type) &&
                        rate.InsuredValue <= rate.IncludedInsurance[service_type])
                {
                    if (rate.ServiceType == MailClass.PriorityMailInternational && !rate.CanPrintPMIPresort
                        || rate.ServiceType == MailClass.ExpressMailInternational && !rate.CanPrintPMEIPresort)
                    {
                        Utils.SetIncludedInsurance(AddOnType.USPS_Insurance, rate);
                        AddOn ao = new AddOn(AddOnType.USPS_Insurance, 0.0m);
                        ret_add_ons.Add(ao);
                    }
                }
            }

            if (Utils.IndexOf(add_ons, AddOnType.USPS_Delivery_Confirmation) != -1)
            {
                // Precedence groups this as the PMI test OR (the first-class test OR the EMI
                // test); the EMI alternative has no country check. If none holds, non-document
                // first-class large envelopes may still get paid confirmation when
                // CanPrintFCMIFlatDelCon is set.
                if ((Utils.IsPMI(rate.ServiceType) && countryInfo.IsPriorityDeliveryConfirmationSupported &&
                     InternationalRateCalculationHelper.IsValidPackageTypeForPriorityDelCon(rate)
                     || (Utils.IsFirstClassInternational(rate.ServiceType) && countryInfo.IsFirstClassDeliveryConfirmationSupported &&
                         InternationalRateCalculationHelper.IsValidPackageTypeForFirstClassDelCon(rate.PackageType)
                         || Utils.IsEMI(rate.ServiceType) && InternationalRateCalculationHelper.IsValidPackageTypeForExpressDelCon(rate))))
                {
                    var del_con_addon = new AddOn(AddOnType.USPS_Delivery_Confirmation, 0.0m);
                    ret_add_ons.Add(del_con_addon);
                }
                else if (Utils.IsFirstClassInternational(rate.ServiceType) && rate.CanPrintFCMIFlatDelCon && rate.PackageType == PackageType.LargeEnvelope && rate.ContentType != ContentType.Document)
                {
                    var addon = new AddOn(AddOnType.USPS_Delivery_Confirmation, rate.FCMIFlatsNonDocsDeliveryConfirmationFee);
                    ret_add_ons.Add(addon);
                }
            }

            // Offered for every destination except "BR", compared case-insensitively, at no
            // charge.
            if (Utils.IndexOf(add_ons, AddOnType.CertificateOfMailing) != -1
                && string.Compare(rate.ToCountry, "BR", true) != 0)
            {
                AddOn add_on = new AddOn(AddOnType.CertificateOfMailing, 0.0m);
                ret_add_ons.Add(add_on);
            }

            if (Utils.IndexOf(add_ons, AddOnType.DDP) != -1 && rate.CanPrintDDP)
            {
                AddOn ddpCost = new AddOn(AddOnType.DDP, rate.DDPCost);
                ret_add_ons.Add(ddpCost);
            }

            // The fee comes from the rate's UspsInstaLabelFee for every carrier except Ups.
            if (Utils.IndexOf(add_ons, AddOnType.InstaLabel) != -1
                && rate.CanPrintInstaLabel
                && rate.GetCarrierType() != Carrier.Ups)      // UPS does not have an InstaLabel cost
            {
                AddOn fee = new AddOn(AddOnType.InstaLabel, rate.UspsInstaLabelFee);
                ret_add_ons.Add(fee);
            }

            // Offered at no charge, and only when the rate's carrier is FedEx and the caller may
            // print that carrier.
            if (Utils.IndexOf(add_ons, AddOnType.SaturdayDelivery) != -1
                && rate.CanPrintFedEx
                && rate.GetCarrierType() == Carrier.FedEx)      // Only FedEx has a Saturday Delivery AddOn
            {
                AddOn fee = new AddOn(AddOnType.SaturdayDelivery, 0.0m);
                ret_add_ons.Add(fee);
            }

            // One cost is computed and reused; each family adds a PayOnUse entry only when both
            // its rate permission and its pay-on-use permission are set, and no two of these tests
            // can match the same service type.
            if (Utils.IndexOf(add_ons, AddOnType.PayOnUse) != -1 && rate.CanPrintPayOnUse)
            {
                decimal payOnUseCost = GetPayOnUseCost(rate);

                if (Utils.IsGlobalPostSinglePiece(rate.ServiceType) && rate.CanPrintGPRate && rate.CanPrintGPPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
                if (Utils.IsGlobalPostSmartSaver(rate.ServiceType) && rate.CanPrintGPSmartSaverRate && rate.CanPrintGPSmartSaverPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
                if (rate.ServiceType == MailClass.DhlExpressEnvelope && rate.CanPrintDhlExpressPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
                if (Utils.IsFedExInternationalConsolidator(rate.ServiceType) && rate.CanPrintFedExPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
                if (rate.ServiceType == MailClass.FirstClassMailInternational && rate.CanPrintFCIPresort && rate.CanPrintPresortPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
                if (rate.ServiceType == MailClass.PriorityMailInternational && rate.CanPrintPMIPresort && rate.CanPrintPresortPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
                if (rate.ServiceType == MailClass.ExpressMailInternational && rate.CanPrintPMEIPresort && rate.CanPrintPresortPayOnUse)
                {
                    var quoting = new AddOn(AddOnType.PayOnUse, payOnUseCost);
                    ret_add_ons.Add(quoting);
                }
            }
            // The Ups pay-on-use entry is added at 0.00 unless the list already contains one that
            // equals a zero-priced PayOnUse, which depends on how AddOn defines equality.
            if (Utils.IndexOf(add_ons, AddOnType.PayOnUse) != -1 && !ret_add_ons.Contains(new AddOn(AddOnType.PayOnUse, 0.00m)) && rate.CanPrintUPSPayOnUse && rate.GetCarrierType() == Carrier.Ups)
            {
                var quoting = new AddOn(AddOnType.PayOnUse, 0.00m);
                ret_add_ons.Add(quoting);
            }

            // For these consolidator families every remaining candidate type is priced from the
            // consolidator tables and passed through GetAddOnConstraints. Insurance, Parcel Guard
            // and PayOnUse were handled above, and SaturdayDelivery for
            // IsFedExInternationalConsolidator classes was added above at no charge.
            if (MailClass.DhlExpressEnvelope == rate.ServiceType || Utils.IsFedExInternationalConsolidator(rate.ServiceType)
                        || Utils.IsUPSInternationalConsolidator(rate.ServiceType) || Utils.IsCanadaPostInternationalMailClass(rate.ServiceType))
            {
                foreach (var add_on_type in add_ons)
                {
                    if (add_on_type != AddOnType.DaltedorUspsInternationalInsurance && add_on_type != AddOnType.ParcelGuardInsurance && add_on_type != AddOnType.PayOnUse) // handled above
                    {
                        if(add_on_type != AddOnType.SaturdayDelivery || !Utils.IsFedExInternationalConsolidator(rate.ServiceType))
                        {                        
                            var ao = new AddOn(add_on_type,0);
                            ao.Amount = GetInternationalServiceAddOnRate(rate.ToCountryID, (decimal)rate.BillableWeightInOunces, rate.ServiceType,
                                rate.PackageType, rate.GetCarrierType(), RatingDataType.UPSAndGroundAdvantage, rate.ShipDate, rate.InsuredValue,
                                out bool isNSA, add_on_type, rate.FromZIPCode, rate.ToZIPCode);
                            var special_rating_rule_enum = RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate); 
                            AddOn add_on = Utils.GetAddOnConstraints( rate, ao, special_rating_rule_enum );
                            ret_add_ons.Add(add_on);
                        }
                    }
                }
            }

            rate.AddOns = ret_add_ons.ToArray();
            // Runs after AddOns is assigned, so the requirements reflect the final list.
            Utils.GetRateRequirements(rate, RateCalculator);
        }

        /// <summary>
        /// Decides which surcharge types apply to MailClass.DhlExpressEnvelope. The country lists
        /// are fixed destination IDs: DASSDelivery uses one list, while DASSUrbanDelivery and
        /// RestrictedDestinationSurcharge apply only to Package pieces bound for their own lists.
        /// Fuel always applies, and every unlisted type returns false.
        /// </summary>
        private bool IsSurchargeApplicableToDHLExpress(SurchargeType surchargeType, daltedor.altalix.rates.protocol.Rate rate)
        {
            switch (surchargeType)
            {
                case SurchargeType.DASSDelivery:
                    {
                        int[] ToCountryIds = { 1, 34, 95, 114, 124, 143, 181, 186, 212 };
                        return ToCountryIds.Contains(rate.ToCountryID);
                    }
                case SurchargeType.DASSUrbanDelivery:
                    {
                        if (PackageType.Package == rate.PackageType)
                        {
                            int[] ToCountryIds = { 1, 19, 33, 51, 111, 181, 214 };
                            return ToCountryIds.Contains(rate.ToCountryID);
                        }
                    }
                    break;
                case SurchargeType.FuelSurcharge:
                    return true;
                case SurchargeType.OversizedSurcharge:
                    // Uses the raw sides, not sorted ones: any side above 48.0 triggers it, and a
                    // side of exactly 48.0 does not.
                    if (rate.Length > 48.0 || rate.Width > 48.0 || rate.Height > 48.0)
                        return true;
                    break;
                case SurchargeType.OverweightSurcharge:
                    // Total weight above 150 lb triggers it; exactly 150 lb does not.
                    if (rate.TotalWeightInLbs > 150)
                        return true;
                    break;
                case SurchargeType.ExtendedAreaSurcharge:
                {
                    var rateSet = Utils.GetConsolidatorRateSet(RateCalc, Carrier.DhlExpress);
                    // The destination counts as remote if either its postal code or its city is
                    // found in the corresponding remote-area table.
                    if (rateSet.IsIntlRemoteArea(RateTableIndicator.DHLExpressZipCodeExtendedDeliverySurchargeRemoteAreaFlatRate, rate.ToCountry, rate.ToZIPCode))
                        return true;

                    if (rateSet.IsIntlRemoteArea(RateTableIndicator.DHLExpressCityNameExtendedDeliverySurchargeRemoteAreaFlatRate, rate.ToCountry, rate.ToCity))
                        return true;
                }
                break;
                case SurchargeType.RestrictedDestinationSurcharge:
                    {
                        if (PackageType.Package == rate.PackageType)
                        {
                            int[] ToCountryIds = { 40, 46, 62, 94, 95, 105, 114, 177, 181, 186, 212 };
                            return ToCountryIds.Contains(rate.ToCountryID);
                        }
                    }
                    break;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// dimensions holds the sorted sides; the code reads index 2 as the length and indices 0
        /// and 1 as the girth sides, so it relies on SortDimensions putting the longest side last.
        /// </summary>
        private bool IsSurchargeApplicableToFedEx(SurchargeType surchargeType, daltedor.altalix.rates.protocol.Rate rate, List<double> dimensions)
        {
            switch (surchargeType)
            {
                case SurchargeType.AdditionalHandlingsSurcharge:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExInternationalPriority:
                            // For example, 50 x 20 x 10 at 30 lb has a longest side of 50, above
                            // 48, so the surcharge applies; 40 x 20 x 10 at 30 lb does not.
                            if (dimensions[2] <= 48.0 &&
                                dimensions[1] <= 30.0 &&
                                rate.TotalWeightInLbs <= 70.0)
                                return false;
                            else
                                return true;
                        case MailClass.FedExInternationalConnectPlus:
                        case MailClass.FedExInternationalPriorityExpress:
                            // Pieces longer than 108 fall through to false. Otherwise a longest
                            // side above 60, a second side above 30 or a weight above 70 lb
                            // applies the surcharge; for example, 70 x 20 x 10 applies it and 110
                            // x 10 x 10 does not.
                            if (dimensions[2] <= 108.0)
                            {
                                if (dimensions[2] <= 60.0 &&
                                    dimensions[1] <= 30.0 &&
                                    rate.TotalWeightInLbs <= 70.0)
                                    return false;
                                else
                                    return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case SurchargeType.FuelSurcharge:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExInternationalPriority:
                        case MailClass.FedExInternationalConnectPlus:
                        case MailClass.FedExInternationalPriorityExpress:
                            return true;
                        default:
                            break;
                    }
                    break;
                case SurchargeType.OversizedSurcharge:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExInternationalPriority:
                            // Length plus girth: 40 x 20 x 15 gives 40 + 2*20 + 2*15 = 110, within
                            // 130, so no surcharge; 60 x 30 x 20 gives 160 and applies it.
                            if ((dimensions[2] + dimensions[1] * 2.0 + dimensions[0] * 2.0) <= 130.0)
                                return false;
                            else
                                return true;
                        default:
                            break;
                    }
                    break;
                case SurchargeType.FedEx_IER_Remote_Area:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExInternationalPriority:
                            // Applies only to destination Utils.CA_ISO_ID with a postal code of at
                            // least three characters; a null or shorter code returns false.
                            if (Utils.CA_ISO_ID == rate.ToCountryID && rate.ToZIPCode != null && rate.ToZIPCode.Length >= 3)
                            {
                                // The first three characters of the postal code, uppercased, are
                                // compared as text, so the ranges are inclusive and ordinal-like.
                                // For example, "x0b 1a2" becomes "X0B", which falls in the X0A to
                                // Y9Z range. A postal code shorter than three characters is not
                                // checked.
                                string ca_zip_prefix = rate.ToZIPCode.Substring(0, 3).ToUpper();
                                if (ca_zip_prefix == "A0K")
                                    return true;
                                else if (String.Compare("A0P", ca_zip_prefix) <= 0 && String.Compare(ca_zip_prefix, "A0R") <= 0)
                                    return true;
                                else if (ca_zip_prefix == "A2V")
                                    return true;
                                else if(String.Compare("X0A", ca_zip_prefix) <= 0 && String.Compare(ca_zip_prefix, "Y9Z") <= 0)
                                    return true;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case SurchargeType.ExtendedAreaSurcharge:
                    switch (rate.ServiceType)
                    {
                        case MailClass.FedExInternationalConnectPlus:
                        case MailClass.FedExInternationalPriorityExpress:
                            var rateSet = Utils.GetConsolidatorRateSet(RateCalc, Carrier.FedEx);
                            if (rateSet.IsIntlRemoteArea(RateTableIndicator.FedExZipCodeExtendedDirectCheckRemoteAreaFlatRate, rate.ToCountry, rate.ToZIPCode))
                                return true;

                            if (rateSet.IsIntlRemoteArea(RateTableIndicator.FedExCityNameExtendedDirectCheckRemoteAreaFlatRate, rate.ToCountry, rate.ToCity))
                                return true;
                            break;
                        default:
                            break;
                    }
                    break;
                case SurchargeType.OverweightSurcharge:
                    break;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Additional handling applies only when the oversized surcharge does not: weight above 50
        /// lb, longest side above 48, second side above 30, length plus girth above 105, or a
        /// non-machinable piece. For example, 50 x 20 x 10 at 20 lb is 110 length plus girth, not
        /// oversized, and its 50-inch side applies additional handling; 70 x 30 x 20 is 170,
        /// oversized, so additional handling is false.
        /// </summary>
        private bool IsSurchargeApplicableToUPS(SurchargeType surchargeType, daltedor.altalix.rates.protocol.Rate rate, List<double> dimensions)
        {
            switch (surchargeType)
            {
                case SurchargeType.AdditionalHandlingsSurcharge:
                    bool isOversizedApplicable = IsSurchargeApplicableToUPS(SurchargeType.OversizedSurcharge, rate, dimensions);
                    if (rate.TotalWeightInLbs > 50 && !isOversizedApplicable)
                    {
                        return true;
                    }
                    if (dimensions[2] > 48 && !isOversizedApplicable)
                    {
                        return true;
                    }
                    if (dimensions[1] > 30 && !isOversizedApplicable)
                    {
                        return true;
                    }
                    if (Utils.GetLengthPlusGirthOfPackage(rate) > 105 && !isOversizedApplicable)
                    {
                        return true;
                    }
                    if (rate.NonMachinable && !isOversizedApplicable)
                    {
                        return true;
                    }
                    break;
                case SurchargeType.FuelSurcharge:
                    return true;
                case SurchargeType.OversizedSurcharge:
                    if ((dimensions[2] +
                         dimensions[1] * 2 +
                         dimensions[0] * 2) > 130)
                    {
                        return true;
                    }
                    break;
                case SurchargeType.ExtendedAreaSurcharge:
                case SurchargeType.UPSExtendedDeliveryZoneSurcharge:
                case SurchargeType.UPSExtendedDeliveryZoneSurchargeRetailFlatRate:
                case SurchargeType.UPSExtendedDeliveryZoneSurchargeCommercialFlatRate:
                    {
                        var rateSet = Utils.GetConsolidatorRateSet(RateCalc, Carrier.Ups);
                        
                        // Both sides are converted to strings, so this is an ordinary country ID
                        // match. ID 37 is looked up only in the
                        // UPSExtendedDeliveryZoneZipCodeNetherlandsSurchargeDataSet table, ID 78
                        // only in the Poland-named postal code table, and every other destination
                        // in the postal code table and then the city table.
                        if (System.Convert.ToString(37) == System.Convert.ToString(rate.ToCountryID))
                        {
                            // All four surcharge cases share this lookup and pass surchargeType
                            // through, so the data set decides which of them matches.
                            if (rateSet.IsUPSExtendedAreaSurcharge(RateTableIndicator.UPSExtendedDeliveryZoneZipCodeNetherlandsSurchargeDataSet, surchargeType, rate.ToCountryID, rate.ToZIPCode))
                                return true;
                        }
                        else if (System.Convert.ToString(78) == System.Convert.ToString(rate.ToCountryID))
                        {
                            if (rateSet.IsUPSExtendedAreaSurcharge(RateTableIndicator.UPSExtendedDeliveryZonePostalCodePolandSurchargeDataSet, surchargeType, rate.ToCountryID, rate.ToZIPCode))
                                return true;
                        }
                        else
                        {
                            if (rateSet.IsUPSExtendedAreaSurcharge(RateTableIndicator.UPSExtendedDeliveryZonePostalCodeSurchargeDataSet, surchargeType, rate.ToCountryID, rate.ToZIPCode))
                                return true;

                            if (rateSet.IsUPSExtendedAreaSurcharge(RateTableIndicator.UPSExtendedDeliveryZoneCityNameSurchargeDataSet, surchargeType, rate.ToCountryID, rate.ToCity))
                                return true;
                        }
                    }
                    break;
                default:
                    break;
            }
            return false;
        }


        /// <summary>
        /// Dispatches by carrier family; every other class, including IPA and the
        /// IsCanadaPostInternationalMailClass classes, gets false for every surcharge type.
        /// </summary>
        private bool IsSurchargeApplicable(SurchargeType surchargeType, daltedor.altalix.rates.protocol.Rate rate, List<double> dimensions)
        {
            if(MailClass.DhlExpressEnvelope == rate.ServiceType)
                return IsSurchargeApplicableToDHLExpress(surchargeType, rate);
            if (Utils.IsFedExInternationalConsolidator(rate.ServiceType))
                return IsSurchargeApplicableToFedEx(surchargeType, rate, dimensions);
            if (Utils.IsUPSInternationalConsolidator(rate.ServiceType))
                return IsSurchargeApplicableToUPS(surchargeType, rate, dimensions);
            return false;
        }

        /// <summary>
        /// Tells whether an applicable surcharge's amount joins the base on which the fuel
        /// percentage is charged. Every non-fuel surcharge counts for the Ups classes; for the
        /// other families only the listed types count.
        /// </summary>
        private bool DoesSurchargeTypeAddToFuelSurcharge(MailClass serviceType, SurchargeType surchargeType)
        {
            switch (serviceType)
            {
                case MailClass.DhlExpressEnvelope:
                    switch (surchargeType)
                    {
                        case SurchargeType.DASSDelivery:
                        case SurchargeType.OversizedSurcharge:
                        case SurchargeType.OverweightSurcharge:
                        case SurchargeType.ExtendedAreaSurcharge:
                        case SurchargeType.ExtendedDeliveryZoneSurchargeWeightBased:
                        case SurchargeType.ElevatedRiskSurcharge:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.FedExInternationalPriority:
                    switch (surchargeType)
                    {
                        case SurchargeType.OversizedSurcharge:
                        case SurchargeType.ExtendedAreaSurcharge:
                        case SurchargeType.FedEx_IER_Remote_Area:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.FedExInternationalConnectPlus:
                case MailClass.FedExInternationalPriorityExpress:
                    switch (surchargeType)
                    {
                        case SurchargeType.OversizedSurcharge:
                        case SurchargeType.ExtendedAreaSurcharge:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.UPSExpedited:
                case MailClass.UPSExpressSaver:
                case MailClass.UPSExpressEarlySM:
                case MailClass.UPSExpressSaverSM:
                case MailClass.UPSAccessPoint:
                    return true;
                default:
                    break;
            }
            return false;
        }

        private bool DoesAddOnTypeAddToFuelSurcharge(MailClass serviceType, AddOnType addOnType, AddOnType[] addOnTypesSelected)
        {
            // An add-on counts toward the fuel base only when the caller selected it, not merely
            // because it is offered on the rate.
            if (!daltedor.altalix.rates.protocol.Rate.sAddOnTypesContainsAddonType(addOnTypesSelected, addOnType))
                return false;
            switch (serviceType)
            {
                case MailClass.DhlExpressEnvelope:
                    switch (addOnType)
                    {
                        case AddOnType.SignatureRequired:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.FedExInternationalPriority:
                    switch (addOnType)
                    {
                        case AddOnType.AdultSignatureRequired:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.FedExInternationalConnectPlus:
                case MailClass.FedExInternationalPriorityExpress:
                    switch (addOnType)
                    {
                        case AddOnType.SignatureRequired:
                        case AddOnType.AdultSignatureRequired:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.UPSExpedited:
                case MailClass.UPSExpressSaver:
                case MailClass.UPSExpressEarlySM:
                case MailClass.UPSExpressSaverSM:
                case MailClass.UPSAccessPoint:
                    // For the Ups classes every selected add-on except SaturdayDelivery counts
                    // toward the fuel base.
                    if (AddOnType.SaturdayDelivery != addOnType)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }

        private void set_rate_descriptions(daltedor.altalix.rates.protocol.Rate rate, CountryInfo ci, service_info si)
        {
            // Regulations, observations and GEM notes are always cleared. si must not be null,
            // because its dimension text and delivery estimate are read.
            rate.Prohibitions = ci.prohibitions;
            rate.Restrictions = ci.restrictions;
            rate.Regulations = null;
            rate.Observations = null;
            rate.GEMNotes = null;
            rate.MaxDimensions = si.dimension_description;

            rate.DeliverDays = GetDeliverDays(rate, si);
        }

        /// <summary>
        /// Prices the mail class, reprices existing add-ons, applies surcharges, then fetches
        /// service info for DeliverDays. An invalid_rate from the service info lookup is held back
        /// until TotalPrice has been computed and is then rethrown, so the caller still gets the
        /// error after the rate carries its totals; any other lookup error is rethrown at once.
        /// </summary>
        internal void calculate_amounts(daltedor.altalix.rates.protocol.Rate rate, AddOnType[] addOnTypesSelected, bool useOnlineDiscount, out CountryInfo ci, out service_id service_id, out service_info si)
        {
            calculate_mail_class_amount(rate, useOnlineDiscount, out ci, out service_id);
            calculate_add_on_amount(rate, ci);
            calculate_surcharge_amount(rate, addOnTypesSelected);

            si = null;
            Exception si_ex = null;
            try
            {
                // Only IPA classes read service info from consolidator data here;
                // build_rate_for_get_all also switches the DhlExpressEnvelope,
                // IsFedExInternationalConsolidator, IsUPSInternationalConsolidator and
                // IsCanadaPostInternationalMailClass classes.
                RatingDataType eRatingDataType = Utils.IsSasIpaConsolidator(rate.ServiceType) ?
                    RatingDataType.UPSAndGroundAdvantage : RatingDataType.IntlPrices;
               
                get_international_service_info(service_id, rate.ShipDate, eRatingDataType, rate.GetCarrierType(), out si);
            }
            catch (Exception e)
            {
                log.Debug(e.StackTrace);
                uint code = ExceptionUtil.GetTopicExceptionCode(e);
                if (code == error_code.invalid_rate)
                    si_ex = e;
                else
                {
                    log.Debug(e.ToString(), e);
                    throw;
                }
            }
            if (si_ex == null)
            {
                rate.DeliverDays = GetDeliverDays(rate, si);
            }
            calculate_total_price(rate);

            if (si_ex != null)
            {
                log.Debug(si_ex.ToString(), si_ex);
                throw si_ex;
            }
        }

        private string GetDeliverDays(daltedor.altalix.rates.protocol.Rate rate, service_info si)
        {
            // Lowercases the estimate, strips "days" and trims, so "2 - 3 Days" becomes "2 - 3"
            // and "12+ Days" becomes "12+". "2 - 3 Months" only loses its capital, and "Varies"
            // becomes the range "1 - 999".
            string estimate_time = si.estimate_time_description.ToLower().Replace("days", "").Trim();
            if (estimate_time == "varies")
                estimate_time = "1 - 999";
            return estimate_time;
        }

        private void calculate_total_price(daltedor.altalix.rates.protocol.Rate rate)
        {
            // TotalPrice is the base amount plus every add-on except insurance, Parcel Guard and
            // InstaLabel, plus every surcharge. For example, an Amount of 40.00, DDP 5.00, Parcel
            // Guard 3.00 and a fuel surcharge of 4.20 give 49.20.
            rate.TotalPrice = rate.Amount;

            if (rate.AddOns != null)
            {
                foreach (AddOn add_on in rate.AddOns)
                {
                    // Insurance, Parcel Guard and InstaLabel are shown as extra services and are not part of the total price
                    if (add_on.AddOnType != AddOnType.DaltedorUspsInternationalInsurance && add_on.AddOnType != AddOnType.ParcelGuardInsurance && add_on.AddOnType != AddOnType.InstaLabel)
                        rate.TotalPrice += add_on.Amount;
                }
            }

            if (rate.Surcharges != null)
            {
                foreach (Surcharge surcharge in rate.Surcharges)
                {
                    rate.TotalPrice += surcharge.Amount;
                }
            }
        }

        public void get_service_info(uint service_id, DateTime date, out string service_description, out string dimension_description, out string estimate_time_description)
        {
            service_info si;
            // Always looks up IntlPrices with Carrier.None; the fixed-text IDs in
            // get_international_service_info are answered without a rate set, and every other ID
            // is read from the postal rate set.
            get_international_service_info((daltedor.rates.International.service_id)service_id, date, RatingDataType.IntlPrices, Carrier.None, out si);
            service_description = si.service_description;
            dimension_description = si.dimension_description;
            estimate_time_description = si.estimate_time_description;
        }

        public List<int> GetIntlServiceIDs(DateTime date)
        {
            return RateCalc.PostalRS.GetIntlServiceIDs(date);
        }

        /// <summary>
        /// IDs in the fixed list get built-in text with maximum dimensions "Varies"; all others are
        /// read from the consolidator rate set for the carrier when the rating data type is
        /// UPSAndGroundAdvantage, and from the postal rate set otherwise. The DaysToArrive text
        /// later goes through GetDeliverDays.
        /// </summary>
        private void get_international_service_info(service_id service_id, DateTime date, RatingDataType eRatingDataType, Carrier carrier, out service_info si)
        {
            si = new service_info();
            InternationalServiceInfo iis = null;

            // Canada Post
            switch(service_id)
            {
                case  daltedor.rates.International.service_id.service_intl_canadapost_priority_worldwide: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Priority WorldWide", "Varies", "2 - 3 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_priority_worldwide_usa: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Priority WorldWide USA", "Varies", "1 Day");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_xpresspost_international: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Xpresspost International", "Varies", "4 - 7 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_xpresspost_usa: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Xpresspost USA", "Varies", "2 - 3 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_expedited_parcel_usa: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Expedited Parcel USA", "Varies", "4 - 7 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_tracked_packet_international: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Tracked Packet International", "Varies", "6 - 10 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_tracked_package_usa: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Tracked Packet USA", "Varies", "4 - 7 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_small_packet_international_air: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Small Packet International Air", "Varies", "12+ Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_small_packet_international_surface: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Small Packet International Surface", "Varies", "2 - 3 Months");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_small_packet_usa_air: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post Small Packet USA Air", "Varies", "5 - 8 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_international_parcel_air: 
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post International Parcel Air", "Varies", "6 - 10 Days");
                    break;
                case  daltedor.rates.International.service_id.service_intl_canadapost_international_parcel_surface:
                    iis = InternationalServiceInfo.CreateInternationalServiceInfo("Canada Post International Parcel Surface", "Varies", "2 - 3 Months");
                    break;
                default:
                    switch(eRatingDataType)
                    {
                        case RatingDataType.UPSAndGroundAdvantage:
                            iis = RateCalc.ConsolidatorRatesets[carrier].GetInternationalServiceInfo(date, (int)service_id, eRatingDataType);
                            break;
                        case RatingDataType.IntlPrices:
                        default:
                            iis = RateCalc.PostalRS.GetInternationalServiceInfo(date, (int)service_id, eRatingDataType);
                            break;
                    }
                    break;
            }

            // A missing entry is logged and raised as invalid_rate, which the listing path treats
            // as "not offered".
            if (iis == null)
            {
                log.Warn("Failed to get service info for service ID " + ExceptionUtil.ToString(EnumType.ServiceID, service_id));
                Utils.ThrowException(error_code.invalid_rate, "Invalid rate.");
            }

            si.dimension_description = iis.MaxDimensions;
            si.estimate_time_description = iis.DaysToArrive;
            si.service_description = iis.Description;
        }

        public void CalculateAddOnsAmount(daltedor.altalix.rates.protocol.Rate rate)
        {
            // The weight-based consolidator classes are repriced in place and the method returns;
            // every other class has its existing add-ons repriced through calculate_add_on_amount,
            // using country info read with IntlPrices for the rate's carrier.
            if (CalculateWeightBasedAddOnAmount(rate))
                return;

            CountryInfo ci;
            get_international_country_info(rate.ToCountryID, rate.ShipDate, rate.GetCarrierType(), RatingDataType.IntlPrices, out ci);
            calculate_add_on_amount(rate, ci);
        }

        public void CalculateSurchargesAmount(daltedor.altalix.rates.protocol.Rate rate)
        {
            // Only the weight-based consolidator classes are repriced; for every other class the
            // surcharges are left as they are.
            CalculateWeightBasedSurchargesAmount(rate);
        }


        public decimal GetPayOnUseCost(daltedor.altalix.rates.protocol.Rate rate)
        {
            decimal cost = 0.00m;

            // -1 is the "no carrier" value: IPA, DhlExpressEnvelope and
            // IsFedExInternationalConsolidator classes use the rate's carrier, USPS international
            // classes use Usps, and any class matching neither keeps -1 and costs 0.00.
            Carrier carrier = (Carrier)(-1);
            if (Utils.IsSasIpaConsolidator(rate.ServiceType) || rate.ServiceType == MailClass.DhlExpressEnvelope || Utils.IsFedExInternationalConsolidator(rate.ServiceType))
            {
                carrier = rate.GetCarrierType();
            }
            else if (Utils.IsUspsInternational(rate.ServiceType))
            {
                carrier = Carrier.Usps;
            }
            if( ((int)carrier) != -1 )
            {
                RateSet rs = Utils.GetConsolidatorRateSet(RateCalc, carrier);
                cost = rs.GetPayOnUseCost(rate.ShipDate, carrier, rate.ServiceType);
            }

            return cost;
        }

        /// <summary>
        /// Reprices the add-ons already on the rate and keeps only those still valid, zeroing each
        /// amount first. cost starts at -1 and is replaced only when a pay-on-use permission is
        /// set; that value is what a PayOnUse entry receives. A zero pay-on-use cost gives a rate
        /// with no add-ons a single free PayOnUse and returns at once, and otherwise marks one to
        /// be appended at the end when none is present.
        /// </summary>
        private void calculate_add_on_amount(daltedor.altalix.rates.protocol.Rate rate, CountryInfo ci)
        {
            decimal cost = -1.0m;
            bool non_prohibited_rate_seen = false;
            if (rate.CanPrintPayOnUse)
            {
                cost = GetPayOnUseCost(rate);
                if (cost == 0)
                {
                    if (rate.AddOns == null)
                    {
                        rate.AddOns = new AddOn[1];
                        rate.AddOns[0] = new AddOn(AddOnType.PayOnUse, 0.00m);
                        return;
                    }
                    else if (!rate.ContainsAddonType(AddOnType.PayOnUse))
                    {
                        non_prohibited_rate_seen = true;
                    }
                }
            }

            if (rate.CanPrintUPSPayOnUse)
            {
                // Runs after the check above, so with both permissions set this cost replaces the
                // one used there.
                cost = GetPayOnUseCost(rate);
            }

            if (rate.AddOns != null)
            {
                List<AddOn> ret_add_ons = new List<AddOn>(0);

                foreach (AddOn add_on in rate.AddOns)
                {
                    add_on.Amount = 0.0m;

                    // Kept when the computed cost is zero or more. When insurance is not
                    // available, the add-on is not kept, because no other test below matches its
                    // type.
                    if (add_on.AddOnType == AddOnType.DaltedorUspsInternationalInsurance && InternationalRateCalculationHelper.is_insurance_available(rate))
                    {                        
                        add_on.Amount = GetDaltedorUspsInternationalInsuranceRate(rate.InsuredValue, rate.ToCountryID, rate.ShipDate, Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType));

                        // add_on.Amount == 0.00m means it does have one and the costs was calculated to be 0.00
                        if (add_on.Amount >= 0.00m)
                        {
                            ret_add_ons.Add(add_on);
                        }
                    }
                    if (add_on.AddOnType == AddOnType.ParcelGuardInsurance )
                    {
                        if ( rate.ParcelGuardInsuranceSupported || rate.CanPrintFCIPresort || rate.CanPrintPMIPresort || rate.CanPrintPMEIPresort || rate.CanPrintGPRate || rate.CanPrintGPSmartSaverRate )
                        {
                            // Parcel Guard is priced on the value returned by
                            // SetIncludedInsurance, and only when general support or a presort or
                            // GP permission is on; otherwise it is dropped.
                            decimal includedInsurance = Utils.SetIncludedInsurance( add_on.AddOnType, rate );
                            bool isConsolidator = rate.ServiceType == MailClass.DhlExpressEnvelope || Utils.IsFedExInternationalConsolidator(rate.ServiceType) || Utils.IsUPSInternationalConsolidator(rate.ServiceType);
                            add_on.Amount = GetParcelGuardInternationalInsuranceRate( includedInsurance, rate.ToCountryID, rate.ShipDate, isConsolidator );
                            ret_add_ons.Add(add_on);
                        }
                    }

                    if (add_on.AddOnType == AddOnType.USPS_Insurance )
                    {
                        add_on.Amount = 0.00m;
                        ret_add_ons.Add(add_on);
                    }

                    if (add_on.AddOnType == AddOnType.USPS_Delivery_Confirmation)
                    {
                        // Delivery confirmation is kept for PMI when the country supports it, and
                        // for first class when the country supports it or when a non-document
                        // large envelope may use the flat fee; any other class, including EMI,
                        // drops it.
                        if (Utils.IsPMI(rate.ServiceType) && ci.IsPriorityDeliveryConfirmationSupported)
                        {
                            ret_add_ons.Add(add_on);
                        }
                        else if(Utils.IsFirstClassInternational(rate.ServiceType) 
                            && rate.PackageType == PackageType.LargeEnvelope 
                            && rate.ContentType != ContentType.Document
                            && rate.CanPrintFCMIFlatDelCon)
                        {
                            add_on.Amount = rate.FCMIFlatsNonDocsDeliveryConfirmationFee;
                            ret_add_ons.Add(add_on);
                        }
                        else if (Utils.IsFirstClassInternational(rate.ServiceType) && ci.IsFirstClassDeliveryConfirmationSupported)
                        {
                            ret_add_ons.Add(add_on);
                        }
                    }

                    if (add_on.AddOnType == AddOnType.CertificateOfMailing)
                    {
                        ret_add_ons.Add(add_on);
                    }

                    if (add_on.AddOnType == AddOnType.PayOnUse)
                        {
                            add_on.Amount = cost;
                            ret_add_ons.Add(add_on);
                        }
                    if (rate.CanPrintDDP && add_on.AddOnType == AddOnType.DDP)
                    {
                        add_on.Amount = rate.DDPCost;
                        ret_add_ons.Add(add_on);
                    }
                    if (add_on.AddOnType == AddOnType.InstaLabel
                        && rate.CanPrintInstaLabel
                        && rate.GetCarrierType() != Carrier.Ups) // UPS does not have an InstaLabel cost
                    {
                        add_on.Amount = rate.UspsInstaLabelFee;
                        ret_add_ons.Add(add_on);
                    }

                    if(add_on.AddOnType == AddOnType.SaturdayDelivery
                        && rate.CanPrintFedEx
                        && rate.GetCarrierType() == Carrier.FedEx)
                    {
                            add_on.Amount = 0.00m;
                            ret_add_ons.Add(add_on);
                    }
                }

                // For these families each original add-on whose type is still available is priced
                // again from the consolidator tables and added as a new AddOn object. The loop
                // reads rate.AddOns, whose amounts were zeroed above, not the kept list.
                if (MailClass.DhlExpressEnvelope == rate.ServiceType || Utils.IsFedExInternationalConsolidator(rate.ServiceType) || Utils.IsUPSInternationalConsolidator(rate.ServiceType) || Utils.IsCanadaPostInternationalMailClass(rate.ServiceType))
                {
                    AddOnType[] add_ons;
                    add_ons = Utils.GetAvailableAddOnByMailClass(rate, RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate), RateCalc.RateCalcFactors.ParcelSelectLightWeight);
                    
                    if (rate.AddOns != null)
                    {
                        foreach (var add_on in rate.AddOns)
                        {
                            if (AddOnType.DaltedorUspsInternationalInsurance != add_on.AddOnType && AddOnType.ParcelGuardInsurance != add_on.AddOnType && AddOnType.PayOnUse != add_on.AddOnType && AddOnType.InstaLabel != add_on.AddOnType) // handled separately
                            {
                                if (Utils.IndexOf(add_ons, add_on.AddOnType) >= 0)
                                {
                                    if (AddOnType.SaturdayDelivery != add_on.AddOnType || !Utils.IsFedExInternationalConsolidator(rate.ServiceType))
                                    {
                                        var ao = new AddOn(add_on.AddOnType, 0);
                                        ao.Amount = GetInternationalServiceAddOnRate(rate.ToCountryID, (decimal)rate.BillableWeightInOunces, rate.ServiceType,
                                            rate.PackageType, rate.GetCarrierType(), RatingDataType.UPSAndGroundAdvantage, rate.ShipDate, rate.InsuredValue,
                                            out bool isNSA, add_on.AddOnType, rate.FromZIPCode, rate.ToZIPCode);
                                        ret_add_ons.Add(ao);
                                    }
                                }
                            }
                        }
                    }
                }

                if (non_prohibited_rate_seen)
                {
                    // Appended last, after all other add-ons, when a free pay-on-use applied but
                    // the rate carried add-ons without one.
                    ret_add_ons.Add(new AddOn(AddOnType.PayOnUse, 0.00m));
                }
                rate.AddOns = ret_add_ons.ToArray();
            }
        }

        /// <summary>
        /// For IsUPSInternationalConsolidator, IsFedExInternationalConsolidator and
        /// DhlExpressEnvelope rates, each possible surcharge type is tested for applicability and
        /// priced from the consolidator table. Every other class ends with Surcharges null, as does
        /// a rate where nothing applies.
        /// </summary>
        private void calculate_surcharge_amount(daltedor.altalix.rates.protocol.Rate rate, AddOnType[] addOnTypesSelected)
        {
            List<Surcharge> ret_surcs = new List<Surcharge>(0);
            if (MailClass.DhlExpressEnvelope == rate.ServiceType|| Utils.IsFedExInternationalConsolidator(rate.ServiceType) || Utils.IsUPSInternationalConsolidator(rate.ServiceType))
            {
                var surchargeTypes = Utils.GetPossibleSurchargeByMailClass(rate, RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate));
                List<double> dimensions = new List<double>(0);
                dimensions.Add(rate.Length);
                dimensions.Add(rate.Width);
                dimensions.Add(rate.Height);
                // Sorted so the applicability tests can read index 2 as the length and indices 0
                // and 1 as the girth sides.
                dimensions = Utils.SortDimensions(dimensions);

                Surcharge fuelSurcharge = null;
                // The fuel base starts at the base amount and grows with each contributing
                // surcharge and selected add-on.
                decimal amountToAddToFuelSurcharge = rate.Amount;
                foreach (var surchargeType in surchargeTypes)
                {
                    if (IsSurchargeApplicable(surchargeType, rate, dimensions))
                    {
                        var ret_sur = new Surcharge(surchargeType, 0.00m);
                        ret_sur.Amount = GetInternationalServiceSurchargeRate(rate.ToCountryID, (decimal)rate.BillableWeightInOunces, rate.ServiceType,
                            rate.PackageType, rate.GetCarrierType(), RatingDataType.UPSAndGroundAdvantage, rate.ShipDate, out bool isNSA, surchargeType, rate.FromZIPCode, rate.ToZIPCode);
                        ret_surcs.Add(ret_sur);
                        if (SurchargeType.FuelSurcharge == surchargeType)
                            fuelSurcharge = ret_sur;
                        else if (DoesSurchargeTypeAddToFuelSurcharge(rate.ServiceType, surchargeType))
                            amountToAddToFuelSurcharge += ret_sur.Amount;
                    }
                }
                
                if (fuelSurcharge != null)
                {
                    if (rate.AddOns != null)
                    {
                        foreach (AddOn add_on in rate.AddOns)
                        {
                            if (DoesAddOnTypeAddToFuelSurcharge(rate.ServiceType, add_on.AddOnType, addOnTypesSelected))
                                amountToAddToFuelSurcharge += add_on.Amount;
                        }
                    }

                    // The table value for fuel is a percentage; the result is rounded up to the
                    // cent. For example, a base of 80.00 plus a 20.00 oversized surcharge at 12.5
                    // gives ceil(1250)/100 = 12.50, and a base of 45.37 at 10.5 gives
                    // ceil(476.385)/100 = 4.77.
                    fuelSurcharge.Amount = Math.Ceiling(fuelSurcharge.Amount * amountToAddToFuelSurcharge) / 100.0m;
                }
            }

            if (ret_surcs.Count == 0)
                rate.Surcharges = null;
            else
                rate.Surcharges = ret_surcs.ToArray();
        }

        /// <summary>
        /// Reprices the existing add-ons of the nine weight-based consolidator classes in place and
        /// returns true; any other class returns false without changes.
        /// </summary>
        private bool CalculateWeightBasedAddOnAmount(daltedor.altalix.rates.protocol.Rate rate)
        {
            switch (rate.ServiceType)
            {
                case MailClass.DhlExpressEnvelope:
                case MailClass.FedExInternationalPriority:
                case MailClass.FedExInternationalConnectPlus:
                case MailClass.FedExInternationalPriorityExpress:
                case MailClass.UPSExpedited:
                case MailClass.UPSExpressSaver:
                case MailClass.UPSExpressEarlySM:
                case MailClass.UPSExpressSaverSM:
                case MailClass.UPSAccessPoint:
                    {
                        RatingDataType eRatingDataType = Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType);
                        bool isNSA;
                        List<AddOn> ret_add_ons = new List<AddOn>(0);
                        if (rate.AddOns != null)
                        {
                            foreach (var ao in rate.AddOns)
                            {
                                if (AddOnType.PayOnUse == ao.AddOnType)
                                {
                                    ao.Amount = GetPayOnUseCost(rate);
                                }
                                else if (ao.AddOnType == AddOnType.ParcelGuardInsurance && rate.ParcelGuardInsuranceSupported)
                                { 
                                    decimal includedIns = Utils.SetIncludedInsurance( ao.AddOnType, rate);
                                    ao.Amount = GetParcelGuardInternationalInsuranceRate( includedIns, rate.ToCountryID, rate.ShipDate, true );
                                    
                                } else
                                {
                                    if (AddOnType.DaltedorUspsInternationalInsurance == ao.AddOnType && InternationalRateCalculationHelper.is_insurance_available(rate))
                                    {
                                        ao.Amount = GetDaltedorUspsInternationalInsuranceRate(rate.InsuredValue, rate.ToCountryID, rate.ShipDate, Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType));
                                        // A negative insurance cost drops the add-on through
                                        // continue, so it never reaches the kept list.
                                        if (ao.Amount < 0.0m) continue;
                                    }
                                    else
                                    {
                                        ao.Amount = GetInternationalServiceAddOnRate(rate.ToCountryID, (decimal)rate.BillableWeightInOunces, rate.ServiceType, rate.PackageType, rate.GetCarrierType(), eRatingDataType, rate.ShipDate, rate.InsuredValue, out isNSA, ao.AddOnType, rate.FromZIPCode, rate.ToZIPCode);
                                    }
                                }
                                ret_add_ons.Add(ao);
                            }
                        }
                        // Tested against the add-ons before replacement; the permission checked is
                        // CanPrintDhlExpressPayOnUse for every class in this list.
                        if (!rate.ContainsAddonType(AddOnType.PayOnUse) && rate.CanPrintDhlExpressPayOnUse && GetPayOnUseCost(rate) == 0)
                        {
                            ret_add_ons.Add(new AddOn(AddOnType.PayOnUse, 0.00m));
                        }
                        rate.AddOns = ret_add_ons.ToArray();
                        return true;
                    }
                default:
                    break;
            }
			return false;
        }

        /// <summary>
        /// Reprices each existing surcharge of the nine weight-based classes with the table value
        /// for its type. No applicability test runs here, so the list of surcharge types is kept as
        /// it is.
        /// </summary>
        private bool CalculateWeightBasedSurchargesAmount(daltedor.altalix.rates.protocol.Rate rate)
        {
            switch (rate.ServiceType)
            {
                case MailClass.DhlExpressEnvelope:
                case MailClass.FedExInternationalPriority:
                case MailClass.FedExInternationalConnectPlus:
                case MailClass.FedExInternationalPriorityExpress:
                case MailClass.UPSExpedited:
                case MailClass.UPSExpressSaver:
                case MailClass.UPSExpressEarlySM:
                case MailClass.UPSExpressSaverSM:
                case MailClass.UPSAccessPoint:
                    {
                        RatingDataType eRatingDataType = Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType);
                        if (rate.AddOns != null)
                        {
                            bool isNSA;
                            List<Surcharge> ret_surs = new List<Surcharge>(0);
                            if (rate.Surcharges != null)
                            {
                                foreach (Surcharge sur in rate.Surcharges)
                                {
                                    sur.Amount = GetInternationalServiceSurchargeRate(rate.ToCountryID, (decimal)rate.BillableWeightInOunces, rate.ServiceType, rate.PackageType, rate.GetCarrierType(), eRatingDataType, rate.ShipDate, out isNSA, sur.SurchargeType, rate.FromZIPCode, rate.ToZIPCode);
                                    ret_surs.Add(sur);
                                }
                            }

                            rate.Surcharges = ret_surs.ToArray();
                        }
                        return true;
                    }
                default:
                    break;
            }
            return false;
        }

        public decimal GetMaxDaltedorInsuranceAmount(int toCountryId, DateTime shipDate)
        {
            // The maximum is read with the DomesticPrices rating data type, whatever the
            // destination.
            return this.RateCalc.InsuranceRS.GetInternationalDaltedorInsuranceMaxAmount(toCountryId, shipDate, RatingDataType.DomesticPrices);
        }

        /// <summary>
        /// To get insurance rate for DaltedorUspsInsurance and ParcelGuardInsurance
        /// </summary>
        private decimal GetInternationalInsuranceRate(RateTableIndicator valueBasedRateTableId, RateTableIndicator incrementalRateTableId, decimal insuredValue, int toCountryId, DateTime shipDate, RatingDataType eRatingDataType, bool isConsolidator = false)
        {
            // An insured value of 0 costs 0 without touching any table. A value above the table
            // maximum raises invalid_insurance, whose message formats the maximum as currency in
            // the current culture; otherwise the value-based and incremental tables give the
            // price.
            if(insuredValue == 0.0m)
            {
                return 0.0m;
            }
            RateSet rs = isConsolidator ? this.RateCalc.ConsolidatorParcelGuardRS : this.RateCalc.InsuranceRS;
            decimal maxInsuredValue = rs.GetInternationalInsuranceMaxAmount(valueBasedRateTableId, incrementalRateTableId, toCountryId, shipDate, eRatingDataType);
            if (insuredValue > maxInsuredValue)
            {

                string sMsg = string.Format("Insured value exceeds maximum allowed of {0:C}", maxInsuredValue);
                 Utils.ThrowException(error_code.invalid_insurance, sMsg);
            }

            return rs.GetInternationalInsuranceRate(valueBasedRateTableId, incrementalRateTableId, toCountryId, insuredValue,
                shipDate, eRatingDataType);
        }

        public decimal GetDaltedorUspsInternationalInsuranceRate(decimal insuredValue, int toCountryId, DateTime shipDate, RatingDataType eRatingDataType)
        {
            // Always priced from the insurance rate set, since isConsolidator keeps its default of
            // false.
            return GetInternationalInsuranceRate(
                /*Primary table*/RateTableIndicator.DaltedorInsuranceValueBasedRate,
                /*Secondary table*/RateTableIndicator.DaltedorInsuranceIncrementalCost,
                insuredValue, toCountryId, shipDate, eRatingDataType);
        }

        /// <summary>
        /// Consolidator rates are priced through the domestic Parcel Guard calculation, all others through the international insurance tables
        /// </summary>
        public decimal GetParcelGuardInternationalInsuranceRate(decimal insuredValue, int toCountryId, DateTime shipDate, bool isConsolidator)
        {
            // Consolidator rates are priced by a new DomesticRateCalculation on each call,
            // ignoring the destination; its maximum check, if any, is not the one in
            // GetInternationalInsuranceRate.
            if(isConsolidator)
            {
                daltedor.rates.domestic.DomesticRateCalculation d = new domestic.DomesticRateCalculation(RateCalc);
                return d.PriceParcelGuardInsurance(insuredValue, shipDate, isConsolidator);
            }
            
            return GetInternationalInsuranceRate(
                 /*Primary table*/RateTableIndicator.InternationalParcelGuardInsuranceValueBased,
                 /*Secondary table*/RateTableIndicator.InternationalParcelGuardInsuranceIncremental,
                 insuredValue, toCountryId, shipDate, RatingDataType.ParcelGuard, isConsolidator);
        }

        /// <summary>
        /// Main pricing step. It maps the class to its USPS-compatible service, reads country info,
        /// decides whether the destination and package type allow the class, then checks the
        /// Netstamp layout, declared value, service_id, consolidator request, dimensions and
        /// maximum weight before pricing. A non-positive price raises an error worded from the
        /// maximum weight, and the January 2018 case adds a cost to non-document first-class large
        /// envelopes. ContentType and Amount are written into the rate, and MaxAmount when a
        /// maximum was produced.
        /// </summary>
        private void calculate_mail_class_amount(daltedor.altalix.rates.protocol.Rate rate, bool use_online_discount, out CountryInfo ci, out service_id service_id)
        {
            service_id = service_id.service_intl_unknown;

            MailClass service_type = Utils.GetCompatibleUSPSService(rate.ServiceType);

            RatingDataType eRatingDataType = Utils.GetAppropriateInternationalRatingDataType(service_type);

            // When the class was mapped to a different USPS service, Carrier.None is passed so the
            // postal rate set supplies the country data.
            var carrierType = service_type == rate.ServiceType ? rate.GetCarrierType() : Carrier.None;

            InternationalCountryRateInfo icri = get_international_country_info(rate.ToCountryID, rate.ShipDate, carrierType, eRatingDataType, out ci);

            bool are_country_requirements_met;
            // are_country_requirements_met decides whether the class may be used;
            // is_country_prohibition_overlap selects the error code. It starts true, meaning
            // invalid_rate, and is set false where the destination itself is the reason, giving
            // MailClassNotAllowedForDestCountry.
            bool is_country_prohibition_overlap = true;
            if (service_type == MailClass.PriorityMailInternational)
            {
                // With a priority price group, only regional rate boxes need their own flag.
                // Without one, only four flat-rate package types can still be sent, each needing a
                // country price; for example, a FlatRateEnvelope with a price passes while a
                // Package fails with invalid_rate.
                if (ci.is_priority_supported)
                {
                    if (rate.PackageType == PackageType.RegionalRateBox)
                    {
                        are_country_requirements_met = ci.IsPriorityRegionalRateBoxASupported;
                    }
                    else if (rate.PackageType == PackageType.RegionalRateBoxB)
                    {
                        are_country_requirements_met = ci.IsPriorityRegionalRateBoxBSupported;
                    }
                    else if (rate.PackageType == PackageType.RegionalRateBoxC)
                    {
                        are_country_requirements_met = ci.IsPriorityRegionalRateBoxCSupported;
                    }
                    else
                    {
                        are_country_requirements_met = true;
                    }
                }
                else
                {
                    if (rate.PackageType == PackageType.FlatRateEnvelope)
                    {
                        are_country_requirements_met = ci.IsPriorityFlatRateEnvelopeSupported;
                    }
                    else if (rate.PackageType == PackageType.SmallFlatRateBox)
                    {
                        are_country_requirements_met = ci.IsPrioritySmallFlatRateBoxSupported;
                    }
                    else if (rate.PackageType == PackageType.LegalFlatRateEnvelope)
                    {
                        are_country_requirements_met = ci.IsPriorityLegalFlatRateEnvelopeSupported;
                    }
                    else if (rate.PackageType == PackageType.PaddedFlatRateEnvelope)
                    {
                        are_country_requirements_met = ci.IsPriorityPaddedFlatRateEnvelopeSupported;
                    }
                    else
                    {
                        are_country_requirements_met = false;
                    }
                }

                if (DisallowPMIPresortOrPMEIPresortToCuba(rate, false))
                {
                    is_country_prohibition_overlap = are_country_requirements_met = false;
                }
            }
            else if (service_type == MailClass.ExpressMailInternational)
            {
                // Package types other than the four flat-rate kinds rely on the country's express
                // flag alone.
                are_country_requirements_met = ci.is_express_supported;
                if (are_country_requirements_met)
                {
                    if (rate.PackageType == PackageType.LegalFlatRateEnvelope)
                    {
                        are_country_requirements_met = ci.IsExpressLegalFlatRateEnvelopeSupported;
                    }
                    else if (rate.PackageType == PackageType.FlatRateEnvelope)
                    {
                        are_country_requirements_met = ci.IsExpressFlatRateEnvelopeSupported;
                    }
                    else if (rate.PackageType == PackageType.FlatRateBox)
                    {
                        are_country_requirements_met = ci.IsExpressFlatRateBoxSupported;
                    }
                    else if (rate.PackageType == PackageType.PaddedFlatRateEnvelope)
                    {
                        are_country_requirements_met = ci.IsExpressPaddedFlatRateEnvelopeSupported;
                    }
                }

                if (DisallowPMIPresortOrPMEIPresortToCuba(rate, false))
                {
                    is_country_prohibition_overlap = are_country_requirements_met = false;
                }
            }
            else if (Utils.IsFirstClassInternational(service_type))
            {
                // Unknown content is resolved to a default content type.
                if (rate.ContentType == ContentType.Unknown)
                {
                    // Changes rate.ContentType in place, so later steps see the default. For
                    // FirstClassMailInternational: resellers get Document for a Letter and
                    // Merchandise otherwise; non-resellers get Merchandise for a LargeEnvelope
                    // when CanConvertCoreOnDemand is set and Document otherwise. Other first-class
                    // classes get Merchandise.
                    if (service_type == MailClass.FirstClassMailInternational)
                    {
                        if (rate.IsReseller)
                        {
                            if(rate.PackageType == PackageType.Letter)
                            {
                                rate.ContentType = ContentType.Document;
                            }
                            else
                            {
                                rate.ContentType = ContentType.Merchandise;
                            }
                        }
                        else // not a reseller
                        {
                            if(rate.CanConvertCoreOnDemand && rate.PackageType == PackageType.LargeEnvelope)
                            {
                                rate.ContentType = ContentType.Merchandise;
                            }
                            else
                            {
                                rate.ContentType = ContentType.Document;
                            }
                        }
                    }
                    else
                    {
                        rate.ContentType = ContentType.Merchandise;
                    }
                }

                // Letters must be documents for resellers, and for non-resellers so must large
                // envelopes without core-on-demand; for example, a non-reseller Merchandise
                // LargeEnvelope without CanConvertCoreOnDemand fails with invalid_rate. Once the
                // special rating rule reaches Jan22FccCampaignMailingChanges, letters and large
                // envelopes are judged by the flat price group flag instead of the first-class
                // one.
                if (rate.IsReseller)
                {
                    if (rate.PackageType == PackageType.Letter && rate.ContentType != ContentType.Document)
                    {
                            are_country_requirements_met = false;
                    }
                    else
                    {
                        are_country_requirements_met = ci.is_first_class_supported;
                        if ( RateCalc.PostalRS.GetSpecialRatingRule( rate.ShipDate ) >= (int) SpecialRatingRule.Jan22FccCampaignMailingChanges &&
                            (rate.PackageType == PackageType.Letter || rate.PackageType == PackageType.LargeEnvelope))
                        {
                            are_country_requirements_met = ci.is_first_class_flat_supported;
                        } 
                    }
                }
                else // not a reseller
                {
                    if ( ( ( !rate.CanConvertCoreOnDemand && rate.PackageType == PackageType.LargeEnvelope ) || rate.PackageType == PackageType.Letter )
                        && rate.ContentType != ContentType.Document)
                    {
                        are_country_requirements_met = false;
                    }
                    else
                    {
                        are_country_requirements_met = ci.is_first_class_supported;
                        if ( RateCalc.PostalRS.GetSpecialRatingRule( rate.ShipDate ) >= (int) SpecialRatingRule.Jan22FccCampaignMailingChanges &&
                                     (rate.PackageType == PackageType.Letter || rate.PackageType == PackageType.LargeEnvelope))
                        {
                            are_country_requirements_met = ci.is_first_class_flat_supported;
                        }
                    }
                }
            }
            else if (service_type == MailClass.GPSinglePieceParcel ||
                     service_type == MailClass.GPSmartSaverParcel)
            {
                // The package check keeps overlap true and gives invalid_rate; when the package
                // fits but the country lacks the price group, both flags become false and
                // MailClassNotAllowedForDestCountry is raised.
                if (rate.PackageType == PackageType.Package ||
                    rate.PackageType == PackageType.ThickEnvelope ||
                    rate.PackageType == PackageType.LargeEnvelope)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = ci.is_ipa_supported;
                }
                else
                {
                    are_country_requirements_met = false;
                }
            }
            else if( service_type == MailClass.GPSinglePieceParcelSecure)
            {
                if (rate.PackageType == PackageType.Package ||
                    rate.PackageType == PackageType.ThickEnvelope ||
                    rate.PackageType == PackageType.LargeEnvelope ||
                    rate.PackageType == PackageType.SmallFlatRateBox ||
                    rate.PackageType == PackageType.FlatRateEnvelope ||
                    rate.PackageType == PackageType.PaddedFlatRateEnvelope ||
                    rate.PackageType == PackageType.LegalFlatRateEnvelope)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = ci.is_epckt_supported;
                }
                else
                {
                    are_country_requirements_met = false;
                }
            }
            else if (service_type == MailClass.GPSmartSaverParcelSecure)
            {
                if (rate.PackageType == PackageType.Package ||
                    rate.PackageType == PackageType.ThickEnvelope ||
                    rate.PackageType == PackageType.LargeEnvelope)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = ci.is_epckt_supported;
                }
                else
                {
                    are_country_requirements_met = false;
                }
            }
            else if (MailClass.DhlExpressEnvelope == service_type)
            {
                if (PackageType.DhlEnvelope == rate.PackageType || PackageType.Package == rate.PackageType || PackageType.DhlDocuments == rate.PackageType)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = ci.is_dhlexpress_supported;
                }
                else
                {
                    are_country_requirements_met = false;
                }
            }
            else if(service_type == MailClass.FedExInternationalPriority)
            {
                // Allowed only to Utils.CA_ISO_ID as a Package; any other destination fails with
                // MailClassNotAllowedForDestCountry whatever the package.
                if (rate.ToCountryID == Utils.CA_ISO_ID)
                {
                    are_country_requirements_met = (rate.PackageType == PackageType.Package);
                }
                else
                {
                    are_country_requirements_met = is_country_prohibition_overlap = false;
                }
            }
            else if (service_type == MailClass.FedExInternationalConnectPlus || service_type == MailClass.FedExInternationalPriorityExpress)
            {
                if (PackageType.ExpressEnvelope == rate.PackageType || 
                    PackageType.Package == rate.PackageType || 
                    PackageType.Pak == rate.PackageType)
                {
                    // Destination Utils.CA_ISO_ID is accepted without testing is_fedex_supported.
                    if (rate.ToCountryID == Utils.CA_ISO_ID)
                    {
                        are_country_requirements_met = true;
                    }
                    else
                    {
                        is_country_prohibition_overlap = are_country_requirements_met = ci.is_fedex_supported;
                    }
                }
                else
                {
                   are_country_requirements_met = false;     
                }
            }
            else if (service_type == MailClass.UPSExpedited)
            {
                // Only the package type decides for the Ups classes; destination support is not
                // tested here.
                if (PackageType.Package == rate.PackageType)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = true;
                }
                else
                {
                   are_country_requirements_met = false;     
                }
            }
            else if (service_type == MailClass.UPSExpressSaver || service_type == MailClass.UPSExpressEarlySM || service_type == MailClass.UPSAccessPoint)
            {
                if (PackageType.Package == rate.PackageType || PackageType.SmallExpressBox == rate.PackageType ||
                    PackageType.MediumExpressBox == rate.PackageType || PackageType.LargeExpressBox == rate.PackageType ||
                    PackageType.Pak == rate.PackageType || PackageType.Tube == rate.PackageType ||
                    PackageType.Letter == rate.PackageType)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = true;
                }
                else
                {
                   are_country_requirements_met = false; 
                }
            }
            else if (service_type == MailClass.UPSExpressSaverSM)
            {
                if (PackageType.Package == rate.PackageType || PackageType.SmallExpressBox == rate.PackageType ||
                    PackageType.MediumExpressBox == rate.PackageType || PackageType.LargeExpressBox == rate.PackageType ||
                    PackageType.Pak == rate.PackageType || PackageType.Tube == rate.PackageType)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = true;
                }
                else
                {
                   are_country_requirements_met = false; 
                }
            }
            else if (rate.ServiceType == MailClass.CanadaPostInternationalPriority || rate.ServiceType == MailClass.CanadaPostUSAPriority)
            {
                if (rate.PackageType == PackageType.ExpressEnvelope || rate.PackageType == PackageType.Pak || rate.PackageType == PackageType.Package)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = true;
                }
                else
                {
                    are_country_requirements_met = false;
                }
            }
            else if (rate.ServiceType == MailClass.CanadaPostInternationalXpresspost || rate.ServiceType == MailClass.CanadaPostUSAXpresspost
                || rate.ServiceType == MailClass.CanadaPostUSAExpeditedParcel || rate.ServiceType == MailClass.CanadaPostInternationalTrackedPacket
                || rate.ServiceType == MailClass.CanadaPostUSATrackedPacket || rate.ServiceType == MailClass.CanadaPostInternationalSmallPacketAir
                || rate.ServiceType == MailClass.CanadaPostInternationalSmallPacketSurface || rate.ServiceType == MailClass.CanadaPostInternationalSmallPacketUSAAir
                || rate.ServiceType == MailClass.CanadaPostInternationalParcelAir || rate.ServiceType == MailClass.CanadaPostInternationalParcelSurface)
            {
                if (rate.PackageType == PackageType.Package)
                {
                    is_country_prohibition_overlap = are_country_requirements_met = true;
                }
                else
                {
                    are_country_requirements_met = false;
                }
            }
            else
            {
                are_country_requirements_met = false;
            }

            if (!are_country_requirements_met)
            {
                string msg = "";

                // The package-oriented wording covers GP, DhlExpressEnvelope, the Ups and
                // IsCanadaPostInternationalMailClass classes, and IsFedExInternationalConsolidator
                // classes only when overlap is true; all others get the destination wording. The
                // error code is chosen separately from the overlap flag, so the wording and the
                // code can differ.
                if (service_type == MailClass.GPSinglePieceParcel || service_type == MailClass.GPSinglePieceParcelSecure
                    || service_type == MailClass.GPSmartSaverParcel || service_type == MailClass.GPSmartSaverParcelSecure
                    || service_type == MailClass.DhlExpressEnvelope
                    || (Utils.IsFedExInternationalConsolidator(service_type) && is_country_prohibition_overlap)
                    || Utils.IsUPSInternationalConsolidator(service_type) ||
                    Utils.IsCanadaPostInternationalMailClass(service_type))
                {
                    msg = "The mail class " + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType) + " is not available for " + ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType) + ".";
                }
                else
                {
                    msg = "Mail class '" + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType) + "' is not available for the destination country.";
                }
                uint err = is_country_prohibition_overlap ? error_code.invalid_rate :
                    error_code.MailClassNotAllowedForDestCountry;
                Utils.ThrowException(err, msg);
            }

            if (rate.Netstamp && Utils.IsACustomPortraitOrCustomLandscapeLayout(rate.PrintLayout))
            {
                Utils.ThrowException(error_code.invalid_rate, "This stamp combination does not support landscape or portrait PrintLayouts.");
            }

            // Only first-class classes are limited; exactly 400.00 passes and 400.01 fails.
            if (rate.DeclaredValue > 400.00m && Utils.IsFirstClassInternational(service_type))
            {
                Utils.ThrowException(error_code.invalid_rate, "Declared value must be $400 or less");
            }

            daltedor.rates.RateCases.August2016.RemoveDeclaredValueCannotExceed400RestrictionForSelectedPackageTypesWhenPmi(
                RateCalc.PostalRS, rate);

            // Checked after the country rules, so an unsupported destination is reported before an
            // unsupported class and package combination.
            if (!InternationalRateCalculationHelper.get_service_id(service_type, rate.PackageType, out service_id))
            {
                string msg = "Mail class '" + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType) +
                             "' or package type '" + ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType) +
                             "' or their combination is not supported.";
                Utils.ThrowException(error_code.invalid_rate, msg);
            }

            if( eRatingDataType == RatingDataType.UPSAndGroundAdvantage)
            {
                Utils.VerifyConsolidatorRateRequest(rate.Length, rate.Width, rate.Height, rate.DeclaredValue, service_type, rate.PackageType, rate.FromZIPCode);
            }

            // Both run before any price lookup and raise invalid_rate on failure, which the
            // listing path uses to skip the combination.
            ValidatePackageDimension(rate);
            ValidateMaxWeight(rate);
            
            decimal maxAmt = 0;
            decimal amt;
            if (Utils.IsGlobalPostGAPService(rate.ServiceType) || Utils.IsGlobalPostGAPService(rate.OriginalServiceType) 
                || ((RateCalculator.UseNewGlobalPostRateStructure) && Utils.IsSasIpaConsolidator(rate.ServiceType)) )
                amt = GetGlobalPostGAPRate(ref rate, ref maxAmt, icri);
            else
                amt = GetIntlServiceRate(ref rate, ref maxAmt, ref rate.IsNSA);

            // A price of zero or less means no table entry, so the error is worded from the
            // maximum weight. For example, a maximum of 4.4 lb gives mw 4 and remaining_oz 70.4 %
            // 16 = 6.4, so "over maximum weight of 4 lb 6.4 oz"; a maximum of 0 gives "invalid
            // weight".
            if (amt <= 0)
            {
                decimal max_weight = GetMaxWeight(service_type, rate.PackageType, rate.ShipDate, rate.ToCountryID, rate.GetCarrierType(), rate.ContentType);
                int mw = (int)max_weight;
                decimal remaining_oz = max_weight * 16 % 16;
                string msg;
                if (Utils.IsSasIpaConsolidator(service_type))
                {
                    // Tenths are divided as integers, so the value is whole ounces despite the
                    // name. For example, a maximum of 70.4 oz gives 704 tenths and 70 here; a
                    // billable weight of 71 oz then exceeds (int)(4.4*16) = 70 and raises
                    // InvalidWeightTooLarge, while 70.5 oz truncates to 70 and is reported as a
                    // missing rate set.
                    decimal weightInTenthOz = (decimal)(GetMaxWeightInTenthsOfOunces(service_type, rate.PackageType, rate.ShipDate, rate.ToCountryID, rate.GetCarrierType(), rate.ContentType) / 10);
                    if (weightInTenthOz > 0)
                    {
                        if ((int)rate.BillableWeightInOunces > (int)(max_weight * 16))
                        {
                            Utils.ThrowException(error_code.InvalidWeightTooLarge, (double)weightInTenthOz, Utils.ToString(rate.ServiceType), ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType));
                        }
                        else
                        {
                            msg = string.Format("RateSet not found for ServiceType={0}, PackageType={1}, WeightInOunces={2}, ToCountryID={3}",
                                rate.ServiceType, rate.PackageType, rate.BillableWeightInOunces, rate.ToCountryID);
                            log.Warn(msg);
                            Utils.ThrowException(error_code.invalid_rate, msg);
                        }
                    }
                    else
                    {
                        Utils.ThrowException(error_code.invalid_rate, "You have entered an invalid weight.");
                    }
                }
                else if (mw != 0 || remaining_oz != 0)
                {
                    Utils.ThrowException(error_code.invalid_rate, string.Format("Mailpiece is over maximum weight of {0} lb {1:#0.###} oz.", mw, remaining_oz));
                }
                else
                {
                    //0.5 weight always exceeds max weight
                    Utils.ThrowException(error_code.invalid_rate, "You have entered an invalid weight.");
                }
            }

            // Added after the zero check, so the check sees the table price alone; only
            // non-document first-class large envelopes under the January 2018 rule are affected.
            if (RateCases.January2018.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(rate.ShipDate)) &&
               Utils.IsFirstClassInternational(service_type) && rate.PackageType == PackageType.LargeEnvelope &&
               rate.ContentType != ContentType.Document)
                {
                    amt += rate.FCINonDocSpecialCost;
                }
            
            rate.Amount = amt;

            if(maxAmt != 0)
                rate.MaxAmount = maxAmt;
        }

        /// <summary>
        /// Returns pounds, dividing the ounce limit by 16. GP parcel, DhlExpressEnvelope and the
        /// other consolidator families ask the consolidator rate set for carrier_type; other
        /// classes ask the postal set, passing whether the destination is the first entry of
        /// Rate.CountriesWithPostal. The country lookup runs first and can raise invalid_rate for a
        /// country without rate info.
        /// </summary>
        public decimal GetMaxWeight( MailClass mail_class, PackageType package_type, DateTime ship_date, int country_id, Carrier carrier_type, ContentType contentType)
        {
            CountryInfo ci;
            RatingDataType eRatingDataType = Utils.GetAppropriateInternationalRatingDataType(mail_class);
            get_international_country_info(country_id, ship_date, carrier_type, eRatingDataType, out ci);
            if(mail_class == MailClass.GPSinglePieceParcel || mail_class == MailClass.GPSinglePieceParcelSecure ||
                mail_class == MailClass.GPSmartSaverParcel || mail_class == MailClass.GPSmartSaverParcelSecure ||
                mail_class == MailClass.DhlExpressEnvelope || Utils.IsFedExInternationalConsolidator(mail_class) ||
                Utils.IsUPSInternationalConsolidator(mail_class) ||
                Utils.IsCanadaPostInternationalMailClass(mail_class))
            {
                var consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, carrier_type);
                return consolidatorRateSet.GetMaxWeightForConsolidator(mail_class, package_type, ship_date, country_id) / 16.0m;
            }
            else
            {
                bool country_has_post = (Utils.MapIDToISOCode(country_id) == daltedor.altalix.rates.protocol.Rate.CountriesWithPostal[0]);
                return RateCalc.PostalRS.GetMaxWeight(mail_class, package_type, ship_date, false, false, country_id, country_has_post, eRatingDataType, contentType) / 16.0m;
            }
        }

        /// <summary>
        /// Returns tenths of an ounce, so 64 oz becomes 640; a fractional value is truncated by the
        /// int cast. Both consolidator branches read the same table.
        /// </summary>
        public int GetMaxWeightInTenthsOfOunces(MailClass mail_class, PackageType package_type, DateTime ship_date, int country_id, Carrier carrier_type, ContentType contentType)
        {
            CountryInfo ci;
            RatingDataType eRatingDataType = Utils.GetAppropriateInternationalRatingDataType(mail_class);
            get_international_country_info(country_id, ship_date, carrier_type, eRatingDataType, out ci);
            if (Utils.IsSasIpaConsolidator(mail_class))
            {
                var consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, carrier_type);
                return (int)(consolidatorRateSet.GetMaxWeightForConsolidator(mail_class, package_type, ship_date, country_id) * 10);
            }
            else if ((MailClass.DhlExpressEnvelope == mail_class || Utils.IsFedExInternationalConsolidator(mail_class)
                 || Utils.IsUPSInternationalConsolidator(mail_class)) || Utils.IsCanadaPostInternationalMailClass(mail_class))
            {
                var consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, carrier_type);
                return (int)(consolidatorRateSet.GetMaxWeightForConsolidator(mail_class, package_type, ship_date, country_id) * 10);
            }
            else
            {
                bool country_has_post = (Utils.MapIDToISOCode(country_id) == daltedor.altalix.rates.protocol.Rate.CountriesWithPostal[0]);
                return (int)(RateCalc.PostalRS.GetMaxWeight(mail_class, package_type, ship_date, false, false, country_id, country_has_post, eRatingDataType, contentType) * 10);
            }
        }

        /// <summary>
        /// Tells whether a GP price exists for the class, package and weight, using the country's
        /// price groups and maximum weights; a disabled country group returns false. isFlatRate is
        /// set before each weight test, so it can be true even when false is returned, and a true
        /// result sends GetGlobalPostGAPRate to the flat price table.
        /// </summary>
        private bool IsGPIntlRateAvailable(daltedor.altalix.rates.protocol.Rate rate, decimal weightInOunces, InternationalCountryRateInfo icri, out bool isFlatRate)
        {
            isFlatRate = false;
            if (GPCountryGroupInfo.IsDisabled(rate.ToCountryID))
            {
                log.Debug($"No GP rate for disabled CountryID={rate.ToCountryID}");
                return false;
            }
            switch (rate.ServiceType)
            {
                case MailClass.GPSinglePiece:
                case MailClass.GPSmartSaver:
                    if (rate.PackageType == PackageType.LargeEnvelope)
                    {
                        decimal envelopeMaxWeight = (rate.ContentType == ContentType.Document) ?
                            RateSet.MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_DOCUMENT :
                            RateSet.MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_NON_DOCUMENT;
                        // Once the Jan22FccCampaignMailingChanges rule is in effect, large
                        // envelopes need the flat price group rather than the first-class one.
                        var fciFlatPriceGroup = RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate) >= (int) SpecialRatingRule.Jan22FccCampaignMailingChanges ? icri.FirstClassFlatPriceGroup : icri.FirstClassPriceGroup;
                        if (weightInOunces <= envelopeMaxWeight && envelopeMaxWeight > 0m
                            && fciFlatPriceGroup > 0)
                        {
                            return true;
                        }
                        if (rate.ContentType == ContentType.Document)
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_DOCUMENT={RateSet.MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_DOCUMENT} or FirstClassPriceGroup={fciFlatPriceGroup} <= 0");
                        else
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_NON_DOCUMENT={RateSet.MAX_WEIGHT_FCI_LARGE_ENVELOPE_OR_FLAT_CONTENT_NON_DOCUMENT} or FirstClassPriceGroup={fciFlatPriceGroup} <= 0");
                    }
                    else if (Utils.IsPackage(rate.PackageType))   // Legal flat, flat, commercial flat, package, regular flat, or padded flat
                    {
                        // Non-envelope pieces here are checked against the letters maximum weight
                        // and the first-class price group.
                        if (weightInOunces <= icri.LettersMaxWeight && icri.LettersMaxWeight > 0m
                            && icri.FirstClassPriceGroup > 0)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > LettersMaxWeight={icri.LettersMaxWeight} or FirstClassPriceGroup={icri.FirstClassPriceGroup} <= 0");
                    }
                    break;
                case MailClass.GPSinglePieceSecure:
                case MailClass.GPSmartSaverSecure:
                    if (rate.PackageType == PackageType.LargeEnvelope || Utils.IsPackage(rate.PackageType))    // Legal flat, flat, commercial flat, package, regular flat, or padded flat
                    {
                        if(weightInOunces <= icri.PriorityMaxWeight && icri.PriorityMaxWeight > 0m
                            && icri.PriorityPriceGroup > 0 )
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > PriorityMaxWeight={icri.PriorityMaxWeight} or PriorityPriceGroup={icri.PriorityPriceGroup} <= 0");
                    }
                    else if(rate.PackageType == PackageType.FlatRateEnvelope)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.PriorityFlatRateEnvelopeMaxWeight && icri.PriorityFlatRateEnvelopeMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > PriorityFlatRateEnvelopeMaxWeight={icri.PriorityFlatRateEnvelopeMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.LegalFlatRateEnvelope)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.PriorityLegalFlatRateEnvelopeMaxWeight && icri.PriorityLegalFlatRateEnvelopeMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > PriorityLegalFlatRateEnvelopeMaxWeight={icri.PriorityLegalFlatRateEnvelopeMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.PaddedFlatRateEnvelope)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.PriorityPaddedFlatRateEnvelopeMaxWeight && icri.PriorityPaddedFlatRateEnvelopeMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > PriorityPaddedFlatRateEnvelopeMaxWeight={icri.PriorityPaddedFlatRateEnvelopeMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.FlatRateBox)
                    {
                        isFlatRate = true;
                        var priorityFlatRateBoxMaxWeight = icri.PriorityFlatRateBoxMaxWeight;
                        if (weightInOunces <= priorityFlatRateBoxMaxWeight && priorityFlatRateBoxMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > priorityFlatRateBoxMaxWeight={icri.PriorityFlatRateBoxMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.SmallFlatRateBox)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.PrioritySmallFlatRateBoxMaxWeight && icri.PrioritySmallFlatRateBoxMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > PrioritySmallFlatRateBoxMaxWeight={icri.PrioritySmallFlatRateBoxMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.LargeFlatRateBox)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.PriorityLargeFlatRateBoxMaxWeight && icri.PriorityLargeFlatRateBoxMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > PriorityLargeFlatRateBoxMaxWeight={icri.PriorityLargeFlatRateBoxMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.RegionalRateBox)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.RegionalRateBoxAMaxWeight && icri.RegionalRateBoxAMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > RegionalRateBoxAMaxWeight={icri.RegionalRateBoxAMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.RegionalRateBoxB)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.RegionalRateBoxBMaxWeight && icri.RegionalRateBoxBMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > RegionalRateBoxBMaxWeight={icri.RegionalRateBoxBMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.RegionalRateBoxC)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.RegionalRateBoxCMaxWeight && icri.RegionalRateBoxCMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > RegionalRateBoxCMaxWeight={icri.RegionalRateBoxCMaxWeight}");
                    }
                    break;
                case MailClass.GPSinglePieceExpress:
                case MailClass.GPSmartSaverExpress:
                    if (rate.PackageType == PackageType.LargeEnvelope || Utils.IsPackage(rate.PackageType))
                    {
                        if (weightInOunces <= icri.ExpressMaxWeight && icri.ExpressMaxWeight > 0m
                            && icri.ExpressPriceGroup > 0)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > ExpressMaxWeight={icri.ExpressMaxWeight} or ExpressPriceGroup={icri.ExpressPriceGroup} <= 0");
                    }
                    else if (rate.PackageType == PackageType.FlatRateEnvelope)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.ExpressFlatRateEnvelopeMaxWeight && icri.ExpressFlatRateEnvelopeMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > ExpressFlatRateEnvelopeMaxWeight={icri.ExpressFlatRateEnvelopeMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.LegalFlatRateEnvelope)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.ExpressLegalFlatRateEnvelopeMaxWeight && icri.ExpressLegalFlatRateEnvelopeMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > ExpressLegalFlatRateEnvelopeMaxWeight={icri.ExpressLegalFlatRateEnvelopeMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.FlatRateBox)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.ExpressFlatRateBoxMaxWeight && icri.ExpressFlatRateBoxMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > ExpressFlatRateBoxMaxWeight={icri.ExpressFlatRateBoxMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.PaddedFlatRateEnvelope)
                    {
                        isFlatRate = true;
                        if (weightInOunces <= icri.ExpressPaddedFlatRateEnvelopeMaxWeight && icri.ExpressPaddedFlatRateEnvelopeMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > ExpressPaddedFlatRateEnvelopeMaxWeight={icri.ExpressPaddedFlatRateEnvelopeMaxWeight}");
                    }
                    break;
                case MailClass.GPSinglePieceParcel:
                case MailClass.GPSinglePieceParcelSecure:
                case MailClass.GPSmartSaverParcel:
                case MailClass.GPSmartSaverParcelSecure:
                    // Package and thick envelope use the parcel limit, large envelope the flat
                    // limit; only GPSinglePieceParcelSecure also accepts the flat-rate box and
                    // envelope types tested below.
                    if (rate.PackageType == PackageType.Package || rate.PackageType == PackageType.ThickEnvelope)
                    {
                        if (weightInOunces <= icri.IpaParcelMaxWeight && icri.IpaParcelMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaParcelMaxWeight={icri.IpaParcelMaxWeight}");
                    }
                    else if (rate.PackageType == PackageType.LargeEnvelope)
                    {
                        if (weightInOunces <= icri.IpaFlatMaxWeight && icri.IpaFlatMaxWeight > 0m)
                        {
                            return true;
                        }
                        log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaFlatMaxWeight={icri.IpaFlatMaxWeight}");
                    }
                    if (rate.ServiceType == MailClass.GPSinglePieceParcelSecure)
                    {
                        if (rate.PackageType == PackageType.FlatRateBox)
                        {
                            isFlatRate = true;
                            if (weightInOunces <= icri.IpaFlatRateBoxMaxWeight && icri.IpaFlatRateBoxMaxWeight > 0m)
                            {
                                return true;
                            }
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaFlatRateBoxMaxWeight={icri.IpaFlatRateBoxMaxWeight}");
                        }
                        else if (rate.PackageType == PackageType.SmallFlatRateBox)
                        {
                            isFlatRate = true;
                            if (weightInOunces <= icri.IpaSmallFlatRateBoxMaxWeight && icri.IpaSmallFlatRateBoxMaxWeight > 0m)
                            {
                                return true;
                            }
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaSmallFlatRateBoxMaxWeight={icri.IpaSmallFlatRateBoxMaxWeight}");
                        }
                        else if (rate.PackageType == PackageType.FlatRateEnvelope)
                        {
                            isFlatRate = true;
                            if (weightInOunces <= icri.IpaFlatRateEnvelopeMaxWeight && icri.IpaFlatRateEnvelopeMaxWeight > 0m)
                            {
                                return true;
                            }
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaFlatRateEnvelopeMaxWeight={icri.IpaFlatRateEnvelopeMaxWeight}");
                        }
                        else if (rate.PackageType == PackageType.PaddedFlatRateEnvelope)
                        {
                            isFlatRate = true;
                            if (weightInOunces <= icri.IpaPaddedFlatRateEnvelopeMaxWeight && icri.IpaPaddedFlatRateEnvelopeMaxWeight > 0m)
                            {
                                return true;
                            }
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaPaddedFlatRateEnvelopeMaxWeight={icri.IpaPaddedFlatRateEnvelopeMaxWeight}");
                        }
                        else if (rate.PackageType == PackageType.LegalFlatRateEnvelope)
                        {
                            isFlatRate = true;
                            if (weightInOunces <= icri.IpaLegalFlatRateEnvelopeMaxWeight && icri.IpaLegalFlatRateEnvelopeMaxWeight > 0m)
                            {
                                return true;
                            }
                            log.Debug($"No GP rate for weightInOunces={weightInOunces} > IpaLegalFlatRateEnvelopeMaxWeight={icri.IpaLegalFlatRateEnvelopeMaxWeight}");
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when GP pricing is unavailable or no country group exists, which
        /// calculate_mail_class_amount reports as a weight error. Uses TotalWeightInOunces, not the
        /// billable weight, and prices from the flat table, a zone table or a group weight table.
        /// The zone path writes Region and Zone into the rate.
        /// </summary>
        private decimal GetGlobalPostGAPRate(ref daltedor.altalix.rates.protocol.Rate rate, ref decimal maxAmt, InternationalCountryRateInfo icri)
        {
            decimal weightInOunces = (decimal)rate.TotalWeightInOunces;

            bool isFlatRate;
            if (!IsGPIntlRateAvailable(rate, weightInOunces, icri, out isFlatRate))
            {
                return 0m;
            }

            decimal result;
            RateSet consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, rate.GetCarrierType());

            bool is_zone_based;
            int gpGroupId = consolidatorRateSet.GetGPCountryGroupID(rate.ShipDate, rate.ToCountryID, rate.ServiceType, rate.PackageType, out is_zone_based);
            if (gpGroupId == 0) return 0m;

            if (isFlatRate)
            {
                log.Debug($"GetGPIntlFlatRate gpGroupId={gpGroupId}");
                result = consolidatorRateSet.GetGPIntlFlatRate(gpGroupId, rate.ServiceType, rate.PackageType, rate.ShipDate);
            }
            else if (is_zone_based)
            {
                int regionId, zone = 0;
                if (rate.FromZIPCode != null && rate.ToZIPCode != null)
                {
                    zone = ZoneCalculator.GetInternationalZone(rate.FromZIPCode, rate.ToZIPCode, rate.ToCountryID, rate.ShipDate, out regionId);
                }
                else
                {
                    // To get max amount, assume Zone 8
                    zone = 1;
                    // Without both postal codes, region and zone 1 price the rate and the zone 8
                    // price becomes the maximum amount.
                    regionId = 1;
                    maxAmt = consolidatorRateSet.GetGPZoneBasedIntlRate(weightInOunces, gpGroupId, 1, 8, rate.ServiceType, rate.PackageType, rate.ShipDate);
                }
                rate.Region = regionId.ToString();
                rate.Zone = zone;

                log.Debug($"GetGPZoneBasedIntlRate gpGroupId={gpGroupId}, weightInOunces={weightInOunces}, regionId={regionId}, zone={zone}");
                result = consolidatorRateSet.GetGPZoneBasedIntlRate(weightInOunces, gpGroupId, regionId, zone, rate.ServiceType, rate.PackageType, rate.ShipDate);
            }
            else
            {
                log.Debug($"GetGPIntlRate gpGroupId={gpGroupId}, weightInOunces={weightInOunces}");
                result = consolidatorRateSet.GetGPIntlRate(weightInOunces, gpGroupId, rate.ServiceType, rate.PackageType, rate.ShipDate);
            }
            return result;
        }


        /// <summary>
        /// Picks one of four pricing routes. PMI to the first Rate.CountriesWithPostal entry with a
        /// regular package, or GP secure parcel classes to it with a package or flat piece, are
        /// zone-priced from the postal codes. Consolidator families use the billable weight; other
        /// IsCanadaPostMailClass classes get a fixed amount set in code; everything else is priced
        /// by total weight with region and zone 0. shipToConsolidator is true except for the GP
        /// smart saver parcel classes.
        /// </summary>
        private decimal GetIntlServiceRate(ref daltedor.altalix.rates.protocol.Rate rate, ref decimal maxAmt, ref bool is_nsa)
        {
            RateCalc.PostalRS.GetSpecialRatingRule(rate.ShipDate);

            decimal amt;

            bool IsPMIPricing = rate.ServiceType == MailClass.PriorityMailInternational && rate.ToCountry == daltedor.altalix.rates.protocol.Rate.CountriesWithPostal[0] && // CA ISO Code
                   InternationalRateCalculationHelper.is_regular_package(rate.PackageType);
            bool IsGpPriorityOld = false;
            if (IsPMIPricing == false)
            {
                IsGpPriorityOld = (rate.ServiceType == MailClass.GPSinglePieceParcelSecure || rate.ServiceType == MailClass.GPSmartSaverParcelSecure)
                    && rate.ToCountry == daltedor.altalix.rates.protocol.Rate.CountriesWithPostal[0] && // CA ISO Code
                    InternationalRateCalculationHelper.is_gpp_packageOrFlat(rate.PackageType);
            }
            if (IsPMIPricing || IsGpPriorityOld)
            {
                // With both postal codes, the zone and cost structure come from ZoneCalculator and
                // are written into the rate; without them, zone 1 gives the price and zone 8 the
                // maximum.
                if (rate.FromZIPCode != null && rate.ToZIPCode != null)
                {
                    int costStructureId;
                    int zone = ZoneCalculator.GetInternationalZone(rate.FromZIPCode, rate.ToZIPCode, rate.ToCountryID,
                        rate.ShipDate, out costStructureId);
                    rate.Region = costStructureId.ToString();
                    rate.Zone = zone;
                
                    amt = GetInternationalServiceRate(rate.ToCountryID, costStructureId /* aka region */, zone, (decimal)rate.TotalWeightInOunces,
                        rate.ServiceType, rate.PackageType, rate.GetCarrierType(), Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType),
                        rate.ServiceType != MailClass.GPSmartSaverParcel && rate.ServiceType != MailClass.GPSmartSaverParcelSecure,
                        rate.ShipDate, !rate.NonMachinable, out is_nsa, rate.FromZIPCode, rate.ToZIPCode, rate.ContentType, ref rate.UPSDimensionalWeightInOunces,
                        rate.Length, rate.Width, rate.Height, false);
                }
                else
                {
                    // Without source and destination postal codes the price for zone 1 is used and the zone 8 price is the maximum
                    amt = GetInternationalServiceRate(rate.ToCountryID, 1, 1, (decimal)rate.TotalWeightInOunces,
                        rate.ServiceType, rate.PackageType, rate.GetCarrierType(), Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType),
                        rate.ServiceType != MailClass.GPSmartSaverParcel && rate.ServiceType != MailClass.GPSmartSaverParcelSecure,
                        rate.ShipDate, !rate.NonMachinable, out is_nsa, rate.FromZIPCode, rate.ToZIPCode, rate.ContentType, ref rate.UPSDimensionalWeightInOunces,
                        rate.Length, rate.Width, rate.Height, false);
                
                    maxAmt = GetInternationalServiceRate(rate.ToCountryID, 1, 8, (decimal)rate.TotalWeightInOunces,
                        rate.ServiceType, rate.PackageType, rate.GetCarrierType(), Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType),
                        rate.ServiceType != MailClass.GPSmartSaverParcel && rate.ServiceType != MailClass.GPSmartSaverParcelSecure,
                        rate.ShipDate, !rate.NonMachinable, out is_nsa, rate.FromZIPCode, rate.ToZIPCode, rate.ContentType, ref rate.UPSDimensionalWeightInOunces,
                         rate.Length, rate.Width, rate.Height, false);
                }
            }
            else if (MailClass.DhlExpressEnvelope == rate.ServiceType || Utils.IsFedExInternationalConsolidator(rate.ServiceType)
                 || Utils.IsUPSInternationalConsolidator(rate.ServiceType) || Utils.IsCanadaPostInternationalMailClass(rate.ServiceType))
            {
                bool isUPSAndOverSizedPieceSurchargeIsApplicable = false;
                // Only the Ups classes pass the oversized flag through, so the table can price an
                // oversized piece differently.
                if (Utils.IsUPSInternationalConsolidator(rate.ServiceType))
                {
                    List<double> dimensions = new List<double>(0);
                    dimensions.Add(rate.Length);
                    dimensions.Add(rate.Width);
                    dimensions.Add(rate.Height);
                    dimensions = Utils.SortDimensions(dimensions);
                    isUPSAndOverSizedPieceSurchargeIsApplicable = IsSurchargeApplicableToUPS(SurchargeType.OversizedSurcharge, rate, dimensions);
                }

                amt = GetInternationalServiceRate(rate.ToCountryID, 0, 0, (decimal)rate.BillableWeightInOunces,
                    rate.ServiceType, rate.PackageType, rate.GetCarrierType(), Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType), false, rate.ShipDate,
                    !rate.NonMachinable, out is_nsa, rate.FromZIPCode, rate.ToZIPCode, rate.ContentType, ref rate.UPSDimensionalWeightInOunces,
                    rate.Length, rate.Width, rate.Height, isUPSAndOverSizedPieceSurchargeIsApplicable);
            }
            else if (Utils.IsCanadaPostMailClass(rate.ServiceType))
            {
                amt = 100000m;
            }
            else
            {
                amt = GetInternationalServiceRate(rate.ToCountryID, 0, 0, (decimal)rate.TotalWeightInOunces,
                    rate.ServiceType, rate.PackageType, rate.GetCarrierType(), Utils.GetAppropriateInternationalRatingDataType(rate.ServiceType),
                    rate.ServiceType != MailClass.GPSmartSaverParcel && rate.ServiceType != MailClass.GPSmartSaverParcelSecure,
                    rate.ShipDate, !rate.NonMachinable, out is_nsa, rate.FromZIPCode, rate.ToZIPCode, rate.ContentType, ref rate.UPSDimensionalWeightInOunces,
                    rate.Length, rate.Width, rate.Height, false);
            }
            return amt;
        }

        /// <summary>
        /// Returns 0 rate when rateset and/or rate not found
        /// </summary>
        public decimal GetInternationalServiceRate(int countryId, int regionId, int zone, decimal weightInOunces,
            MailClass mailClass, PackageType packageType, Carrier consolidatorType, RatingDataType eRatingDataType, bool shipToConsolidator,
            DateTime shipDate, bool isMachinable, out bool isNsa, string sourceZip, string destinationPostalCode, ContentType contentType, ref double uPSDimensionalWeightInOunces,
            double length, double width, double height, bool isUPSAndOverSizedPieceSurchargeIsApplicable)
        {
            // When a consolidator rate set exists, the Ups dimensional weight is computed first
            // and written back through the ref parameter. Ups classes are then priced at the
            // greater of actual and dimensional weight, so 80 oz actual with a 96 oz dimensional
            // weight is priced at 96 oz. With no rate set the result is 0.
            decimal result = 0;
            log.Debug($"GetInternationalServiceRate, countryId={countryId}, regionId={regionId}, zone={zone}, weightInOunces={weightInOunces}, eRatingDataType={eRatingDataType}");
            isNsa = false;
            RateSet consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, consolidatorType);
            if (consolidatorRateSet != null)
                uPSDimensionalWeightInOunces = consolidatorRateSet.GetUPSDimWeightInOunces(consolidatorType, mailClass, packageType, shipDate, length, width, height);
            if(Utils.IsUPSInternationalConsolidator(mailClass) && (decimal)uPSDimensionalWeightInOunces > weightInOunces)
            {
                weightInOunces = (decimal)uPSDimensionalWeightInOunces;
            }
            if (consolidatorRateSet != null)
            {
                try
                {
                    result = consolidatorRateSet.GetInternationalServiceRate(countryId, regionId, zone, weightInOunces,
                        mailClass, packageType, consolidatorType, eRatingDataType, shipToConsolidator, shipDate, isMachinable, out isNsa, sourceZip, destinationPostalCode, contentType, isUPSAndOverSizedPieceSurchargeIsApplicable);
                }
                catch (Exception e)
                {
                    log.Debug(e.Message);
                    log.Debug(e.StackTrace);
                    // The two known "no rate" messages are rethrown as invalid_rate with the same
                    // text, which lets the listing path skip the pair; any other error propagates
                    // unchanged.
                    if ("No data in Rate Set." == e.Message || "Based on the package information specified the service requested is not available." == e.Message)
                    {
                        Utils.ThrowException(error_code.invalid_rate, e.Message);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 rate when rateset and/or rate not found
        /// </summary>
        public decimal GetInternationalServiceAddOnRate(int countryId, decimal weightInOunces, MailClass mailClass,
            PackageType packageType, Carrier consolidatorType, RatingDataType eRatingDataType, DateTime shipDate, decimal insuredValue, out bool isNsa, AddOnType addOnType, string sourceZip, string destinationPostalCode)
        {
            decimal result = 0;
            isNsa = false;
            // With no consolidator rate set for the carrier the add-on costs 0 and isNsa stays
            // false.
            RateSet consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, consolidatorType);
            if (consolidatorRateSet != null)
            {
                result = consolidatorRateSet.GetInternationalServiceAddOnRate(countryId, weightInOunces, mailClass, packageType, eRatingDataType, shipDate, insuredValue, out isNsa, addOnType, sourceZip, destinationPostalCode);
            }
            return result;
        }

        /// <summary>
        /// Returns 0 rate when rateset and/or rate not found
        /// </summary>
        public decimal GetInternationalServiceSurchargeRate(int countryId, decimal weightInOunces, MailClass mailClass,
            PackageType packageType, Carrier consolidatorType, RatingDataType eRatingDataType, DateTime shipDate, out bool isNsa, SurchargeType surchargeType, string sourceZip, string destinationPostalCode)
        {
            decimal result = 0;
            isNsa = false;
            // With no consolidator rate set for the carrier the surcharge costs 0 and isNsa stays
            // false.
            RateSet consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, consolidatorType);
            if (consolidatorRateSet != null)
            {
                result = consolidatorRateSet.GetInternationalServiceSurchargeRate(countryId, weightInOunces, mailClass, packageType, consolidatorType, eRatingDataType, shipDate, out isNsa, surchargeType, sourceZip, destinationPostalCode);
            }
            return result;
        }
        #endregion

        #region countryinfo

        /// <summary>
        /// Fills ci with support flags derived from the country's rate info and returns that info.
        /// With no rate set for the carrier, it returns null and leaves ci as a default
        /// CountryInfo; with a rate set but no entry for the country, it raises invalid_rate.
        /// </summary>
        private InternationalCountryRateInfo get_international_country_info(int country_id, DateTime date, Carrier carrierType, RatingDataType eRatingDataType, out CountryInfo ci)
        {
            ci = new CountryInfo();
            InternationalCountryRateInfo icri = new InternationalCountryRateInfo();
            log.Debug($"Get country info for country ID={country_id}, carrier={carrierType}, eRatingDataType={eRatingDataType}");
            string prohibitions, restrictions;

            RateSet consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, carrierType);
            if(consolidatorRateSet == null)
            {
                return null;
            }
            else
            {
                icri = consolidatorRateSet.GetInternationalCountryRateInfo(date, country_id, eRatingDataType, out prohibitions, out restrictions);
            }

            if (icri == null)
            {
                log.Warn("Failed to get country info for country ID " + country_id);
                Utils.ThrowException(error_code.invalid_rate, "Invalid rate.");
            }

            // A nonzero price group means the class is supported for the country; each flat-rate
            // and regional box flag means that the country has a nonzero price for it.
            ci.is_express_supported = icri.ExpressPriceGroup != 0;
            ci.is_priority_supported = icri.PriorityPriceGroup != 0;
            ci.is_first_class_supported = icri.FirstClassPriceGroup != 0;
            // Under the January 2021 case the flat flag comes from its own price group; before it,
            // it matches the first-class flag.
            ci.is_first_class_flat_supported = RateCases.January2021.IsInEffect(this.RateCalculator.PostalRS.GetSpecialRatingRule(date)) 
                ? icri.FirstClassFlatPriceGroup != 0
                : icri.FirstClassPriceGroup != 0;
            ci.is_ipa_supported = icri.IpaPriceGroup != 0;
            ci.is_epckt_supported = icri.EPacketPriceGroup != 0;
            ci.is_dhlexpress_supported = icri.DHLExpressExportPriceGroup != 0;
            ci.is_fedex_supported = icri.FedExIntlPriceGroup != 0;

            ci.IsPriorityFlatRateEnvelopeSupported = icri.PriorityFlatRateEnvelopePrice != 0m;
            ci.IsPrioritySmallFlatRateBoxSupported = icri.PrioritySmallFlatRateBoxPrice != 0m;
            ci.IsPriorityLegalFlatRateEnvelopeSupported = icri.PriorityLegalFlatRateEnvelopePrice != 0m;
            ci.IsPriorityPaddedFlatRateEnvelopeSupported = icri.PriorityPaddedFlatRateEnvelopePrice != 0m;
            ci.IsExpressLegalFlatRateEnvelopeSupported = icri.ExpressLegalFlatRateEnvelopePrice != 0m;
            ci.IsExpressFlatRateEnvelopeSupported = icri.ExpressFlatRateEnvelopePrice != 0m;
            ci.IsExpressFlatRateBoxSupported = icri.ExpressFlatRateBoxPrice != 0m;
            ci.IsExpressPaddedFlatRateEnvelopeSupported = icri.ExpressPaddedFlatRateEnvelopePrice != 0m;
            // Delivery confirmation uses zero or more, not nonzero, so a price of 0 means
            // supported at no charge and a negative price means not supported.
            ci.IsPriorityDeliveryConfirmationSupported = icri.PriorityDCPrice >= 0m;
            ci.IsFirstClassDeliveryConfirmationSupported = icri.FirstClassDCPrice >= 0m;
            ci.IsPriorityRegionalRateBoxASupported = icri.RegionalRateBoxAPrice != 0m;
            ci.IsPriorityRegionalRateBoxBSupported = icri.RegionalRateBoxBPrice != 0m;
            ci.IsPriorityRegionalRateBoxCSupported = icri.RegionalRateBoxCPrice != 0m;

            ci.prohibitions = prohibitions;
            ci.restrictions = restrictions;
            ci.regionalRateBoxPriceGroup = icri.RegionalRateBoxPriceGroup;
            // The weights are truncated to whole ounces before scaling, so 20.5 becomes 200, not
            // 205.
            ci.maxPriorityRegionalRateBoxAWeight = ((int)icri.RegionalRateBoxAMaxWeight) * 10; /* Convert back to OZs 0.1 */ 
            ci.maxPriorityRegionalRateBoxBWeight = ((int)icri.RegionalRateBoxBMaxWeight) * 10;
            ci.maxPriorityRegionalRateBoxCWeight = ((int)icri.RegionalRateBoxCMaxWeight) * 10;

            return icri;
        }

        #endregion   

        public DateTime GetRateChangeDate()
        {
            return RateCalc.PostalRS.GetRateChangeDate(RatingDataType.IntlPrices);
        }

        public void GetInternationalInfo(int country_id, MailClass mail_class, PackageType package_type, DateTime date, Carrier carrierType, out string restrictions, out string prohibitions, out bool firstclass_delcon_support, out bool priority_delcon_support)
        {
            service_id service_id;
            // Only the country info feeds the outputs; the service_id result is not used.
            InternationalRateCalculationHelper.get_service_id(mail_class, package_type, out service_id);

            CountryInfo ci;
            get_international_country_info(country_id, date, carrierType, RatingDataType.IntlPrices, out ci);

            restrictions = ci.restrictions;
            prohibitions = ci.prohibitions;
            firstclass_delcon_support = ci.IsFirstClassDeliveryConfirmationSupported;
            priority_delcon_support = ci.IsPriorityDeliveryConfirmationSupported; 
        }

        /// <summary>
        /// Throws invalid_rate when the piece exceeds its family's size limits. DhlExpressEnvelope
        /// and IsFedExInternationalConsolidator classes read limits from their rate sets; the Ups
        /// classes use a fixed 108 longest side and 165 length plus girth;
        /// IsCanadaPostInternationalMailClass classes use per-class values with 9999 meaning no
        /// limit; IPA and DhlECommerce classes are not checked.
        /// </summary>
        public void ValidatePackageDimension(daltedor.altalix.rates.protocol.Rate rate)
        {
            decimal max_length = 0;
            decimal max_girth_plus_length = 0;
            decimal max_thickness = 0;
            decimal max_L_plus_W_plus_2H = 0;

            if (MailClass.DhlExpressEnvelope == rate.ServiceType) // DHLE
            {
                List<double> dimensions = new List<double>(0);
                dimensions.Add(rate.Length);
                dimensions.Add(rate.Width);
                dimensions.Add(rate.Height);
                dimensions = Utils.SortDimensions(dimensions);

                RateSet rs = Utils.GetConsolidatorRateSet(RateCalc, Carrier.DhlExpress);
                MailClass service_type = rate.ServiceType;
                rs.GetMaxDimension(service_type, rate.PackageType, rate.ShipDate, rate.ToCountryID, out max_length, out max_girth_plus_length, out max_thickness, out max_L_plus_W_plus_2H);
                List<double> max_dimensions = new List<double>(0);
                max_dimensions.Add((double)max_length);
                max_dimensions.Add((double)max_thickness);
                max_dimensions.Add((double)max_L_plus_W_plus_2H);
                max_dimensions = Utils.SortDimensions(max_dimensions);
                // Sorted sides are compared position by position with the sorted three limits; for
                // example, a 30 x 20 x 10 piece becomes [10, 20, 30] and each entry must not
                // exceed the matching sorted limit.
                if (max_dimensions[0] < dimensions[0] || max_dimensions[1] < dimensions[1] || max_dimensions[2] < dimensions[2])
                {
                    string str = "The length, width, and height must be less than or equal to "
                                 + max_length + ", " + max_thickness + ", " + max_L_plus_W_plus_2H + " for "
                                 + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType)
                                 + " " + ExceptionUtil.ToString(EnumType.PackageType, rate.PackageType);
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
            }
            else if (Utils.IsFedExInternationalConsolidator(rate.ServiceType))
            {
                RateSet consolidatorRateSet = Utils.GetConsolidatorRateSet(RateCalc, rate.GetCarrierType());
                consolidatorRateSet.GetMaxDimension(rate.ServiceType, rate.PackageType, rate.ShipDate, rate.ToCountryID, out max_length, out max_girth_plus_length, out max_thickness, out max_L_plus_W_plus_2H);
                if(Utils.GetLongestDimension(rate) > max_length)
                {
                    string str = "The package's longest side must be less than or equal to "
                                 + max_length + " for "
                                 + rate.ServiceType
                                 + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
                if (Utils.GetLengthPlusGirth(rate) > max_girth_plus_length)
                {
                    string str = "The package girth plus length must be less than or equal to "
                                 + max_girth_plus_length + " for "
                                 + rate.ServiceType
                                 + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
            }
            else if(Utils.IsUPSInternationalConsolidator(rate.ServiceType))
            {
                max_length = 108.0m;
                if(Utils.GetLongestDimension(rate) > max_length)
                {
                    string str = "The package's longest side must be less than or equal to "
                                 + max_length + " for "
                                 + rate.ServiceType
                                 + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
                max_girth_plus_length = 165.0m;
                if (Utils.GetLengthPlusGirth(rate) > max_girth_plus_length)
                {
                    string str = "The package girth plus length must be less than or equal to "
                                 + max_girth_plus_length + " for "
                                 + rate.ServiceType
                                 + " " + rate.PackageType;
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
            }
            else if (Utils.IsCanadaPostInternationalMailClass(rate.ServiceType))
            {
                // 9999 stands in for "no limit", so a class that sets only some values is checked
                // only on those.
                max_length = 9999.0m;
                max_girth_plus_length = 9999.0m;
                max_thickness = 9999.0m;

                switch (rate.ServiceType)
                {
                case MailClass.CanadaPostInternationalPriority:
                case MailClass.CanadaPostUSAPriority:
                    switch( rate.PackageType )
                    {
                        case PackageType.ExpressEnvelope:
                            max_length = 15.7m;
                            break;
                        case PackageType.Pak:
                            max_length = 15.5m;
                            break;
                        case PackageType.Package:
                            max_length = 78.7m;
                            break;
                        default:
                            break;
                    }
                    break;

                case MailClass.CanadaPostUSAXpresspost:
                    max_length = 59.8m;
                    max_girth_plus_length = 107.8m;
                    break;
                case MailClass.CanadaPostUSAExpeditedParcel:
                    max_length = 78.7m;
                    max_girth_plus_length = 107.8m;
                    break;
                case MailClass.CanadaPostInternationalXpresspost:
                case MailClass.CanadaPostInternationalParcelAir:
                case MailClass.CanadaPostInternationalParcelSurface:
                    max_length = 59.0m;
                    max_girth_plus_length = 118.0m;
                    break;
                case MailClass.CanadaPostInternationalTrackedPacket:
                case MailClass.CanadaPostUSATrackedPacket:
                case MailClass.CanadaPostInternationalSmallPacketAir:
                case MailClass.CanadaPostInternationalSmallPacketSurface:
                case MailClass.CanadaPostInternationalSmallPacketUSAAir:
                    max_length = 23.6m;
                    max_thickness = 35.4m;
                    break;
                default:
                    break;
                }

                if (Utils.GetLongestDimension(rate) > max_length)
                {
                    string str = "The package's longest side must be less than or equal to " + max_length + " in order to use " + rate.ServiceType + ".";
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
                if (Utils.GetLengthPlusGirth(rate) > max_girth_plus_length)
                {
                    string str = "The package length plus girth must be less than or equal to " +
                        max_girth_plus_length + " for " + rate.ServiceType + ".";
                    Utils.ThrowException(error_code.invalid_rate, str);
                }
                if(Utils.CalculateThickness(rate) > max_thickness)
                {
                    string str = "The package length plus width plus height must be less than or equal to " +
                        max_thickness + " for " + rate.ServiceType + ".";
                    Utils.ThrowException(error_code.invalid_rate, str);
                }

            }
            else if(!Utils.IsSasIpaConsolidator(rate.ServiceType) && !Utils.IsDhlECommerce((rate.ServiceType)))
            {
                // Remaining classes use the postal rate set, and international consolidator
                // classes borrow the first-class limits. A zero length, or zero girth together
                // with zero thickness, skips the check; when a thickness limit exists, it replaces
                // the length plus girth test.
                RateSet rs = Utils.GetConsolidatorRateSet(RateCalc, Carrier.None);
                MailClass service_type = Utils.GetCompatibleUSPSService(rate.ServiceType);
                string str = "Dimensions exceed limits for " + ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType) + " when shipping to " + rate.ToCountry + ".";
                if(Utils.IsInternationalConsolidator(service_type))
                {
                    service_type = MailClass.FirstClassMailInternational;
                }
                rs.GetMaxDimension(service_type, rate.PackageType, rate.ShipDate, rate.ToCountryID, out max_length, out max_girth_plus_length, out max_thickness, out max_L_plus_W_plus_2H);
                if (max_length == 0 || (max_girth_plus_length == 0 && max_thickness == 0))
                {
                    log.Debug("Skipping max dimension validation as maxLength = " + max_length + " , maxGirthPlusLength = " + max_girth_plus_length
                        + " , maxThickness = " + max_thickness);
                }
                else
                {
                    if (max_thickness > 0)
                    {
                        if (Utils.GetLongestDimension(rate) > max_length || Utils.CalculateThickness(rate) > max_thickness)
                        {
                            Utils.ThrowException(error_code.invalid_rate, str);
                        }
                    }
                    else if (Utils.GetLongestDimension(rate) > max_length || Utils.GetLengthPlusGirth(rate) > max_girth_plus_length)
                    {
                        Utils.ThrowException(error_code.invalid_rate, str);
                    }
                }
            }
        }

        /// <summary>
        /// DhlExpressEnvelope and IsFedExInternationalConsolidator classes compare the billable
        /// weight with the table maximum, blaming the dimensions when the dimensional weight
        /// exceeds the actual weight. The Ups and IsCanadaPostInternationalMailClass classes use
        /// fixed limits in ounces: 8 oz for Ups letters and 2400 oz (150 lb); 17.6 oz, 52.8 oz,
        /// 1056 oz (66 lb) and 70.4 oz (4.4 lb) for the latter. A weight exactly at a limit passes,
        /// and unlisted classes are not checked here.
        /// </summary>
        public void ValidateMaxWeight(daltedor.altalix.rates.protocol.Rate rate)
        {
            switch (rate.ServiceType)
            {
                case MailClass.DhlExpressEnvelope:
                    {
                        // Integer division by 10 truncates to whole ounces, so a 70.4 oz table
                        // maximum becomes 70.
                        int max_weight_in_ozs = GetMaxWeightInTenthsOfOunces(rate.ServiceType, rate.PackageType, rate.ShipDate, rate.ToCountryID, rate.GetCarrierType(), rate.ContentType) / 10; 
                        if (rate.BillableWeightInOunces > max_weight_in_ozs) 
                        {

                            if (rate.DimensionalWeightInOunces > rate.TotalWeightInOunces)
                            {
                                Utils.ThrowException(error_code.invalid_rate, "The dimensions specified result in a dimensional weight, which is greater than the maximum allowed for DHLExpress.");
                                return;
                            }

                            switch (rate.PackageType)
                            {
                                case PackageType.DhlEnvelope:
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + max_weight_in_ozs + "oz for DHLExpress Express Envelope.");
                                    return;
                                case PackageType.Package:
                                    // The pound figure in the message uses integer division, so a
                                    // 1120 oz maximum reads as 70 lbs and 1130 oz also reads as
                                    // 70.
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + max_weight_in_ozs / 16 + "lbs for DHLExpress Package.");
                                    return;
                                case PackageType.DhlDocuments:
                                        Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + max_weight_in_ozs / 16 + "lbs for DHLExpress Documents.");
                                        return;
                                default:
                                        Utils.ThrowException(error_code.invalid_rate, "Unexpected PackageType on max weight validation.");
                                        return;
                            }
                        }
                    }
                    break;
                case MailClass.FedExInternationalPriority:
                    {
                        int max_weight_in_ozs = GetMaxWeightInTenthsOfOunces(rate.ServiceType, rate.PackageType, rate.ShipDate, rate.ToCountryID, rate.GetCarrierType(), rate.ContentType) / 10;
                        if (rate.BillableWeightInOunces > max_weight_in_ozs)
                        {

                            if (rate.DimensionalWeightInOunces > rate.TotalWeightInOunces)
                            {
                                Utils.ThrowException(error_code.invalid_rate, "The dimensions specified result in a dimensional weight, which is greater than the maximum allowed for FedEx.");
                                return;
                            }

                            switch (rate.PackageType)
                            {
                                case PackageType.Package:
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + max_weight_in_ozs / 16 + "lbs for " +
                                        rate.ServiceType + " " + rate.PackageType + ".");
                                    return;
                                default:
                                    Utils.ThrowException(error_code.invalid_rate, "Unexpected PackageType  " + rate.PackageType + "for " + rate.ServiceType + "on max weight validation.");
                                    return;
                            }
                        }
                    }
                    break;
                case MailClass.FedExInternationalConnectPlus:
                case MailClass.FedExInternationalPriorityExpress:
                    {
                        int max_weight_in_ozs = GetMaxWeightInTenthsOfOunces(rate.ServiceType, rate.PackageType, rate.ShipDate, rate.ToCountryID, rate.GetCarrierType(), rate.ContentType) / 10;
                        if (rate.BillableWeightInOunces > max_weight_in_ozs)
                        {
                            if (rate.DimensionalWeightInOunces > rate.TotalWeightInOunces)
                            {
                                Utils.ThrowException(error_code.invalid_rate, "The dimensions specified result in a dimensional weight, which is greater than the maximum allowed for FedEx.");
                                return;
                            }

                            switch (rate.PackageType)
                            {
                                case PackageType.Package:
                                case PackageType.Pak:
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + max_weight_in_ozs / 16 + "lbs for " +
                                        rate.ServiceType + " " + rate.PackageType + ".");
                                    return;
                                case PackageType.ExpressEnvelope:
                                    Utils.ThrowException(error_code.invalid_rate, "Weight must be less than " + max_weight_in_ozs + "oz for " +
                                        rate.ServiceType + " " + rate.PackageType + ".");
                                    return;
                                default:
                                    Utils.ThrowException(error_code.invalid_rate, "Unexpected PackageType " + rate.PackageType + "for " + rate.ServiceType + " on max weight validation.");
                                    return;
                            }
                        }
                    }
                    break;
                case MailClass.UPSExpedited:
                case MailClass.UPSExpressSaver:
                case MailClass.UPSExpressEarlySM:
                case MailClass.UPSExpressSaverSM:
                case MailClass.UPSAccessPoint:
                    if ((decimal)rate.BillableWeightInOunces > 8.0m && rate.PackageType == PackageType.Letter)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 8 oz. in order to use " + rate.PackageType);
                        return;
                    }
                    if ((decimal)rate.BillableWeightInOunces > 2400.0m)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 150 lbs. in order to use " + rate.ServiceType);
                        return;
                    }
                    break;
                case MailClass.CanadaPostInternationalPriority:
                case MailClass.CanadaPostUSAPriority:
                    if ((decimal)rate.BillableWeightInOunces > 17.6m && rate.PackageType == PackageType.ExpressEnvelope)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 1.1 lbs. in order to use " + rate.PackageType + ".");
                        return;
                    }
                    if ((decimal)rate.BillableWeightInOunces > 52.8m && rate.PackageType == PackageType.Pak)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 3.3 lbs. in order to use " + rate.PackageType + ".");
                        return;
                    }
                    if ((decimal)rate.BillableWeightInOunces > 1056.0m)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 66 lbs. in order to use " + rate.ServiceType + ".");
                        return;
                    }
                    break;
                case MailClass.CanadaPostInternationalXpresspost:
                case MailClass.CanadaPostUSAXpresspost:
                case MailClass.CanadaPostUSAExpeditedParcel:
                case MailClass.CanadaPostInternationalParcelAir:
                case MailClass.CanadaPostInternationalParcelSurface:
                    if ((decimal)rate.BillableWeightInOunces > 1056.0m)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 66 lbs. in order to use " + rate.ServiceType + ".");
                        return;
                    }
                    break;
                case MailClass.CanadaPostInternationalTrackedPacket:
                case MailClass.CanadaPostUSATrackedPacket:
                case MailClass.CanadaPostInternationalSmallPacketAir:
                case MailClass.CanadaPostInternationalSmallPacketSurface:
                case MailClass.CanadaPostInternationalSmallPacketUSAAir:
                    if ((decimal)rate.BillableWeightInOunces > 70.4m)
                    {
                        Utils.ThrowException(error_code.invalid_rate, "The total weight must be less than 4.4 lbs. in order to use " + rate.ServiceType + ".");
                        return;
                    }
                    break;
            } // end switch service_type
        }
    }
	
}
