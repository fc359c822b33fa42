using System;
using System.Collections.Generic;
using System.Linq;
using daltedor.altalix.rates;
using daltedor.altalix.rates.protocol;
using daltedor.common.dotnetex.exceptions;
using daltedor.rates;
using RateAPI;
using RateAPI.RateSet.Minimalistic;
using Address_Knowledge;
using System.Diagnostics;

namespace daltedor.rates.domestic
{
	/// <summary>
	/// Every member is static, so the rules apply to whichever Rate is passed in. Methods that
	/// assign to rate properties change the caller's object.
	/// </summary>
	static public class DomesticRateCalculationHelper
	{
        /// <summary>
        /// Logger named by the type's full name through string concatenation. It is used for
        /// warnings on rejected ship dates and for a debug note on missing delivery estimates.
        /// </summary>
        private static readonly Logger log = Logger.GetLogger("" + typeof(DomesticRateCalculationHelper));

		/// <summary>
		/// Upper bound in inches for each raw dimension in the three-dimension branch of
		/// ComputeCubicPricingTier. The bound is tested before quarter-inch rounding, so 18.2 fails
		/// even though it would round down to 18.
		/// </summary>
		public static readonly double MaxDimension = 18;
		/// <summary>
		/// Package types that IsAnEnvelope accepts, and only for First-Class Mail.
		/// </summary>
		public static readonly PackageType[] FirstClassEnvelopeTypes = { PackageType.POSTCARD, PackageType.REGULAR_ENVELOPE };
        /// <summary>
        /// Package types on which AreAddonsValidForFCAndMMFlats restricts tracking and signature
        /// add-ons. It is FirstClassEnvelopeTypes with LARGE_ENVELOPE added.
        /// </summary>
        public static readonly PackageType[] FirstClassFlatsPackageTypes = { PackageType.POSTCARD, PackageType.REGULAR_ENVELOPE, PackageType.LARGE_ENVELOPE };
        /// <summary>
        /// Allowed mail classes per package type, filled once by the static constructor and read by
        /// CheckPackageAndMailClassCompatibility. A package type with no key is rejected outright.
        /// The stored lists are shared between calls, so any reader that needs extra entries copies
        /// the list first.
        /// </summary>
        private static Dictionary<PackageType, List<MailClass>> _PackageAllowableMailClasses = new Dictionary<PackageType, List<MailClass>>();

        /// <summary>
        /// State codes that IsStateCodeAllowed treats as excluded, looked up in upper case; only
        /// the keys are consulted.
        /// </summary>
        private static Dictionary<string, object> _noInsuranceStateCodes = new Dictionary<string, object>();

