/*
 * Validates a rate's insured value against fixed dollar limits set once in the static constructor.
 * CheckMinMaxInsuredValue runs the minimum check before the maximum check. Both report failures by
 * passing error_code.invalid_insurance and a message to Utils.ThrowException. The maximum check
 * handles Canada Post carrier insurance on its own and returns early. It then checks USPS included
 * insurance for international Priority and Express, and finally applies the general cap, whose
 * message and limit depend on which add-on the rate carries.
 */
using daltedor.altalix.rates.protocol;

namespace daltedor.rates
{
    public static class InsuranceCalculationHelper
    {
        public static readonly decimal MaximumInsuredValue;
        public static readonly decimal MinimumInsuredValue;
        public static readonly decimal MaximumCarrierInsuredValue;
        public static readonly decimal MaximumCanadaPostDomesticCarrierInsuredValue;
        public static readonly decimal MaximumCanadaPostInternationalCarrierInsuredValue;
    
        /// <summary>
        /// Limits in dollars: carrier and UPS insurance may go up to 50000 and other insurance up
        /// to 10000. Canada Post carrier insurance is capped at 5000 domestic and 1000
        /// international. The 0.00 minimum is exclusive.
        /// </summary>
        static InsuranceCalculationHelper()
        {
            MinimumInsuredValue = 0.00m;
            MaximumCarrierInsuredValue = 50000.00m;
            MaximumCanadaPostDomesticCarrierInsuredValue = 5000.00m;
            MaximumCanadaPostInternationalCarrierInsuredValue = 1000.00m;
            MaximumInsuredValue = 10000.00m;            
        }
        
        #region Maximum Insurance Checks

        internal static void CheckMaximumInsuranceValue(Rate rate)
        {
            if (Utils.IsCanadaPostMailClass(rate.ServiceType) &&
                    rate.ContainsAddonType(AddOnType.CarrierInsurance))
            {
                // Domestic or international picks the cap; for example, an international Canada
                // Post rate insured at 1500 exceeds 1000 and fails. Either way the method returns
                // afterwards, so the USPS and general checks never apply to these rates.
                decimal maximumAmount = Utils.IsCanadaPostDomesticMailClass(rate.ServiceType) ? MaximumCanadaPostDomesticCarrierInsuredValue : MaximumCanadaPostInternationalCarrierInsuredValue;
                if (rate.InsuredValue > maximumAmount)
                {
                    Utils.ThrowException(error_code.invalid_insurance, "Cannot use Carrier insurance on packages worth more than $" + maximumAmount);
                }
                return;
            }

            // Included-insurance amounts are keyed by the USPS class compatible with the service,
            // not by the service itself.
            MailClass USPSService = Utils.GetCompatibleUSPSService(rate.ServiceType);

            if (rate.ContainsAddonType(AddOnType.Insurance) && rate.IncludedInsurance.ContainsKey(USPSService) &&
                rate.InsuredValue > rate.IncludedInsurance[USPSService])
            {
                // Going past the included amount fails only for Priority Mail International
                // without PMI presort or Express Mail International without PMEI presort. Other
                // services fall through to the general cap.
                if ((rate.ServiceType == MailClass.PriorityMailInternational && !rate.CanPrintPMIPresort) || 
                        (rate.ServiceType == MailClass.ExpressMailInternational && !rate.CanPrintPMEIPresort))
                {
                    string message = "Cannot use insurance on packages worth more than $" + rate.IncludedInsurance[USPSService];
                    Utils.ThrowException(error_code.invalid_insurance, message);
                }
            }

            // Add-ons are tested in a fixed order, so when several are present the first listed
            // decides the message. Carrier insurance and UPS consolidator services, or Unknown
            // with CanPrintUPS, are let through up to 50000: for example, 20000 returns and 60000
            // fails citing 50000. A value over 10000 with none of these add-ons still fails with
            // the generic message.
            if (rate.InsuredValue > MaximumInsuredValue)
            {
                string message = "Cannot use insurance on packages worth more than $" + MaximumInsuredValue;
                if (rate.ContainsAddonType(AddOnType.GlobalPostInsurance))
                {
                    message = "Cannot use " + rate.MerchantName + " insurance on packages worth more than $" + MaximumInsuredValue;
                }
                else if (rate.ContainsAddonType(AddOnType.Insurance))
                {
                    message = "Cannot use insurance on packages worth more than $" + MaximumInsuredValue;
                }
                else if (rate.ContainsAddonType(AddOnType.ParcelGuardSM))
                {
                    message = "Cannot use Parcel Guard insurance on packages worth more than $" + MaximumInsuredValue;
                }
                else if (rate.ContainsAddonType(AddOnType.CarrierInsurance))
                {
                    if (rate.InsuredValue <= MaximumCarrierInsuredValue) return;

                    message = "Cannot use insurance on packages worth more than $" + MaximumCarrierInsuredValue;
                }
                else if (Utils.IsUPSConsolidator(rate.ServiceType) || (MailClass.Unknown == rate.ServiceType && rate.CanPrintUPS))
                {
                    if (rate.InsuredValue <= MaximumCarrierInsuredValue) return;

                    message = "Cannot use insurance on packages worth more than $" + MaximumCarrierInsuredValue;
                }
                Utils.ThrowException(error_code.invalid_insurance, message);
            }
        }

        #endregion

        #region Minimum Insurance Checks

        internal static void CheckMinimumInsuranceValue(Rate rate)
        {
            // Carrier insurance has no minimum check. The test is inclusive, so an insured value
            // of exactly 0.00 fails for the three listed add-ons.
            if ((rate.ContainsAddonType(AddOnType.Insurance) ||
                rate.ContainsAddonType(AddOnType.GlobalPostInsurance) || 
                rate.ContainsAddonType(AddOnType.ParcelGuardSM)) &&
                rate.InsuredValue <= MinimumInsuredValue)
            {
                string message = "Cannot use insurance on packages worth less than or equal to $" + MinimumInsuredValue;
                if (rate.ContainsAddonType(AddOnType.GlobalPostInsurance))
                {
                    message = "Cannot use " + rate.MerchantName + " insurance on packages worth less than or equal to $" + MinimumInsuredValue;
                }
                else if (rate.ContainsAddonType(AddOnType.Insurance))
                {
                    message = "Cannot use insurance on packages worth less than or equal to $" + MinimumInsuredValue;
                }
                else if (rate.ContainsAddonType(AddOnType.ParcelGuardSM))
                {
                    message = "Cannot use Parcel Guard insurance on packages worth less than or equal to $" + MinimumInsuredValue;
                }
                Utils.ThrowException(error_code.invalid_insurance, message);
            }
        }

        #endregion

        public static void CheckMinMaxInsuredValue(Rate rate)
        {
            CheckMinimumInsuranceValue(rate);
            CheckMaximumInsuranceValue(rate);
        }

    }
}
