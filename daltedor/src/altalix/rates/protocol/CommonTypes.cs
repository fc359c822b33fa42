/*
 * Models add-on charges with their compatibility rules, plus a plain address record, a
 * package-type/form-factor code mapping and a small date-advance holder. An AddOn carries an
 * amount, a type, groups of required add-on types and a list of prohibited ones. ContainProhibited
 * and ContainAllRequired check those rules against the add-ons already on a Rate.
 * ContainAllRequired also asks the calculator's postal rule set for a rule number for the ship
 * date, and uses it to choose the insurance minimum. The missing-data helpers return the names of
 * rate inputs that an add-on type needs but that are still zero. A single static logger, set up
 * once per type, records failures just before an exception is raised.
 */
using System;

using Logger = daltedor.rates.Logger;

namespace daltedor.altalix.rates.protocol
{
    using daltedor.rates;
    public class AddOn
    {
        /// <summary>
        /// Shared by all instances and assigned only in the static constructor; ContainAllRequired
        /// writes its warning here before calling Utils.ThrowException.
        /// </summary>
        private static readonly Logger log;

        /// <summary>
        /// Runs once, before the first use of AddOn, so log is ready for any instance method; the
        /// logger is named after the namespace-qualified type name from typeof(AddOn).ToString().
        /// </summary>
        static AddOn()
        {
            var name = "";
            name = typeof(AddOn).ToString();
            log = daltedor.rates.Logger.GetLogger(name);
        }

        public AddOnType AddOnType;
        public string AddOnDescription;
        /// <summary>
        /// Both constructors overwrite this default, so 0.0m only holds for instances built some
        /// other way.
        /// </summary>
        public Decimal Amount = 0.0m;
        /// <summary>
        /// Each inner array is one group: at least one of its types must be present among the
        /// rate's add-ons, and every group must be met. ToString labels each group RequiresOneOf.
        /// Null means no requirements.
        /// </summary>
        public AddOnType[][] RequiresAllOf;
        /// <summary>
        /// Flat list scanned by ContainProhibited; null means nothing is prohibited.
        /// </summary>
        public AddOnType[] ProhibitedWithAnyOf;
        /// <summary>
        /// ToString prints this through Utils.GetValueOrDefault, so a null value still produces a
        /// line.
        /// </summary>
        public string MissingData;

        /// <summary>
        /// These tokens are what the missing-data helpers return, joined with commas if more than
        /// one is collected.
        /// </summary>
        private static readonly String MissingInsuredValue = "InsuredValue";
        private static readonly String MissingCODValue = "CODValue";
        private static readonly String MissingWeightValue = "Weight";

        /// <summary>
        /// ContainAllRequired uses this 200.00 floor when the special rating rule for the ship date
        /// is below 9.
        /// </summary>
        public static readonly decimal MinimumInsuredValue = 200.00m;

        /// <summary>
        /// ContainAllRequired uses this 500.00 floor instead when that rule is 9 or higher.
        /// </summary>
        public static readonly decimal MinimumInsuredValueApril2015 = 500.00m;

        public static readonly decimal MinimumInsuredValueWithWDS = 100.00m;

        //Minimum value for registered mail is 0.0
        public static readonly decimal MinimumRegisteredValue = 0.00m;
        //Maximum value for registered mail is $50,000
        public static readonly decimal MaximumRegisteredValue = 50000.00m;
        //Minimum value for COD is $0.01
        public static readonly decimal MinimumCODValue = 0.01m;
        //Maximum value for COD is $1,000
        public static readonly decimal MaximumCODValue = 1000.00m;

        /// <summary>
        /// The description and both rule arrays stay null, which the checks below treat as "no
        /// rule".
        /// </summary>
        public AddOn(AddOnType type, Decimal amount)
        {
            this.Amount = amount;
            this.AddOnType = type;
        }

        public AddOn(AddOnType type, Decimal amount, String description)
        {
            this.Amount = amount;
            this.AddOnType = type;
            this.AddOnDescription = description;
        }