        /// <summary>
        /// Runs once before the class is first used. Each entry is assigned through the indexer, so
        /// a repeated package type would replace the earlier list rather than fail.
        /// </summary>
        static DomesticRateCalculationHelper()
        {
            // A postcard pairs with First-Class Mail only, so any other class on a postcard fails
            // the compatibility check.
            _PackageAllowableMailClasses[PackageType.POSTCARD] = Utils.CreateListFromArray(
                MailClass.FIRST_CLASS_MAIL
            );
            // Regular envelopes allow several eCommerce untrackable and KG flat rate classes
            // alongside the retail classes.
            _PackageAllowableMailClasses[PackageType.REGULAR_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.FIRST_CLASS_MAIL,
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PRIORITY_MAIL_EXPRESS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE
            );
            // Large envelopes have no Parcel Select Ground entry here;
            // CheckPackageAndMailClassCompatibility adds it at call time when the July2022 rate
            // case is in effect.
            _PackageAllowableMailClasses[PackageType.LARGE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.FIRST_CLASS_MAIL,
                MailClass.FIRST_CLASS_MAIL_HEAVY,
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.MEDIA_MAIL,
                MailClass.PRIORITY_MAIL_EXPRESS,
                MailClass.LIBRARY_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            // Thick envelopes share most of PACKAGE's classes, including Ground Advantage and
            // Retail Ground, but none of the eCommerce classes.
            _PackageAllowableMailClasses[PackageType.THICK_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.FIRST_CLASS_MAIL,
                MailClass.FIRST_CLASS_MAIL_HEAVY,
                MailClass.USPS_GROUND_ADVANTAGE,
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_GROUND,
                MailClass.MEDIA_MAIL,
                MailClass.PRESORTED_STANDARD,
                MailClass.LIBRARY_MAIL,
                MailClass.RETAIL_GROUND,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            // Flat rate envelopes and boxes are limited to Priority, Express and, for some types,
            // the parcel locker class.
            _PackageAllowableMailClasses[PackageType.FLAT_RATE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            _PackageAllowableMailClasses[PackageType.FLAT_RATE_BOX] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            _PackageAllowableMailClasses[PackageType.SMALL_FLAT_RATE_BOX] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            _PackageAllowableMailClasses[PackageType.LARGE_FLAT_RATE_BOX] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            _PackageAllowableMailClasses[PackageType.PADDED_FLAT_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            _PackageAllowableMailClasses[PackageType.REGIONALRATEBOXA] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            _PackageAllowableMailClasses[PackageType.REGIONALRATEBOXB] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            // Regional rate box C allows Priority Mail only, while boxes A and B also allow the
            // parcel locker class.
            _PackageAllowableMailClasses[PackageType.REGIONALRATEBOXC] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL
            );
            _PackageAllowableMailClasses[PackageType.DVD_FLAT_RATE_BOX] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL
            );
            _PackageAllowableMailClasses[PackageType.GIFT_CARD_FLAT_RATE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL
            );
            _PackageAllowableMailClasses[PackageType.MULTIUSE_FLAT_RATE_BOX] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL
            );
            _PackageAllowableMailClasses[PackageType.WINDOW_FLAT_RATE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL
            );
            _PackageAllowableMailClasses[PackageType.SMALL_FLAT_RATE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL
            );
            _PackageAllowableMailClasses[PackageType.LEGAL_FLAT_RATE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            // PACKAGE has the widest list, combining the standard retail classes with the
            // eCommerce classes.
            _PackageAllowableMailClasses[PackageType.PACKAGE] = Utils.CreateListFromArray(
                MailClass.FIRST_CLASS_MAIL,
                MailClass.FIRST_CLASS_MAIL_HEAVY,
                MailClass.USPS_GROUND_ADVANTAGE,
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_GROUND,
                MailClass.MEDIA_MAIL,
                MailClass.PRESORTED_STANDARD,
                MailClass.LIBRARY_MAIL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_COLLECTION_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_OPEN_AND_DISTRIBUTE,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_SMALL_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_INTERNATIONAL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE,
                MailClass.RETAIL_GROUND,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_TIER_1_MAX_VOLUME,
                MailClass.USPS_ECOMMERCE_GROUND_ADVANTAGE,
                MailClass.USPS_ECOMMERCE_RETAIL_GROUND,
                MailClass.USPS_ECOMMERCE_GROUND_ADVANTAGE_INTERNATIONAL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_TIER_2_MAX_VOLUME,
                MailClass.USPS_ECOMMERCE_GROUND_ADVANTAGE_SPECIAL_CONTRACT,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_USPS_CONTRACT_ROUTE,
                MailClass.PARCEL_SELECT_PARCEL_LOCKER
            );
            // OverridePackageTypeBasedOnDimensions can assign LARGE_PARCEL and OVERSIZED_PARCEL by
            // size, and both have much shorter lists, so reclassifying a package can change which
            // classes pass.
            _PackageAllowableMailClasses[PackageType.LARGE_PARCEL] = Utils.CreateListFromArray(
                MailClass.FIRST_CLASS_MAIL,
                MailClass.PRIORITY_MAIL,
                MailClass.EXPRESS_MAIL,
                MailClass.PARCEL_SELECT_GROUND,
                MailClass.MEDIA_MAIL,
                MailClass.PRESORTED_STANDARD,
                MailClass.RETAIL_GROUND
            );
            // Only the two ground classes are listed. OverridePackageTypeBasedOnDimensions assigns
            // this type only inside its Parcel Select and Retail Ground branch.
            _PackageAllowableMailClasses[PackageType.OVERSIZED_PARCEL] = Utils.CreateListFromArray(
                MailClass.PARCEL_SELECT_GROUND,
                MailClass.RETAIL_GROUND
            );
            // The USPS_SHIPPED package types list only eCommerce classes, so any standard retail
            // class fails on them.
            _PackageAllowableMailClasses[PackageType.USPS_SHIPPED_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_SMALL_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_INTERNATIONAL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE
            );
            _PackageAllowableMailClasses[PackageType.USPS_SHIPPED] = Utils.CreateListFromArray(
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_SMALL_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_INTERNATIONAL,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE
            );
            _PackageAllowableMailClasses[PackageType.USPS_SHIPPED_BOX] = Utils.CreateListFromArray(
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE
            );
            _PackageAllowableMailClasses[PackageType.USPS_SHIPPED_FLAT_RATE_BOX] = Utils.CreateListFromArray(
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE
            );
            _PackageAllowableMailClasses[PackageType.USPS_SHIPPED_FLAT_RATE_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE
            );
            _PackageAllowableMailClasses[PackageType.USPS_SHIPPED_PADDED_ENVELOPE] = Utils.CreateListFromArray(
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX,
                MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE
            );
        }

		/// <summary>
		/// Checks the ship date against bounds from Utils.GetAdjustedTime. The date must not fall
		/// before min_ship_date, nor after max_ship_date plus a per-case day allowance from
		/// rate.DateAdvanceConfigs. Each failure is logged as a warning and raised with
		/// invalid_rate. True is returned once no check has raised.
		/// </summary>
		public static bool CheckValidShipDate(Rate rate)
		{
            // Only the date part is compared, while the error messages print the original
            // ShipDate.
            DateTime ship_date = rate.ShipDate.Date;
            // Supplies the lower bound and the upper bound to which the day allowances below are
            // added.
            Utils.GetAdjustedTime(out DateTime now_shift_rate_base, out DateTime min_ship_date, out DateTime max_ship_date);

            // The lower bound applies to every mail class and label kind, before any upper-bound
            // branch.
            if (ship_date < min_ship_date)
            {
                string error = "Ship date " + rate.ShipDate.ToShortDateString() + " is not in the future.";
                log.Warn(error);
                Utils.ThrowException(error_code.invalid_rate, error);
            }
            // An Express non-envelope piece is first held to the shipping-label allowance. If it
            // passes, control still continues into the remaining branches, so it is checked again
            // under one of the later limits. An Express REGULAR_ENVELOPE skips this test because
            // isEnvelope is true for it.
            if (!isEnvelope(rate.ServiceType, rate.PackageType) && rate.ServiceType == MailClass.EXPRESS_MAIL && ship_date > max_ship_date.AddDays(rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel))
            {
                string error = "Ship date " + rate.ShipDate.ToShortDateString() + " is more than " + rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel + " days in the future on an Express label.";
                log.Warn(error);
                Utils.ThrowException(error_code.invalid_rate, error);
            }
            else if (rate.ServiceType == MailClass.UNKNOWN || !rate.ShippingLabel)
            {
                // Reached for an unknown mail class or a rate without the ShippingLabel flag. The
                // mailing-label allowance then applies whatever the package type.
                if (ship_date > max_ship_date.AddDays(rate.DateAdvanceConfigs.MaxDateAdvanceForMailingLabel))
                {
                    string error = "Ship date " + rate.ShipDate.ToShortDateString() + " is more than " + rate.DateAdvanceConfigs.MaxDateAdvanceForMailingLabel + " days in the future for UNKNOWN mail class.";
                    log.Warn(error);
                    Utils.ThrowException(error_code.invalid_rate, error);
                }
            }
            else
            {
              // For shipping labels, true from ShouldValidate30DayShipDate selects the envelope
              // allowance and false selects the shipping-label allowance.
              if (ShouldValidate30DayShipDate(rate))
                {
                    if (ship_date > max_ship_date.AddDays(rate.DateAdvanceConfigs.MaxDateAdvanceForEnvelope))
                    {
                        string error = "Ship date " + rate.ShipDate.ToShortDateString() + " is more than " + rate.DateAdvanceConfigs.MaxDateAdvanceForEnvelope + " days in the future for FC, PP, or MM when NO TRACKING.";
                        log.Warn(error);
                        Utils.ThrowException(error_code.invalid_rate, error);
                    }
                }
                else
                {
                    if (ship_date > max_ship_date.AddDays(rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel))
                    {
                        string error = "Ship date " + rate.ShipDate.ToShortDateString() + " is more than " + rate.DateAdvanceConfigs.MaxDateAdvanceForShippingLabel + " days in the future.";
                        log.Warn(error);
                        Utils.ThrowException(error_code.invalid_rate, error);
                    }
                }
            }

            return true;
		}

        /// <summary>
        /// Decides whether CheckValidShipDate uses the envelope allowance (true) or the
        /// shipping-label allowance (false). A regular envelope under First-Class, Express,
        /// Priority or Priority Express is always true. Classes accepted by Utils.IsFirstClass or
        /// Utils.IsParcelSelect, plus Media Mail and Retail Ground, are true unless a tracking or
        /// signature add-on is present. Everything else is false. Example: a Media Mail PACKAGE
        /// with DELIVERY_CONFIRMATION returns false; without add-ons it returns true.
        /// </summary>
        public static bool ShouldValidate30DayShipDate(Rate rate)
        {
            var validate_end_date = false;

            if (rate.ServiceType == MailClass.FIRST_CLASS_MAIL || rate.ServiceType == MailClass.EXPRESS_MAIL || rate.ServiceType == MailClass.PRIORITY_MAIL || rate.ServiceType == MailClass.PRIORITY_MAIL_EXPRESS)
            {
                // Returns early, so add-ons are never inspected for these regular envelopes.
                if (rate.PackageType == PackageType.REGULAR_ENVELOPE)
                {
                    validate_end_date = true;
                    return validate_end_date;
                }
            }

            if (Utils.IsFirstClass(rate.ServiceType) || Utils.IsParcelSelect(rate.ServiceType) || rate.ServiceType == MailClass.MEDIA_MAIL || rate.ServiceType == MailClass.RETAIL_GROUND || isEnvelope(rate.ServiceType, rate.PackageType))
            {
                validate_end_date = true;

                // Null AddOns leaves the result true.
                if (rate.AddOns != null)
                {
                    foreach (AddOn add_one in rate.AddOns)
                    {
                        // Either add-on turns the result false and stops the scan; other add-on
                        // types are ignored.
                        if (add_one.AddOnType == AddOnType.DELIVERY_CONFIRMATION || add_one.AddOnType == AddOnType.SIGNATURE_CONFIRMATION)
                        {
                            validate_end_date = false;
                            break;
                        }
                    }

                }
            }
            return validate_end_date;
        }

        /// <summary>
        /// True only for REGULAR_ENVELOPE under First-Class, Priority, Express or Priority Express.
        /// Unlike the public IsAnEnvelope, it is not limited to First-Class Mail. The parameters
        /// share their type names, and C# resolves MailClass.X in the case labels to the enum
        /// members.
        /// </summary>
        private static bool isEnvelope(MailClass MailClass, PackageType PackageType)
        {
            if (PackageType != PackageType.REGULAR_ENVELOPE)
            {
                // all other package types are not envelopes
                return false;
            }
            switch (MailClass)
            {
                case MailClass.FIRST_CLASS_MAIL:
                case MailClass.PRIORITY_MAIL:
                case MailClass.EXPRESS_MAIL:
                case MailClass.PRIORITY_MAIL_EXPRESS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs the full add-on constraint pass and keeps only the bool. The message from
        /// CheckAllAddonConstraints is dropped, so a caller that needs the reason calls that method
        /// directly.
        /// </summary>
        public static bool ValidateAddonsShipDate(Rate rate)
        {
            var constraints_result = "";
            return CheckAllAddonConstraints(rate, out constraints_result);
        }


        /// <summary>
        /// Checks each add-on on rate in array order and stops at the first one
        /// CheckAddonConstraints rejects, returning false with that add-on's message. Each call
        /// resets the out string, so a true result always leaves it empty. Null AddOns also returns
        /// true with an empty message. Example: if ADULT_SIGNATURE_REQUIRED comes first and
        /// DELIVERY_CONFIRMATION is also present, the conflict message is returned and later
        /// add-ons are not examined.
        /// </summary>
        public static bool CheckAllAddonConstraints(Rate rate, out string constraints_result)
        {
            constraints_result = "";

            if (rate.AddOns != null)
            {
                foreach (AddOn add_on in rate.AddOns)
                {
                    if (!CheckAddonConstraints(rate, add_on.AddOnType, out constraints_result))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates one add-on type against rate and returns true when it is allowed, otherwise
        /// false with the failure text in constraints_result. Four add-on types get explicit rule
        /// chains. All others go to the default branch, which checks the account insurance flag,
        /// the First-Class and Media Mail flats rule, and the Express date rules. The destination
        /// check can fill rate.ToState from the ZIP code, so this call may modify rate.
        /// </summary>
        public static bool CheckAddonConstraints(Rate rate, AddOnType addOnType, out string constraints_result)
        {
            constraints_result = "";

            switch (addOnType)
            {
                // Checks run in a fixed order, and only the first failure sets the message:
                // conflicts with tracking or signature add-ons, then package type, mail class and
                // destination. Example: a POSTCARD with ADULT_SIGNATURE_REQUIRED and
                // SIGNATURE_CONFIRMATION reports the signature conflict, not the package type.
                case AddOnType.ADULT_SIGNATURE_REQUIRED: // (25)
                    if (rate.ContainsAddonType(AddOnType.DELIVERY_CONFIRMATION))
                        constraints_result = "Adult Signature Required (US-A-ASR) and USPS Tracking (US-A-DC) cannot be used at the same time.";
                    else if (rate.ContainsAddonType(AddOnType.SIGNATURE_CONFIRMATION))
                        constraints_result = "Adult Signature Required (US-A-ASR) and USPS Signature Confirmation (US-A-SC) cannot be used at the same time.";
                    else if (!IsAddOnSupportedForPackageType(AddOnType.ADULT_SIGNATURE_REQUIRED, rate.PackageType, rate.ServiceType))
                        constraints_result = "Adult Signature Required (US-A-ASR) is not available for the selected mailpiece.";
                    else if (!IsAddOnSupportedForMailClass(AddOnType.ADULT_SIGNATURE_REQUIRED, rate.ServiceType))
                        constraints_result = "Adult Signature Required (US-A-ASR) is not available for the selected mail class.";
                    else if (!IsAddonSupportedByDestination(rate, AddOnType.ADULT_SIGNATURE_REQUIRED))
                        constraints_result = "Adult Signature Required (US-A-ASR) is not available for the selected destination.";

                    // Success is signalled by the message staying empty rather than by a separate
                    // flag.
                    return (constraints_result == "");

                // Same order and rules as the adult signature required case, with the
                // restricted-delivery add-on type passed to each helper.
                case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY: // (26)
                    if (rate.ContainsAddonType(AddOnType.DELIVERY_CONFIRMATION))
                        constraints_result = "Adult Signature Restricted Delivery (US-A-ASRD) and USPS Tracking (US-A-DC) cannot be used at the same time.";
                    else if (rate.ContainsAddonType(AddOnType.SIGNATURE_CONFIRMATION))
                        constraints_result = "Adult Signature Restricted Delivery (US-A-ASRD) and USPS Signature Confirmation (US-A-SC) cannot be used at the same time.";
                    else if (!IsAddOnSupportedForPackageType(AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY, rate.PackageType, rate.ServiceType))
                        constraints_result = "Adult Signature Restricted Delivery (US-A-ASRD)  is not available for the selected mailpiece.";
                    else if (!IsAddOnSupportedForMailClass(AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY, rate.ServiceType))
                        constraints_result = "Adult Signature Restricted Delivery (US-A-ASRD) is not available for the selected mail class.";
                    else if (!IsAddonSupportedByDestination(rate, AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY))
                        constraints_result = "Adult Signature Restricted Delivery (US-A-ASRD) is not available for the selected destination.";
                    return (constraints_result == "");

                // Only the package type check is called, and for HOLD_FOR_PICKUP it consults
                // IsAddOnSupportedForMailClass itself. Destination is not checked for this add-on.
                case AddOnType.HOLD_FOR_PICKUP: // (28)
                    if (!IsAddOnSupportedForPackageType(AddOnType.HOLD_FOR_PICKUP, rate.PackageType, rate.ServiceType))
                        constraints_result = "Hold For Pickup is not supported for ["
                                             + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType) + "] ["
                                             + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + "]";
                    return (constraints_result == "");

                case AddOnType.USPS_RETURN_POSTAGE_PAID: // (38)

                    // The mail class gate runs first, then a package check for the matching class.
                    // Parcel Select Parcel Locker passes when either the First-Class or the
                    // Priority package helper accepts the package type. Example: Media Mail fails
                    // at once with the mail class message.
                    if (rate.ServiceType != MailClass.FIRST_CLASS_MAIL
                            && rate.ServiceType != MailClass.PRIORITY_MAIL
                            && rate.ServiceType != MailClass.PARCEL_SELECT_GROUND
                            && rate.ServiceType != MailClass.PARCEL_SELECT_PARCEL_LOCKER
                        )
                    {
                        constraints_result = "USPS Pay On Use Return is not supported for " + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType);
                    }
                    else if (rate.ServiceType == MailClass.FIRST_CLASS_MAIL && !Utils.IsUspsReturnSupportedFCPackage(rate.PackageType))
                    {
                        constraints_result = "USPS Pay On Use Return is not supported for ["
                                            + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType)
                                            + "] [" + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + "]";

                    }
                    else if (rate.ServiceType == MailClass.PRIORITY_MAIL && !Utils.IsUspsReturnSupportedPMPackage(rate.PackageType))
                    {
                        constraints_result = "USPS Pay On Use Return is not supported for ["
                                            + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType)
                                            + "] [" + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + "]";
                    }
                    else if (rate.ServiceType == MailClass.PARCEL_SELECT_GROUND && !Utils.IsUspsReturnSupportedPSPackage(rate.PackageType))
                    {
                        constraints_result = "USPS Pay On Use Return is not supported for ["
                                            + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType)
                                            + "] [" + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + "]";
                    }
                    else if (rate.ServiceType == MailClass.PARCEL_SELECT_PARCEL_LOCKER && !Utils.IsUspsReturnSupportedFCPackage(rate.PackageType)
                        && !Utils.IsUspsReturnSupportedPMPackage(rate.PackageType))
                    {
                        constraints_result = "USPS Pay On Use Return is not supported for ["
                                            + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType)
                                            + "] [" + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + "]";
                    }
                    return (constraints_result == "");

                // In the default branch the result stays true unless a rule below sets it false. A
                // class that is neither First-Class per Utils.IsFirstClass, nor Media Mail, nor
                // Express therefore passes here, unless it is the insurance add-on without account
                // support.
                default:
                    //Check against mailing dates
                    var result = true;
                    var addon_check_passed = false;
                    DateTime ShipDate;
                    
                    // Only the date part is used, so the weekday and holiday tests below ignore
                    // the time of day.
                    ShipDate = rate.ShipDate.Date;

                    // The account check comes first, so a First-Class or Express rate with
                    // DALTEDOR_INSURANCE fails here before any class rule is tried.
                    if (addOnType == AddOnType.DALTEDOR_INSURANCE && !rate.DALTEDORInsuranceSupported)
                    {
                        result = false;
                        constraints_result = rate.MerchantName + " Insurance is not available for your account. For more details, please contact " + rate.MerchantName + ".";
                    }
                    else if (Utils.IsFirstClass(rate.ServiceType) || rate.ServiceType == MailClass.MEDIA_MAIL)
                    {
                        // First-Class and Media Mail go to the flats rule, which restricts only
                        // the two confirmation add-ons on envelope-type pieces.
                        addon_check_passed = AreAddonsValidForFCAndMMFlats(rate.ServiceType, rate.PackageType, addOnType, out constraints_result);
                        result = addon_check_passed;
                    }
                    else if (rate.ServiceType == MailClass.EXPRESS_MAIL)
                    {
                        // Only these two add-on types have Express rules; any other add-on leaves
                        // result true.
                        switch (addOnType)
                        {
                            // Ship date must fall one or two days before a Saturday
                            case AddOnType.SATURDAY_DELIVERY:
                                addon_check_passed = false;
                                // Tries ship date plus one day, then plus two. Example: a Thursday
                                // ship date passes on the second step and a Friday passes on the
                                // first. A Wednesday fails because Friday is the furthest day
                                // reached.
                                DateTime adjustedDate = ShipDate.AddDays(1);
                                if (adjustedDate.DayOfWeek == DayOfWeek.Saturday)
                                    addon_check_passed = true;
                                if (!addon_check_passed)
                                {
                                    adjustedDate = adjustedDate.AddDays(1);
                                    if (adjustedDate.DayOfWeek == DayOfWeek.Saturday)
                                        addon_check_passed = true;
                                }
                                if (!addon_check_passed)
                                {
                                    result = false;
                                    constraints_result = "Ship date " + ShipDate.ToShortDateString() + " for the Express Mail add-on " + ExceptionUtil.ToString(EnumType.ADD_ON_TYPE, addOnType) + " is not within one or two days from a Saturday.";
                                }
                                break;

                            // Ship date must fall one or two days before a postal holiday
                            case AddOnType.SUNDAY_HOLIDAY_DELIVERY:
                                addon_check_passed = false;
                                adjustedDate = ShipDate.AddDays(1);
                                // Same one-or-two-day look-ahead, with PostalHolidayCalculator
                                // judging each day for the USPS carrier. Example: a ship date two
                                // days before a postal holiday passes on the second step.
                                if (PostalHolidayCalculator.IsPostalHoliday(adjustedDate, Carrier.USPS))
                                    addon_check_passed = true;
                                if (!addon_check_passed)
                                {
                                    adjustedDate = adjustedDate.AddDays(1);
                                    if (PostalHolidayCalculator.IsPostalHoliday(adjustedDate, Carrier.USPS))
                                        addon_check_passed = true;
                                }
                                if (!addon_check_passed)
                                {
                                    result = false;
                                    constraints_result = "Ship date " + ShipDate.ToShortDateString() + " for the Express Mail add-on " + ExceptionUtil.ToString(EnumType.ADD_ON_TYPE, addOnType) + " is not within one or two days from a Sunday or a Holiday.";
                                }
                                break;
                        }
                    }

                    return result;
            }
        }



        #region AOs Destination restrictions


        /// <summary>
        /// Attempt to populate to_state based on to_zip in case 
        /// to_state is not supplied by the client
        /// </summary>
        /// <param name="rate"></param>
        public static void AttemptToResolveStateFromZipCode(Rate rate)
        {
            // Writes into rate, so ToState may be set after this call even if the client never
            // sent it. An existing non-empty value is never replaced.
            if (string.IsNullOrEmpty(rate.ToState))
            {
                rate.ToState = ZipCodeToStateCodeMapper.MapZipCodeToStateCode(rate.ToZIPCode);
            }
        }


        /// <summary>
        /// Decided solely from ToState through StateAbbrs. Call AttemptToResolveStateFromZipCode
        /// first if ToState may be empty, as IsAddonSupportedByDestination does.
        /// </summary>
        public static bool IsAPOFPODPO(Rate rate)
        {
            return StateAbbrs.IsAPOFPOState(rate.ToState);
        }

        /// <summary>
        /// False for a null or empty code. Otherwise true unless the upper-cased code is a key of
        /// _noInsuranceStateCodes, so "ca" and "CA" give the same answer.
        /// </summary>
        internal static bool IsStateCodeAllowed(string stateCode)
        {
            if (string.IsNullOrEmpty(stateCode))
            {
                return false;
            }
            return !_noInsuranceStateCodes.ContainsKey(stateCode.ToUpper());
        }

        /// <summary>
        /// Certain AOs are not supported for FC and MM flats. 
        /// Signature Confirmation is not supported for these packages;
        /// Delivery Confirmation is only available for MM large envelopes
        /// </summary>
        /// <param name="serviceType"></param>
        /// <param name="packageType"></param>
        /// <param name="addOnType"></param>
        public static bool AreAddonsValidForFCAndMMFlats(MailClass serviceType, PackageType packageType, AddOnType addOnType, out string constraints_result)
        {
            var addon_check_passed = true;
            constraints_result = "";

            // Only the two confirmation add-ons are restricted, and only on the package types in
            // FirstClassFlatsPackageTypes; every other combination returns true with an empty
            // message. The mail class is not checked for Signature Confirmation, so calls must be
            // limited to First-Class and Media Mail, as CheckAddonConstraints does. Example: Media
            // Mail LARGE_ENVELOPE with DELIVERY_CONFIRMATION passes, while First-Class
            // LARGE_ENVELOPE with it fails.
            if (addOnType == AddOnType.DELIVERY_CONFIRMATION || addOnType == AddOnType.SIGNATURE_CONFIRMATION)
            {
                foreach (PackageType packageTypeToCheck in FirstClassFlatsPackageTypes)
                {
                    if (packageType == packageTypeToCheck)
                    {
                        if (addOnType == AddOnType.SIGNATURE_CONFIRMATION)
                        {
                            //USPS Signature Confirmation chosen for FC or MM Flat packages
                            addon_check_passed = false;
                            constraints_result = "You cannot choose Signature Confirmation (US-A-SC) with this Service Type and " + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, packageType) + ".";
                            break;
                        }
                        else if (addOnType == AddOnType.DELIVERY_CONFIRMATION)
                        {
                            //Delivery Confirmation chosen for FC or MM Flat packages
                            if (serviceType != MailClass.MEDIA_MAIL || packageType != PackageType.LARGE_ENVELOPE)
                            {
                                addon_check_passed = false;
                                constraints_result = "You cannot choose Delivery Confirmation (US-A-DC) with this Service Type and " + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, packageType) + ".";
                                break;
                            }
                        }
                    }
                }

            }

