/*
 * Static helpers on the partial Utils class that label add-on types, pick a carrier's rate set,
 * classify mail classes, sort types and entry facilities, compute package size and insured
 * amounts, and validate the add-ons on a Rate. Validation starts at
 * ValidateDomesticAddOnConstraints or ValidateInternationalAddOnConstraints, which both call
 * ValidateAddOnConstraints. That method runs RangeValidation first, then the package, layout and
 * destination checks, then the prohibited, required and mail-class support checks for each add-on.
 * The checks in this file report failure by throwing exceptions such as invalid_rate, so a true
 * return means no check threw. SetIncludedInsurance may write to rate.InsuredValue, so callers
 * that read that field afterwards see the adjusted value.
 */
using System;
using System.Collections.Generic;

using RateAPI;
using RateAPI.RateSet.Minimalistic;
using Daltedor.Common.PostalProtocol;
using daltedor.altalix.rates.protocol;

namespace daltedor.rates
{
    public partial class Utils
    {
        /// <summary>
        /// Maps an add-on type to a display label through a flat switch. A value without a case,
        /// including a new enum member, yields "Unknown" rather than throwing. Labels are not
        /// unique: US_A_SR and US_E_SC both give "Signature Required", US_A_ASR and US_A_ADS both
        /// give "Adult Signature Required", and US_A_OPU and US_A_POUR share one case, so a label
        /// cannot be mapped back to a single type.
        /// </summary>
        public static string GetAddOnDescription(daltedor.altalix.rates.protocol.AddOnType addOnType)
        {
            switch (addOnType)
            {
                case daltedor.altalix.rates.protocol.AddOnType.US_A_INS:
                    return "USPS Insurance";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_COD:
                    return "Collect on Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_DC:
                    return "Tracking";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_SC:
                    return "Signature Confirmation";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_CM:
                    return "Certificate of Mailing";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_CERT:
                    return "Certified Mail";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_RRopt:
                    return "Return Receipt";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_RRM:
                    return "Return Receipt for Merchandise";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_REG:
                    return "Registered Mail";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_RD:
                    return "Restricted Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_FRG:
                    return "Fragile";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ESH:
                    // US_A_ESH is labelled plain "Insurance" and US_A_INS "USPS Insurance", yet
                    // SetIncludedInsurance resets the insured value for both in the same way.
                    return "Insurance";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ESR:
                    return "Insurance for Registered Mail";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_HP:
                    return "Hidden Postage";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_SR:
                    return "Signature Required";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_NSS:
                    return "No Saturday Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_SHD:
                    return "Sunday/Holiday Guaranteed";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_NND:
                    return "Notice of Non-Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ER:
                    return "Electronic Return Receipt";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_LA:
                    return "Live Animal";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_LAF:
                    return "Live Animal with Fee";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_H_MT:
                    return "Hazardous Materials";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_CRT:
                    return "Cremated Remains";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_10AM:
                    return "10:30 AM Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ASR:
                    return "Adult Signature Required";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ASW:
                    return "Adult Signature Restricted Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_PER:
                    return "Perishable";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_HFPUP:
                    return "Hold For Pickup";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_OAD:
                    return "Open And Distribute";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_POU:
                    return "Pay-on-Use";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_SAT:
                    return "Saturday Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_RES:
                    return "Residential Delivery";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_NSP:
                    return "NonStackable Pallet";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ISR:
                    return "Indirect Signature Required";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_DSR:
                    return "Direct Signature Required";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_ADS:
                    return "Adult Signature Required";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_DDU:
                    return "USPS Delivered Duty Paid";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_OPU: // Yes, there are two
                case daltedor.altalix.rates.protocol.AddOnType.US_A_POUR:
                    return "Pay On Use Return";
                // The US_E_ types follow the US_A_ ones. US_E_PPI is also the one type whose
                // insured value SetIncludedInsurance returns untouched.
                case daltedor.altalix.rates.protocol.AddOnType.US_E_PPI:
                    return "Parcel Guard Insurance";
                case daltedor.altalix.rates.protocol.AddOnType.US_E_DC:
                    return "Delivery Confirmation";
                case daltedor.altalix.rates.protocol.AddOnType.US_E_SC:
                    return "Signature Required";
                case daltedor.altalix.rates.protocol.AddOnType.US_E_EI:
                    return "Carrier Insurance";
                case daltedor.altalix.rates.protocol.AddOnType.US_A_INSTA:
                    return "Insta Label";
                // The default keeps the method total, so callers always get a non-null string.
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Returns the rate set for a carrier. USPS resolves to RateCalc.PostalRS, and any other
        /// carrier is looked up in the ConsolidatorRatesets dictionary. The result is null when
        /// that dictionary is null or has no entry for the carrier, so callers must handle null for
        /// non-USPS carriers.
        /// </summary>
        public static RateAPI.RateSet.Minimalistic.RateSet GetConsolidatorRateSet(RateCalculator RateCalc, Carrier carrierType)
        {
            RateAPI.RateSet.Minimalistic.RateSet r = null;
            // USPS never consults ConsolidatorRatesets, even if that dictionary holds a USPS
            // entry.
            switch (carrierType)
            {
                case Carrier.USPS:
                    r = RateCalc.PostalRS;
                    break;
                default:
                    // The null guard lets a calculator without consolidator rate sets return null
                    // instead of failing. On a miss, TryGetValue sets r to null.
                    if (RateCalc.ConsolidatorRatesets != null)
                    {
                        RateCalc.ConsolidatorRatesets.TryGetValue(carrierType, out r);
                    }
                    break;
            }
            return r;
        }

        #region Insured Value

        /// <summary>
        /// Returns the insured amount still to be paid once the mail class's included insurance is
        /// applied, and may rewrite rate.InsuredValue along the way. For US_E_PPI the insured value
        /// is returned as is. If the mapped class has an IncludedInsurance entry and the rate
        /// qualifies through its presort or ground-rate flags, only the excess is charged: with 100
        /// included, insured 250 returns 150 and insured 80 returns 0. Without an entry, or when
        /// the rate does not qualify, the full InsuredValue is returned.
        /// </summary>
        internal static decimal SetIncludedInsurance(AddOnType addOnType, Rate rate)
        {
            if (addOnType == AddOnType.US_E_PPI)
            {
                return rate.InsuredValue;
            }

            // IncludedInsurance is keyed by the class that GetCompatibleUSPSService maps to. Every
            // lookup below uses mailclass, while the eligibility tests still use the raw
            // rate.ServiceType.
            MailClass mailclass = GetCompatibleUSPSService(rate.ServiceType);

            //Verify the MailClass entry in IncludedInsurance is present
            if (rate.IncludedInsurance.ContainsKey(mailclass))
            {
                //Validate insurance type (insured and signature)
                if ((addOnType == AddOnType.US_A_INS || addOnType == AddOnType.US_A_ESH) && (rate.InsuredValue == 0 || (rate.InsuredValue > rate.IncludedInsurance[mailclass] && ((rate.ServiceType == MailClass.Package_Services_Priority_Mail_International && rate.CanPrintPMIPresort == false) || (rate.ServiceType == MailClass.Package_Services_Priority_Mail_Express_International && rate.CanPrintPMEIPresort == false)))))
                {
                    //InsuredValue is sticky for GetRates but should be based on IncludedInsurance for other request types
                    if (!rate.IsGetRates || rate.InsuredValue == 0 || addOnType == AddOnType.US_A_INS)
                    {
                        // Reached only for US_A_INS or US_A_ESH. This happens when the insured
                        // value is zero, or when it exceeds the included amount on Priority Mail
                        // International or Priority Mail Express International without the
                        // matching presort flag. The value is then reset to the included amount,
                        // except that GetRates requests keep a non-zero ESH value. Example: a
                        // GetRates request with ESH and insured 300 keeps 300, while the same
                        // request with US_A_INS drops to the included amount.
                        rate.InsuredValue = rate.IncludedInsurance[mailclass];
                    }
                }

                //Validate ESH eligibility based on included value (see bug 29288)
                if (IsFirstClassInternational(rate.ServiceType) && rate.CanPrintFCIPresort || //insured
                    (IsPMI(rate.ServiceType) && rate.CanPrintPMIPresort) ||
                    (IsEMI(rate.ServiceType) && rate.CanPrintPMEIPresort) ||
                    ((rate.ServiceType == MailClass.Standard_Post_Permit_IMb ||
                    rate.ServiceType == MailClass.Standard_Post_Metered_Envelopes ||
                    rate.ServiceType == MailClass.Standard_Post_Permit_Pressed_or_Lithographed_Envelopes_IMb ||
                    rate.ServiceType == MailClass.Package_Services_Media_Mail_Par ||
                    rate.ServiceType == MailClass.Package_Services_Library_Mail_Par
                    )
                    && rate.CanPrintGPRate) ||
                    (
                    (rate.ServiceType == MailClass.Standard_Post_Presort_Permit_IMb ||
                    rate.ServiceType == MailClass.Standard_Post_Pre_Sorted_Metered_Envelopes ||
                    rate.ServiceType == MailClass.Standard_Post_Pre_Sorted_Metered_Letters ||
                    rate.ServiceType == MailClass.Package_Services_Library_Mail_Parcel_Select ||
                    rate.ServiceType == MailClass.Package_Services_Media_Mail_Parcel_Select
                    ) &&
                    rate.CanPrintGPSmartSaverRate))
                {
                    //Calculate remaining insurance to be purchased
                    if (rate.InsuredValue <= rate.IncludedInsurance[mailclass])
                    {
                        // The included amount covers everything, so nothing extra is owed. An
                        // insured value exactly equal to the included amount also lands here.
                        return 0.0m;
                    }
                    else
                    {
                        // Only the part above the included amount is charged: insured 500 with 100
                        // included gives 400. The result is always positive because the branch
                        // above handled the less-or-equal case.
                        return rate.InsuredValue - rate.IncludedInsurance[mailclass];
                    }
                }
            }

            // Fallback for every type on classes with no IncludedInsurance entry, and for rates
            // without the qualifying presort or ground-rate flag. The whole insured value is
            // returned, possibly after the reset above.
            return rate.InsuredValue;
        }

        #endregion Insured Value

        #region Parcel Select Lightweight Destination Entry

        /// <summary>
        /// Decides whether a sort type and a destination entry facility form an allowed lightweight
        /// destination-entry pairing. ThreeDigit accepts SCF, ASF or NDC; ThreeDigitScheme accepts
        /// ASF or NDC; ScfPresorted accepts NDC or Excess; RegularPresorted accepts only Excess.
        /// Any other sort type, or a facility outside the accepted set, returns false;
        /// ThreeDigitScheme with SCF, for example, is rejected.
        /// </summary>
        public static bool IsParcelSelectLightweightDestinationEntry(DestinationFacilityTypeV1 entryFacility, SortType sortType)
        {
            switch (sortType)
            {
                case SortType.ThreeDigit:
                    if (entryFacility == DestinationFacilityTypeV1.SCF || entryFacility == DestinationFacilityTypeV1.ASF || entryFacility == DestinationFacilityTypeV1.NDC)
                        return true;
                    break;
                case SortType.ThreeDigitScheme:
                    if (entryFacility == DestinationFacilityTypeV1.ASF || entryFacility == DestinationFacilityTypeV1.NDC)
                        return true;
                    break;
                case SortType.ScfPresorted:
                    if (entryFacility == DestinationFacilityTypeV1.NDC || entryFacility == DestinationFacilityTypeV1.Excess)
                        return true;
                    break;
                case SortType.RegularPresorted:
                    if (entryFacility == DestinationFacilityTypeV1.Excess)
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly the four sort types that have cases in
        /// IsParcelSelectLightweightDestinationEntry. A sort type that passes here can still be
        /// rejected there for its facility, and adding a sort type to only one of the two methods
        /// makes them disagree.
        /// </summary>
        public static bool IsSortTypeValidForParcelSelectLightweightDestinationEntry(SortType sortType)
        {
            switch (sortType)
            {
                case SortType.ThreeDigit:
                case SortType.ThreeDigitScheme:
                case SortType.ScfPresorted:
                case SortType.RegularPresorted:
                    return true;
            }
            return false;
        }

        #endregion Parcel Select Lightweight Destination Entry

        #region Sort Type

        /// <summary>
        /// UNSPECIFIED is the only value treated as absent. Every other sort type counts as
        /// specified, including ones the lightweight checks reject.
        /// </summary>
        public static bool IsSortTypeSpecified(SortType sortType)
        {
            return sortType != SortType.UNSPECIFIED;
        }

        #endregion Sort Type

        /// <summary>
        /// Mirrors IsSortTypeSpecified for facilities: only DestinationFacilityTypeV1.None counts
        /// as not specified.
        /// </summary>
        public static bool IsEntryFacilitySpecified(DestinationFacilityTypeV1 entryFacility)
        {
            return !(entryFacility == DestinationFacilityTypeV1.None);
        }

        #region UPS Service

        /// <summary>
        /// True for a mail class that passes either the domestic or the international UPS test.
        /// </summary>
        public static bool IsUpsMailClass(MailClass mailClass)
        {
            return IsUpsDomesticMailClass(mailClass) || IsUpsInternationalMailClass(mailClass);
        }

        public static bool IsUpsDomesticMailClass(MailClass mailClass)
        {
            // Compares the enum's integer value against the inclusive range 76 to 82, plus one
            // named class. The result therefore depends on the numeric layout of MailClass, and
            // inserting or renumbering members changes which classes match.
            return (76 <= (int)mailClass && (int)mailClass <= 82) || mailClass == MailClass.Package_Services_UPS_Next_Day_Air_Saver;
        }

        public static bool IsUpsInternationalMailClass(MailClass mailClass)
        {
            // Uses the same numeric-range test with the inclusive range 83 to 87. The two ranges
            // do not overlap, so no class matches both the domestic and the international range.
            return (83 <= (int)mailClass && (int)mailClass <= 87);
        }

        #endregion

        #region Holiday

        /// <summary>
        /// Passes the date and carrier unchanged to PostalHolidayCalculator, so rate code can ask
        /// Utils instead of the calculator.
        /// </summary>
        public static bool IsCarrierHoliday(DateTime date, Carrier carrier)
        {
            return PostalHolidayCalculator.IsPostalHoliday(date, carrier);
        }

        /// <summary>
        /// Returns the carrier-keyed dictionary that PostalHolidayCalculator builds, without
        /// filtering it here.
        /// </summary>
        public static Dictionary<Carrier, List<DateTime>> GetCarrierHolidayList()
        {
            return PostalHolidayCalculator.GetPostalHolidayList();
        }

        #endregion

        #region CanadaPost

        /// <summary>
        /// Lists the four Canada Post domestic classes; every other value returns false.
        /// </summary>
        public static bool IsCanadaPostDomesticMailClass(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.Package_Services_Expedited_Parcel_Letters_Canada_Post:
                case MailClass.Package_Services_Priority_Letters_Canada_Post:
                case MailClass.Package_Services_Xpresspost_Canada_Post:
                case MailClass.Package_Services_Regular_Parcel_Canada_Post:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lists twelve Canada Post international classes. None of them is in the domestic list, so
        /// IsCanadaPostMailClass is simply the union of the two lists.
        /// </summary>
        public static bool IsCanadaPostInternationalMailClass(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.Package_Services_Air_Parcel_Canada_Post:
                case MailClass.Package_Services_Expedited_North_America_Canada_Post:
                case MailClass.Package_Services_Letter_Post_Letter_Post_In_Canada_Post:
                case MailClass.Package_Services_Letter_Post_Letter_Post_Outside_Canada_Post:
                case MailClass.Package_Services_Light_Parcel_Service_Canada_Post:
                case MailClass.Package_Services_Small_Packet_Air_Canada_Post:
                case MailClass.Package_Services_Small_Packet_Surface_Canada_Post:
                case MailClass.Package_Services_Special_Parcel_Canada_Post:
                case MailClass.Package_Services_Surface_Parcel_Canada_Post:
                case MailClass.Package_Services_Tracked_Packet_Air_Canada_Post:
                case MailClass.Package_Services_Tracked_Packet_Surface_Canada_Post:
                case MailClass.Package_Services_USA_Priority_Canada_Post:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ValidateAddOnConstraints uses this union to exempt Canada Post classes from the
        /// exactly-one-confirmation rule.
        /// </summary>
        public static bool IsCanadaPostMailClass(MailClass serviceType)
        {
            return Utils.IsCanadaPostDomesticMailClass(serviceType) || Utils.IsCanadaPostInternationalMailClass(serviceType);
        }

        #endregion

        #region PackageServices

        /// <summary>
        /// Get the total of said package dimensions: the longest side plus 2 * (sum of the two other sides)
        /// </summary>
        /// <param name="rate">The rate that will be packaged.</param>
        /// <returns>The sum of the packages dimensions represented as: longest + (2 * middle) + (2 * shortest), or 0 if any dimension is not positive.</returns>
        public static double GetLengthPlusGirthOfPackage(Rate rate)
        {
            // A zero or negative side returns 0.0 before sorting: length 10, width 0 and height 5
            // return 0.0 rather than a partial girth.
            if (rate.Length <= 0 || rate.Height <= 0 || rate.Width <= 0) // if any of the inputs are illegal we return a default value
                return 0.0;
            List<double> orderedPackageDimesions = new List<double>(0);
            orderedPackageDimesions.Add(rate.Length);
            orderedPackageDimesions.Add(rate.Width);
            orderedPackageDimesions.Add(rate.Height);

            // Sorting makes the result independent of which field holds the longest side. The
            // formula below reads index 2 as the longest side and indices 0 and 1 as the other
            // two.
            orderedPackageDimesions = SortDimensions(orderedPackageDimesions);

            // Example: length 4, width 10 and height 6 sort to 4, 6, 10, giving 10 + (6 + 4) * 2 =
            // 30.
            return (orderedPackageDimesions[2]) + ((orderedPackageDimesions[1]) + (orderedPackageDimesions[0])) * 2.0;
        }
        #endregion

        /// <summary>
        /// Extracts the 3 digit zip code from a five/nine digit zip code.
        /// </summary>
        /// <param name="zipCode">The five/nine digit zipcode (treated as a string)</param>
        /// <returns>The integer 3 digit zip code equivalent, otherwise zero upon error.</returns>
        public static int Get3DigitZipCode(string zipCode)
        {
            // first we ensure the input is legal 
            int result = 0; // default to return on error
            // A null or empty string, or one shorter than three characters, skips parsing and
            // returns 0.
            if (!String.IsNullOrEmpty(zipCode) && zipCode.Length >= 3)
            {
                // Only the first three characters are parsed, and the TryParse result is not
                // checked, so a failed parse leaves result at 0. "12345-6789" gives 123, "01234"
                // gives 12 because the int drops the leading zero, and "AB123" gives 0. A return
                // of 0 therefore cannot be told apart from a "000" prefix.
                int.TryParse(zipCode.Substring(0, 3), out result);
            }
            return result;
        }


        #region AddOn Validation

        /// <summary>
        /// Domestic entry point. It passes the rate calculator along with whether IsNSARate reports
        /// the rate as negotiated, which turns on the hidden-postage rule in
        /// ValidateAddOnConstraints.
        /// </summary>
        public static bool ValidateDomesticAddOnConstraints(daltedor.altalix.rates.protocol.Rate rate, daltedor.rates.domestic.DomesticRateCalculation rateCalculation)
        {
            return ValidateAddOnConstraints(rate, rateCalculation.RateCalc, rateCalculation.RateCalc.IsNSARate(rate));
        }

        /// <summary>
        /// International entry point. When US_A_DC is present, VerifyDeliveryConfSupported runs
        /// with true before the shared checks. isNSA is always false here, so the hidden-postage
        /// rule never applies through this path.
        /// </summary>
        public static bool ValidateInternationalAddOnConstraints(daltedor.altalix.rates.protocol.Rate rate, daltedor.rates.International.InternationalRateCalculation rateCalculation)
        {
            if (rate.ContainsAddonType(AddOnType.US_A_DC))
            {
                rateCalculation.VerifyDeliveryConfSupported(rate, true);
            }
            return ValidateAddOnConstraints(rate, rateCalculation.RateCalc, false);
        }

        // Summary:
        //     Checks given Addons to see if they are compatible.
        //     Validates hidden postage for NSA rates, value ranges, destination, package
        //     and print layout compatibility, confirmation Addon counts, prohibited and
        //     required Addons, and that each Addon is supported for the mail class.
        //
        // Parameters:
        //   rate:
        //     A valid Rate Object.
        //
        //   rate_set_:
        //     The RateCalculator used to obtain the rate sets and rating factors.
        //
        //   isNSA:
        //     True, if the rate comes from a Negotiated Service Agreement.
        //
        // Returns:
        //     True, if the AddOns fulfill all requirements.
        //
        // Remarks:
        //     Throws an invalid_rate (or a range validation exception) when a requirement
        //     is not met.
        private static bool ValidateAddOnConstraints(daltedor.altalix.rates.protocol.Rate rate, RateCalculator rate_set_, bool isNSA)
        {
            // The hidden-postage rule applies only to domestic NSA rates, and Netstamp and
            // reseller rates are exempt. It runs before RangeValidation, so a missing US_A_HP is
            // reported ahead of any value-range error.
            if (rate.IsDomestic)
            {
                //Validate Hidden Postage if it's an NSA
                if (isNSA && !rate.ContainsAddonType(AddOnType.US_A_HP) && !rate.Netstamp && !rate.IsReseller)
                {
                    log.Warn("Account with negotiated service agreement attempted to create indicium without hidden postage.");

                    throw new invalid_rate("You must choose Hidden Postage (SC-A-HP) when printing with a rate from a Negotiated Service Agreement (NSA).");
                }
            }

            // Validates Amounts obtained from the rate_set_ for the provided Addons
            RangeValidation(rate, rate_set_);

            // Get all available AddOn based on PackageType and rate_set_
            AddOnType[] supported_AddOnType = Utils.GetAvailableAddOnByMailClass(rate, rate_set_.PostalRS.GetSpecialRatingRule(rate.ShipDate), rate_set_.RateCalcFactors.ParcelSelectLightWeight);

            // These three flags are computed once and reused by the first-class flat check and by
            // the confirmation count further down.
            bool signature_confirmation = rate.ContainsAddonType(AddOnType.US_A_SC);
            bool delivery_confirmation = rate.ContainsAddonType(AddOnType.US_A_DC);
            
            bool certifiedMail = rate.ContainsAddonType(AddOnType.US_A_CERT);

            String errorMessage;
            //If NBR Utils check for FirstClass Mail
            if (Utils.IsFirstClass(rate.ServiceType) || rate.ServiceType == MailClass.Package_Services_Media_Mail)
            {
                if (signature_confirmation || delivery_confirmation)
                {
                    // When both SC and DC are present, only US_A_SC is passed to this helper. The
                    // helper fills errorMessage, which becomes the text of the exception.
                    if (!domestic.DomesticRateCalculationHelper.AreAddonsValidForFCAndMMFlats(rate.ServiceType, rate.PackageType, (signature_confirmation ? AddOnType.US_A_SC : AddOnType.US_A_DC), out errorMessage))
                        throw new invalid_rate(errorMessage);
                }
            }

            // The package, print-layout and required-for-layout checks run for every rate,
            // domestic or international, before any destination check. Nothing they return is read
            // here.
            domestic.DomesticRateCalculationHelper.CheckAddOnPackageCompatibility(rate);
            
            domestic.DomesticRateCalculationHelper.CheckAddOnPrintLayoutCompatibility(rate);

            domestic.DomesticRateCalculationHelper.CheckRequiredAddonsForPrintLayout(rate);

            // Count how many of DC, SC and Certified Mail the destination supports
            int supportsDestinationAddonCount = 0;
            // Counts how many of DC, SC and Certified Mail the destination accepts, from 0 to 3.
            // Only the non-first-class branch of the confirmation rule reads this count, and a
            // count of 0 turns that rule off.
            if (domestic.DomesticRateCalculationHelper.IsAddonSupportedByDestination(rate, AddOnType.US_A_DC))
                supportsDestinationAddonCount++;
            if (domestic.DomesticRateCalculationHelper.IsAddonSupportedByDestination(rate, AddOnType.US_A_SC))
                supportsDestinationAddonCount++;
            if (domestic.DomesticRateCalculationHelper.IsAddonSupportedByDestination(rate, AddOnType.US_A_CERT))
                supportsDestinationAddonCount++;

            //Check if addons are compatible with destination
            if (rate.AddOns != null)
            {
                foreach (AddOn addOn in rate.AddOns)
                {
                    // Every add-on must be allowed at the destination. The first one that is not
                    // stops validation with a message naming the state and ZIP.
                    if (!domestic.DomesticRateCalculationHelper.IsAddonSupportedByDestination(rate, addOn.AddOnType))
                    {
                        log.Warn(addOn.AddOnType + " is not allowed for " + rate.ToState + " " + rate.ToZIPCode);
                        throw new invalid_rate(addOn.AddOnType + " is not allowed for " + rate.ToState + " " + rate.ToZIPCode);
                    }
                    else     // Check to make sure Addon is allowed to be used with the rate
                    {
                        // Check to ensure delivery confirmation or SC not being used on letters
                        if ((addOn.AddOnType == AddOnType.US_A_SC || addOn.AddOnType == AddOnType.US_A_DC)
                            && (rate.PackageType == PackageType.Envelope || rate.PackageType == PackageType.LargeEnvelope)
                            && (rate.ServiceType == MailClass.First_Class || rate.ServiceType == MailClass.Postcards))
                        {
                            // SC or DC on an Envelope or LargeEnvelope for First_Class or
                            // Postcards is refused here, even though the destination accepts the
                            // add-on.
                            log.Debug("skipping DC for letter or postcard");
                            throw new invalid_rate(addOn.AddOnType + " is not allowed for " + rate.PackageType + " " + rate.ServiceType);
                        }
                    }
                }
            }

            // Verifies that only one Electronic Option Signature is passed
            bool electronicAdultSignature = rate.ContainsAddonType(AddOnType.US_A_ASR) || rate.ContainsAddonType(AddOnType.US_A_ASW);
            
            // The confirmation rules apply only to domestic rates with electronic services, no
            // adult signature add-on (ASR or ASW), and a class other than Postcards. An adult
            // signature add-on therefore bypasses all of them.
            if ((rate.ElectronicServices) && (!electronicAdultSignature) && (rate.IsDomestic) && (rate.ServiceType != MailClass.Postcards))
            {
                // Both state tests treat a null or empty ToState as false, so such a rate is never
                // USPS-restricted.
                bool isUspsRestricted = !String.IsNullOrEmpty(rate.ToState) && Address_Knowledge.StateAbbrs.IsUSPSRestricted(rate.ToState);
                bool isApoOrFpo = !String.IsNullOrEmpty(rate.ToState) && Address_Knowledge.StateAbbrs.IsAPOFPOState(rate.ToState);

                // Counts SC, DC and Certified Mail, from 0 to 3: SC with Certified Mail gives 2.
                int confirmationAddonCount = (signature_confirmation ? 1 : 0) + (delivery_confirmation ? 1 : 0) + (certifiedMail ? 1 : 0);

                // Verification for Certified Mail
                if (rate.ServiceType == MailClass.First_Class && certifiedMail)
                {
                    // For First_Class, Certified Mail rules out both SC and DC. This check gives a
                    // more specific message before the count check below.
                    if (signature_confirmation || delivery_confirmation)
                    {
                        throw new invalid_rate("You cannot choose Signature Confirmation (US-A-SC) or Delivery Confirmation (US-A-DC) with Certified Mail.");
                    }
                }

                // ParcelSelect does not support Certified Mail
                if (rate.ServiceType == MailClass.Package_Services_Parcel_Select && certifiedMail)
                {
                    // Parcel Select refuses Certified Mail outright, whatever other confirmation
                    // add-ons are present.
                    throw new invalid_rate("USPS_Certified_Mail is not supported for mail class ParcelSelect");
                }

                // RetailGround does not support Certified Mail
                if (rate.ServiceType == MailClass.Package_Services_Retail_Ground && certifiedMail)
                {
                    // Retail Ground refuses Certified Mail outright, the same way as Parcel
                    // Select.
                    throw new invalid_rate("USPS_Certified_Mail is not supported for mail class RetailGround");
                }

                // First-class classes, Media Mail and Parcel Post allow zero or one confirmation
                // add-on. Other classes need exactly one when the destination supports at least
                // one of them, the state is not USPS-restricted and the class is not Canada Post.
                // For example, Priority Mail with none of SC, DC or Certified Mail fails for an
                // unrestricted destination that supports DC, while First_Class with none passes.
                if (Utils.IsFirstClass(rate.ServiceType) || rate.ServiceType == MailClass.Package_Services_Media_Mail || rate.ServiceType == MailClass.Package_Services_Parcel_Post)
                {
                    if (confirmationAddonCount > 1)
                    {
                        throw new invalid_rate("You cannot choose more than one Signature Confirmation (US-A-SC) and/or Delivery Confirmation (US-A-DC) for a First Class, Media Mail or Parcel Select shipping label.");
                    }
                }
                else if ((supportsDestinationAddonCount > 0) && (!isUspsRestricted) && (!IsCanadaPostMailClass(rate.ServiceType)))
                {
                    // bug 20708, all mailclasses but first class should validate this string.
                    if (confirmationAddonCount != 1)
                    {
                        
                        // Both zero and more than one land here: SC plus DC on Priority Mail gives
                        // a count of 2.
                        throw new invalid_rate("You must choose exactly one of Signature Confirmation (US-A-SC) or Delivery Confirmation (US-A-DC) for a shipping label.");
                    }
                }
            }

            if (rate.AddOns == null)
            {
                // With no add-ons the per-add-on checks have nothing to do, so validation succeeds
                // once the checks above have passed.
                return true;
            }

            // Validate that any required AddOns are included
            foreach (AddOn addOn in rate.AddOns)
            {
                // Each add-on's constraint depends on the rate and on the special rating rule for
                // the ship date, which is fetched again on every iteration.
                AddOn addOnConstraint = GetAddOnConstraints(rate, addOn, rate_set_.PostalRS.GetSpecialRatingRule(rate.ShipDate));

                //Check that no prohibited addons are present
                foreach (AddOn addon1 in rate.AddOns)
                {
                    // Every add-on is tested against every add-on on the rate, itself included, so
                    // n add-ons mean n * n checks. The first prohibited pair throws, and the
                    // branches below only choose its message.
                    if (addOnConstraint.ContainProhibited(addon1.AddOnType))
                    {
                        string message;
                        // Check to ensure they aren't using more than one special content types
                        if (IsSpecialContentType(addon1.AddOnType) && IsSpecialContentType(addOn.AddOnType))
                        {
                            // Two special content types take priority over the other messages. The
                            // log names both types, while the thrown text stays generic.
                            message = "Only one Special Content Type can be declared for a mailpiece: " + addon1.AddOnType + ", " + addOn.AddOnType;
                            log.Warn(message);
                            throw new invalid_rate("Only one Special Content Type can be declared for a mailpiece");
                        }

                        //specific handling for mixed addons due to inheritance - TFS 13836
                        if ((addOn.AddOnType == AddOnType.US_A_COD && addon1.AddOnType == AddOnType.US_A_REG) || (addOn.AddOnType == AddOnType.US_A_REG && addon1.AddOnType == AddOnType.US_A_COD))
                        {
                            // The REG/COD pair gets its own message only for first-class classes.
                            // For any other class it falls through to the generic prohibited
                            // message below.
                            if (IsFirstClass(rate.ServiceType))
                            {
                                message = "The combination of " + AddOnType.US_A_REG + " and " + AddOnType.US_A_COD + " is not supported for " + rate.ServiceType + " mail.";

                                log.Warn(message);
                                throw new invalid_rate(message);
                            }
                        }

                        if (addOn.AddOnType == AddOnType.US_A_ESH || addon1.AddOnType == AddOnType.US_A_ESH)
                        {
                            // When ESH is on either side of the pair, the message shows
                            // MerchantName followed by " Insurance" instead of its enum name; the
                            // other side keeps its enum name.
                            string insuranceAvailable = (addon1.AddOnType == AddOnType.US_A_ESH) ? (rate.MerchantName + " Insurance") : addon1.AddOnType.ToString();
                            string insuranceBase = (addOn.AddOnType == AddOnType.US_A_ESH) ? (rate.MerchantName + " Insurance") : addOn.AddOnType.ToString();
                            message = insuranceAvailable + " is prohibited for use of " + insuranceBase;
                            log.Warn(message);
                            throw new invalid_rate(message);
                        }

                        // Generic message for any other prohibited pair: the offending add-on
                        // first, then the add-on whose constraint forbids it.
                        message = addon1.AddOnType + " is prohibited for use of " + addOn.AddOnType;
                        log.Warn(message);
                        throw new invalid_rate(message);
                    }
                }

                // Required add-ons are checked only after the prohibited ones, with the rate and
                // calculator passed through. Nothing it returns is read here.
                addOnConstraint.ContainAllRequired(addOn.AddOnType, rate, rate_set_);

                bool supported = false;

                // Verify that the AddOn is supported for the provided rate (MailClass)
                foreach (AddOnType type in supported_AddOnType)
                {
                    if (type == addOn.AddOnType)
                    {
                        supported = true;
                        break;
                    }
                }
                if (supported == false)
                {
                    log.Warn(addOn.AddOnType + " is not supported for mail class " + rate.ServiceType);
                    throw new invalid_rate(addOn.AddOnType + " is not supported for mail class " + rate.ServiceType);
                }
            }
            // Reached only when every add-on passed the prohibited, required and supported checks.
            return true;
        }

        /// <summary>
        /// Builds a fresh array on each call, listing the mail classes in a fixed order. The order
        /// runs from MailClass.None through USPS domestic and international classes, Priority and
        /// Express variants, UPS classes, presort and parcel variants, international letter classes
        /// and Canada Post classes, to First Class International Package last. Each call returns a
        /// new array that callers may change freely.
        /// </summary>
        public static MailClass[] GetDesiredMailClasses()
        {
            // The list of services
            List<MailClass> mailClassList = new List<MailClass>();

            // our combo of mail classes
            mailClassList.Add(MailClass.None);
            mailClassList.Add(MailClass.First_Class);
            mailClassList.Add(MailClass.Postcards);
            mailClassList.Add(MailClass.Package_Services_Media_Mail);
            mailClassList.Add(MailClass.Package_Services_Parcel_Select);
            mailClassList.Add(MailClass.Package_Services_Bound_Printed_Matter);
            mailClassList.Add(MailClass.Package_Services_First_Class_Mail_International);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_International);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Express_International);
            mailClassList.Add(MailClass.Package_Services_Parcel_Post);
            mailClassList.Add(MailClass.Standard_Post_Permit_IMb);
            mailClassList.Add(MailClass.Standard_Post_Metered_Envelopes);
            mailClassList.Add(MailClass.Standard_Post_Presort_Permit_IMb);
            mailClassList.Add(MailClass.Standard_Post_Pre_Sorted_Metered_Envelopes);

            // PRIORITY
            mailClassList.Add(MailClass.Package_Services_Priority_Mail);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Large_Flat_Rate_Box);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Small_Flat_Rate_Box);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Flat_Rate_Envelope);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Legal_Flat_Rate_Envelope);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Padded_Flat_Rate_Envelope);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Regional_Flat_Rate_Box_A);
            mailClassList.Add(MailClass.Package_Services_Priority_Mail_Regional_Flat_Rate_Box_B);

