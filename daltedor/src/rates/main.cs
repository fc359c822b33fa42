/*
 * Routes rate work to a domestic or an international calculator and holds the rate sets both of
 * them read. RateCalculator receives the postal, insurance and consolidator rate sets, then builds
 * both calculators, passing itself so they can reach those sets. Most public methods branch on the
 * rate's IsDomestic flag or on a country-and-mail-class check, then delegate. Domestic results get
 * an insurance adjustment afterwards, and GetRates attaches service and add-on descriptions to
 * each returned rate. A static configuration is either set once or taken lazily from RateManager.
 * The description class holds message texts, some with composite format placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using daltedor.altalix.rates.protocol;
using daltedor.rates.Adjustment;
using daltedor.common.dotnetex.exceptions;
using RateAPI.RateSet.Minimalistic;

namespace daltedor.rates
{		
    /// <summary>
    /// Messages with {0}-style placeholders are composite format strings, so the arguments passed
    /// to string.Format must cover every index the text uses.
    /// </summary>
    internal static class description
    {		
        public static readonly string invalid_rate = "Invalid rate.";
        public static readonly string invalid_insurance = "Invalid insurance.";
        public static readonly string invalid_registered_value = "Invalid Registered Value.";
        public static readonly string invalid_cod_value = "Invalid COD Value.";
        /// <summary>
        /// The third argument is appended directly after the word AddOn with no space, so whatever
        /// is passed there becomes part of that word.
        /// </summary>
        public static readonly string AddOnRequiredForAddOn = "{0} AddOn requires the following addons to be present: {1} AddOn{2}.";
        public static readonly string PackageTypeProhibitedWithAddOn = "{0} PackageType is not allowed with {1}.";
        public static readonly string PrintLayoutProhibitedWithAddOn = "{0} PrintLayout is not allowed with {1}.";
        public static readonly string AddOnRequiredForPrintLayout = "{0} PrintLayout requires the following addons to be present: {1} AddOn{2}.";
        public static readonly string ServiceTypeNotCompatibleWithPackageType = "Service Type US-FC and Package Type {0} is not compatible with Print Layout {1}.";
        public static readonly string ServiceTypeNotAllowed = "Service Type {0} is not allowed for your account.";
        public static readonly string FeatureNotEnabled = "{0} is not enabled for your account.";
        /// <summary>
        /// The escaped backslash makes the path in the message read c:\rating data, shown in double
        /// quotes.
        /// </summary>
        public static readonly string wrong_rating_files = "Cannot determine max weight. Most likely the rating files in \"c:\\rating data\" are absent or out of date.";
        public static readonly string failed_to_initialize_rate_set = "Failed to initialize rate set.";
        public static readonly string invalid_rate_set_id = "Invalid rate set id.";
        public static readonly string missing_config_setting = "A config setting is missing.";
        public static readonly string failed_to_get_rate_hash = "Failed to get rate hash.";
        public static readonly string NeedAgreeToIpaTermsConditions = "You must agree to the Terms and Conditions in order to use {0}.";
        public static readonly string DimensionsTooSmall = "The length, width, or height must be greater than {0}, {1}, {2} respectively for {3} {4}.";
        public static readonly string DimensionsTooLarge = "The length, width, and height must be less than or equal to {0}, {1}, {2} respectively for {3} {4}.";
        public static readonly string CombinedDimensionsTooLarge = "Length + width + height may not exceed {0} for {1} {2}.";
        public static readonly string InvalidWeightTooLarge = "Weight must be less than {0} oz for {1} {2}.";
        /// <summary>
        /// The whole message is whatever the caller supplies as the first argument.
        /// </summary>
        public static readonly string MailClassNotAllowedForDestCountry = "{0}";
        public static readonly string GlobalPostNotAllowedForFromAddress = "GlobalPost is not allowed with that From address.";
        public static readonly string invalid_argument = "Invalid Argument.";
        public static readonly string DimensionsRequired = "Dimensions are required in order to calculate the rate.";
        public static readonly string DHLExpressNotAllowedForFromZip = "DHL Express is not available for the sender address provided.";
        public static readonly string FedExNotAllowedForFromZip = "FedEx is not available for the sender address provided.";
        public static readonly string UPSNotAllowedForFromZip = "UPS is not available for the sender address provided.";
        public static readonly string CanadaPostOnlyAllowedFromCanada = "Canada Post is only available when shipping from Canada.";
        public static readonly string InternalError = "Internal Error. Please try again later. If this issue persists, please contact support.";
        public static readonly string MissingInputData = "{0} is required for {1}";
        public static readonly string InvalidInputData = "{0} cannot be zero or empty";
        /// <summary>
        /// {0:N2} formats the limit with two decimals and group separators, so 1234.5 prints as
        /// 1,234.50 under an en-US culture.
        /// </summary>
        public static readonly string CustomsLineValueExceedsLimit = "Total Package value for GlobalPost Plus cannot exceed ${0:N2} when shipping to {1}.";
        public static readonly string PackageTypeNotAvailableForAccount = "{0} is not available for your account.";
        public static readonly string RateSetZipExclusion = "Mailing Zip From {0} or Mailing Zip To {1} unsupported. UseRateSet:{2}";
    }

    /// <summary>
    /// Holds switchable rating options for one RateCalculator instance;
    /// RateCalculator.SetRateCalculatorFactor sets them by enum value.
    /// </summary>
    public sealed class RateCalculatorFactors
    {
        public RateCalculatorFactors(RateCalculator rc)
        {
            rate_calculator = rc;
        }

        public bool ParcelSelectLightWeight
        {
            get { return enable_parcel_select_lightweight; }
            set { enable_parcel_select_lightweight = value; }
        }

        private bool enable_parcel_select_lightweight;
        private RateCalculator rate_calculator;

        /// <summary>
        /// Only PSLW has a case in SetRateCalculatorFactor, so passing NONE changes no option.
        /// </summary>
        public enum RateCalculatorFactorEnum
        {
            NONE, PSLW
        }
    }

    public class RateCalculator
    {
        /// <summary>
        /// Created in the constructor with this instance, so the calculator reads its rate sets
        /// through the properties below.
        /// </summary>
        private daltedor.rates.domestic.DomesticRateCalculation domesticRates;
        private daltedor.rates.International.InternationalRateCalculation internationalRates;

        private RateAPI.RateSet.Minimalistic.RateSet postalRS;
        private RateAPI.RateSet.Minimalistic.RateSet insuranceRS;
        private RateAPI.RateSet.Minimalistic.RateSet consolidatorParcelGuardRS;
        private int rateSetId;
        private int insuranceRateSetId;
        private int consolidatorParcelGuardRateSetId;

        /// <summary>
        /// Keyed by Carrier and stored as the reference the caller passed, so later changes to that
        /// dictionary show up here.
        /// </summary>
        private Dictionary<Carrier, RateAPI.RateSet.Minimalistic.RateSet> consolidatorRatesets_;

        private RateCalculatorFactors rateCalcFactors;
        /// <summary>
        /// Starts from RateManager's configuration when constructed;
        /// SetUseNewGlobalPostRateStructure can then override it for this instance only.
        /// </summary>
        private bool useNewGlobalPostRateStructure;

        /// <summary>
        /// Shared by every RateCalculator instance; see SetConfig and GetConfig for how it is
        /// filled.
        /// </summary>
        private static daltedor.altalix.rates.IRateCalcConfiguration config_;

        public daltedor.rates.domestic.DomesticRateCalculation DomesticRates { get { return domesticRates; } }

        public daltedor.rates.International.InternationalRateCalculation InternationalRates
        {
            get { return internationalRates; }
        }

        public RateAPI.RateSet.Minimalistic.RateSet PostalRS { get { return postalRS; } }
        public RateAPI.RateSet.Minimalistic.RateSet InsuranceRS { get { return insuranceRS; } }
        public RateAPI.RateSet.Minimalistic.RateSet ConsolidatorParcelGuardRS { get { return consolidatorParcelGuardRS; } }
        public int RateSetId { get { return rateSetId; } }
        public int InsuranceRateSetId { get { return insuranceRateSetId; } }

        public Dictionary<Carrier, RateAPI.RateSet.Minimalistic.RateSet> ConsolidatorRatesets { get { return consolidatorRatesets_; } }

        public RateCalculatorFactors RateCalcFactors { get { return rateCalcFactors; } }

        public bool UseNewGlobalPostRateStructure { get { return useNewGlobalPostRateStructure; } }
        public void SetUseNewGlobalPostRateStructure(bool value) { useNewGlobalPostRateStructure = value; }

        public RateCalculator(
            RateAPI.RateSet.Minimalistic.RateSet postalRateSet,
            RateAPI.RateSet.Minimalistic.RateSet insuranceRateSet,
            RateAPI.RateSet.Minimalistic.RateSet consolidatorParcelGuardRateSet,
            int rateSetId,
            int insuranceRateSetId,
            int consolidatorParcelGuardRateSetId,
            Dictionary<Carrier, RateAPI.RateSet.Minimalistic.RateSet> consolidatorRatesets
        )
        {
            // Both calculators receive this instance before the rate-set fields below are
            // assigned. Any rate-set property read during their construction would still return
            // null.
            domesticRates = new daltedor.rates.domestic.DomesticRateCalculation(this);
            internationalRates = new daltedor.rates.International.InternationalRateCalculation(this);
            postalRS = postalRateSet;
            insuranceRS = insuranceRateSet;
            consolidatorParcelGuardRS = consolidatorParcelGuardRateSet;
            consolidatorRatesets_ = consolidatorRatesets;

            this.rateSetId = rateSetId;
            this.insuranceRateSetId = insuranceRateSetId;
            this.consolidatorParcelGuardRateSetId = consolidatorParcelGuardRateSetId;
            rateCalcFactors = new RateCalculatorFactors(this);
            // Reads RateManager.Config directly rather than the static Config property, so a value
            // assigned through SetConfig does not affect this flag.
            useNewGlobalPostRateStructure = daltedor.rates.RateManager.Config.UseNewGlobalPostRateStructure;
        }

        /// <summary>
        /// Turns one request into the list of offered rates. The add-on types are extracted once
        /// and given to whichever calculator matches the rate's destination.
        /// </summary>
        public void GetRates(daltedor.altalix.rates.protocol.Rate rate, out daltedor.altalix.rates.protocol.Rate[] rates)
        {
            daltedor.altalix.rates.protocol.AddOnType[] addon_types
                = daltedor.altalix.rates.protocol.Rate.sExtractAddonTypes(rate.AddOns);

            if (rate.IsDomestic)
            {
                // The domestic calculator fills the array through an out parameter, and the
                // insurance adjustment is applied only on this path.
                domesticRates.GetRates(rate, addon_types, out rates);

                foreach (daltedor.altalix.rates.protocol.Rate r in rates)
                    ApplyInsuranceDiscounts(r);
            }
            else
            {
                // The international calculator returns its array; when that is null, the caller
                // receives null as well.
                rates = internationalRates.GetRates(rate, addon_types);
            }
            if (rates != null)
            {
                foreach (daltedor.altalix.rates.protocol.Rate r in rates)
                {
                    // Descriptions are looked up per rate from ServiceType and per add-on from
                    // AddOnType, overwriting any text already present.
                    r.ServiceDescription = daltedor.rates.Utils.GetServiceDescription(r.ServiceType);
                    if (r.AddOns != null)
                    {
                        foreach (daltedor.altalix.rates.protocol.AddOn a in r.AddOns)
                        {
                            a.AddOnDescription = daltedor.rates.Utils.GetAddOnDescription(a.AddOnType);
                        }
                    }
                }
            }
        }

        public void GetInternationalServiceinfo(uint service_id, DateTime date,
            out string service_description, out string dimension_description,
            out string estimate_time_description)
        {
            // Thin pass-through; all three texts come from the international calculator for the
            // given service id and date.
            internationalRates.get_service_info(
                service_id,
                date,
                out service_description, out dimension_description, out estimate_time_description);
        }

        public List<int> GetIntlServiceIDs(DateTime date)
        {
            return internationalRates.GetIntlServiceIDs(date);
        }

        /*
         *   Retrieves rules for Int'l mailers
         */
        public bool GetInternationalInfo(int country_id,
            MailClass mc,
            PackageType package_type,
            DateTime date,
            Carrier carrierType,
            out string restrictions,
            out string prohibitions,
            out bool firstclass_delcon_support,
            out bool priority_delcon_support)
        {
            // The country id is mapped to an ISO code, and null is passed as the first argument,
            // before deciding whether the destination counts as domestic.
            if (daltedor.rates.Utils.IsDomestic(null, daltedor.rates.Utils.MapIDToISOCode(country_id), mc))
            {
                // The out parameters must be assigned on every path, so a domestic destination
                // gets empty texts and false flags. Returning false tells the caller no
                // international lookup ran.
                restrictions = prohibitions = "";
                firstclass_delcon_support = priority_delcon_support = false;
                return false;
            }

            internationalRates.GetInternationalInfo(
                country_id,
                mc,
                package_type,
                date,
                carrierType,
                out restrictions, out prohibitions, out firstclass_delcon_support, out priority_delcon_support);

            // True means the international calculator filled the out parameters.
            return true;
        }


        /// <summary>
        /// Lowers the INSURANCE add-on amount by the adjustment from a calculator chosen for the
        /// insurance rate set and ship date. The result is rounded to cents with midpoints away
        /// from zero, and it replaces the amount only if it stays positive. Example: amount 3.10
        /// and adjustment 0.455 give 2.645, which rounds to 2.65. An adjustment of 3.10 or more
        /// leaves 3.10 unchanged.
        /// </summary>
        private void ApplyInsuranceDiscounts(daltedor.altalix.rates.protocol.Rate rate)
        {
            IRateAdjustmentCalculator calc
                = AdjustmentCalculatorFactory.GetAdjustmentCalculator(domesticRates.RateCalc.InsuranceRS, rate.ShipDate);
            daltedor.altalix.rates.protocol.AddOn addon
                = rate.GetAddon(AddOnType.INSURANCE);
            if (addon != null)
            {
                // The adjustment is computed from the whole rate together with its insurance
                // add-on, so it depends on the rate's other values as well as the add-on amount.
                decimal adjustment = calc.CalculateAdjustment(rate, addon);
                // A zero adjustment skips rounding entirely, so the amount keeps whatever
                // precision it already had.
                if (adjustment != 0.0M && addon != null)
                {
                    decimal adjusted_amount = System.Math.Round(addon.Amount - adjustment, 2, System.MidpointRounding.AwayFromZero);
                    if (adjusted_amount > 0.0M)
                    {
                        addon.Amount = adjusted_amount;
                    }
                }
            }
        }

        /// <summary>
        /// Only PSLW is handled; any other enum value falls out of the switch and nothing is set.
        /// </summary>
        public void SetRateCalculatorFactor(RateCalculatorFactors.RateCalculatorFactorEnum factor, bool enable)
        {
            switch (factor)
            {
                case RateCalculatorFactors.RateCalculatorFactorEnum.PSLW:
                    rateCalcFactors.ParcelSelectLightWeight = enable;
                    return;
            }
        }

        /// <summary>
        /// Always answered by the domestic calculator, whatever the rate's destination.
        /// </summary>
        public bool EligibleForParcelSelectLightWeightRate(daltedor.altalix.rates.protocol.Rate rate, bool ignoreServiceType, bool ignorePackageType)
        {
            return domesticRates.EligibleForParcelSelectLightWeightRate(rate, ignoreServiceType, ignorePackageType);
        }


        public static void CalculateDeliveryDate(daltedor.altalix.rates.protocol.Rate rate)
        {
            // Static: the estimate is built from the rate alone and uses no rate set of this
            // instance.
            rate.DeliveryDate = new daltedor.altalix.rates.DeliveryDateEstimator(rate).GetEstimatedDeliveryDate();
        }

        /// <summary>
        /// Checks that each AddOn has all necessary AddOns to be used with it,
        /// that there are no mutually exclusive AddOns, etc.
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public bool ValidateAddonCompatibility(daltedor.altalix.rates.protocol.Rate rate)
        {
            // The ship date picks the special rating rule from the postal rate set, and that rule
            // decides which compatibility rules apply.
            return Utils.ValidateAddonCompatibility(rate, PostalRS.GetSpecialRatingRule(rate.ShipDate));
        }

        /// <summary>
        /// get mail class pricing; status -1 - invalid, 1 - valid; 2 - out of date;
        /// </summary>
        public int GetPricing(DateTime date, MailClass eClass, daltedor.altalix.rates.protocol.PackageType packageType)
        {
            return GetPricingRS(this.PostalRS, date, eClass, packageType);
        }

        /// <summary>
        /// Static so it can query any rate set; the status value is returned exactly as
        /// RateSet.GetPricing reports it.
        /// </summary>
        private static int GetPricingRS(RateSet rateSet, DateTime date, MailClass mailClass, daltedor.altalix.rates.protocol.PackageType packageType)
        {
            int ret = 0;
            ret = rateSet.GetPricing(mailClass, packageType, date);
            return ret;
        }

        /// <summary>
        /// This is not a call to the database.
        /// Filter through this list to figure out what first class autos you need.
        /// </summary>
        /// <param name="shipDate"></param>
        /// <param name="weightInOunces"></param>
        /// <returns></returns>
        public List<decimal> GetFirstClassAutoRates(DateTime shipDate, decimal weightInOunces)
        {
            return GetFirstClassAutoRatesRS(this.PostalRS, shipDate, weightInOunces);
        }

        /// <summary>
        /// Reads only the rate set passed in, so a caller can query a set other than PostalRS.
        /// </summary>
        public List<decimal> GetFirstClassAutoRatesRS(RateSet rateSet, DateTime shipDate, decimal weightInOunces)
        {
            return rateSet.GetFirstClassAutoRates(shipDate, weightInOunces);
        }

        public string GetRateFoldVersion(DateTime date)
        {
            // Always answered by the domestic calculator.
            return domesticRates.GetRateFoldVersion(date);
        }

        /// <summary>
        /// get rate change date by its mail class.
        /// attention: this does not support international service type.
        /// </summary>
        public DateTime GetRateChangeDate(MailClass mc)
        {
            // Only the mail class is given to IsDomestic, with empty strings for the two other
            // arguments; that result picks which calculator's change date is returned.
            if (daltedor.rates.Utils.IsDomestic("", "", mc))
                return domesticRates.GetRateChangeDate();
            else
                return internationalRates.GetRateChangeDate();
        }

        public bool IsZIPPrefixValid(string fromZipCode, DateTime shipDate)
        {
            // Validation is done by the domestic calculator against the ship date's data.
            return domesticRates.IsZIPPrefixValid(fromZipCode, shipDate);
        }

        /// <summary>
        /// Returns the Special Rating Rule
        /// 5 is the default RateSet
        /// 10 is the Jan 2007 RateSet
        /// 11 is the Jan 2010 RateSet
        /// </summary>
        /// <returns></returns>
        public int GetSpecialRatingRule(DateTime shipDate)
        {
            // Reads PostalRS only; the insurance and consolidator rate sets are not consulted.
            return PostalRS.GetSpecialRatingRule(shipDate);
        }

        /// <summary>
        /// Returns the Special Rating Rule
        /// 5 is the default RateSet
        /// 10 is the Jan 2007 RateSet
        /// 11 is the Jan 2010 RateSet
        /// 14 = 09/06/2014; No First- Class charge for First-Class items from the same sender to the same destination.
        /// 15 = March 2016; Changes to all Parcel class.
        /// 16 = Jan 2017
        /// 17 = Jan 2018; Single-Piece First-Class Mail flats and Parcels
        /// 18 = Apr 2019; Changes to Media Mail
        /// 19 = July 2022 Changes to Media Mail
        /// 20 = January 2023
        /// 21 = April 2024, August 2024
        /// 22 = December 2024; Changes to Media Mail
        /// 23 = PSLW Effective September 2025
        /// </summary>
        /// <param name="rating_rule2"></param>
        public bool GetSpecialRatingRule2(SpecialRatingRule2 rating_rule2, DateTime shipDate)
        {
            // Like GetSpecialRatingRule, this asks only PostalRS whether the given rule applies on
            // the ship date.
            return PostalRS.GetSpecialRatingRule2(rating_rule2, shipDate);
        }

        public static daltedor.altalix.rates.IRateCalcConfiguration Config
        {
            get { return GetConfig(); }
            set { SetConfig(value); }
        }

        /// <summary>
        /// The first non-null assignment wins and later assignments are ignored. GetConfig also
        /// fills config_ from RateManager on its first read, so a custom configuration must be
        /// assigned before anything reads Config.
        /// </summary>
        private static void SetConfig(daltedor.altalix.rates.IRateCalcConfiguration config)
        {
            // it is not intended that the configuration file be changed
            if (config_ == null)
                config_ = config;
        }

        /// <summary>
        /// Lazily takes RateManager.Config when nothing has been assigned yet; afterwards the
        /// stored value is returned.
        /// </summary>
        private static daltedor.altalix.rates.IRateCalcConfiguration GetConfig()
        {
            if (config_ == null)
            {
                config_ = daltedor.rates.RateManager.Config;
            }
            return config_;
        }

        /// <summary>
        /// This is a hash used by the customer portal to determine if a page
        /// needs to be cached between servers.
        /// </summary>
        public byte[] GetRateHash()
        {
            // Returns a new array with the same single zero byte on every call, so two hashes
            // taken by a caller always compare as equal.
            return (new byte[] { 0x00 });
        }

        /// <summary>
        /// Two stages decide the answer. First, the add-ons available for the mail class under the
        /// ship date's special rating rule must include DELIVERYCONFIRMATION. Second, the
        /// international verifier must not reject the rate.
        /// </summary>
        public bool IsDeliveryConfSupported(daltedor.altalix.rates.protocol.Rate rate)
        {
            bool dcSupported = false;
            AddOnType[] eligibleAddons = Utils.GetAvailableAddOnByMailClass(rate, PostalRS.GetSpecialRatingRule(rate.ShipDate), false);
            if (eligibleAddons != null)
            {
                foreach (AddOnType addon in eligibleAddons)
                {
                    if (addon == AddOnType.DELIVERYCONFIRMATION)
                    {
                        dcSupported = true;
                        break;
                    }
                }
            }

            if (dcSupported)
            {
                try
                {
                    // Reached only when the first stage passed.
                    internationalRates.VerifyDeliveryConfSupported(rate, false);
                }
                catch (daltedor.common.dotnetex.exceptions.topic_exception te)
                {
                    // Only a topic_exception with the invalid_rate code turns support off; other
                    // codes leave the result true, and other exception types propagate to the
                    // caller.
                    if (te.code == daltedor.rates.error_code.invalid_rate)
                    { //when a mismatch occurs between the rate and the rateset, DC will not be supported.
                        dcSupported = false;
                    }
                }
            }
            return dcSupported;
        }

        /// <summary>
        /// this function can throw a variety of exceptions, some expected, some unexpected.
        /// the use of subclasses can help us determine which exceptions are not OK.
        /// </summary>
        /// <param name="rate"></param>
        public void VerifyRate(daltedor.altalix.rates.protocol.Rate rate)
        {
            // Determine if mail class is known
            ICollection<MailClass> mc = Utils.GetDesiredMailClasses();
            // The mail class is checked against the desired list before any constraint check, and
            // an unknown class throws invalid_rate naming that class.
            if (!mc.Contains(rate.ServiceType))
            {
                throw new invalid_rate(
                          string.Format("The mail class {0} is not allowed",
                             rate.ServiceType));
            }

            // determine if ship date is valid rate date.
            if (rate.IsDomestic)
            {
                // Rate constraints are checked before the add-on constraints, and each check
                // reports failure by throwing rather than returning a value.
                domesticRates.VerifyRateConstraints(rate);
                daltedor.rates.Utils.ValidateDomesticAddOnConstraints(rate, domesticRates);
            }
            else
            {
                // The international constraint check is static, while the add-on check that
                // follows uses this instance's international calculator.
                International.InternationalRateCalculation.verify_rate_constraints(rate);
                daltedor.rates.Utils.ValidateInternationalAddOnConstraints(rate, internationalRates);
            }
        }

        /// <summary>
        /// This overload returns the price category through its out parameter. The international
        /// call takes the rate by ref, and any replacement it makes reaches only this method's
        /// local copy of the reference.
        /// </summary>
        public int GetRateCategory(daltedor.altalix.rates.protocol.Rate rate, bool isNSA, bool noDestinationZipDefined, int bridgeVersionNumber, out Daltedor.Common.RateCategory.PriceCategory priceCategory)
        {
            if (rate.IsDomestic)
            {
                return domesticRates.GetRateCategory(rate, isNSA, noDestinationZipDefined, bridgeVersionNumber, out priceCategory);
            }
            return internationalRates.GetRateCategory(ref rate, isNSA, out priceCategory);
        }

        public int GetRateCategory(daltedor.altalix.rates.protocol.Rate rate)
        {
            if (rate.IsDomestic)
            {
                // Fills rate.priceCat in place using the rate's own IsNSA, noDestinationZipDefined
                // set to false, and the dummy highest bridge version number.
                return domesticRates.GetRateCategory(rate, rate.IsNSA, false, daltedor.rates.domestic.DomesticRateCalculation.DummyHighestBridgeVersioNumber, out rate.priceCat);
            }
            else
            {
                return internationalRates.GetRateCategory(ref rate, rate.IsNSA, out rate.priceCat);
            }
        }

        public bool IsNSARate(daltedor.altalix.rates.protocol.Rate rate)
        {
            if (rate.IsDomestic)
            {
                // Each calculator applies its own NSA test.
                return domesticRates.IsNSARate(rate);
            }
            else
            {
                return internationalRates.IsNSARate(rate);
            }
        }

        public int GetMinWeightInTenthsOfOunces(MailClass mc, DateTime date)
        {
            // Fixed at 10 tenths, i.e. 1 ounce, for every mail class and date; both parameters are
            // ignored.
            return 10;
        }

        public int GetMaxWeightInTenthsOfOunces(MailClass mail_class,
            daltedor.altalix.rates.protocol.PackageType package_type, DateTime ship_date, Carrier carrier_type, bool is_machinable, bool is_lightWeight, ContentType contentType, int country_id)
        {
            try
            {
                // The class is mapped to its compatible USPS service first, and the mapped value
                // is used for both the domestic test and the lookup.
                mail_class = daltedor.rates.Utils.GetCompatibleUSPSService(mail_class);
                if (daltedor.rates.Utils.IsDomestic(null, daltedor.rates.Utils.MapIDToISOCode(country_id), mail_class))
                {
                    return daltedor.rates.domestic.DomesticRateCalculation.GetMaxWeightInTenthOfOuncesRS(postalRS,
                        mail_class, package_type, ship_date, is_machinable, is_lightWeight, contentType);
                }
                else
                {
                    return internationalRates.GetMaxWeightInTenthsOfOunces(mail_class, package_type, ship_date, country_id, carrier_type, contentType);
                }
            }
            catch (Exception)
            {
                // Any exception yields 0, so a 0 result means the maximum could not be determined;
                // it is not a real weight limit.
                return 0;
            }
        }

        public long GetDaltedorUspsInsuranceRate(MailClass serviceType, decimal insuredValue, DateTime shipDate, int toCountryId)
        {
            if (daltedor.rates.Utils.IsDomestic(null, daltedor.rates.Utils.MapIDToISOCode(toCountryId), serviceType))
            {
                // Scaled by 10000 before the cast to long, so 2.75 becomes 27500.
                return (long)(domesticRates.GetDaltedorUspsInsuranceRate(insuredValue,shipDate)*10000);
            }
            else
            {
                // Uses the same 10000 scale. The cast truncates toward zero, so 1.23456 becomes
                // 12345 rather than 12346.
                return (long)(internationalRates.GetDaltedorUspsInternationalInsuranceRate(insuredValue, toCountryId, shipDate, Utils.GetAppropriateInternationalRatingDataType(serviceType))*10000);
            }
        }


        /// <summary>
        /// Returns Max Insurance Amount For DALTEDOR as opposed to
        /// Insurance Amount for USPS
        /// </summary>
        /// <param name="toCountryId"></param>
        /// <param name="shipDate"></param>
        /// <returns></returns>
        public decimal GetMaxDaltedorInsuranceAmount(int toCountryId, DateTime shipDate)
        {
            // The country alone decides, through CymeNo.ISOMapper; unlike the other branches here,
            // no mail class is considered.
            if (CymeNo.ISOMapper.CountryIsDomestic(Utils.MapIDToISOCode(toCountryId)))
            {
                // A single constant maximum for domestic destinations, regardless of ship date.
                return InsuranceCalculationHelper.MaximumInsuredValue;
            }
            else
            {
                return internationalRates.GetMaxDaltedorInsuranceAmount(toCountryId, shipDate);
            }

        }

        public decimal GetUspsMinInsuranceAmount(MailClass mailClass, DateTime shipDate, bool is_shipping_label)
        {
            return domesticRates.GetUspsMinInsuranceAmount(mailClass, shipDate, is_shipping_label);
        }

        public decimal GetUspsMaxInsuranceAmount(MailClass mailClass, DateTime shipDate,
            bool is_shipping_label, bool is_hold_for_pickup)
        {
            return domesticRates.GetUspsMaxInsuranceAmount(mailClass, shipDate, is_shipping_label, is_hold_for_pickup);
        }

        public decimal GetMaxFreeInsuranceValue(MailClass mail_class,
            bool shipping_label,
            int country_id,
            DateTime ship_date)
        {
            // The mapped class is used only on the international path. The domestic test and the
            // domestic lookup both receive the original class.
            MailClass mail_class2 = Utils.GetCompatibleUSPSService(mail_class);

            if (Utils.IsDomestic(null, Utils.MapIDToISOCode(country_id), mail_class))
            {
                return domesticRates.GetMaxFreeInsuranceValue(mail_class, shipping_label, ship_date);
            }
            else
            {
                return internationalRates.GetMaxFreeInsuranceValue(mail_class2, country_id, ship_date);
            }
        }

        /// <summary>
        /// Calculate all cost related values
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public decimal CalculateAmounts(daltedor.altalix.rates.protocol.Rate rate, bool supress_exception = false)
        {
            // GLOBALPOST_GAP_BPM acts as the "nothing saved" marker for the finally block. If the
            // saved service itself is GLOBALPOST_GAP_BPM, no restore happens.
            MailClass tmpSelectedServiceType = MailClass.GLOBALPOST_GAP_BPM;
            try
            {
                // When a GlobalPost GAP service was replaced by its compatible USPS service,
                // pricing runs on the original GAP service. For example, original X mapped to Y
                // means Y is saved and X is used for the calculation.
                if (
                    Utils.IsGlobalPostGAPService(rate.OriginalServiceType) &&
                    rate.ServiceType == Utils.GetCompatibleUSPSService(rate.OriginalServiceType) &&
                    rate.ServiceType != rate.OriginalServiceType
                )
                {
                    tmpSelectedServiceType = rate.ServiceType;
                    rate.ServiceType = rate.OriginalServiceType;
                }

                daltedor.altalix.rates.protocol.AddOnType[] addon_types = daltedor.altalix.rates.protocol.Rate.sExtractAddonTypes(rate.AddOns);
                if (rate.IsDomestic)
                {
                    domesticRates.CalculateAmounts(rate, addon_types);
                    // Applied after the amounts are computed, so the adjustment works on the
                    // freshly calculated insurance add-on amount.
                    ApplyInsuranceDiscounts(rate);
                }
                else
                {
                    International.CountryInfo ci_out;
                    International.service_id sid;
                    International.service_info si;
                    // Only ci_out is read afterwards, for the First-Class delivery confirmation
                    // flag; the service id and service info outputs are not used.
                    internationalRates.calculate_amounts(rate, addon_types, true, out ci_out, out sid, out si);
                    internationalRates.SetMiscellaneousValues(ref rate, internationalRates.IsNSARate(rate));
                    rate.IsFirstClassDeliveryConfirmationSupported = ci_out.IsFirstClassDeliveryConfirmationSupported;
                }

                

                // TotalPrice is read before the finally block runs, so restoring ServiceType does
                // not change the returned value.
                return rate.TotalPrice;
            }
            catch (Exception)
            {
                // With supress_exception true the error is swallowed and 0 is returned, but the
                // rate keeps any values set before the failure.
                if (!supress_exception)
                    throw;
            }
            finally
            {
                // Restores the saved USPS service only if one was saved and the rate still carries
                // a GAP service that differs from it.
                if (
                    Utils.IsGlobalPostGAPService(rate.ServiceType) &&
                    rate.ServiceType != tmpSelectedServiceType &&
                    tmpSelectedServiceType !=  MailClass.GLOBALPOST_GAP_BPM
                )
                {
                    rate.ServiceType = tmpSelectedServiceType;
                }
            }
            return 0.0m;
        }

        /// <summary>
        /// validate_data reaches only the domestic calculator. The rate's members are changed in
        /// place, so the ref modifier does not affect what the caller sees.
        /// </summary>
        public void CalculateAddOnsAmount(ref daltedor.altalix.rates.protocol.Rate rate, bool validate_data)
        {
            try
            {
                if (rate.IsDomestic)
                {
                    domesticRates.CalculateAddOnsAmount(rate, validate_data);
                }
                else
                {
                    InternationalRates.CalculateAddOnsAmount(rate);
                }
            }
            catch (Exception)
            {
                // this should be ok because addon values are calculated when calling 
                // CalculateAmounts too
            }
        }

        /// <summary>
        /// Only international rates get surcharges here; a domestic rate passes through unchanged,
        /// and any exception is ignored.
        /// </summary>
        public void CalculateSurchargesAmount(ref daltedor.altalix.rates.protocol.Rate rate)
        {
            try
            {
                if (!rate.IsDomestic)
                {
                    InternationalRates.CalculateSurchargesAmount(rate);
                }
            }
            catch (Exception)
            {
                // this should be ok because addon values are calculated when calling 
                // CalculateAmounts too
            }
        }

        /// <summary>
        /// Prices a 0.1 oz rectangular First-Class piece for the rate's zone and ship date. The
        /// rate counts as a stamp value when it is FIRST, weighs at most 1 oz and its Amount equals
        /// that price exactly.
        /// </summary>
        public bool IsForeverStampValue(daltedor.altalix.rates.protocol.Rate rate)
        {
            bool isFSV = false;
            bool isNsa;
            bool nmOz;
            bool isRetail = false;
            // This call also overwrites rate.NonMachinableSurcharge through its out argument. The
            // final flag is true when the ship date's special rating rule is 14 or higher.
            decimal rateFSV = PostalRS.GetFirstClassMailRate(.1M, rate.Zone, PackageType.RECTANGULAR, rate.ShipDate, false, true, false, out isNsa, out rate.NonMachinableSurcharge, ref isRetail, daltedor.rates.RateCases.January2019.IsInEffect(PostalRS.GetSpecialRatingRule(rate.ShipDate)));
            if (rate.ServiceType == MailClass.FIRST && rate.TotalWeightInOunces <= 1 && rate.Amount == rateFSV)
            {
                if (rate.PackageType == PackageType.NONE)
                {
                    // This side effect happens only on a match: a rate without a package type is
                    // changed to RECTANGULAR.
                    rate.PackageType = PackageType.RECTANGULAR;
                }
                isFSV = true;
            }
            return isFSV;
        }

        public bool ValidateIntlPostalCode(uint country_id, string postal_code_prefix)
        {
            // Thin pass-through to the international calculator's postal code prefix check.
            return internationalRates.ValidateIntlPostalCode(country_id, postal_code_prefix);
        }
    }
}