            return addon_check_passed;
        }


        /// <summary>
        /// Returns true for international rates, for rates whose state is still unknown after the
        /// ZIP lookup, and for states StateAbbrs does not mark as restricted. For restricted
        /// states, two add-on groups get extra rules first. The add-on is then mapped to a
        /// special-service value and checked by state and ZIP through
        /// StateAbbrs.IsUSPSSpecialServiceSupported. ToState on rate may be filled from ToZIPCode
        /// as a side effect.
        /// </summary>
        public static bool IsAddonSupportedByDestination(Rate rate, AddOnType add_on_type)
        {
            if (!rate.IsDomestic)
            {
                return true;
            }
            // Must run before the state checks below, which read ToState.
            AttemptToResolveStateFromZipCode(rate);
            if (string.IsNullOrEmpty(rate.ToState))
            {
                return true;
            }

            if (!StateAbbrs.IsUSPSRestricted(rate.ToState))
            {
                return true;
            }

            switch (add_on_type)
            {
                case AddOnType.CERTIFICATE_OF_MAILING:
                case AddOnType.REGISTERED_MAIL_RESTRICTED_DELIVERY:
                case AddOnType.CERTIFIED_MAIL_RESTRICTED_DELIVERY:
                case AddOnType.COD_RESTRICTED_DELIVERY:
                case AddOnType.RETURN_RECEIPT_FOR_MERCHANDISE:
                    // These five pass whenever the piece has no customs and the destination
                    // supports tracking or signature confirmation. The recursion goes one level
                    // deep, because those two add-ons have no case in this switch. Otherwise
                    // control breaks out to the add-on's own special-service check.
                    if (!rate.HasCustoms && (IsAddonSupportedByDestination(rate, AddOnType.DELIVERY_CONFIRMATION)
                        || IsAddonSupportedByDestination(rate, AddOnType.SIGNATURE_CONFIRMATION)))
                    {
                        return true;
                    }
                    break;

                case AddOnType.ADULT_SIGNATURE_REQUIRED:
                case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                    // Military destinations are refused before any ZIP or special-service lookup.
                    if (IsAPOFPODPO(rate))
                    {
                        return false;
                    }
                    // Exact string comparisons against the listed five-digit ZIP codes; each is
                    // refused for both adult signature add-ons.
                    if (rate.ToZIPCode == "96939" || rate.ToZIPCode == "96940" || rate.ToZIPCode == "96941" || rate.ToZIPCode == "96942" || rate.ToZIPCode == "96943" || rate.ToZIPCode == "96944" || rate.ToZIPCode == "96960" || rate.ToZIPCode == "96970")
                    {
                        return false;
                    }
                    break;
            }

            // An add-on type with no mapping gives 0 here, and StateAbbrs decides what 0 means.
            int checkList = MapAddonToAddressKnowledgeSpecialService(add_on_type);
            return (StateAbbrs.IsUSPSSpecialServiceSupported(rate.ToState, rate.ToZIPCode, checkList));
        }