            // Premium
            mailClassList.Add(MailClass.Package_Services_Express_Mail);
            mailClassList.Add(MailClass.Package_Services_Express_Mail_Flat_Rate_Envelope);
            // The returned array follows these Add calls exactly, so Retail Ground sits between
            // the Express classes and the UPS classes.
            mailClassList.Add(MailClass.Package_Services_Retail_Ground);

            // UPS
            mailClassList.Add(MailClass.Package_Services_UPS_Ground);
            mailClassList.Add(MailClass.Package_Services_UPS_3_Day_Select);
            mailClassList.Add(MailClass.Package_Services_UPS_2nd_Day_Air);
            mailClassList.Add(MailClass.Package_Services_UPS_2nd_Day_Air_AM);
            mailClassList.Add(MailClass.Package_Services_UPS_Next_Day_Air);
            mailClassList.Add(MailClass.Package_Services_UPS_Next_Day_Air_Early);
            mailClassList.Add(MailClass.Package_Services_UPS_Ground_Saver);
            mailClassList.Add(MailClass.Package_Services_UPS_Next_Day_Air_Saver);
            mailClassList.Add(MailClass.Package_Services_UPS_Standard);
            mailClassList.Add(MailClass.Package_Services_UPS_Worldwide_Expedited);
            mailClassList.Add(MailClass.Package_Services_UPS_Worldwide_Saver);
            mailClassList.Add(MailClass.Package_Services_UPS_Worldwide_Express);
            mailClassList.Add(MailClass.Package_Services_UPS_Worldwide_Express_Plus);

