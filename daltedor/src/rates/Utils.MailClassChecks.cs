using System;
using System.Collections.Generic;

using daltedor.altalix.rates.protocol;
using CymeNo;

using Address_Knowledge;

namespace daltedor.rates
{
    /// <summary>
    /// Summary description for Utils.
    /// </summary>
    public partial class Utils
    {
        public static bool IsDomestic(string fromCountry, string toCountry, MailClass mailClass)
        {
            // origin and destination have priority to decide whether it's domestic or international - change request 12559
            if (IsCanadaPostMailClass(mailClass) || (fromCountry != null && fromCountry.ToUpper() == "CA" && mailClass == MailClass.EXP_CPC))
            {
                return ISOMapper.CountryIsDomesticEx(fromCountry, toCountry);
            }
            else
            {
                // All countries except USA = international
                return (ISOMapper.CountryIsDomestic(toCountry) && mailClass != MailClass.FIRST_CLASS_MAIL_INTERNATIONAL && mailClass != MailClass.PMI && mailClass != MailClass.EMI && mailClass != MailClass.EX && mailClass != MailClass.FCMI_LETTER && mailClass != MailClass.FCMI_FLAT && mailClass != MailClass.CM && mailClass != MailClass.PRIORITY_MAIL_INTERNATIONAL && mailClass != MailClass.M_BAG);
            }
        }

        /// <summary>
        /// Determines if a rate is a 
        /// Global Priority (GP) service or 
        /// Global Air Parcel (GAP) service.
        /// </summary>
        /// <param name="rate">The rate to check.</param>
        /// <returns>true if the rate is a GP or GAP service;false if otherwise.</returns>
        public static bool IsGPorGAP(Rate rate)
        {
            // && binds tighter than ||, so each class and its print flag form one term. Several
            // classes qualify unconditionally, without a flag.
            return (rate.ServiceType == MailClass.FIRST_CLASS && rate.CanPrintFCPresort
                    || rate.ServiceType == MailClass.EMI && rate.CanPrintPMEIPresort
                    // part of change request 13170
                    || rate.ServiceType == MailClass.PMI && rate.CanPrintPMIPresort ||
                    rate.ServiceType == MailClass.FIRST_CLASS_MAIL_INTERNATIONAL && rate.CanPrintFCIPresort ||
                    rate.ServiceType == MailClass.PM_IPA ||
                    rate.ServiceType == MailClass.PMI_IPA ||
                    rate.ServiceType == MailClass.PM_SAT ||
                    rate.ServiceType == MailClass.PM_SAT_IPA ||
                    rate.ServiceType == MailClass.FIRST_CLASS_HFPU ||
                    rate.ServiceType == MailClass.PARCEL_LT ||
                    rate.ServiceType == MailClass.PARCEL && rate.CanPrintPSPresort);
        }