        /// <summary>
        /// Translates an add-on type into the integer that StateAbbrs.IsUSPSSpecialServiceSupported
        /// takes as its third argument. Each listed value is a distinct power of two, and any
        /// add-on not listed maps to 0.
        /// </summary>
        private static int MapAddonToAddressKnowledgeSpecialService(AddOnType add_on_type)
        {
            int destRestrictedAO = 0; // Default - No Checks

            switch (add_on_type)
            {
                case AddOnType.SPECIAL_HANDLING:
                    destRestrictedAO = 8;
                    break;
                case AddOnType.COLLECT_ON_DELIVERY:
                    destRestrictedAO = 16;
                    break;
                case AddOnType.REGISTERED_MAIL:
                    destRestrictedAO = 1;
                    break;
                case AddOnType.ELECTRONIC_RETURN_RECEIPT:
                    destRestrictedAO = 64;
                    break;
                case AddOnType.RETURN_RECEIPT:
                    destRestrictedAO = 2;
                    break;
                case AddOnType.RESTRICTED_DELIVERY:
                    destRestrictedAO = 32;
                    break;
                case AddOnType.DELIVERY_CONFIRMATION:
                    destRestrictedAO = 4;
                    break;
                case AddOnType.INSURANCE:
                    destRestrictedAO = 128;
                    break;
                case AddOnType.SIGNATURE_CONFIRMATION:
                    destRestrictedAO = 512;
                    break;

                case AddOnType.ADULT_SIGNATURE_REQUIRED:
                    destRestrictedAO = 4096;
                    break;
                case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                    destRestrictedAO = 8192;
                    break;

                case AddOnType.CERTIFIED_MAIL:
                    destRestrictedAO = 32768;
                    break;

                case AddOnType.CERTIFICATE_OF_MAILING:
                    destRestrictedAO = 131072;
                    break;
                case AddOnType.REGISTERED_MAIL_RESTRICTED_DELIVERY:
                    destRestrictedAO = 262144;
                    break;
                case AddOnType.CERTIFIED_MAIL_RESTRICTED_DELIVERY:
                    destRestrictedAO = 524288;
                    break;
                case AddOnType.COD_RESTRICTED_DELIVERY:
                    destRestrictedAO = 1048576;
                    break;
                case AddOnType.RETURN_RECEIPT_FOR_MERCHANDISE:
                    destRestrictedAO = 2097152;
                    break;
                case AddOnType.INSURANCE_REGISTERED:
                    destRestrictedAO = 4194304;
                    break;
                case AddOnType.ADLTSIGNATURE_RESTRICTED_DE:
                    destRestrictedAO = 8388608;
                    break;
            }
            return destRestrictedAO;
        }

        #endregion


        #region Addon eligibility checks

        /// <summary>
        /// A null or empty layout means no restriction, and the layout is compared in lower case,
        /// so matching ignores case. Four add-on types are limited to explicit layout lists and one
        /// layout rejects RETURN_RECEIPT; every other pairing is allowed. Example: HOLD_FOR_PICKUP
        /// with "Return4x6" returns false, while INSURANCE with any layout returns true.
        /// </summary>
        public static bool IsAddOnSupportedForPrintLayout(AddOnType addOnType, string printLayout)
        {
            bool isSupported = true;

            if (string.IsNullOrEmpty(printLayout))
            {
                return isSupported;
            }

            string printLayoutLower = printLayout.ToLower();

            // RETURN_RECEIPT has no case in the switch below, so this false is the final answer
            // for that layout.
            if (printLayoutLower == "daltedor3710" && addOnType == AddOnType.RETURN_RECEIPT)
            {
                isSupported = false;
            }

            // Each case overwrites isSupported outright, so for these four add-on types only
            // membership in the listed layouts decides.
            switch (addOnType)
            {
                case AddOnType.CERTIFICATE_OF_MAILING:
                    if (printLayoutLower == "normal" || printLayoutLower == "normal4x6"
                            || printLayoutLower == "normal4x675" ||
                            printLayoutLower == "untrackable" ||
                            printLayoutLower == "untrackable4x6"
                            || printLayoutLower == "untrackable4x675"
                            || printLayoutLower == "return" ||
                            printLayoutLower == "return4x6"
                            || printLayoutLower == "return4x675" ||
                            printLayoutLower == "prepaid" ||
                            printLayoutLower == "normalleft" ||
                            printLayoutLower == "normalright" ||
                            printLayoutLower == "normalreceipt" ||
                            printLayoutLower == "auto" ||
                            printLayoutLower == "normal4x45" ||
                            printLayoutLower == "return4x45" ||
                            printLayoutLower == "normal4x5" ||
                            printLayoutLower == "return4x5" ||
                            printLayoutLower == "normal6x4" ||
                            printLayoutLower == "return6x4" ||
                            printLayoutLower == "normal4x825" ||
                            printLayoutLower == "return4x825"
                        )
                    {
                        isSupported = true;
                    }
                    else
                    {
                        isSupported = false;
                    }
                    break;

                case AddOnType.ADULT_SIGNATURE_REQUIRED:
                case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                    if (printLayoutLower == "normal" || printLayoutLower == "normalleft" || printLayoutLower == "normalright" ||
                        printLayoutLower == "normal4x6" || printLayoutLower == "normal6x4" || printLayoutLower == "normal75x2" ||
                        printLayoutLower == "normalreceipt" ||
                        printLayoutLower == "normal4x675" || printLayoutLower == "return" || printLayoutLower == "return4x6" ||
                        printLayoutLower == "normal4x45" || printLayoutLower == "return4x45" ||
                        printLayoutLower == "normal4x5" || printLayoutLower == "return4x5" ||
                        printLayoutLower == "return4x675" || printLayoutLower == "return6x4" ||
                        printLayoutLower == "normal4x825" || printLayoutLower == "return4x825"
                    )
                    {
                        isSupported = true;
                    }
                    else
                    {
                        isSupported = false;
                    }
                    break;
                case AddOnType.HOLD_FOR_PICKUP:
                    if (
                        printLayoutLower == "normal" || printLayoutLower == "normalleft" || printLayoutLower == "normalright" ||
                        printLayoutLower == "normal4x6" || printLayoutLower == "normal6x4" || printLayoutLower == "normalreceipt" ||
                        printLayoutLower == "normal4x675" || printLayoutLower == "normal4x825"
                    )
                    {
                        isSupported = true;
                    }
                    else
                    {
                        isSupported = false;
                    }
                    break;
                // Only four return layouts qualify; other return sizes that appear in the lists
                // above, such as return4x45, are not among them.
                case AddOnType.USPS_RETURN_POSTAGE_PAID:
                    if (
                        printLayoutLower == "return" || printLayoutLower == "return4x6" ||
                        printLayoutLower == "return4x675" || printLayoutLower == "return4x825"
                    )
                    {
                        isSupported = true;
                    }
                    else
                    {
                        isSupported = false;
                    }
                    break;

            }

            return isSupported;
        }

        /// <summary>
        /// Limits three add-on groups to fixed mail-class lists and allows every other add-on under
        /// any class. Example: ADULT_SIGNATURE_REQUIRED with MEDIA_MAIL is false, while
        /// HOLD_FOR_PICKUP with MEDIA_MAIL is true.
        /// </summary>
        public static bool IsAddOnSupportedForMailClass(AddOnType addOnType, MailClass mailClass)
        {
            switch (addOnType)
            {
                case AddOnType.ADULT_SIGNATURE_REQUIRED:
                case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                    switch (mailClass)
                    {
                        case MailClass.FIRST_CLASS_MAIL:
                        case MailClass.PRIORITY_MAIL:
                        case MailClass.EXPRESS_MAIL:
                        case MailClass.PRIORITY_MAIL_EXPRESS:
                        case MailClass.PARCEL_SELECT_GROUND:
                        case MailClass.PARCEL_SELECT_PARCEL_LOCKER:
                            return true;
                        default:
                            return false;
                    }

                case AddOnType.HOLD_FOR_PICKUP:
                    switch (mailClass)
                    {
                        case MailClass.FIRST_CLASS_MAIL:
                        case MailClass.PRIORITY_MAIL:
                        case MailClass.EXPRESS_MAIL:
                        case MailClass.MEDIA_MAIL:
                        case MailClass.LIBRARY_MAIL:
                        case MailClass.PARCEL_SELECT_GROUND:
                        case MailClass.PARCEL_SELECT_PARCEL_LOCKER:
                            return true;
                        default:
                            return false;
                    }

                case AddOnType.USPS_RETURN_POSTAGE_PAID:

                    switch (mailClass)
                    {
                        case MailClass.FIRST_CLASS_MAIL:
                        case MailClass.PRIORITY_MAIL:
                        case MailClass.PARCEL_SELECT_GROUND:
                            return true;
                        default:
                            return false;
                    }
            }

            return true;
        }