            mailClassList.Add(MailClass.Standard_Post_Permit_Pressed_or_Lithographed_Envelopes_IMb);
            mailClassList.Add(MailClass.Standard_Post_Pre_Sorted_Metered_Letters);
            mailClassList.Add(MailClass.Package_Services_Media_Mail_Par);
            mailClassList.Add(MailClass.Package_Services_Library_Mail_Parcel_Select);
            mailClassList.Add(MailClass.Package_Services_Library_Mail_Par);
            mailClassList.Add(MailClass.Package_Services_Media_Mail_Parcel_Select);

            // and international stuff too
            mailClassList.Add(MailClass.Package_Services_Airmail_Letter_Post);
            mailClassList.Add(MailClass.Package_Services_International_Surface_Air_Lift);

            // Canada Post
            mailClassList.Add(MailClass.Package_Services_Expedited_Parcel_Letters_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Priority_Letters_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Xpresspost_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Regular_Parcel_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Air_Parcel_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Expedited_North_America_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Letter_Post_Letter_Post_In_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Letter_Post_Letter_Post_Outside_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Light_Parcel_Service_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Small_Packet_Air_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Small_Packet_Surface_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Special_Parcel_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Surface_Parcel_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Tracked_Packet_Air_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_Tracked_Packet_Surface_Canada_Post);
            mailClassList.Add(MailClass.Package_Services_USA_Priority_Canada_Post);

