/*
 * Decides whether a rate may be printed under the permission flags on a Rate, checks size,
 * declared-value and origin limits on rate requests, attaches required add-ons, and derives
 * dimension figures and display names for mail classes. VerifyConsolidatorCapability groups
 * service types by carrier family and tests each group's flags in a fixed order. It either returns
 * the first failing code as a uint or passes it to ThrowException. The dimension helpers share one
 * pattern: take the absolute Length, Height and Width, let SortDimensions reorder them, and read
 * fixed indexes. Every method is static and these methods read no shared fields.
 */
using System;
using Address_Knowledge;
using daltedor.altalix.rates.protocol;

namespace daltedor.rates
{
    public partial class Utils
    {
        /// <summary>
        /// Returns 0 when the rate's service type passes every check for its group; otherwise it
        /// stops at the first failing check. With throwOnError false that failure comes back as the
        /// uint code. With it true the code goes to ThrowException instead. Because checks in each
        /// case run in a fixed order, a rate that fails two checks reports only the earlier one.
        /// For example, a GlobalPost rate with CanPrintGPRate false and a pay-on-use add-on returns
        /// ServiceTypeNotAllowed in the returning mode, not FeatureNotEnabled.
        /// </summary>
        public static uint VerifyConsolidatorCapability(bool throwOnError, bool sasIpaAgreedToLatestSasIpaTermsAndConditions, Rate rate)
        {
            // Dispatch uses rate.ServiceType alone; each case group names the capability flags on
            // the rate that the group depends on.
            switch (rate.ServiceType)
            {
                // These USPS classes need no service permission; only a pay-on-use add-on is
                // gated, and it is checked against CanPrintPresortPayOnUse.
                case MailClass.FirstClass:
                case MailClass.PriorityMailExpressInternational:
                case MailClass.PriorityMailInternational:
                case MailClass.FirstClassInternational:
                case MailClass.ParcelSelectGround:
                    // A rate without the PAY_ON_USE add-on passes this group with no further
                    // check.
                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintPresortPayOnUse)
                    {
                        // Every check in this method uses this same pair of branches: throwOnError
                        // picks between handing the code to ThrowException and returning it
                        // directly.
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            // A nonzero return ends the method, so later checks in the case are
                            // not evaluated.
                            return error_code.FeatureNotEnabled;
                        }
                    }
                    // Falling out of the switch reaches the final return of 0.
                    break;
                // GlobalPost international classes require, in this order, the GlobalPost rate
                // permission, the pay-on-use permission when that add-on is present, and agreement
                // to the latest IPA terms.
                case MailClass.GlobalExpressGuaranteed:
                case MailClass.GlobalPriorityMail:
                case MailClass.GlobalPost_Plus:
                    if (!rate.CanPrintGPRate)
                    {
                        if (throwOnError)
                        {
                            // The mail class is turned into text through ExceptionUtil so the
                            // error names the refused service.
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    // Pay-on-use is judged only when the rate carries that add-on; without it,
                    // CanPrintGPPayOnUse is never read.
                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintGPPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    // The terms flag comes from the caller rather than from rate, so the same rate
                    // can pass or fail depending on the account state supplied.
                    if (!sasIpaAgreedToLatestSasIpaTermsAndConditions)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.NeedAgreeToIpaTermsConditions, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.NeedAgreeToIpaTermsConditions;
                        }
                    }