        /// <summary>
        /// Starts from true and lets the package type switch block specific add-ons; package types
        /// and add-ons with no case stay allowed. HOLD_FOR_PICKUP is the recurring special case: it
        /// needs IsAddOnSupportedForMailClass and, on every type except THICK_ENVELOPE, PACKAGE and
        /// LARGE_PARCEL, a class other than FIRST_CLASS_MAIL. Example: First-Class LARGE_ENVELOPE
        /// with hold for pickup is false, while First-Class PACKAGE with it is true.
        /// </summary>
        public static bool IsAddOnSupportedForPackageType(AddOnType addOnType, PackageType packageType, MailClass mailClass)
        {
            var result = true;

            switch (packageType)
            {
                case PackageType.POSTCARD:
                    switch (addOnType)
                    {
                        case AddOnType.REGISTERED_MAIL:
                        case AddOnType.CERTIFICATE_OF_MAILING:
                        case AddOnType.CERTIFIED_MAIL:
                        case AddOnType.REGISTERED_MAIL_RESTRICTED_DELIVERY:
                        case AddOnType.CERTIFIED_MAIL_RESTRICTED_DELIVERY:
                        case AddOnType.COD_RESTRICTED_DELIVERY:
                        case AddOnType.RETURN_RECEIPT_FOR_MERCHANDISE:
                        case AddOnType.ADULT_SIGNATURE_REQUIRED:
                        case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                            result = false;
                            break;
                        case AddOnType.HOLD_FOR_PICKUP:
                            result = IsAddOnSupportedForMailClass(addOnType, mailClass) && mailClass != MailClass.FIRST_CLASS_MAIL;
                            break;
                        // MERCHANDISE_RETURN is refused only under FIRST_CLASS_MAIL; any other
                        // class passes without a mail class check.
                        case AddOnType.MERCHANDISE_RETURN:
                            result = mailClass != MailClass.FIRST_CLASS_MAIL;
                            break;
                    }
                    break;

                case PackageType.REGULAR_ENVELOPE:
                    switch (addOnType)
                    {
                        case AddOnType.CERTIFICATE_OF_MAILING:
                        case AddOnType.REGISTERED_MAIL_RESTRICTED_DELIVERY:
                        case AddOnType.CERTIFIED_MAIL_RESTRICTED_DELIVERY:
                        case AddOnType.COD_RESTRICTED_DELIVERY:
                        case AddOnType.RETURN_RECEIPT_FOR_MERCHANDISE:
                        case AddOnType.ADULT_SIGNATURE_REQUIRED:
                        case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                            result = false;
                            break;
                        case AddOnType.HOLD_FOR_PICKUP:
                            result = IsAddOnSupportedForMailClass(addOnType, mailClass) && mailClass != MailClass.FIRST_CLASS_MAIL;
                            break;
                        case AddOnType.MERCHANDISE_RETURN:
                            result = mailClass != MailClass.FIRST_CLASS_MAIL;
                            break;
                    }
                    break;

                // These five add-ons are blocked on large envelopes only under First-Class and
                // Media Mail, and the adult signature add-ons have no case here, unlike on
                // postcards and regular envelopes.
                case PackageType.LARGE_ENVELOPE: // Flats
                    //Certain AOs are not supported for FC and MM flats. 
                    switch (addOnType)
                    {
                        case AddOnType.CERTIFICATE_OF_MAILING:
                        case AddOnType.REGISTERED_MAIL_RESTRICTED_DELIVERY:
                        case AddOnType.CERTIFIED_MAIL_RESTRICTED_DELIVERY:
                        case AddOnType.COD_RESTRICTED_DELIVERY:
                        case AddOnType.RETURN_RECEIPT_FOR_MERCHANDISE:
                            if (mailClass == MailClass.FIRST_CLASS_MAIL || mailClass == MailClass.MEDIA_MAIL)
                            {
                                result = false;
                            }
                            break;
                        case AddOnType.HOLD_FOR_PICKUP:
                            result = IsAddOnSupportedForMailClass(addOnType, mailClass) && mailClass != MailClass.FIRST_CLASS_MAIL;
                            break;
                    }
                    break;
                // These flat rate envelopes and boxes block only the adult signature add-ons, plus
                // the usual hold-for-pickup rule.
                case PackageType.SMALL_FLAT_RATE_ENVELOPE:
                case PackageType.WINDOW_FLAT_RATE_ENVELOPE:
                case PackageType.GIFT_CARD_FLAT_RATE_ENVELOPE:
                case PackageType.DVD_FLAT_RATE_BOX:
                case PackageType.MULTIUSE_FLAT_RATE_BOX:
                    switch (addOnType)
                    {
                        case AddOnType.ADULT_SIGNATURE_REQUIRED:
                        case AddOnType.ADULT_SIGNATURE_RESTRICTED_DELIVERY:
                            result = false;
                            break;
                        case AddOnType.HOLD_FOR_PICKUP:
                            result = IsAddOnSupportedForMailClass(addOnType, mailClass) && mailClass != MailClass.FIRST_CLASS_MAIL;
                            break;
                    }
                    break;
                case PackageType.THICK_ENVELOPE:
                case PackageType.PACKAGE:
                case PackageType.LARGE_PARCEL:
                    // On parcel-shaped types, First-Class Mail may use hold for pickup as long as
                    // the mail class check passes.
                    if (addOnType == AddOnType.HOLD_FOR_PICKUP)
                    {
                        result = IsAddOnSupportedForMailClass(addOnType, mailClass);
                    }
                    break;
                default:
                    // Any package type not listed, such as the other flat rate boxes, the regional
                    // rate boxes or oversized parcels, restricts only hold for pickup.
                    if (addOnType == AddOnType.HOLD_FOR_PICKUP)
                    {
                        result = IsAddOnSupportedForMailClass(addOnType, mailClass) && mailClass != MailClass.FIRST_CLASS_MAIL;
                    }
                    break;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Linear scan that treats two rates as duplicates when amount, package type and mail class
        /// all compare equal; add-ons, dates and every other field are ignored. An empty list
        /// returns false.
        /// </summary>
        public static bool IsRateExist(List<Rate> rates, Rate newRate)
        {
            for (int pos = 0; pos < rates.Count; pos++)
            {
                Rate rate = rates[pos] as Rate;
                if (rate.Amount == newRate.Amount && rate.PackageType == newRate.PackageType && rate.ServiceType == newRate.ServiceType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reclassifies rate.PackageType in place by the length plus girth from
        /// Utils.GetLengthPlusGirthOfPackage and never changes the mail class. The bands are tested
        /// from the largest down, so each rate falls into exactly one band. Example for a Retail
        /// Ground PACKAGE: 100 becomes LARGE_PARCEL, 120 becomes OVERSIZED_PARCEL, and 131 is
        /// raised as invalid_rate.
        /// </summary>
        public static void OverridePackageTypeBasedOnDimensions(Rate rate)
        {
            if (Utils.IsParcelSelect(rate.ServiceType) || rate.ServiceType == MailClass.RETAIL_GROUND)
            {
                double L_G = Utils.GetLengthPlusGirthOfPackage(rate);
                // Anything above 130 is refused in the whole ground branch, whatever the package
                // type.
                if (L_G > 130)
                {
                    Utils.ThrowException(error_code.invalid_rate, "Cannot ship Parcel Select packages that have a combined length and girth of more than 130 inches.");
                }
                else if (L_G > 108)
                {
                    // Only parcel-like types are promoted; envelopes and flat rate types keep
                    // their type.
                    if (rate.PackageType == PackageType.THICK_ENVELOPE ||
                        rate.PackageType == PackageType.PACKAGE ||
                        rate.PackageType == PackageType.LARGE_PARCEL)
                    {
                        rate.PackageType = PackageType.OVERSIZED_PARCEL;
                    }
                }
                else if (L_G > 84)
                {
                    // This band can also move an OVERSIZED_PARCEL back to LARGE_PARCEL.
                    if (rate.PackageType == PackageType.THICK_ENVELOPE || rate.PackageType == PackageType.PACKAGE || rate.PackageType == PackageType.OVERSIZED_PARCEL)
                    {
                        rate.PackageType = PackageType.LARGE_PARCEL;
                    }
                }
            }
            else if (rate.ServiceType == MailClass.PRIORITY_MAIL)
            {
                // Priority Mail has only the 84-to-108 band; outside it, including above 108, the
                // package type is left unchanged.
                double L_G = Utils.GetLengthPlusGirthOfPackage(rate);
                if (L_G > 84 && L_G <= 108)
                {
                    if (rate.PackageType == PackageType.THICK_ENVELOPE || rate.PackageType == PackageType.PACKAGE || rate.PackageType == PackageType.OVERSIZED_PARCEL)
                    {
                        rate.PackageType = PackageType.LARGE_PARCEL;
                    }
                }
            }
        }

        /// <summary>
        /// True for First-Class Mail on any package type except regular envelopes, postcards and
        /// large envelopes, and true for the listed classes on any package type; false otherwise.
        /// Example: First-Class PACKAGE gives true, First-Class POSTCARD gives false, and
        /// USPS_GROUND_ADVANTAGE gives false.
        /// </summary>
        public static bool HasUSPSDomesticRateSetZipException(MailClass mailClass, PackageType packageType)
        {
            if (mailClass == MailClass.FIRST_CLASS_MAIL)
            {
                return (packageType != PackageType.REGULAR_ENVELOPE) && (packageType != PackageType.POSTCARD) && (packageType != PackageType.LARGE_ENVELOPE);
            }
            else if (mailClass == MailClass.PRIORITY_MAIL || mailClass == MailClass.EXPRESS_MAIL || mailClass == MailClass.MEDIA_MAIL
                || mailClass == MailClass.LIBRARY_MAIL || mailClass == MailClass.PARCEL_SELECT_GROUND || mailClass == MailClass.PRIORITY_MAIL_EXPRESS
                || mailClass == MailClass.RETAIL_GROUND
                || mailClass == MailClass.PARCEL_SELECT_PARCEL_LOCKER
            )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The match ignores case because string.Compare is called with ignoreCase set to true.
        /// </summary>
        private static bool IsImpbNotSupportedPrintLayout(string layout)
        {
            foreach (daltedor.altalix.rates.Configurations.ImpbNotSupportedElement elem in daltedor.altalix.rates.Configurations.ImpbNotSupportedSection.ElementsInstance)
            {
                if (string.Compare(elem.Name, layout, true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Three outcomes: Unknown when no layout is given, Unsupported when the layout is in the
        /// configured list, and Supported otherwise. CheckImpbCompatibility acts only on
        /// Unsupported, so a missing layout never raises there.
        /// </summary>
        public static Utils.ImpbSupportType SupportForImpb(Rate rate)
        {
            var support_type = Utils.ImpbSupportType.Supported; // default
            if (string.IsNullOrEmpty(rate.PrintLayout))
            {
                support_type = Utils.ImpbSupportType.Unknown;
            }
            else if (IsImpbNotSupportedPrintLayout(rate.PrintLayout))
            {
                support_type = Utils.ImpbSupportType.Unsupported;
            }
            return support_type;
        }

        /// <summary>
        /// Exact, case-sensitive comparison, unlike the IMPB list lookup, so "Normal" and "normal"
        /// count as different names here.
        /// </summary>
        public static bool IsANetstampLayout(string layout)
        {
            foreach (daltedor.altalix.rates.Configurations.NetStampsLayoutElement stamp in daltedor.altalix.rates.Configurations.NetStampsLayoutSection.ElementsInstance)
            {
                if (stamp.Name == layout)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only when the layout is in the IMPB-unsupported list. First-Class parcel-shaped
        /// pieces are then refused unless the layout is a configured netstamp layout, and resellers
        /// are refused Priority, Express and Parcel Select Parcel Locker. Other classes and package
        /// types pass. TryImpbCompatibility turns these two error codes into a false result.
        /// </summary>
        public static void CheckImpbCompatibility(Rate rate)
        {
            if (SupportForImpb(rate) == Utils.ImpbSupportType.Unsupported)
            {
                if (Utils.IsFirstClass(rate.ServiceType))
                {
                    if (((rate.PackageType == PackageType.PACKAGE) || (rate.PackageType == PackageType.LARGE_PARCEL) || (rate.PackageType == PackageType.THICK_ENVELOPE)) &&
                        (!IsANetstampLayout(rate.PrintLayout)))
                    {
                        // PrintLayout is non-empty here, because SupportForImpb returns Unknown
                        // rather than Unsupported for a null or empty layout.
                        Utils.ThrowException(error_code.ServiceTypeNotCompatibleWithPackageType, ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType), rate.PrintLayout.ToString());
                    }
                }
                else if (rate.ServiceType == MailClass.PRIORITY_MAIL || rate.ServiceType == MailClass.EXPRESS_MAIL || rate.ServiceType == MailClass.PARCEL_SELECT_PARCEL_LOCKER)
                {
                    if (rate.IsReseller)
                    {
                        Utils.ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType));
                    }
                }
            }
        }

        /// <summary>
        /// Check if the package is supported. And also check if the mailclass is compatible 
        /// with the package type
        /// </summary>
        /// <param name="rate"></param>
        public static void CheckPackageAndMailClassCompatibility(Rate rate, int ratingRule)
        {
            List<MailClass> mailClasses = null;
            // A package type missing from the table goes to the "not supported" branch at the end.
            if (_PackageAllowableMailClasses.TryGetValue(rate.PackageType, out mailClasses))
            {
                // Under the July2022 rate case, large envelopes also accept Parcel Select Ground.
                // The list is copied first, so the addition stays local and the shared table entry
                // is unchanged for later calls.
                if (RateCases.July2022.IsInEffect(ratingRule) && rate.PackageType == PackageType.LARGE_ENVELOPE)
                {
                    mailClasses = new List<MailClass>(mailClasses);
                    mailClasses.Add(MailClass.PARCEL_SELECT_GROUND);
                }

                // UNKNOWN passes for every package type in the table, so an unspecified class is
                // never rejected here.
                if (mailClasses.Contains(rate.ServiceType) || rate.ServiceType == MailClass.UNKNOWN)
                {
                    return;
                }
                else
                {
                    string message = "";
                    // The CP classes, and any class Utils.IsCanadaPostMailClass accepts, get a
                    // message that does not mention domestic mail; the error code is invalid_rate
                    // either way.
                    if (rate.ServiceType == MailClass.PRIORITY_MAIL_CP ||
                        rate.ServiceType == MailClass.PRIORITY_MAIL_EXPRESS_CP ||
                        rate.ServiceType == MailClass.PRIORITY_MAIL_EXPRESS_SH_CP ||
                        rate.ServiceType == MailClass.FIRST_CLASS_MAIL_CP || Utils.IsCanadaPostMailClass(rate.ServiceType)
                    )
                    {
                        message = "The mail class " + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType) + " is not available for " + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + ".";
                    }
                    else
                    {
                        message = "The mail class " + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType) + " cannot be used with package type " + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + " for domestic mail.";
                    }

                    Utils.ThrowException(error_code.invalid_rate, message);
                }
            }
            else
            {
                string message = "The package type " + ExceptionUtil.ToString(EnumType.PACKAGE_TYPE, rate.PackageType) + " is not supported";
                Utils.ThrowException(error_code.invalid_rate, message);
            }
        }

        /// <summary>
        /// Rounds the fraction down to a multiple of 0.25. Example: 10.6 gives 10.5, 7.99 gives
        /// 7.75 and 3.2 gives 3.0. The cast truncates toward zero, so a negative value's fraction
        /// is negative, falls under 0.25 and is dropped: -1.3 gives -1.0.
        /// </summary>
        public static double RoundDownToQuarterInch(double value)
        {
            int integralPart = (int)value;
            double decimalPart = value - integralPart;

            if (decimalPart < 0.25)
            {
                decimalPart = 0.0;
            }
            else if (decimalPart < 0.50)
            {
                decimalPart = 0.25;
            }
            else if (decimalPart < 0.75)
            {
                decimalPart = 0.50;
            }
            else
            {
                decimalPart = 0.75;
            }

            return integralPart + decimalPart;
        }

        /// <summary>
        /// Cubic thresholds in tenths of a cubic inch. A tenth of a cubic foot is 172.8 cubic
        /// inches, or 1728 tenths, and each constant adds another 1728 up to 17280 for one cubic
        /// foot. ComputeCubicPricingTier compares volumes against them to get a tier from 1 to 10.
        /// </summary>
        public static readonly int OneTenthCubicFoot = 1728;
        public static readonly int TwoTenthCubicFoot = 3456;
        public static readonly int ThreeTenthCubicFoot = 5184;
        public static readonly int FourTenthCubicFoot = 6912;
        public static readonly int FiveTenthCubicFoot = 8640;
        public static readonly int SixTenthCubicFoot = 10368;
        public static readonly int SevenTenthCubicFoot = 12096;
        public static readonly int EightTenthCubicFoot = 13824;
        public static readonly int NineTenthCubicFoot = 15552;
        public static readonly int OneCubicFoot = 17280;

        /// <summary>
        /// Maps a rounded length-plus-width sum to a Priority Mail soft pack threshold, returning
        /// the constant itself rather than a tier number. Sums above 36 return 0. Example: 25 falls
        /// in the up-to-27 band and gives TwoTenthCubicFoot (3456).
        /// </summary>
        public static int MapPriorityMailSoftPackOrPaddedEnvelopeToCubicTier(double length_plus_width)
        {
            if (length_plus_width <= 21)
            {
                return OneTenthCubicFoot;
            }
            else if (length_plus_width <= 27)
            {
                return TwoTenthCubicFoot;
            }
            else if (length_plus_width <= 31)
            {
                return ThreeTenthCubicFoot;
            }
            else if (length_plus_width <= 34)
            {
                return FourTenthCubicFoot;
            }
            else if (length_plus_width <= 36)
            {
                return FiveTenthCubicFoot;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Parcel Select counterpart with finer bands reaching one cubic foot. Example: 25 falls in
        /// the up-to-26 band and gives FourTenthCubicFoot (6912), two tiers above the Priority
        /// mapping for the same size. Sums above 36 return 0.
        /// </summary>
        public static int MapParcelSelectSoftPackOrPaddedEnvelopeToCubicTier(double length_plus_width)
        {
            if (length_plus_width <= 16)
            {
                return OneTenthCubicFoot;
            }
            else if (length_plus_width <= 21)
            {
                return TwoTenthCubicFoot;
            }
            else if (length_plus_width <= 24)
            {
                return ThreeTenthCubicFoot;
            }
            else if (length_plus_width <= 26)
            {
                return FourTenthCubicFoot;
            }
            else if (length_plus_width <= 28)
            {
                return FiveTenthCubicFoot;
            }
            else if (length_plus_width <= 30)
            {
                return SixTenthCubicFoot;
            }
            else if (length_plus_width <= 32)
            {
                return SevenTenthCubicFoot;
            }
            else if (length_plus_width <= 34)
            {
                return EightTenthCubicFoot;
            }
            else if (length_plus_width <= 35)
            {
                return NineTenthCubicFoot;
            }
            else if (length_plus_width <= 36)
            {
                return OneCubicFoot;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Up to 3/4" thick.
        /// </summary>
        public static bool IsSoftPackAndPaddedEnvelopeCubicPricingApplicable(Rate rate, int rateSetId, int specialRatingRule, out int size_tenth_of_cubic_inches)
        {
            // Returns true, with a threshold constant in size_tenth_of_cubic_inches, when a thin
            // large envelope qualifies for soft pack cubic pricing; otherwise it returns false
            // with 0. To qualify, the class must be Priority Mail, Parcel Select Parcel Locker, or
            // Parcel Select Ground under the July2022 case. The package type must be
            // LARGE_ENVELOPE and the rate set must pass the id test. The thickness must be at most
            // 0.75, and the rounded length plus width at most 36.
            size_tenth_of_cubic_inches = 0;

            if (rate.ServiceType == MailClass.PRIORITY_MAIL || rate.ServiceType == MailClass.PARCEL_SELECT_PARCEL_LOCKER 
                || (RateCases.July2022.IsInEffect(specialRatingRule) && rate.ServiceType == MailClass.PARCEL_SELECT_GROUND))
            {
                if (rate.PackageType == PackageType.LARGE_ENVELOPE)
                {
                    // Any non-zero rate set id passes; an id of 0 passes only when the July2022
                    // case is in effect.
                    if (rateSetId != 0 || (RateCases.July2022.IsInEffect(specialRatingRule) && rateSetId != 99))
                    {
                        List<double> dimensions = new List<double>(3);
                        dimensions.Add(rate.Length);
                        dimensions.Add(rate.Width);
                        dimensions.Add(rate.Height);
                        // After sorting, index 0 is treated as the thickness and indexes 1 and 2
                        // as the two face dimensions.
                        dimensions = Utils.SortDimensions(dimensions);

                        // A zero thickness is accepted, but both face dimensions must be positive.
                        if (dimensions[0] <= 0.75 && dimensions[1] > 0.0 && dimensions[2] > 0.0)
                        {
                            // Each face dimension is rounded down to a quarter inch before
                            // summing, and only the sum is rounded up. Example: 0.5 x 10.3 x 14.6
                            // gives 10.25 + 14.5 = 24.75, ceiling 25, so Priority Mail returns
                            // TwoTenthCubicFoot.
                            double LG = Math.Ceiling(RoundDownToQuarterInch(dimensions[1]) + RoundDownToQuarterInch(dimensions[2]));
                            if (LG <= 36)
                            {
                                if (RateCases.July2022.IsInEffect(specialRatingRule) && rate.ServiceType == MailClass.PARCEL_SELECT_GROUND)
                                {
                                    size_tenth_of_cubic_inches = MapParcelSelectSoftPackOrPaddedEnvelopeToCubicTier(LG);
                                }
                                else
                                {
                                    size_tenth_of_cubic_inches = MapPriorityMailSoftPackOrPaddedEnvelopeToCubicTier(LG);
                                }

                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For the sake of Effective Weight calulation, dimensions are rounded 
        /// to the nearest inch. A dimension below 1 becomes 1 inch.
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public static int CalculateVolumeForEffectiveWeight(Rate rate)
        {
            // Each dimension below 1 is raised to 1, then rounded half away from zero before the
            // integer multiply. Example: 10.5 x 0.4 x 6.2 gives 11 x 1 x 6 = 66.
            return ((int)Math.Round(rate.Length < 1 ? 1 : rate.Length, 0, MidpointRounding.AwayFromZero))
                * ((int)Math.Round(rate.Width < 1 ? 1 : rate.Width, 0, MidpointRounding.AwayFromZero))
                * ((int)Math.Round(rate.Height < 1 ? 1 : rate.Height, 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Converts pounds and ounces to tenths of an ounce. Example: 2 pounds 3 ounces gives (32 +
        /// 3) x 10 = 350.
        /// </summary>
        public static double ToTenthOfOunces(double pounds, double ounces)
        {
            return ((16 * pounds) + ounces) * 10;
        }

        /// <summary>
        /// Returns a day-range string such as "1-3" from GetEDT, or an empty string for classes
        /// GetEDT does not list. Utils.GetCompatibleUSPSServiceForEstimateDeliveryTime runs first,
        /// so the lookup sees whatever service type that call leaves on rate.
        /// </summary>
        public static string EstimateDeliveryTime(Rate rate)
        {
            Utils.GetCompatibleUSPSServiceForEstimateDeliveryTime(rate);

            bool noDataAvailable = false;

            var edt = "";
            edt = GetEDT(rate, out noDataAvailable);

            // Missing data is logged at debug level only; the caller still gets the empty string.
            if (noDataAvailable)
            {
                string error = "No Estimated Delivery Time Data avaiable for mail class " + ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType) + " from " + rate.FromZIPCode + " to " + rate.ToZIPCode;
                log.Debug(error);
            }

            return edt;
        }

        /// <summary>
        /// Fixed day ranges by mail class; unlisted classes, including every eCommerce class, get
        /// an empty string.
        /// </summary>
        static private string GetEDT(Rate rate, out bool noDataAvailable)
        {
            noDataAvailable = false;
            var edt = "";
            switch (rate.ServiceType)
            {
                case MailClass.FIRST_CLASS_MAIL:
                case MailClass.FIRST_CLASS_MAIL_HEAVY:
                    edt = "1-3";
                    break;
                case MailClass.PRIORITY_MAIL:
                case MailClass.PRIORITY_MAIL_EXPRESS:
                    edt = "1-3";
                    break;
                case MailClass.EXPRESS_MAIL:
                    edt = "1-2";
                    break;
                case MailClass.PARCEL_POST:
                case MailClass.MEDIA_MAIL:
                case MailClass.PRESORTED_STANDARD:
                case MailClass.PARCEL_SELECT_GROUND:
                case MailClass.RETAIL_GROUND:
                case MailClass.USPS_GROUND_ADVANTAGE:
                    edt = "2-9";
                    break;
                case MailClass.LIBRARY_MAIL:
                    edt = "2-8";
                    break;
            }

            return edt;
        }

        /// <summary>
        /// Day ranges for the eCommerce classes; any other class returns an empty string with
        /// noDataAvailable set to true.
        /// </summary>
        static private string GetDomesticConsolidatorEDT(Rate rate, out bool noDataAvailable)
        {
            noDataAvailable = false;
            var edt = "";

            switch (rate.ServiceType)
            {
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_COLLECTION_BOX:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_OPEN_AND_DISTRIBUTE:
                    edt = "1-7";
                    break;

                case MailClass.USPS_ECOMMERCE_GROUND_ADVANTAGE:
                    edt = "1-5";
                    break;

                case MailClass.USPS_ECOMMERCE_RETAIL_GROUND:
                    edt = "2-6";
                    break;

                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_BOX:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_KG_FLAT_RATE_ENVELOPE:
                    edt = "2";
                    break;

                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_SMALL_FLAT_RATE_BOX:
                    edt = "3";
                    break;

                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_INTERNATIONAL:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_6_POUNDS:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_10_POUNDS:
                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_UNTRACKABLE_20_POUNDS:
                case MailClass.USPS_ECOMMERCE_GROUND_ADVANTAGE_INTERNATIONAL:
                    edt = "1";
                    break;

                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_TIER_1_MAX_VOLUME:
                    edt = "3";
                    break;

                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_TIER_2_MAX_VOLUME:
                    edt = "1-2";
                    break;

                case MailClass.USPS_ECOMMERCE_GROUND_ADVANTAGE_SPECIAL_CONTRACT:
                    edt = "2-7";
                    break;

                case MailClass.USPS_ECOMMERCE_PRIORITY_MAIL_USPS_CONTRACT_ROUTE:
                    edt = "4-9";
                    break;

                default:
                    noDataAvailable = true;
                    break;
            }
            return edt;
        }

        /// <summary>
        /// True only for First-Class Mail on a postcard or regular envelope. Example: a Priority
        /// Mail REGULAR_ENVELOPE returns false here but true from the private isEnvelope.
        /// </summary>
        public static bool IsAnEnvelope(Rate rate)
        {
            var is_envelope = false;
            if (rate.ServiceType == MailClass.FIRST_CLASS_MAIL)
            {
                foreach (PackageType packageType in FirstClassEnvelopeTypes)
                {
                    if (rate.PackageType == packageType)
                    {
                        is_envelope = true;
                        break;
                    }
                }
            }

            return is_envelope;
        }

        /// <summary>
        /// Classes accepted by Utils.IsFirstClass count only on regular envelopes, large envelopes
        /// and postcards. Media Mail, Library Mail and Retail Ground count on every package type,
        /// and all other classes are false.
        /// </summary>
        public static bool IsRestrictedLetterType(MailClass mailClass, PackageType packageType)
        {
            if (Utils.IsFirstClass(mailClass))
            {
                if (packageType == PackageType.REGULAR_ENVELOPE || packageType == PackageType.LARGE_ENVELOPE || packageType == PackageType.POSTCARD)
                {
                    return true;
                }
                return false;
            }
            else
            {
                switch (mailClass)
                {
                    case MailClass.MEDIA_MAIL:
                    case MailClass.LIBRARY_MAIL:
                    case MailClass.RETAIL_GROUND:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Thin wrapper over RateSet.GetSpecialRatingRule for the given ship date; the returned
        /// integer is the value RateCases.July2022.IsInEffect tests.
        /// </summary>
        public static int GetSpecialRatingRule(RateSet rateSet, DateTime shipDate)
        {
            return rateSet.GetSpecialRatingRule(shipDate);
        }

        /// <summary>
        /// Non-throwing form of CheckImpbCompatibility, in which the two IMPB error codes become
        /// false. A topic_exception with any other code is caught and still returns true, and
        /// exceptions of other types are not caught.
        /// </summary>
        public static bool TryImpbCompatibility(Rate rate)
        {
            var result = true;

            try
            {
                CheckImpbCompatibility(rate);
            }
            catch (topic_exception exception)
            {
                if (exception.code == error_code.ServiceTypeNotCompatibleWithPackageType || exception.code == error_code.ServiceTypeNotAllowed)
                {
                    result = false; // time to look further at other collection
                }
            }

            return result;
        }

        /// <summary>
        /// Only Library Mail has a layout restriction; every other class passes. The message
        /// formats ServiceType through string.Format, so it shows the enum member name rather than
        /// the ExceptionUtil text used elsewhere.
        /// </summary>
        public static void CheckPrintLayoutAndMailClassCompatibility(Rate rate)
        {
            bool isLayoutSupported;
            if (rate.ServiceType == MailClass.LIBRARY_MAIL)
            {
                isLayoutSupported = LayoutSupportedForLibraryMail(rate);
            }
            else
            {
                isLayoutSupported = true;
            }

            if (!isLayoutSupported)
            {
                var message = string.Format("The mail class {0} cannot be used with print layout {1} for domestic mail.",
                    rate.ServiceType, rate.PrintLayout ?? "");
                Utils.ThrowException(error_code.invalid_rate, message, null, null);
            }
        }

        /// <summary>
        /// Netstamp rates skip the layout test. A null layout becomes the empty string, which is
        /// accepted, and ToLower makes the match ignore case.
        /// </summary>
        private static bool LayoutSupportedForLibraryMail(Rate rate)
        {
            if (rate.Netstamp)
            {
                return true;
            }
            switch (rate.PrintLayout == null ? "" : rate.PrintLayout.ToLower())
            {
                case "":
                case "normal":
                case "normalleft":
                case "normalright":
                case "normal4x6":
                case "normal4x675":
                case "normal4x45":
                case "normal4x5":
                case "normal4x825":
                case "normal6x4":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Only Library Mail has a destination restriction here, and it refuses APO and FPO states.
        /// ToState is read as it stands, with no ZIP lookup first.
        /// </summary>
        public static void CheckDestinationAndMailClassCompatibility(Rate rate)
        {
            bool isDestinationDomesticAndSupported;
            if (rate.ServiceType == MailClass.LIBRARY_MAIL)
            {
                isDestinationDomesticAndSupported = DestinationSupportedForLibraryMail(rate);
            }
            else
            {
                isDestinationDomesticAndSupported = true;
            }

            if (!isDestinationDomesticAndSupported)
            {
                var message = string.Format("The mail class {0} cannot be used with destination state or territory {1} for domestic mail.",
                    rate.ServiceType, rate.ToState ?? "");
                Utils.ThrowException(error_code.invalid_rate, message, null, null);
            }
        }

        private static bool DestinationSupportedForLibraryMail(Rate rate)
        {
            return !StateAbbrs.IsAPOFPOState(rate.ToState);
        }

        /// <summary>
        /// Multiplies the raw dimensions with no minimum and no quarter-inch rounding.
        /// Convert.ToInt32 rounds to the nearest integer with ties to even, so a product of 2.5
        /// gives 2 and 3.5 gives 4. A product beyond the int range throws OverflowException.
        /// </summary>
        public static int CalculateVolume(Rate rate)
        {
            return Convert.ToInt32(rate.Length * rate.Width * rate.Height);
        }

        /// <summary>
        /// Nine classes count as domestic. eCommerce classes, Parcel Select Parcel Locker, Ground
        /// Advantage and First-Class Heavy all return false.
        /// </summary>
        internal static bool IsMailClassDomestic(MailClass mailclass)
        {
            switch (mailclass)
            {
                case MailClass.FIRST_CLASS_MAIL:
                case MailClass.PRIORITY_MAIL:
                case MailClass.EXPRESS_MAIL:
                case MailClass.MEDIA_MAIL:
                case MailClass.PRESORTED_STANDARD:
                case MailClass.LIBRARY_MAIL:
                case MailClass.PRIORITY_MAIL_EXPRESS:
                case MailClass.PARCEL_SELECT_GROUND:
                case MailClass.RETAIL_GROUND:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces rate.AddOns with only the add-ons CheckAddonConstraints accepts, keeping their
        /// order; null AddOns is left null. Checks run against a clone that still holds the full
        /// original list, so the mutual-exclusion rules compare against every original add-on.
        /// Example: with ADULT_SIGNATURE_REQUIRED and DELIVERY_CONFIRMATION both present, the adult
        /// signature add-on is dropped for the conflict. DELIVERY_CONFIRMATION is judged on its own
        /// rules and may stay.
        /// </summary>
        public static void RemoveInvalidConstrainedAddOns(Rate rate)
        {
            List<AddOn> addonList = new List<AddOn>(); // valid addons to be included
            if (rate.AddOns != null)
            {
                // Any ToState filled in by the destination check is written to the object Clone
                // returns.
                Rate rateClone = (Rate)rate.Clone();
                string constraints_result = "";
                bool isValidAddOn;
                
                foreach (AddOn addon in rate.AddOns)
                {
                    isValidAddOn = true;
                    isValidAddOn = CheckAddonConstraints(rateClone, addon.AddOnType, out constraints_result);
                    if (isValidAddOn)
                    {
                        addonList.Add(addon);
                    }
                }
                rate.AddOns = addonList.ToArray();
            }
        }

        /// <summary>
        /// Raises PackageTypeProhibitedWithAddOn for the first add-on
        /// IsAddOnSupportedForPackageType rejects; null AddOns passes.
        /// </summary>
        public static void CheckAddOnPackageCompatibility(Rate rate)
        {
            if (rate.AddOns == null)
            {
                return;
            }
            foreach (AddOn addon in rate.AddOns)
            {
                if (!IsAddOnSupportedForPackageType(addon.AddOnType, rate.PackageType, rate.ServiceType))
                {
                    Utils.ThrowException(error_code.PackageTypeProhibitedWithAddOn, rate.PackageType, addon.AddOnType, null);
                }
            }
        }

        /// <summary>
        /// Same pattern for print layouts. With a null or empty layout,
        /// IsAddOnSupportedForPrintLayout allows everything, so nothing is raised.
        /// </summary>
        public static void CheckAddOnPrintLayoutCompatibility(Rate rate)
        {
            if (rate.AddOns == null)
            {
                return;
            }
            foreach (AddOn addon in rate.AddOns)
            {
                if (!IsAddOnSupportedForPrintLayout(addon.AddOnType, rate.PrintLayout))
                {
                    Utils.ThrowException(error_code.PrintLayoutProhibitedWithAddOn, rate.PrintLayout, addon.AddOnType, null);
                }
            }
        }

        /// <summary>
        /// Case-insensitive check that the two listed layouts carry RETURN_RECEIPT; any other
        /// layout, or a null one, requires nothing.
        /// </summary>
        public static void CheckRequiredAddonsForPrintLayout(Rate rate)
        {
            if (rate.PrintLayout == null )
            {
                return;
            }
            switch (rate.PrintLayout.ToLower())
            {
                case "daltedor3810":
                case "daltedor3830":
                    // for these print layouts the add-on is compulsary
                    if (!rate.ContainsAddonType(AddOnType.RETURN_RECEIPT))
                    {
                        Utils.ThrowException(error_code.AddOnRequiredForPrintLayout, rate.PrintLayout, AddOnType.RETURN_RECEIPT, "");
                    }
                    break;        
            }
        }
        
        /// <summary>
        /// Sort dimentions in ascending order. The shortest dimention is stored in
        /// 'height', mid-range dimention is stored in 'depth' and the longest 
        /// dimention is stored in 'length'
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="length"></param>
        /// <param name="depth"></param>
        /// <param name="height"></param>
        public static void SortDimensions(Rate rate, out double length, out double depth, out double height)
        {          
            // Example: dimensions 4, 12 and 2 give height 2, depth 4 and length 12; which rate
            // property held each value plays no part in the result.
            List<double> dimensions = new List<double>();
            dimensions.Add(rate.Length);
            dimensions.Add(rate.Width);
            dimensions.Add(rate.Height);

            // sort dimensions in ascending order
            dimensions.Sort();

            height = dimensions[0];
            depth  = dimensions[1];
            length = dimensions[2];
        }

        /// <summary>
        /// Sort dimentions in ascending order. Smallest dimention is stored in 'thickness',
        /// mid-range dimension is stored in 'height' and the largest is stored in 'length'
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="length"></param>
        /// <param name="height"></param>
        /// <param name="thickness"></param>
        public static void SortDimensionsForFlats(Rate rate, out double length, out double height, out double thickness)
        {
            // Same ascending sort as SortDimensions with different output names: 0.5, 12 and 9
            // give thickness 0.5, height 9 and length 12.
            List<double> dimensions = new List<double>();
            dimensions.Add(rate.Length);
            dimensions.Add(rate.Width);
            dimensions.Add(rate.Height);

            // sort dimensions in ascending order
            dimensions.Sort();

            thickness = dimensions[0];
            height = dimensions[1];
            length = dimensions[2];
        }

        /// <summary>
        /// Derives the cubic pricing tier from the dimensions. When 
        /// dimensions are not known, it will default to 0; which we will interprete as
        /// no specific pricing
        /// </summary>
        /// <param name="rateSet"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="cubicPricing"></param>
        /// <param name="serviceType"></param>
        /// <param name="packageType"></param>
        /// <param name="shipDate"></param>
        /// <returns></returns>
        public static int ComputeCubicPricingTier(RateSet rateSet, double length, double width, double height, bool cubicPricing, MailClass serviceType, PackageType packageType, DateTime shipDate)
        {
            // Stays 0 unless the package type allows cubic pricing, the cubicPricing flag is set
            // and the size falls within a threshold.
            int cubic_tenth = 0;

            if (Utils.IsAllowCubicPricing(packageType))
            {
                if (cubicPricing)
                {
                    int tenths_of_cubic_inches = 0;
                    double[] area = new double[3];
                    int actual = 0;
                    // Zero dimensions are skipped, so actual counts the non-zero ones and area
                    // holds them in length, width, height order. Example: length 12, width 0 and
                    // height 9 give actual 2 and area 12, 9.
                    if (length != 0)
                        area[actual++] = length;
                    if (width != 0)
                        area[actual++] = width;
                    if (height != 0)
                        area[actual++] = height;

                    int specialRatingRule = rateSet.GetSpecialRatingRule(shipDate);

                    // From rating rule 14 up, a large envelope with all three dimensions and a
                    // thickness of at most 0.75 is treated as two-dimensional, keeping its two
                    // largest sides.
                    if (specialRatingRule >= 14 && actual == 3 && packageType == PackageType.LARGE_ENVELOPE)
                    {
                        // ascending sort
                        List<double> dimensions = new List<double>(3);
                        dimensions.Add(length);
                        dimensions.Add(width);
                        dimensions.Add(height);
                        dimensions = Utils.SortDimensions(dimensions);

                        if (dimensions[0] <= 0.75 && dimensions[1] > 0.0 && dimensions[2] > 0.0)
                        {
                            actual = 2;
                            area[0] = dimensions[2];
                            area[1] = dimensions[1];
                        }
                    }

                    // Two-dimensional large envelopes use the soft pack length-plus-width mapping,
                    // and its threshold constant then goes through the tier ladder below. Example:
                    // 10.3 and 14.6 give 25, so Priority maps to 3456 and tier 2.
                    if (actual == 2 && packageType == PackageType.LARGE_ENVELOPE)
                    {
                        double LG = Math.Ceiling(RoundDownToQuarterInch(area[0]) + RoundDownToQuarterInch(area[1]));
                        if (LG <= 36)
                        {
                            if (RateCases.July2022.IsInEffect(specialRatingRule) && serviceType == MailClass.PARCEL_SELECT_GROUND)
                            {
                                tenths_of_cubic_inches = MapParcelSelectSoftPackOrPaddedEnvelopeToCubicTier(LG);
                            }
                            else
                            {
                                tenths_of_cubic_inches = MapPriorityMailSoftPackOrPaddedEnvelopeToCubicTier(LG);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise all three dimensions must be present and each at most
                        // MaxDimension; a two-dimensional piece of any other package type gets no
                        // tier.
                        if (actual == 3 
                            && length <= MaxDimension 
                            && width <= MaxDimension
                            && height <= MaxDimension
                            )
                        {
                            // Each dimension is rounded down to a quarter inch, then the volume
                            // times ten is rounded up. Example: 10.3 x 8.6 x 6.1 gives 10.25 x 8.5
                            // x 6.0 = 522.75; times 10 is 5227.5, ceiling 5228, which lies between
                            // 5184 and 6912 and so yields tier 4.
                            tenths_of_cubic_inches = (int)Math.Ceiling(RoundDownToQuarterInch(length) * RoundDownToQuarterInch(width) * RoundDownToQuarterInch(height) * 10);
                        }
                    }

                    if (tenths_of_cubic_inches > 0)
                    {
                        // Each tier covers one tenth of a cubic foot. Above 17280 no branch
                        // matches and the result stays 0.
                        if (tenths_of_cubic_inches <= OneTenthCubicFoot)
                            cubic_tenth = 1;
                        else if (tenths_of_cubic_inches <= TwoTenthCubicFoot)
                            cubic_tenth = 2;
                        else if (tenths_of_cubic_inches <= ThreeTenthCubicFoot)
                            cubic_tenth = 3;
                        else if (tenths_of_cubic_inches <= FourTenthCubicFoot)
                            cubic_tenth = 4;
                        else if (tenths_of_cubic_inches <= FiveTenthCubicFoot)
                            cubic_tenth = 5;
                        else if (tenths_of_cubic_inches <= SixTenthCubicFoot)
                            cubic_tenth = 6;
                        else if (tenths_of_cubic_inches <= SevenTenthCubicFoot)
                            cubic_tenth = 7;
                        else if (tenths_of_cubic_inches <= EightTenthCubicFoot)
                            cubic_tenth = 8;
                        else if (tenths_of_cubic_inches <= NineTenthCubicFoot)
                            cubic_tenth = 9;
                        else if (tenths_of_cubic_inches <= OneCubicFoot)
                            cubic_tenth = 10;
                    }
                }
            }

            return cubic_tenth;
        }
    }
}
