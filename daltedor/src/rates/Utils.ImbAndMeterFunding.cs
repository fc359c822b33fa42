using daltedor.altalix.rates.protocol;
using Logger = daltedor.rates.Logger;

using System;

namespace daltedor.rates
{
    using daltedor.altalix.rates.protocol;

    public partial class Utils
	{
        public enum LayoutType
        {
            kNormal,
            kSignature,
            kCustomPortrait,
            kCustomLandscape,
            kReturnAddress
        }

        public enum RequestedRate
        {
            None = 0,
            Reseller,
            CommBase
        }

        public enum MeterType
        {
            Letter = 1,
            Package = 2
        }

        public enum ImpbSupportType
        {
            Unknown= 0,
            Supported = 1,
            Unsupported = 2,
            
        }

        #region Methods
        /// <summary>
        /// Tests if a rate is eligible for CPP.
        /// </summary>
        /// <returns>true if eligible; false if not.</returns>
        public static bool IsEligibleForCPP(Rate rate, RateCalculator rateCalc = null)
        {
            RateCalculator rate_calculator = rateCalc;

            // With no calculator given, every call builds a new RateManager and calculator.
            if (rate_calculator == null)
            {
                var rateManager = new RateManager();
                rate_calculator = rateManager.GetCreateCalculator(0, 0, true);
            }
            int formFactorForRules = rate_calculator.PostalRS.GetSpecialRatingRule(rate.ShipDate);
            // A special rating rule above 9 is never eligible. AddOn switches its insurance floor
            // at 9 or above, so rule 9 itself still passes here.
            if (formFactorForRules > 9)
            {
                return false;
            }
            double weight = rate.TotalWeightInOunces;

            MailClass serviceType = rate.ServiceType;
            PackageType packageType = rate.PackageType;

            // Only first-class irregular, machinable or flat pieces qualify. Weight must be
            // strictly above MinWeightForCPP and at most MaxWeightForCPP.
            bool retvalue = serviceType == MailClass.FirstClass && (packageType == PackageType.IrregularParcel || packageType == PackageType.Machinable || 
                packageType == PackageType.Flat) && weight > MinWeightForCPP && weight <= MaxWeightForCPP;
            return retvalue;
        }

        /// <summary>
        /// Creates an IMB number with the given data.
        /// </summary>
        /// <param name="mailClass">the mail class (Priority or First Class)</param>
        /// <param name="packageType">the package type of the mail piece</param>
        /// <param name="zipCode">the ZIPCode of the destination - should have either 0, 5, 9, or 11 digits</param>
        /// <returns>The IMB Number or empty string if invalid data.</returns>
        public static string GetImbNumber(MailClass mailClass, PackageType packageType, string zipCode)
        {
            if (null == zipCode)
            {
                return string.Empty;
            }

            // Digits past the eleventh are dropped before the length check.
            if (zipCode.Length > 11)
            {
                zipCode = zipCode.Substring(0, 11);
            }

            // Any length other than 0, 5, 9 or 11 is rejected for every mail class. A class with
            // no service code gets an empty service field.
            if (zipCode.Length != 0 && zipCode.Length != 5 && zipCode.Length != 9 && zipCode.Length != 11)
            {
                return string.Empty;
            }

            string appType = "00";

            string serviceType = string.Empty;
            if (MailClass.Priority == mailClass || MailClass.FCM_HoldForPickUp == mailClass)
            {
                if (PackageType.LargeFlatRateBox == packageType || PackageType.LargeFlatRateBoxAPOFPO == packageType ||
                    PackageType.RegionalRateBoxA == packageType || PackageType.RegionalRateBoxAAPOFPO == packageType ||
                    PackageType.LargeFlatRateBoxSmooth == packageType || PackageType.MerchandiseReturnService == packageType)
                {
                    serviceType = "712";
                }
                else
                {
                    serviceType = "710";
                }
            }
            else if (MailClass.MediaMail == mailClass ||
                IsFirstClass(mailClass))
            {
                serviceType = "300";
            }

            string rateIndicator = "000000000000000";

            // Priority in a small flat rate box to ZIP 12345 gives "00" + "710" + fifteen zeros +
            // "12345", 25 characters in all.
            return appType + serviceType + rateIndicator + zipCode;
        }

        
        public static bool CanCustomerFundMeter(decimal ccInterchangeRate, decimal ccFlatFee, decimal purchaseAmount)
        {
            // With no card rate and no flat fee, funding is always allowed.
            if (ccInterchangeRate == 0 && ccFlatFee == 0)
            {
                return true;
            }
            // At rate 0.025 and fee 0.30, a purchase of 100 is allowed when 100 ×
            // ResellerMeterFundingFactor is at most 2.80.
            return (purchaseAmount * ResellerMeterFundingFactor) <= (purchaseAmount * ccInterchangeRate + ccFlatFee);
        }

        /// <summary>
        /// Checks if rate date is after default or configured rate change date
        /// </summary>
        /// <param name="date">rate date</param>
        /// <param name="default_change_date">default rate change date</param>
        /// <returns></returns>
        public static bool HasRateChanged(DateTime date, DateTime default_change_date)
        {
            var has_rate_changed = true;
            var config_rate_change_date = RateCalculator.Config.RateChangeDate;
            // A null configured date counts as changed, and DateTime.MaxValue means the default
            // date is used. A date equal to the change date also counts as changed.
            if (config_rate_change_date != null)
            {
                if (config_rate_change_date == DateTime.MaxValue)
                {
                    config_rate_change_date = default_change_date;
                }
                if (config_rate_change_date <= date)
                {
                    has_rate_changed = true;
                }
                else
                {
                    has_rate_changed = false;
                }
            }
            return has_rate_changed;
        }

#endregion
	}
}