        /// <summary>
        /// Determines if a rate will be calculated based on Commercial Base rateset 
        /// (with NSA rates added to the mailpiece in certain cases).
        /// </summary>
        /// <param name="creditCardFactor">The CreditCard Factor of the customer account.</param>
        /// <param name="IsResellerWithMeterAccount">Indicates whether the account is a reseller 
        /// account and the postage is printed to a meter destination.</param>
        /// <param name="rate">The rate to check.</param>
        /// <param name="requestedRateForResellerAccount">The rate set requested by the API for the reseller account.</param>
        /// <param name="nsaCostToReseller">The NSA costs to the reseller.</param>
        /// <param name="cbpCostToReseller">The Commercial Base costs to the reseller.</param>
        /// <param name="meterType">The Meter Type.</param>
        /// <param name="useCommBasePricingForResellerAccount">Whether to generate indicium using Commercial Base pricing, for the reseller account.</param>
        /// <param name="useCommBasePricingForResellerMeter">Whether to generate indicium using Commercial Base pricing, for the reseller meter.</param>
        public static void ShouldUseCommBasePricing(decimal creditCardFactor, bool IsResellerWithMeterAccount,
                                                    Rate rate, RequestedRate requestedRateForResellerAccount,
                                                    decimal nsaCostToReseller, decimal cbpCostToReseller, MeterType meterType,
                                                    out bool useCommBasePricingForResellerAccount, out bool useCommBasePricingForResellerMeter)
        {
            // Computed once and reused both in the log line and in the branch below, so the logged
            // value is the one the decision used.
            bool isGP_or_GAP = IsGPorGAP(rate);
            string strLog = String.Concat("creditCardFactor=", creditCardFactor, ",isReseller=",
                                          IsResellerWithMeterAccount, ",rateContainHiddenPostage=",
                                          rate.ContainsAddonType(AddOnType.ADDON_USPS_HIDDEN_POSTAGE), ",requestedRateForResellerAccount=",
                                          requestedRateForResellerAccount, ",cbpCostToReseller=", cbpCostToReseller,
                                          ",nsaCostToReseller=", nsaCostToReseller, ",meterType=", (int) meterType,
                                          ",isGP_or_GAP=", isGP_or_GAP);
            log.Debug(strLog);
            // Both out flags are cleared before any branching so that every path, including the
            // GP/GAP and non-reseller paths, leaves them assigned and false unless a rule below
            // sets them.
            useCommBasePricingForResellerAccount = false;
            useCommBasePricingForResellerMeter = false;


            // Global Post (GAP/GP) has its own credit card and meter surcharges
            // and reseller does not add/subtract any ($0) cost to these services
            if (!isGP_or_GAP)
            {
                // Change request 18225 - regardless of NSA or not, for reseller, always will include this rate:
                //  Prepaid Letter (Rectangular)	RS-Reseller Benefit Rate-Letter
                if (IsResellerWithMeterAccount)
                {
                    // A Letter meter always gets Commercial Base for the meter, whatever the costs
                    // or requested rate set, but the account flag stays false.
                    if (meterType == MeterType.Letter)
                    {
                        useCommBasePricingForResellerMeter = true;
                    }
                    else
                    {
                        //  Prepaid Package (All Rates, with Hidden Postage Endorsement)	RS-Reseller Benefit-Package (HP req'd)
                        // hidden postage is selected in the API.
                        if (meterType == MeterType.Package && rate.ContainsAddonType(AddOnType.ADDON_USPS_HIDDEN_POSTAGE) &&
                            (rate.ServiceType == MailClass.PM || rate.ServiceType == MailClass.EXPRESS_MAIL ||
                             rate.ServiceType == MailClass.PMI || rate.ServiceType == MailClass.EMI || 
                             rate.ServiceType == MailClass.FIRST_CLASS_MAIL_INTERNATIONAL || rate.ServiceType == MailClass.FIRST_CLASS || 
                             rate.ServiceType == MailClass.FCMI_FLAT || rate.ServiceType == MailClass.FCMI_LETTER || 
                             rate.ServiceType == MailClass.PARCEL || rate.ServiceType == MailClass.GLOBAL_EXPRESS_GUAR_DOC))
                        {
                            // Commercial Base wins for the meter only when it costs the reseller
                            // no more than NSA scaled by the card factor. Example: cbp 9.90, nsa
                            // 9.50, factor 1.05 gives 9.50 × 1.05 = 9.975, so 9.90 qualifies; a
                            // cbp of 10.00 would not. If the condition fails, both flags stay
                            // false and no error is raised.
                            if (cbpCostToReseller <= nsaCostToReseller*creditCardFactor)
                            {
                                useCommBasePricingForResellerMeter = true;
                            }
                        }
                        else if (requestedRateForResellerAccount == RequestedRate.CommBase ||
                                 requestedRateForResellerAccount == RequestedRate.None ||
                                 !rate.ContainsAddonType(AddOnType.ADDON_USPS_HIDDEN_POSTAGE))
                        {
                            // The account flag is set only here and always together with the meter
                            // flag, so account true implies meter true. The nested logging below
                            // relies on that.
                            useCommBasePricingForResellerAccount = true;
                            useCommBasePricingForResellerMeter = true;
                        }
                        else
                        {
                            // Reached only when NSA was explicitly requested and hidden postage is
                            // present, but the mail class or meter type did not match the Package
                            // rule above.
                            log.Warn(
                                "Negotiated service agreement rate requested for create indicium without hidden postage or with mail classes other than Priority or Express.");
                            ThrowException(error_code.invalid_rate, "You must choose Hidden Postage (SC-A-HP) and Priority or Express Mail Class (US-PM, US-PMI, US-XM, US-EMI) when printing with a rate from a Negotiated Service Agreement (NSA).");
                        }
                    }
                    
                    // Change 22542 - now only log below message when the rate is changed as a result of the created indicia.
                    if (useCommBasePricingForResellerMeter)
                    {
                        // The meter message is logged only when the meter rate set actually
                        // changed. The account message is nested inside it because the account
                        // flag is never set alone.
                        log.Debug("Changed Reseller Meter rateset to Commercial Base.");
                        if (useCommBasePricingForResellerAccount)
                        {
                            log.Debug("Changed Reseller Account rateset to Commercial Base.");
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// These four add-on types are the Special Content Types, and only one of them may appear
        /// on a mailpiece.
        /// </summary>
        private static bool IsSpecialContentType(AddOnType addOnType)
        {
            return (addOnType == AddOnType.ADDON_USPS_BOOK_RATE || 
                    addOnType == AddOnType.ADDON_USPS_LIBRARY_RATE || 
                    addOnType == AddOnType.ADDON_USPS_MEDIA_RATE ||
                    addOnType == AddOnType.ADDON_USPS_CP_RATE);
        }

        /// <summary>
        /// check addOn compatibility
        /// 
        /// When a big list of addons are checked to be shown on UI, this function will be called many times. 
        /// </summary>
        public static bool ValidateAddonCompatibility(Rate rate, int specialRatingRule)
        {
            string strMsg;
            if (rate.AddOns != null)
            {
                // Every ordered pair is checked, including an addon against itself and each pair
                // in both directions. The cost is quadratic in the number of addons, which matters
                // because this runs repeatedly when a list of addons is shown. The first
                // conflicting pair found decides the message.
                foreach (AddOn selected in rate.AddOns)
                {
                    AddOn constraints = GetAddOnConstraints(rate, selected, specialRatingRule);

                    foreach (AddOn addon in rate.AddOns)
                    {
                        if (constraints.ContainProhibited(addon.AddOnType))
                        {           
                            // This check comes first so that two Special Content Types always get
                            // this message, even when another rule below would also match the
                            // pair.
                            if (IsSpecialContentType(addon.AddOnType) && IsSpecialContentType(selected.AddOnType))
                            {
                                strMsg = "Only one Special Content Type can be declared for a mailpiece: "
                                    + ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, addon.AddOnType) + ", "
                                    + ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, selected.AddOnType);
                                log.Warn(strMsg);
                                ThrowException(error_code.invalid_rate, "Only one Special Content Type can be declared for a mailpiece");
                            }
                            //check if this is insurance / dcv / cod or ccs conflict
                            else if (((selected.AddOnType == AddOnType.ADDON_USPS_INSURANCE
                                       && addon.AddOnType == AddOnType.ADDON_USPS_COD)
                                      || (selected.AddOnType == AddOnType.ADDON_USPS_COD
                                          && addon.AddOnType == AddOnType.ADDON_USPS_INSURANCE))
                                     && rate.ServiceType == MailClass.FIRST_CLASS)
                            {
                                strMsg = "The combination of " +
                                    ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, AddOnType.ADDON_USPS_COD)
                                    + " and "
                                    + ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, AddOnType.ADDON_USPS_INSURANCE)
                                    +
                                    " is not supported for "
                                    +
                                    ExceptionUtil.ToString(EnumType.MAIL_CLASS, rate.ServiceType)
                                    + " mail.";
                                log.Warn(strMsg);
                                ThrowException(error_code.invalid_rate, strMsg);
                            }
                            
                            
                            else if (selected.AddOnType == AddOnType.ADDON_USPS_DELIVERY_CONFIRMATION 
                                    || addon.AddOnType == AddOnType.ADDON_USPS_DELIVERY_CONFIRMATION)
                            {
                                // Changed for phase 2 to use correct naming

                                //Phase 2-2 : customer has options to choose USPS insurance
                                // Customer has to buy its own insurance
                                string strTmp1 = (addon.AddOnType == AddOnType.ADDON_USPS_DELIVERY_CONFIRMATION)
                                                  ? rate.MerchantName + " Insurance"
                                                  : ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, addon.AddOnType);
                                string strTmp2 = (selected.AddOnType == AddOnType.ADDON_USPS_DELIVERY_CONFIRMATION)
                                                   ? rate.MerchantName + " Insurance"
                                                   : ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, selected.AddOnType);
                                strMsg = strTmp1 + " is prohibited for use of " + strTmp2;
                                log.Warn(strMsg);
                                ThrowException(error_code.invalid_rate, strMsg);
                            }
                            else
                            {
                                strMsg = ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, addon.AddOnType) +
                                         " is prohibited for use of " +
                                         ExceptionUtil.ToString(EnumType.MAIL_ADDON_TYPE, selected.AddOnType);
                                log.Warn(strMsg);
                                ThrowException(error_code.invalid_rate, strMsg);
                            }
                        }
                    }
                }
            }
            // The only value returned is true. A rejection is reported through ThrowException, and
            // a null addon list passes.
            return true;
        }

        // to determine return layout type
        public static LayoutType GetLayoutType(string layout_name)
        {
            // The comparisons ignore case. A null or unknown name falls through to kNormal.
            if (String.Compare(layout_name, "ReturnAddress", true) == 0)
            {
                // return address letter
                return LayoutType.kReturnAddress;
            }
            if (String.Compare(layout_name, "PhotoPortrait", true) == 0)
            {
                return LayoutType.kCustomPortrait;
            }
            if (String.Compare(layout_name, "PhotoLandscape", true) == 0)
            {
                return LayoutType.kCustomLandscape;
            }
            // 20Stamp Promo
            if (String.Compare(layout_name, "PromoPaper20NetStamps", true) == 0)
                return LayoutType.kCustomLandscape;
            // 20Stamp Promo
            return LayoutType.kNormal;
        }

        /// <summary>
        /// Return index of the specified enum value in array. if the enum value is the max of enum, 
        /// return maximum enum index in the array. it is assumed that all enum are sorted by increasing
        /// index and start from 0 
        /// </summary>
        /// <param name="array"></param>
        /// <param name="value"></param>
        // to determine index of layout list by utilize the latest layout type value -- same sematic as Array.IndexOf
        public static int IndexOf(Array array, Enum value)
        {
            int iPos = -1;
            foreach (Enum i in array)
            {
                // increment the position no matter what
                iPos++;
                // Elements and value are unboxed to int, so the enum must have an int underlying
                // type or the cast throws.
                if ((int) (object) i == (int) (object) value)
                {
                    return iPos;
                }
            }
            // value not found in the collection
            if (iPos == array.Length - 1)
            {
                iPos = -1;
            }
            return iPos;
        }

        /// <summary>
        /// Check if an enum value is in the list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="value"></param>
        public static bool Contains<T>(List<T> list, Enum value)
        {
            bool res = false;
            if (list != null && (list.Count > 0))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Same int unboxing as IndexOf, so T must be an int-based enum. A null or
                    // empty list gives false.
                    if ((int) ((object) list[i]) == (int) ((object) value))
                    {
                        res = true;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Create a collection from an array values
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arr"></param>
        public static List<T> CreateListFromArray<T>(params T[] arr)
        {
            List<T> result = new List<T>(0);
            // A null array throws here; an empty array gives an empty list.
            foreach (T v in arr)
            {
                result.Add(v);
            }
            return result;
        }

        /// <summary>
        /// sort dimensions in increasing order
        /// </summary>
        /// <param name="dimensions"></param>
        public static List<double> SortDimensions(List<double> dimensions)
        {
            List<double> newDimensions = new List<double>(0);
            // Expects at least three entries; fewer throws on indexing, and entries past the third
            // are ignored. Example: [3, 1, 2] matches the fourth branch and yields [1, 2, 3].
            if (dimensions[0] <= dimensions[1] && dimensions[1] <= dimensions[2])
            {
                newDimensions.Add(dimensions[0]);
                newDimensions.Add(dimensions[1]);
                newDimensions.Add(dimensions[2]);
            }
            else if (dimensions[0] <= dimensions[2] && dimensions[2] <= dimensions[1])
            {
                newDimensions.Add(dimensions[0]);
                newDimensions.Add(dimensions[2]);
                newDimensions.Add(dimensions[1]);
            }
            else if (dimensions[1] <= dimensions[0] && dimensions[0] <= dimensions[2])
            {
                newDimensions.Add(dimensions[1]);
                newDimensions.Add(dimensions[0]);
                newDimensions.Add(dimensions[2]);
            }
            else if (dimensions[1] <= dimensions[2] && dimensions[2] <= dimensions[0])
            {
                newDimensions.Add(dimensions[1]);
                newDimensions.Add(dimensions[2]);
                newDimensions.Add(dimensions[0]);
            }
            else if (dimensions[2] <= dimensions[1] && dimensions[1] <= dimensions[0])
            {
                newDimensions.Add(dimensions[2]);
                newDimensions.Add(dimensions[1]);
                newDimensions.Add(dimensions[0]);
            }
            else if (dimensions[2] <= dimensions[0] && dimensions[0] <= dimensions[1])
            {
                newDimensions.Add(dimensions[2]);
                newDimensions.Add(dimensions[0]);
                newDimensions.Add(dimensions[1]);
            }
            // If no branch matches, as with a NaN value where every comparison is false, the
            // returned list is empty.
            return newDimensions;
        }

        /// <summary>
        /// return a string if the value is not empty or an empty string
        /// </summary>
        /// <param name="value">string value to be checked for empty</param>
        /// <returns>string value if not empty or ""</returns>
        public static string GetValueOrDefault(string value)
        {
            // Null and empty input both come back as an empty string, never null.
            if (String.IsNullOrEmpty(value)) return "";
            return value;
        }

        public static bool SupportRateCalculation(Rate rate)
        {
            // Several classes appear in both the DHL eCommerce and international consolidator
            // lists, so the overlap is harmless here. EXP_SAS is excluded on its own, while the
            // other SAS/IPA classes remain calculable.
            if (IsDhlECommerce(rate.ServiceType) || IsInternationalConsolidator(rate.ServiceType) || rate.ServiceType == MailClass.EXP_SAS)
                return false;
            return true;
        }

        public static bool IsDhlECommerce(MailClass serviceType)
        {
            switch(serviceType)
            {
                case MailClass.PRIORITY_TRKD_CP:
                case MailClass.PRI_TRKD_CP_SH:
                case MailClass.FIRST_CLASS_TRKD_CP:
                case MailClass.FC_TRKD_CP_SH:
                case MailClass.LIBRARY_TRKD_CP:
                case MailClass.LIB_TRKD_CP_SH:
                case MailClass.MEDIA_TRKD_CP:
                case MailClass.MED_TRKD_CP_SH:
                case MailClass.DHL_EXP_DPU_SH:
                case MailClass.DHL_EXP_DPU_NONDOC:
                case MailClass.FIRST_CLASS_TRKD_CP_INTL_HFPU:
                case MailClass.FC_CP_HFPUINTL_SHPDUES:
                case MailClass.DHL_EXP_DPU_HFPU:
                case MailClass.FC_CP_SHPDUES_HFPU:
                case MailClass.CP_FC_INTL_SH_HFPU:
                case MailClass.FC_INTL_CP_HFPU_SH:
                case MailClass.EXP_HFPU_GD_PK:
                case MailClass.EXP_HFPU_CUSTOMS:
                case MailClass.EXP_HFPU_MATERIAL:
                case MailClass.EXP_HFPU_GIFTS:
                case MailClass.EXP_HFPU_DOX:
                case MailClass.FC_CP_SH_HFPU:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every class here is also in IsDhlECommerce.
        /// </summary>
        public static bool IsDomesticConsolidator(MailClass serviceType)
        {
            switch(serviceType)
            {
                case MailClass.PRIORITY_TRKD_CP:
                case MailClass.PRI_TRKD_CP_SH:
                case MailClass.FIRST_CLASS_TRKD_CP:
                case MailClass.FC_TRKD_CP_SH:
                case MailClass.LIBRARY_TRKD_CP:
                case MailClass.LIB_TRKD_CP_SH:
                case MailClass.MEDIA_TRKD_CP:
                case MailClass.MED_TRKD_CP_SH:
                case MailClass.FC_CP_SH_HFPU:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsInternationalConsolidator(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.DHL_EXP_DPU:
                case MailClass.FIRST_CLASS_TRKD_CP_INTL:
                case MailClass.FIRST_CLASS_TRKD_CP_INTL_SH:
                case MailClass.DHL_EXP_DPU_SH:
                case MailClass.DHL_EXP_DPU_NONDOC:
                case MailClass.DHL_EXP_DPU_INTL:
                case MailClass.GENERAL_TO_CPC_NON_UPU:
                case MailClass.EXP_IPA_GD_PK:
                case MailClass.EXP_IPA_CUSTOMS:
                case MailClass.EXP_IPA_MATERIAL:
                case MailClass.EXP_IPA_GIFTS:
                case MailClass.EXP_IPA_COMM_DOX:
                case MailClass.EXP_SH_GD_PK:
                case MailClass.EXP_SH_CUSTOMS:
                case MailClass.EXP_SH_MATERIAL:
                case MailClass.EXP_SH_GIFTS:
                case MailClass.EXP_SH_DOX:
                case MailClass.FIRST_CLASS_TRKD_CP_INTL_HFPU:
                case MailClass.FC_CP_HFPUINTL_SHPDUES:
                case MailClass.DHL_EXP_DPU_HFPU:
                case MailClass.FC_CP_SHPDUES_HFPU:
                case MailClass.CP_FC_INTL_SH_HFPU:
                case MailClass.FC_INTL_CP_HFPU_SH:
                case MailClass.EXP_HFPU_GD_PK:
                case MailClass.EXP_HFPU_CUSTOMS:
                case MailClass.EXP_HFPU_MATERIAL:
                case MailClass.EXP_HFPU_GIFTS:
                case MailClass.EXP_HFPU_DOX:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsSasIpaConsolidator(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.PM_IPA:
                case MailClass.PMI_IPA:
                case MailClass.PM_SAT:
                case MailClass.PM_SAT_IPA:
                case MailClass.EXP_SAS:
                case MailClass.EXP_DPO:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// EXP and the Canada Post classes count as non-USPS together with the SAS/IPA, FedEx and
        /// UPS consolidator groups.
        /// </summary>
        public static bool IsNonUSPS(MailClass serviceType)
        {
            return IsSasIpaConsolidator(serviceType) || serviceType == MailClass.EXP ||
                   IsFedExConsolidator(serviceType) || IsUPSConsolidator(serviceType) ||
                   IsCanadaPostMailClass(serviceType);
        }

        public static bool IsFedExDomesticConsolidator(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.FEDEX_GRN_DOX:
                case MailClass.FEDEX_GRN_PK:
                case MailClass.FEDEX_MPS_DOX:
                case MailClass.FEDEX_MPS_PK:
                case MailClass.FEDEX_TAG_DOX:
                case MailClass.FEDEX_TAG_PK:
                case MailClass.FEDEX_REG_DOX:
                case MailClass.FEDEX_REG_PK:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsFedExInternationalConsolidator(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.FEDEX_INTL_EPN_PK:
                case MailClass.FEDEX_INTL_EPN_SCP:
                case MailClass.FEDEX_INTL_EPN_SCP_NVLP:
                case MailClass.FEDEX_REG_ENV:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsFedExConsolidator(MailClass serviceType)
        {
            return IsFedExDomesticConsolidator(serviceType) || IsFedExInternationalConsolidator(serviceType);
        }

        public static bool IsUPSDomesticConsolidator(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.UPS_N_DOX:
                case MailClass.UPS_N_PK:
                case MailClass.UPS_2D_DOX:
                case MailClass.UPS_2D_PK:
                case MailClass.UPS_2D_MAXIMUM_PK:
                case MailClass.UPS_GND_COM:
                case MailClass.UPS_COM_UPS_LT_PACK:
                case MailClass.UPS_L_UPS_STD:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsUPSInternationalConsolidator(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.UPS_WE_DOX:
                case MailClass.UPS_WE_PK:
                case MailClass.UPS_CA_WST_DOX:
                case MailClass.UPS_WST_PK:
                case MailClass.UPS_SVR_IMP_BT_PK:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsUPSConsolidator(MailClass serviceType)
        {
            return IsUPSDomesticConsolidator(serviceType) || IsUPSInternationalConsolidator(serviceType);
        }

        /// <summary>
        /// This is the union of IsPMI, IsEMI and the FCMI classes, but FCMI_LETTER and FCMI_FLAT
        /// are not included.
        /// </summary>
        public static bool IsUspsInternational(MailClass serviceType)
        {
            switch (serviceType)
            {
                case MailClass.EMI:
                case MailClass.PMI:
                case MailClass.FIRST_CLASS_MAIL_INTERNATIONAL:
                case MailClass.FCMI_SAT:
                case MailClass.FCMI_HFPU:
                case MailClass.PMI_SAT:
                case MailClass.PMI_HFPU:
                case MailClass.EXP_SAT:
                case MailClass.EXP_HFPU:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether the carrier is a reseller 
        /// (i.e.: could have reduced rates through consolidation).
        /// </summary>
        /// <param name="carrier">The carrier to check if it is a reseller.</param>
        /// <returns>true if the specified carrier is a reseller;false if other wise.</returns>
        public static bool IsUspsConsolidator(Carrier carrier)
        {
            // Carriers not listed, including any added later, return false.
            switch (carrier)
            {
                case Carrier.DHL:
                case Carrier.FedEx:
                case Carrier.UPS:
                case Carrier.NetSol:
                return true;
                default :
                return false;
            }
        }

        public static bool IsUspsConsolidatorServiceType(MailClass serviceType)
        {
            // Combines the USPS international classes with three domestic classes.
            return IsUspsInternational(serviceType) || serviceType == MailClass.FIRST_CLASS || serviceType == MailClass.PARCEL ||
                   serviceType == MailClass.PCL_POST;
        }

        /// <summary>
        /// just add the addon to the array (and add up the number of addon) 
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="amount">$ amount of surcharge not added to the rate</param>
        /// <param name="addonType"></param>
        public static void AddAddon(Rate rate, AddOnType addonType, decimal amount)
        {
            // Adding a type that is already present does nothing, and its existing amount is not
            // replaced. A null addon list is treated as empty.
            if (!rate.ContainsAddonType(addonType))
            {
                AddOn[] addons;
                if (rate.AddOns == null)
                {
                    addons = new AddOn[1];
                }
                else
                {
                    // Arrays are fixed size, so a new array one element longer is built and the
                    // existing addons are copied in order. The new addon always ends up last.
                    addons = new AddOn[rate.AddOns.Length + 1];
                    for (int i = 0; i < rate.AddOns.Length; i++)
                    {
                        addons[i] = rate.AddOns[i];
                    }
                }
                AddOn addon = new AddOn(addonType, amount);
                addons[addons.Length - 1] = addon;
                rate.AddOns = addons;
            }
        }

        /// <summary>
        /// add an addon and check if no error is reported then add it to the rate, otherwise, do not add anything
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="addonType"></param>
        /// <param name="rateCalculator"></param>
        public static void AddAddonIfSupported(Rate rate, AddOnType addonType, RateCalculator rateCalculator)
        {
            // An addon type already on the rate is left as is and is not re-validated.
            if (!rate.ContainsAddonType(addonType))
            {
                AddOn[] addons;
                if (rate.AddOns == null)
                {
                    addons = new AddOn[1];
                }
                else
                {
                    addons = new AddOn[rate.AddOns.Length + 1];
                    for (int i = 0; i < rate.AddOns.Length; i++)
                    {
                        addons[i] = rate.AddOns[i];
                    }
                }
                // The trial addon carries a zero amount; only its compatibility is being tested
                // here.
                AddOn addon = new AddOn(addonType, 0);
                addons[addons.Length - 1] = addon;
                // The rate is updated before validation because the validator reads the addons
                // from the rate itself.
                rate.AddOns = addons;
                // validate
                try
                {
                    rateCalculator.ValidateAddonCompatibility(rate);
                }
                catch (Exception ex)
                {
                    uint tep = ExceptionUtil.GetTopicExceptionCode(ex);

                    // Only an invalid_rate error means the new addon is incompatible. Any other
                    // failure is logged and passed up, leaving the just-added addon on the rate.
                    if (tep == error_code.invalid_rate)
                    {
                        // not supported, remove the one we just added
                        addons = new AddOn[rate.AddOns.Length - 1];
                        for (int i = 0; i < rate.AddOns.Length - 1; i++)
                        {
                            addons[i] = rate.AddOns[i];
                        }
                        rate.AddOns = addons;
                    }
                    else
                    {
                        log.Debug(ex.ToString(), ex);
                        throw ex;
                    }
                }
            }
        }

        public static bool IsSupportedLayoutForMailingLabelIndicium(string layoutName)
        {
            // Unlike GetLayoutType, this comparison is exact and case-sensitive.
            return layoutName == "Avery5160" || layoutName == "Avery5163";
        }

        /// <summary>
        /// Check for Estimate Delivery Exclusion.
        /// The list of excluded destinations is as follows:
        /// Domestic: 
        ///      - DPO (APO/FPO) including:
        ///       -- Armed Forces Americas (AA)
        ///       -- Armed Forces Europe (AE)
        ///       -- Armed Forces Pacific (AP)
        ///  
        /// International: 
        /// All International Destinations.
        ///
        /// The logic is done by checking against the destination state. 
        /// </summary>
        public static bool SkipEstimatedDelivery(Rate rate)
        {
            // A missing FromAddress is passed as an empty country rather than null, so the Canada
            // Post origin test in IsDomestic does not match on origin.
            return !IsDomestic(rate.FromAddress==null?"":rate.FromAddress.Country, rate.ToCountry, rate.ServiceType) || StateAbbrs.IsAPOFPOState(rate.ToState);
        }

        public static bool IsFirstClassInternational(MailClass mailClass)
        {
            // FCMI_LETTER and FCMI_FLAT count here but not in IsUspsInternational.
            if (mailClass == MailClass.FCMI_LETTER
                || mailClass == MailClass.FCMI_FLAT
                || mailClass == MailClass.FIRST_CLASS_MAIL_INTERNATIONAL
                || mailClass == MailClass.FCMI_SAT
                || mailClass == MailClass.FCMI_HFPU
                )
                return true;
            else
                return false;
        }

        public static bool IsPMI(MailClass mailClass)
        {
            if (mailClass == MailClass.PMI || mailClass == MailClass.PMI_SAT || mailClass == MailClass.PMI_HFPU)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Return whether the service is EMI (Express Mail International) or any of its equivalents
        /// </summary>
        /// <param name="mailClass"></param>
        public static bool IsEMI(MailClass mailClass)
        {
            if (mailClass == MailClass.EMI || mailClass == MailClass.EXP_SAT || mailClass == MailClass.EXP_HFPU)
                return true;
            else
                return false;
        }

        public static bool IsFirstClass(MailClass mailClass)
        {
            if (mailClass == MailClass.FIRST_CLASS || mailClass == MailClass.FIRST_CLASS_HFPU)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsParcelSelect(MailClass mailClass)
        {
            if (mailClass == MailClass.PARCEL || mailClass == MailClass.PARCEL_LT)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Convert from provider mail class to USPS mail class which is compatible with USPS
        /// </summary>
        /// <param name="mailClass">Provider mail class</param>
        /// <returns>USPS compatible mail class</returns>
        public static MailClass GetCompatibleUSPSService(MailClass mailClass)
        {
            // The remapped inputs are exactly the classes listed in IsGlobalPostGAPService, so
            // those two lists should change together.
            switch (mailClass)
            {
                case MailClass.FCMI_SAT:
                case MailClass.FCMI_HFPU:
                    return MailClass.FIRST_CLASS_MAIL_INTERNATIONAL;

                case MailClass.PMI_SAT:
                case MailClass.PMI_HFPU:
                    return MailClass.PMI;

                case MailClass.EXP_SAT:
                case MailClass.EXP_HFPU:
                    return MailClass.EMI;

                case MailClass.FIRST_CLASS_HFPU:
                    return MailClass.FIRST_CLASS;

                case MailClass.PARCEL_LT:
                    return MailClass.PARCEL;

                // Classes without an entry are returned unchanged, so USPS classes map to
                // themselves.
                default:
                    return mailClass;
            }
        }

        /// <summary>
        /// Return a compatible USPS service for estimate delivery time. 
        /// </summary>
        /// <param name="rate"></param>
        public static MailClass GetCompatibleUSPSServiceForEstimateDeliveryTime(Rate rate)
        {
            if (rate.ServiceType == MailClass.GLOBAL_EXPRESS_GUAR_DOC)
            {
                // GLOBAL_EXPRESS_GUAR_DOC is mapped by weight and shape. Example: a 12 oz flat or
                // envelope maps to FIRST_CLASS. A 16 oz flat, or a 12 oz piece of any other
                // package type, maps to PM.
                if (rate.TotalWeightInOunces < 16)
                {
                    if (rate.PackageType == PackageType.FLAT || rate.PackageType == PackageType.ENVELOPE)
                    {
                        return MailClass.FIRST_CLASS;
                    }
                }
                return MailClass.PM;
            }

            // Every other class goes through the general mapping, which returns the input
            // unchanged when no equivalent is listed.
            return GetCompatibleUSPSService(rate.ServiceType);
        }


        public static bool IsGlobalPostGAPService(MailClass mailClass)
        {
            switch (mailClass)
            {
                case MailClass.FCMI_SAT:
                case MailClass.FCMI_HFPU:
                case MailClass.PMI_SAT:
                case MailClass.PMI_HFPU:
                case MailClass.EXP_SAT:
                case MailClass.EXP_HFPU:
                case MailClass.FIRST_CLASS_HFPU:
                case MailClass.PARCEL_LT:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This is IsGlobalPostGAPService without FIRST_CLASS_HFPU and PARCEL_LT, which are the two
        /// whose USPS equivalents are domestic.
        /// </summary>
        public static bool IsGlobalPostGAPIntlService(MailClass mailClass)
        {
            switch (mailClass)
            {
                case MailClass.FCMI_SAT:
                case MailClass.FCMI_HFPU:
                case MailClass.PMI_SAT:
                case MailClass.PMI_HFPU:
                case MailClass.EXP_SAT:
                case MailClass.EXP_HFPU:
                return true;

                default:
                return false;
            }
        }
        
    }
}