                    break;
                // SmartSaver domestic classes gate on CanPrintGPDomestic. They then run the
                // pay-on-use and IPA terms checks in the same order as the other GlobalPost
                // groups.
                case MailClass.GlobalPostSS_First:
                case MailClass.GlobalPostSS_PSG:
                    if (!rate.CanPrintGPDomestic)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    // This is the same pay-on-use flag that the international SmartSaver group
                    // below checks, so one setting governs both groups.
                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintGPSmartSaverPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    if (!sasIpaAgreedToLatestSasIpaTermsAndConditions)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.NeedAgreeToIpaTermsConditions, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.NeedAgreeToIpaTermsConditions;
                        }
                    }

                    break;
                // International SmartSaver classes gate on CanPrintGPSmartSaverRate, then apply
                // the pay-on-use and IPA terms checks.
                case MailClass.GlobalExpressGuaranteedSS:
                case MailClass.GlobalPriorityMailSS:
                    if (!rate.CanPrintGPSmartSaverRate)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintGPSmartSaverPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    if (!sasIpaAgreedToLatestSasIpaTermsAndConditions)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.NeedAgreeToIpaTermsConditions, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.NeedAgreeToIpaTermsConditions;
                        }
                    }

                    break;
                // GlobalPost Plus SmartSaver gates on CanPrintGlobalPostPlusSmartSaver, followed
                // by the pay-on-use and IPA terms checks in the usual order.
                case MailClass.GlobalPostPlus_SmartSaver:
                    if (!rate.CanPrintGlobalPostPlusSmartSaver)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintGlobalPostPlusSmartSaver)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    if (!sasIpaAgreedToLatestSasIpaTermsAndConditions)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.NeedAgreeToIpaTermsConditions, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.NeedAgreeToIpaTermsConditions;
                        }
                    }

                    break;
                // DHL Express needs its own service and pay-on-use flags and adds an origin-ZIP
                // rule. Unlike the GlobalPost groups, it has no IPA terms check.
                case MailClass.Consolidator_DHLEx:
                    if (!rate.CanPrintDhlExpress)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintDhlExpressPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    // A from ZIP that StateAbbrs classifies as an APO or US territory ZIP is
                    // refused with a DHL-specific code. This check comes only after both
                    // permission checks have passed.
                    if (StateAbbrs.IsUnitedStatesAPOorTerritory(rate.FromZIPCode))
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.DHLExpressNotAllowedForFromZip);
                        }
                        else
                        {
                            return error_code.DHLExpressNotAllowedForFromZip;
                        }
                    }

                    break;
                // The FedEx consolidator classes and the FCM package, envelope and flat classes
                // share one set of rules: the CanPrintFedEx and CanPrintFedExPayOnUse gates and
                // the FedEx origin-ZIP rule.
                case MailClass.Consolidator_FedExGround:
                case MailClass.Consolidator_FedExHomeDelivery:
                case MailClass.Consolidator_FedEx2Day:
                case MailClass.Consolidator_FedExExpressSaver:
                case MailClass.Consolidator_FedExOvernightStandard:
                case MailClass.Consolidator_FedExOvernightPriority:
                case MailClass.Consolidator_FedExInternationalGround:
                case MailClass.Consolidator_FedExInternationalEconomy:
                case MailClass.Consolidator_FedExInternationalPriority:
                case MailClass.FCMPackage:
                case MailClass.FCMEnvelope:
                case MailClass.FCMFlat:
                    if (!rate.CanPrintFedEx)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));    
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintFedExPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    // This is the same APO/territory origin rule as for DHL, reported as
                    // FedExNotAllowedForFromZip.
                    if (StateAbbrs.IsUnitedStatesAPOorTerritory(rate.FromZIPCode))
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FedExNotAllowedForFromZip);
                        }
                        else
                        {
                            return error_code.FedExNotAllowedForFromZip;
                        }
                    }

                    break;
                // UPS classes other than Ground Saver follow the FedEx pattern, using the UPS
                // flags and UPSNotAllowedForFromZip.
                case MailClass.Consolidator_UPSNextDayAirEarlyAM:
                case MailClass.Consolidator_UPSNextDayAir:
                case MailClass.Consolidator_UPSNextDayAirSaver:
                case MailClass.Consolidator_UPS2DayAirAM:
                case MailClass.Consolidator_UPS2DayAir:
                case MailClass.Consolidator_UPS3DaySelect:
                case MailClass.Consolidator_UPSGround:
                case MailClass.Consolidator_UPSInternationalStandard:
                case MailClass.Consolidator_UPSInternationalWorldwideExpress:
                case MailClass.Consolidator_UPSInternationalWorldwideExpressPlus:
                case MailClass.Consolidator_UPSInternationalWorldwideExpedited:
                case MailClass.Consolidator_UPSInternationalWorldwideSaver:
                    if (!rate.CanPrintUPS)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintUPSPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    if (StateAbbrs.IsUnitedStatesAPOorTerritory(rate.FromZIPCode))
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.UPSNotAllowedForFromZip);
                        }
                        else
                        {
                            return error_code.UPSNotAllowedForFromZip;
                        }
                    }

                    break;
                // Ground Saver needs both CanPrintUPS and CanPrintUPSGroundSaver, and either one
                // false gives ServiceTypeNotAllowed. Its origin-ZIP check runs before its
                // pay-on-use check, the reverse of the other UPS classes. A Ground Saver rate
                // failing both therefore reports UPSNotAllowedForFromZip.
                case MailClass.Consolidator_UPSGroundSaver:
                    if (!rate.CanPrintUPS || !rate.CanPrintUPSGroundSaver)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    if (StateAbbrs.IsUnitedStatesAPOorTerritory(rate.FromZIPCode))
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.UPSNotAllowedForFromZip);
                        }
                        else
                        {
                            return error_code.UPSNotAllowedForFromZip;
                        }
                    }

                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintUPSPayOnUse)
                    {
                            if (throwOnError)
                            {
                                ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                            }
                            else
                            {
                                return error_code.FeatureNotEnabled;
                            }
                    }

                    break;
                // Canada Post classes need CanPrintCanadaPost and a Canadian origin country; the
                // pay-on-use add-on is not checked for them.
                case MailClass.Consolidator_CP_Priority:
                case MailClass.Consolidator_CP_XPresspost:
                case MailClass.Consolidator_CP_XPresspostCertifie:
                case MailClass.Consolidator_CP_Xpresspost_International:
                case MailClass.Consolidator_CP_WorldWide:
                case MailClass.Consolidator_CP_WorldWide_USA:
                case MailClass.Consolidator_CP_ExpeditedParcel:
                case MailClass.Consolidator_CP_ExpeditedParcelUSA:
                case MailClass.Consolidator_CP_RegularParcel:
                case MailClass.CP_SMALL_PACKET_INTERNATIONAL_AIR:
                case MailClass.CP_SMALL_PACKET_INTERNATIONAL_SURFACE:
                case MailClass.CP_SMALL_PACKET_USA_AIR:
                case MailClass.CP_TRACKED_PACKET_INTERNATIONAL:
                case MailClass.CP_TRACKED_PACKET_USA:
                case MailClass.CP_INTERNATIONAL_PARCEL_AIR:
                case MailClass.CP_INTERNATIONAL_PARCEL_SURFACE:
                    // The permission check runs first, so a non-Canadian origin without
                    // CanPrintCanadaPost reports ServiceTypeNotAllowed rather than the Canada-only
                    // code.
                    if (!rate.CanPrintCanadaPost)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    // Country is compared after upper-casing, so "ca" and "Ca" pass. A null
                    // country fails on the left side of the || before ToUpper is reached.
                    if (rate.FromAddress.Country == null || rate.FromAddress.Country.ToUpper() != "CA")
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.CanadaPostOnlyAllowedFromCanada);
                        }
                        else
                        {
                            return error_code.CanadaPostOnlyAllowedFromCanada;
                        }
                    }

                    break;
                // These USPS classes pass with no capability check at all, whatever flags or
                // add-ons the rate has.
                case MailClass.ParcelSelect:
                case MailClass.ParcelSelectLightweight:
                case MailClass.BoundPrintedMatter:
                case MailClass.StandardMail:
                case MailClass.CriticalMail:
                case MailClass.PresortFirstClass:
                case MailClass.PresortStandard:
                case MailClass.PresortBoundPrintedMatter:
                case MailClass.MarketingMail:
                case MailClass.FirstClassPackageService:
                case MailClass.PriorityMailReturn:
                case MailClass.PriorityMailExpressReturn:
                case MailClass.FirstClassReturn:
                case MailClass.ParcelSelectGroundReturn:
                case MailClass.RetailGroundReturn:
                case MailClass.MediaMailReturn:
                case MailClass.LibraryMailReturn:
                case MailClass.GroundAdvantage:
                case MailClass.GroundAdvantageReturn:
                case MailClass.PriorityMailCubic:
                case MailClass.ParcelSelectLightweightReturn:
                case MailClass.ConnectLocal:
                    break;
                // Any class not named in an earlier case lands here, including Unknown and the
                // GlobalPostPlus first-class, priority and express international classes. Such a
                // class is allowed when at least one of four service flags is set.
                default:
                    // Only all four flags false fails; for example, CanPrintDhlExpress true with
                    // the other three false passes.
                    if (!rate.CanPrintGPRate && !rate.CanPrintGPSmartSaverRate && !rate.CanPrintDhlExpress && !rate.CanPrintGlobalPostPlusSmartSaver)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.ServiceTypeNotAllowed, ExceptionUtil.ToString(EnumType.MailClass, rate.ServiceType));
                        }
                        else
                        {
                            return error_code.ServiceTypeNotAllowed;
                        }
                    }

                    // Pay-on-use passes if any one of the three pay-on-use flags is set; for
                    // example, only CanPrintDhlExpressPayOnUse true is enough.
                    if (rate.ContainsAddonType(AddOnType.PAY_ON_USE) && !rate.CanPrintGPPayOnUse && !rate.CanPrintGPSmartSaverPayOnUse && !rate.CanPrintDhlExpressPayOnUse)
                    {
                        if (throwOnError)
                        {
                            ThrowException(error_code.FeatureNotEnabled, "Pay-on-Use");
                        }
                        else
                        {
                            return error_code.FeatureNotEnabled;
                        }
                    }

                    break;
            }

            // Zero means no check in the matched case failed.
            return 0;
        }

        /// <summary>
        /// Applies limits to rate requests in a fixed order: declared value, then size for the
        /// package type, then origin state. Each failure goes to ThrowException, and the method
        /// returns nothing.
        /// </summary>
        public static void VerifyConsolidatorRateRequest(double length, double width, double height, decimal declaredValue, MailClass serviceType,
                                                 PackageType packageType, string fromZipCode)
        {
            // DHL Express, and any class for which IsFedExConsolidator or IsUPSConsolidator
            // reports true, skips every limit below.
            if (serviceType == MailClass.Consolidator_DHLEx || IsFedExConsolidator(serviceType) ||
                IsUPSConsolidator(serviceType))
            {
                return;
            }

            // The comparison is strict, so exactly 400.00 passes and 400.01 fails.
            if (declaredValue > 400.00M)
            {
                // The message text states the 400 limit on its own, so changing the threshold
                // means changing this text as well.
                ThrowException(error_code.invalid_rate, "Declared value must be $400 or less");
            }

            // Box and DVDBox share two limits: each side at most 24 and the three sides summed at
            // most 36. A 20 x 10 x 8 box passes the first limit but sums to 38 and fails the
            // second.
            if (packageType == PackageType.Box || packageType == PackageType.DVDBox)
            {
                if (length > 24 || width > 24 || height > 24)
                {
                    // The three 24d values report the per-side limits for length, width and
                    // height, followed by the service and package names.
                    ThrowException(error_code.DimensionsTooLarge, 24d, 24d, 24d, ToString(serviceType),
                                   ExceptionUtil.ToString(EnumType.PackageType, packageType));
                }
                if ((length + width + height) > 36)
                {
                    ThrowException(error_code.CombinedDimensionsTooLarge, 36d, ToString(serviceType),
                                   ExceptionUtil.ToString(EnumType.PackageType, packageType));
                }
            }
            else if (packageType == PackageType.Envelope)
            {
                // Envelopes are checked per axis without sorting: length against 15, width against
                // 12 and height against 0.75. A 12 x 15 envelope therefore fails on width even
                // though swapping its sides would fit.
                if (length > 15 || width > 12 || height > .75)
                {
                    ThrowException(error_code.DimensionsTooLarge, 15d, 12d, 0.75, ToString(serviceType),
                                   ExceptionUtil.ToString(EnumType.PackageType, packageType));
                }
            }

	        // This origin check runs for every package type, including those that had no size
	        // check. The ZIP is first mapped to a state code, and StateAbbrs then decides whether
	        // that state counts as contiguous.
	        var fromState = ZipCodeToStateCodeMapper.MapZipCodeToStateCode(fromZipCode);
            if (!StateAbbrs.IsUSPSContiguousState(fromState))
            {
		        ThrowException(error_code.GlobalPostNotAllowedForFromAddress);
            }
        }

        /// <summary>
        /// For the four listed GlobalPost classes, this replaces any earlier RequiresAllOf value;
        /// any other service type leaves RequiresAllOf as it was.
        /// </summary>
        public static void GetRateRequirements(Rate rate, RateCalculator rateSet)
        {
            //Currently, Global Express Guarenteed and Global Post Economy/Standard REQUIRES Signature Confirmation
            if (rate.ServiceType == MailClass.GlobalExpressGuaranteed ||
                rate.ServiceType == MailClass.GlobalPriorityMail ||
                rate.ServiceType == MailClass.GlobalExpressGuaranteedSS ||
                rate.ServiceType == MailClass.GlobalPriorityMailSS)
            {
                // The outer array holds groups and each inner array holds add-ons, so this builds
                // a single group containing only SIGNATURE_CONFIRMATION.
                rate.RequiresAllOf = new AddOnType[1][];
                rate.RequiresAllOf[0] = new AddOnType[1];
                rate.RequiresAllOf[0][0] = AddOnType.SIGNATURE_CONFIRMATION;
            }
        }

        /// <summary>
        /// Returns Dimensions for the GlobalPost, DHL, FedEx international and UPS international
        /// classes listed in the switch. Every other class, Unknown included, gets CubicFact.
        /// </summary>
        public static RatingDataType GetAppropriateInternationalRatingDataType(MailClass mc)
        {
            RatingDataType ratingDataType = RatingDataType.CubicFact;

            switch (mc)
            {
                case MailClass.GlobalExpressGuaranteed:
                case MailClass.GlobalPriorityMail:
                case MailClass.GlobalExpressGuaranteedSS:
                case MailClass.GlobalPriorityMailSS:
                case MailClass.Consolidator_DHLEx:
                case MailClass.Consolidator_FedExInternationalGround:
                case MailClass.Consolidator_FedExInternationalEconomy:
                case MailClass.Consolidator_FedExInternationalPriority:
                case MailClass.Consolidator_UPSInternationalStandard:
                case MailClass.Consolidator_UPSInternationalWorldwideExpress:
                case MailClass.Consolidator_UPSInternationalWorldwideExpressPlus:
                case MailClass.Consolidator_UPSInternationalWorldwideExpedited:
                case MailClass.Consolidator_UPSInternationalWorldwideSaver:
                    ratingDataType = RatingDataType.Dimensions;
                    break;
            }

            return ratingDataType;
        }


        /// <summary>
        /// Negates negative inputs and returns zero and positive values unchanged; for example,
        /// -4.5 gives 4.5. NaN fails the comparison and comes back as NaN.
        /// </summary>
        public static double GetAbsoluteValue(double value)
        {
            if (value < 0)
            {
                return value*-1;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Returns index 2 of the reordered list as a decimal. The three helpers after this one
        /// share the same list setup and differ only in which indexes they read.
        /// </summary>
        public static decimal GetLongestDimension(Rate rate)
        {
            System.Collections.Generic.List<double> sortedList = new System.Collections.Generic.List<double>(0);
            // Values are added in Length, Height, Width order, so Length 10, Width -4 and Height 6
            // enter as 10, 6, 4. Folding signs first keeps a negative value from affecting the
            // order SortDimensions produces.
            sortedList.Add(Utils.GetAbsoluteValue(rate.Length));
            sortedList.Add(Utils.GetAbsoluteValue(rate.Height));
            sortedList.Add(Utils.GetAbsoluteValue(rate.Width));

            sortedList = Utils.SortDimensions(sortedList);

            // Convert.ToDecimal throws OverflowException for a double outside decimal range or for
            // NaN or infinity.
            return Convert.ToDecimal(sortedList[2]);
        }

        /// <summary>
        /// Uses the same setup as GetLongestDimension but returns index 1, the middle entry of the
        /// reordered list.
        /// </summary>
        public static decimal GetSecondLongestDimension(Rate rate)
        {
            System.Collections.Generic.List<double> sortedList = new System.Collections.Generic.List<double>(0);
            sortedList.Add(Utils.GetAbsoluteValue(rate.Length));
            sortedList.Add(Utils.GetAbsoluteValue(rate.Height));
            sortedList.Add(Utils.GetAbsoluteValue(rate.Width));

            sortedList = Utils.SortDimensions(sortedList);

            return Convert.ToDecimal(sortedList[1]);
        }

        /// <summary>
        /// Adds index 2 to twice the sum of indexes 0 and 1 of the reordered list.
        /// </summary>
        public static decimal GetLengthPlusGirth(Rate rate)
        {
            System.Collections.Generic.List<double> sortedList = new System.Collections.Generic.List<double>(0);
            sortedList.Add(Utils.GetAbsoluteValue(rate.Length));
            sortedList.Add(Utils.GetAbsoluteValue(rate.Height));
            sortedList.Add(Utils.GetAbsoluteValue(rate.Width));

            sortedList = Utils.SortDimensions(sortedList);

            // With entries 4, 6 and 10 at indexes 0, 1 and 2, the result is 10 + 2 x (6 + 4) = 30.
            return Convert.ToDecimal(sortedList[2] + ((sortedList[1] + sortedList[0]) * 2));
        }

        /// <summary>
        /// Sums the three absolute dimensions without any sorting.
        /// </summary>
        public static decimal CalculateThickness(Rate rate)
        {
            double length, width, height;
            length = Utils.GetAbsoluteValue(rate.Length);
            width = Utils.GetAbsoluteValue(rate.Width);
            height = Utils.GetAbsoluteValue(rate.Height);
            // For Length 10, Width -4 and Height 6, the result is 10 + 6 + 4 = 20.
            return Convert.ToDecimal(length + height + width);
        }

        /// <summary>
        /// Maps each listed class to a fixed display string. Classes not listed fall to the default
        /// branch.
        /// </summary>
        public static string GetServiceDescription(MailClass mailClass)
        {
            switch (mailClass)
            {
                case MailClass.FirstClass:
                    return "USPS First-Class Mail";
                case MailClass.PriorityMail:
                    return "USPS Priority Mail";
                case MailClass.PriorityMailExpress:
                    return "USPS Priority Mail Express";
                case MailClass.MediaMail:
                    return "USPS Media Mail";
                case MailClass.ParcelSelectGround:
                    return "USPS Parcel Select Ground";
                case MailClass.LibraryMail:
                    return "USPS Library Mail";
                case MailClass.FirstClassInternational:
                    return "USPS First-Class Mail International";
                case MailClass.PriorityMailInternational:
                    return "USPS Priority Mail International";
                case MailClass.PriorityMailExpressInternational:
                    return "USPS Priority Mail Express International";
                case MailClass.GlobalExpressGuaranteed:
                    return "GlobalPost Economy Int'l";
                case MailClass.GlobalExpressGuaranteedSS:
                    return "GlobalPost SmartSaver Economy Int'l";
                case MailClass.GlobalPriorityMail:
                    return "GlobalPost Standard Int'l";
                case MailClass.GlobalPriorityMailSS:
                    return "GlobalPost SmartSaver Standard Int'l";
                case MailClass.GlobalPostPlus_SmartSaver:
                    return "GlobalPost Plus SmartSaver";
                case MailClass.GlobalPostSS_First:
                    return "GlobalPost First-Class SmartSaver";
                case MailClass.GlobalPostSS_PSG:
                    return "GlobalPost Parcel Select SmartSaver";
                case MailClass.GlobalPostPlus_FirstClassIntl_SmartSaver:
                    return "GlobalPost First Class International SmartSaver";
                case MailClass.GlobalPostPlus_FirstClassIntl:
                    return "GlobalPost First Class International";
                case MailClass.GlobalPostPlus_PriorityMailIntl_SmartSaver:
                    return "GlobalPost Priority Mail International SmartSaver";
                case MailClass.GlobalPostPlus_PriorityMailIntl:
                    return "GlobalPost Priority Mail International";
                case MailClass.GlobalPostPlus_PriorityMailExpressIntl_SmartSaver:
                    return "GlobalPost Priority Mail Express International SmartSaver";
                case MailClass.GlobalPostPlus_PriorityMailExpressIntl:
                    return "GlobalPost Priority Mail Express International";
                case MailClass.Consolidator_DHLEx:
                    return "DHL Express";
                case MailClass.Consolidator_FedExGround:
                    return "FedEx Ground";
                case MailClass.Consolidator_FedExHomeDelivery:
                    return "FedEx Home Delivery";
                case MailClass.Consolidator_FedEx2Day:
                    return "FedEx 2Day";
                case MailClass.Consolidator_FedExExpressSaver:
                    return "FedEx Express Saver";
                case MailClass.Consolidator_FedExOvernightStandard:
                    return "FedEx Standard Overnight";
                case MailClass.Consolidator_FedExOvernightPriority:
                    return "FedEx Priority Overnight";
                case MailClass.Consolidator_FedExInternationalGround:
                    return "FedEx International Ground";
                case MailClass.Consolidator_FedExInternationalEconomy:
                    return "FedEx International Economy";
                case MailClass.Consolidator_FedExInternationalPriority:
                    return "Fedex International Priority";
                case MailClass.Consolidator_UPSNextDayAirEarlyAM:
                    return "UPS Next Day Air Early";
                case MailClass.Consolidator_UPSNextDayAir:
                    return "UPS Next Day Air";
                case MailClass.Consolidator_UPSNextDayAirSaver:
                    return "UPS Next Day Air Saver";
                case MailClass.Consolidator_UPS2DayAirAM:
                    return "UPS 2nd Day Air AM";
                case MailClass.Consolidator_UPS2DayAir:
                    return "UPS 2nd Day Air";
                case MailClass.Consolidator_UPS3DaySelect:
                    return "UPS 3Day Select";
                case MailClass.Consolidator_UPSGround:
                    return "UPS Ground";
                case MailClass.Consolidator_UPSGroundSaver:
                    return "UPS Ground Saver";
                case MailClass.Consolidator_UPSInternationalStandard:
                    return "UPS International Standard";
                case MailClass.Consolidator_UPSInternationalWorldwideExpress:
                    return "UPS International Worldwide Express";
                case MailClass.Consolidator_UPSInternationalWorldwideExpressPlus:
                    return "UPS International Worldwide Express Plus";
                case MailClass.Consolidator_UPSInternationalWorldwideExpedited:
                    return "UPS International Worldwide Expedited";
                case MailClass.Consolidator_UPSInternationalWorldwideSaver:
                    return "UPS International Worldwide Saver";
                case MailClass.RetailGround:
                    return "USPS Retail Ground";
                case MailClass.GlobalPost_Plus:
                    return "GlobalPost Plus";
                case MailClass.Consolidator_CP_Priority:
                    return "CanadaPost Priority";
                case MailClass.Consolidator_CP_XPresspost:
                    return "CanadaPost Xpresspost";
                case MailClass.Consolidator_CP_ExpeditedParcel:
                    return "CanadaPost Expedited Parcel";
                case MailClass.Consolidator_CP_RegularParcel:
                    return "CanadaPost Regular Parcel";
                case MailClass.Consolidator_CP_WorldWide:
                    return "CanadaPost Priority WorldWide";
                case MailClass.Consolidator_CP_WorldWide_USA:
                    return "CanadaPost Priority WorldWide USA";
                case MailClass.Consolidator_CP_Xpresspost_International :
                    return "CanadaPost Xpresspost International";
                case MailClass.Consolidator_CP_XPresspostCertifie:
                    return "CanadaPost Xpresspost USA";
                case MailClass.Consolidator_CP_ExpeditedParcelUSA:
                    return "CanadaPost Expedited Parcel USA";
                case MailClass.CP_TRACKED_PACKET_INTERNATIONAL:
                    return "CanadaPost Tracked Packet International";
                case MailClass.CP_TRACKED_PACKET_USA:
                    return "CanadaPost Tracked Packet USA";
                case MailClass.CP_SMALL_PACKET_INTERNATIONAL_AIR:
                    return "CanadaPost Small Packet International Air";
                case MailClass.CP_SMALL_PACKET_INTERNATIONAL_SURFACE:
                    return "CanadaPost Small Packet International Surface";
                case MailClass.CP_SMALL_PACKET_USA_AIR:
                    return "CanadaPost Small Packet USA Air";
                case MailClass.CP_INTERNATIONAL_PARCEL_AIR:
                    return "CanadaPost International Parcel Air";
                case MailClass.CP_INTERNATIONAL_PARCEL_SURFACE:
                    return "CanadaPost International Parcel Surface";
                case MailClass.PayOnUseReturn:
                    return "USPS Pay-on-Use Return";
                default:
                    // Unknown yields null, so callers must allow for a null description. Any other
                    // unlisted class gets whatever ToStringDescription returns.
                    return mailClass == MailClass.Unknown ? null : ToStringDescription(mailClass);
            }
        }

    }
}