        /// <summary>
        /// Linear scan that returns on the first match; a null list always yields false.
        /// </summary>
        public bool ContainProhibited(AddOnType type)
        {
            if (this.ProhibitedWithAnyOf == null)
            {
                return false;
            }

            foreach (AddOnType testType in this.ProhibitedWithAnyOf)
            {
                if (type == testType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks every group in RequiresAllOf against rate.AddOns and throws invalid_rate for the
        /// first group that has no acceptable match. When RequiresAllOf is null it returns true
        /// straight away.
        /// </summary>
        public bool ContainAllRequired(AddOnType type, Rate rate, RateCalculator rate_set_)
        {
            // The rule lookup runs before the null check, so PostalRS and rate.ShipDate are read
            // even when this add-on has no requirements.
            int formFactorForRules = rate_set_.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            // Example: a rule of 9 gives a minimum of 500.00; a rule of 8 gives 200.00.
            decimal minimumInsuredValue = (formFactorForRules >= 9) ? MinimumInsuredValueApril2015 : MinimumInsuredValue;

            if (this.RequiresAllOf == null)
            {
                return true;
            }
            // Iterated without a null check, so a rate reaching this point with groups defined
            // must have a non-null AddOns array.
            AddOn[] ar_addons = rate.AddOns;

            // Declared outside the group loop and never reset, so once set it stays true for every
            // later group.
            bool insuranceMinimumFailed = false;

            for (int i = 0; i < this.RequiresAllOf.Length; i++)
            {
                // Counts matching add-ons in the current group only; duplicate add-ons each add
                // one.
                int count = 0;
                for (int j = 0; j < this.RequiresAllOf[i].Length; j++)
                {
                    foreach (AddOn addon in ar_addons)
                    {
                        if (addon.AddOnType == this.RequiresAllOf[i][j])
                        {
                            // An InsuredMail match counts only if InsuredValue is strictly above
                            // the minimum. Example with a 500.00 minimum: 500.00 sets the flag and
                            // is not counted, while 500.01 is counted.
                            if (addon.AddOnType == AddOnType.InsuredMail
                                && rate.InsuredValue <= minimumInsuredValue)
                            {
                                insuranceMinimumFailed = true;

                            }
                            else
                            {
                                count++;
                            }
                        }
                    }
                }
                // The group fails only when nothing in it matched. Example: for group {A, B}, a
                // rate holding only C leaves count at 0 and raises the error.
                if (count == 0)
                {
                    string error_;
                    if (insuranceMinimumFailed == true)
                    {
                        // The message names the add-on being validated (type), not the missing
                        // requirement, and appends the minimum that was applied.
                        error_ = ExceptionUtil.ToString(EnumType.AddOnType, type) + " requires USPS insurance of more than " + minimumInsuredValue;
                    }
                    else
                    {
                        error_ = "Required Add-On was missing for " + ExceptionUtil.ToString(EnumType.AddOnType, type);
                    }
                    log.Warn(error_);
                    // The warning is logged first, so the text appears in the log even though the
                    // caller receives it through the exception.
                    Utils.ThrowException(error_code.invalid_rate, error_);
                }
            }
            return false;
        }

        /// <summary>
        /// Tests for add-ons missing when address data given.
        /// </summary>
        /// <returns>Missing data.</returns>
        public string ContainsMissingDataForDomestic(Rate rate, AddOnType type)
        {
            // Stays null when nothing is missing, so callers can test the result for null.
            String data = null;

            switch (type)
            {
                //Insurance and COD
                //---------------------------------------          
                case AddOnType.InsuredMail:
                case AddOnType.CollectOnDelivery:
                case AddOnType.InsuranceFee:
                    {
                        // Only an exact zero counts as missing; any non-zero insured value passes,
                        // negative values included.
                        if (rate.InsuredValue == 0.0m)
                        {
                            if (data != null)
                            {
                                data += "," + AddOn.MissingInsuredValue;
                                break;
                            }

                            data = AddOn.MissingInsuredValue;

                            break;
                        }
                        break;
                    }

                //Registered/Certified/COD
                //---------------------------------------                  
                case AddOnType.RegisteredMailSurcharge:
                case AddOnType.CertifiedMailSurcharge:
                case AddOnType.CollectOnDeliverySurcharge:
                    {
                        // Of the three surcharge types, only the COD surcharge checks a value;
                        // registered and certified surcharges never report anything.
                        if (type == AddOnType.CollectOnDeliverySurcharge && rate.CODValue == 0.0m)
                        {
                            if (data != null)
                            {
                                data += "," + AddOn.MissingCODValue;
                            }
                            else
                            {
                                data = AddOn.MissingCODValue;
                            }
                        }
                        break;
                    }
                case AddOnType.DeliveryConfirmation:
                case AddOnType.SignatureConfirmation:
                    {
                        // Weight is missing only when pounds and ounces are both zero; 0 lb 4 oz
                        // passes.
                        if (rate.WeightLb == 0 && rate.WeightOz == 0)
                        {
                            if (data != null)
                            {
                                data += "," + MissingWeightValue;
                            }
                            else
                            {
                                data = MissingWeightValue;
                            }
                        }
                        break;
                    }
            }

            return data;
        }

        /// <summary>
        /// Static and narrower than the domestic check. It covers CollectOnDelivery and
        /// InsuranceFee but not InsuredMail, and it can only report the insured-value token.
        /// </summary>
        public static string ContainsMissingDataForIntl(Rate rate, AddOnType type)
        {
            String data = null;

            switch (type)
            {
                //Insurance and COD
                //---------------------------------------                  
                case AddOnType.CollectOnDelivery:
                case AddOnType.InsuranceFee:
                    {
                        if (rate.InsuredValue == 0.0m)
                        {
                            data = AddOn.MissingInsuredValue;
                        }
                        break;
                    }
            }

            return data;
        }

        /// <summary>
        /// Builds a multi-line dump with enum values shown as integers. "G29" prints the decimal
        /// without trailing zeros, so an amount of 12.50m appears as 12.5.
        /// </summary>
        public override string ToString()
        {
            var result = "";
            result = "Amount = " + Amount.ToString("G29") + "\nAddOnType = " + (int)AddOnType + "\n" +
                     (String.IsNullOrEmpty(AddOnDescription) ? "" : "AddOnDescription = " + AddOnDescription + "\n") +
                     "MissingData = " + Utils.GetValueOrDefault(MissingData) + "\n";
            string prohibited = "";
            if (ProhibitedWithAnyOf != null)
            {
                foreach (var addOn in ProhibitedWithAnyOf)
                {
                    // The tab indent marks each entry as belonging to the list header added after
                    // this loop.
                    prohibited += "\tAddOnType = " + (int)addOn + "\n";  
                }
            }
            result += "ProhibitedWithAnyOf = \n" + prohibited;
            string required = "";
            if (RequiresAllOf != null)
            {
                // Each inner group gets its own RequiresOneOf header followed by its members, so
                // the grouping survives in the output.
                foreach (AddOnType[] addonList in RequiresAllOf)
                {
                    required += "\tRequiresOneOf = \n";
                    foreach (var addOn in addonList)
                    {
                        required += "\tAddOnType = " + (int)addOn + "\n";
                    }
                }
            }
            result += "RequiresAllOf = \n" + required ;
            return result.ToString();
        }
    }

    /// <summary>
    /// Plain field container with no validation or defaults; every field is null until a caller
    /// sets it.
    /// </summary>
    public class Address
    {
        public string FullName;
        public string NamePrefix;    // (Mr., Mrs., Ms., Miss, )
        public string FirstName;
        public string MiddleName;
        public string LastName;
        public string NameSuffix;    // (III, Jr, Sr)
        public string Title;
        public string Department;
        public string Company;
        public string Address1;
        public string Address2;
        public string Address3;
        public string City;
        public string State;
        public string ZIPCode;
        public string ZIPCodeAddOn;
        public string DPB;          // Delivery Point barcode
        public string CheckDigit;

        public string Province;
        public string PostalCode;
        public string Country;
        public string Urbanization;

        public string PhoneNumber;
        public string Extension;

        public string CleanseHash;
        public string OverrideHash;

        public string EmailAddress;
        public string FullAddress;
    }

    /// <summary>
    /// The two directions are not exact inverses. Several codes collapse onto one package type, and
    /// unmatched input falls back to a default. Example: an unlisted package type maps to 6, and 6
    /// maps back to IrregularParcel through the default branch.
    /// </summary>
    public static class convert
    {
        public static int ConvertPackageTypeToFormFactor(PackageType packageType)
        {
            switch (packageType)
            {
                case PackageType.MediumFlatRateBox:
                    return 5;
                case PackageType.RegionalRateBoxA:
                    return 15;
                case PackageType.MediumFlatRateBoxSmooth:
                    return 21;
                case PackageType.LargeFlatRateBoxSmooth:
                    return 18;
                case PackageType.IrregularParcel:
                    return 11;
                case PackageType.LargeFlatRateBox:
                    return 4;
                case PackageType.OneHundredInchFlatRateBox:
                    return 22;
                case PackageType.SmallFlatRateBox:
                    return 1;
                case PackageType.RegionalRateBoxB:
                    return 23;
                case PackageType.SmallFlatRateEnvelope:
                    return 8;
                case PackageType.FlatRateLegalEnvelope:
                    return 3;
                case PackageType.Letter:
                    return 16;
                case PackageType.CardLetter:
                    return 17;
                case PackageType.BillingInsert:
                    return 20;
                case PackageType.Machinable:
                    return 7;
                case PackageType.FlatRateMedLegalEnvelope:
                    return 24;
                case PackageType.PadKit:
                    return 25;

                case PackageType.Flat:
                    return 10;
                case PackageType.ECSRateFlatRateEnvelope:
                    return 33;
                case PackageType.ECSRateFlatRatePaddedEnvelope:
                    return 34;
                case PackageType.ECSRateRegionalBoxA:
                    return 35;
                case PackageType.ECSRateFlatRateEnvelopeLarge:
                    return 36;
                case PackageType.ECSRateRegionalBoxB:
                    return 37;
                case PackageType.ECSRateRegionalBoxC:
                    return 38;
                case PackageType.FlatFree:
                    return 39;
                case PackageType.LargeFlatRateBoxAPOFPO:
                    return 12;
                case PackageType.RegionalRateBoxAAPOFPO:
                    return 13;
                case PackageType.MerchandiseReturnService:
                    return 14;
                case PackageType.FlatRatePaddedEnvelope:
                    return 40;
                // Any package type without a case, Unknown included, gets 6.
                default:
                    return 6;
            }
        }

        /// <summary>
        /// Reserves 0 for Unknown; without this check Unknown would fall through to 6.
        /// </summary>
        public static int ConvertPackageTypeToFormFactorEx(PackageType packageType)
        {
            if (packageType == PackageType.Unknown)
            {
                return 0;
            }
            return ConvertPackageTypeToFormFactor(packageType);
        }

        /// <summary>
        /// Maps 0 to Unknown before delegating, so 0 never reaches the IrregularParcel default
        /// below.
        /// </summary>
        public static PackageType ConvertFormFactorToPackageTypeEx(int formFactor)
        {
            if (formFactor == 0)
            {
                return PackageType.Unknown;
            }
            return ConvertFormFactorToPackageType(formFactor);
        }

        public static PackageType ConvertFormFactorToPackageType(int formFactor)
        {
            switch (formFactor)
            {
                // Codes 1, 2 and 9 all give SmallFlatRateBox, so 2 and 9 come back as 1 on a round
                // trip.
                case 1:
                case 2:
                case 9:
                    return PackageType.SmallFlatRateBox;
                case 5:
                    return PackageType.MediumFlatRateBox;
                case 11:
                    return PackageType.IrregularParcel;
                case 4:
                    return PackageType.LargeFlatRateBox;
                case 8:
                    return PackageType.SmallFlatRateEnvelope;
                case 3:
                    return PackageType.FlatRateLegalEnvelope;
                case 21:
                    return PackageType.MediumFlatRateBoxSmooth;
                case 18:
                    return PackageType.LargeFlatRateBoxSmooth;
                // Shares IrregularParcel with code 11, so 26 comes back as 11 on a round trip.
                case 26:
                    return PackageType.IrregularParcel;
                case 15:
                    return PackageType.RegionalRateBoxA;
                case 22:
                    return PackageType.OneHundredInchFlatRateBox;
                case 23:
                    return PackageType.RegionalRateBoxB;
                case 24:
                    return PackageType.FlatRateMedLegalEnvelope;
                case 16:
                    return PackageType.Letter;
                case 17:
                    return PackageType.CardLetter;
                case 20:
                    return PackageType.BillingInsert;
                case 7:
                    return PackageType.Machinable;
                case 25:
                    return PackageType.PadKit;
                case 10:
                    return PackageType.Flat;
                case 33:
                    return PackageType.ECSRateFlatRateEnvelope;
                case 34:
                    return PackageType.ECSRateFlatRatePaddedEnvelope;
                case 35:
                    return PackageType.ECSRateRegionalBoxA;
                case 36:
                    return PackageType.ECSRateFlatRateEnvelopeLarge;
                case 37:
                    return PackageType.ECSRateRegionalBoxB;
                case 38:
                    return PackageType.ECSRateRegionalBoxC;
                case 39:
                    return PackageType.FlatFree;
                case 12:
                    return PackageType.LargeFlatRateBoxAPOFPO;
                case 13:
                    return PackageType.RegionalRateBoxAAPOFPO;
                case 14:
                    return PackageType.MerchandiseReturnService;
                case 40:
                    return PackageType.FlatRatePaddedEnvelope;
                // Any unlisted code, including 6, yields IrregularParcel.
                default:
                    return PackageType.IrregularParcel;
            }
        }
    }

    /// <summary>
    /// Three per-label-kind limits stored as bytes, so each value lies between 0 and 255.
    /// </summary>
    public class DateAdvance
    {
        public byte MaxDateAdvanceForEnvelope;
        public byte MaxDateAdvanceForMailingLabel;
        public byte MaxDateAdvanceForShippingLabel;
    }
}