            // The sixteen Canada Post classes above are the union of IsCanadaPostDomesticMailClass
            // and IsCanadaPostInternationalMailClass. First Class International Package is
            // appended last.
            mailClassList.Add(MailClass.Package_Services_First_Class_Mail_International_Package);

            // ToArray copies the list into a new array of the same order.
            return mailClassList.ToArray();
        }

        // Summary:
        //     Validates that certain numeric values fall within the specifications for the
        //     Addons included in the rate object.
        //
        // Parameters:
        //   rate:
        //     A valid Rate Object.
        //
        //   rate_set_:
        //     The RateCalculator used to obtain the special rating rule.
        //
        // Remarks:
        //     This static method throws an Exception for InsuredValue, RegisteredValue,
        //
        //     CODValue, and Return Receipt insurance in the case that these values do
        //     not fall within the acceptable ranges.
        public static void RangeValidation(Rate rate, RateCalculator rate_set_)
        {
            // The special rating rule for the ship date selects the insured-value minimum used by
            // the INS/RRM and ER checks. Values of 9 or more select the alternate constant, and
            // lower values select MinimumInsuredValue.
            int specialRatingBehavior = rate_set_.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            decimal minimuminsuredvalue = specialRatingBehavior >= 9 ? AddOn.MinimumInsuredValueApril2015 : AddOn.MinimumInsuredValue;

            // With both US_A_INS and US_A_RRM, the insured value may be at most the minimum: a
            // value equal to it passes, and one cent more throws invalid_insurance.
            if (rate.ContainsAddonType(AddOnType.US_A_INS) && rate.ContainsAddonType(AddOnType.US_A_RRM))
                if (rate.InsuredValue > minimuminsuredvalue)
                {
                    log.Warn("US-A-INS is not supported with US-A-RRM if InsuredValue is greater than $" + minimuminsuredvalue);
                    throw new invalid_insurance("US-A-INS is not supported with US-A-RRM if InsuredValue is greater than $" + minimuminsuredvalue);
                }

            String errorMessage;

            if (rate.ContainsAddonType(AddOnType.US_A_REG))
            {
                // The registered-value bounds are inclusive at both ends, so a value exactly at
                // MinimumRegisteredValue or MaximumRegisteredValue passes.
                if (rate.RegisteredValue < AddOn.MinimumRegisteredValue || rate.RegisteredValue > AddOn.MaximumRegisteredValue)
                {
                    errorMessage = "The declared value for US-A-REG must be between $" + AddOn.MinimumRegisteredValue + " and $" + AddOn.MaximumRegisteredValue + ".";
                    log.Warn(errorMessage);
                    throw new invalid_registered_value(errorMessage);
                }
            }

            if (rate.ContainsAddonType(AddOnType.US_A_COD))
            {
                // The COD bounds are inclusive in the same way, so exactly MinimumCODValue or
                // MaximumCODValue passes.
                if (rate.CODValue < AddOn.MinimumCODValue || rate.CODValue > AddOn.MaximumCODValue)
                {
                    errorMessage = "The COD value for US-A-COD must be between $" + AddOn.MinimumCODValue + " and $" + AddOn.MaximumCODValue + ".";
                    log.Warn(errorMessage);
                    throw new invalid_cod_value(errorMessage);
                }
            }

            // With both US_A_ER and US_A_INS, the insured value must be strictly above the
            // minimum. That is the opposite side of the bound used by the INS/RRM check, so a
            // value equal to the minimum fails here but passes there.
            if (rate.ContainsAddonType(AddOnType.US_A_ER) && rate.ContainsAddonType(AddOnType.US_A_INS))
            {
                if (rate.InsuredValue <= minimuminsuredvalue)
                {
                    // {1:C} formats the minimum as currency in the current culture, unlike the
                    // plain decimal concatenation in the other messages.
                    errorMessage = String.Format("{0} requires USPS insurance of more than {1:C}.", AddOnType.US_A_ER.ToString(), minimuminsuredvalue);
                    log.Warn(errorMessage);
                    throw new invalid_rate(errorMessage);
                }
            }
        }
        #endregion
    }
}
