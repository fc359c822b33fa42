/*
 * Builds the candidate mail-class and add-on lists for pre-rating a shipment, and decides whether
 * a rate's service and package pairing can carry an InstaLabel. The two mail-class builders first
 * split on the sender's country: a sender that is not "CA" gets USPS and carrier services, each
 * carrier group gated by a capability flag on the Rate. A "CA" sender gets Canada Post services
 * only when CanPrintCanadaPost is set. Each builder starts from an empty list and appends in a
 * fixed order, so the returned array's order follows the code. The private helpers append to a
 * caller-owned list in place rather than returning a new one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security.Tokens;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Daltedor.Common.PostalProtocol;


using altalix = daltedor.altalix;
using daltedor.altalix.rates.protocol;
using RateCategory = daltedor.altalix.rates.protocol.RateCategory;
using DOM = daltedor.altalix.rates.protocol.RateCategory.DOM;
using INTL = daltedor.altalix.rates.protocol.RateCategory.INTL;
using DOMGP = daltedor.altalix.rates.protocol.RateCategory.DOMGP;
using MailClass = daltedor.altalix.rates.protocol.MailClass;
using PackageType = daltedor.altalix.rates.protocol.PackageType;

namespace daltedor.rates
{
    public partial class Utils
    {

        /// <summary>
        /// The upper bound is 15.999 rather than 16.0, so a comparison of the form weight &lt;=
        /// MaxWeightForCPP excludes exactly 16.0.
        /// </summary>
        public const double MinWeightForCPP = 13.0;
        public const double MaxWeightForCPP = 15.999;

        // Initialize the debugger
        private static readonly Logger log = Logger.GetLogger(typeof(Utils).ToString());
        public static readonly int US_ISO_ID = 203;
        public static readonly int CA_ISO_ID = 37;


        // static cache since it won't change during an application run (restart to refresh)
        static private decimal ResellerMeterFundingFactor = daltedor.rates.RateCalculator.Config.ResellerMeterFundingFactor;

        #region Utility functions for PreRate methods

        /// <summary>
        /// Returns an empty array for a "CA" sender whose Rate lacks CanPrintCanadaPost. Rate
        /// itself is dereferenced without a check, so a null Rate throws NullReferenceException on
        /// the first condition.
        /// </summary>
        public static MailClass[] GetDesiredDomesticMailClasses(int specialRatingRule, Rate Rate)
        {
            List<MailClass> mailList = new List<MailClass>(0);

            // The null tests come first and short-circuit, so ToUpper is never called on a missing
            // address or country. A missing address counts as non-Canadian. The country match
            // ignores case: "ca" becomes "CA" and takes the Canada Post branch.
            if ((Rate.FromAddress == null) || (Rate.FromAddress.Country == null) || Rate.FromAddress.Country.ToUpper() != "CA")
            {
                mailList.Add(MailClass.Standard);
                mailList.Add(MailClass.FirstClass);  // Always get the First Class Mail Class
                mailList.Add(MailClass.ParcelPost);
                mailList.Add(MailClass.PriorityMail);
                mailList.Add(MailClass.EXSAver);

                if (Rate.CanPrintRetailGround)
                {
                    mailList.Add(MailClass.RetailGround);
                }

                // MediaMail is offered only below 10. For example, a rule of 9 or -1 includes it,
                // while 10 or 12 leaves it out.
                if (specialRatingRule < 10)
                    mailList.Add(MailClass.MediaMail);

                // Unlike MediaMail, LibraryMail is added for every non-Canadian sender whatever
                // specialRatingRule is.
                mailList.Add(MailClass.LibraryMail);

                if (Rate.CanPrintFedEx)
                {
                    // Get only FedEx mail services if required
                    mailList.Add(MailClass.FedExSmartPostAvailable);
                    mailList.Add(MailClass.FEDEXPRIORITYOVERNIGHT);
                    mailList.Add(MailClass.STANDARDOVERNIGHT);
                    mailList.Add(MailClass.FEDEX2DAY);
                    mailList.Add(MailClass.FEDEXEXPRESSSAVER);
                    mailList.Add(MailClass.FedExGround);
                }
                if (Rate.CanPrintUPS)
                {
                    mailList.Add(MailClass.UpsNextDayAirEarlyAM);
                    mailList.Add(MailClass.UpsNextDayAir);
                    mailList.Add(MailClass.UpsNextDayAirSaver);
                    mailList.Add(MailClass.UpsSecondDayAirAM);
                    mailList.Add(MailClass.UpsSecondDayAir);
                    mailList.Add(MailClass.UpsThreeDaySelect);
                    mailList.Add(MailClass.UpsGround);
                }
                // CanPrintUPSGroundSaver alone adds nothing; CanPrintUPS must also be set. Because
                // this check runs after the UPS block, UPSGroundSaver lands right after UpsGround
                // in the array.
                if (Rate.CanPrintUPS && Rate.CanPrintUPSGroundSaver)
                {
                    mailList.Add(MailClass.UPSGroundSaver);
                }

                // New global parcel carrier domestic services
                if (Rate.CanPrintGPDomestic)
                {
                    mailList.Add(MailClass.GPElvoRioDomestic);
                    mailList.Add(MailClass.GPImageDomestic);
                }

                //Mail Classe for USPS return services
                if (Rate.CanPrintUSPSReturnService || Rate.CanPrintUSPSReturnServicePrepaid)
                    mailList.Add(MailClass.USPSReturnService);

            }
            else if (Rate.CanPrintCanadaPost)
            {
                // These four are the whole domestic list for a Canadian sender; no USPS or other
                // carrier class is added on this branch.
                mailList.Add(MailClass.CPCRegularParcel);
                mailList.Add(MailClass.CPCXpressPost);
                mailList.Add(MailClass.CPCPriorityMail);
                mailList.Add(MailClass.CPCXpressPosIntlSmallPackets);
            }

            // return an array of the desired mail classes
            return mailList.ToArray();
        }

        /// <summary>
        /// Presort support is worked out up front and only ever removes a regular class. It applies
        /// when ToCountry equals "CU" exactly, compared case-sensitively, unlike the sender
        /// country, which is uppercased. GLOBALEXPRESSGUARANTEED is added before the origin split,
        /// so the result always holds at least one element, even for a "CA" sender without Canada
        /// Post.
        /// </summary>
        public static MailClass[] GetDesiredInternationalMailClasses(Rate rate)
        {
            // A lowercase "cu" does not match, so presort is treated as unsupported and both
            // regular priority and express classes are added.
            bool isPMIPresortSupported =
                rate.ToCountry == "CU"
                && rate.CanPrintPMIPresort;

            bool isPMEIPresortSupported =
                rate.ToCountry == "CU"
                && rate.CanPrintPMEIPresort;

            List<MailClass> mailList = new List<MailClass>(0);
            mailList.Add(MailClass.GLOBALEXPRESSGUARANTEED); // Always get the GEG

            if ((rate.FromAddress == null) || (rate.FromAddress.Country == null) || rate.FromAddress.Country.ToUpper() != "CA")
            {
                // For example, ToCountry "CU" with CanPrintPMIPresort set drops
                // InternationalPriority. InternationalExpress is still added unless
                // CanPrintPMEIPresort is also set, since each flag controls only its own class.
                if (!isPMIPresortSupported) mailList.Add(MailClass.InternationalPriority);
                if (!isPMEIPresortSupported) mailList.Add(MailClass.InternationalExpress);

                //add GP service
                if (rate.CanPrintGPRate)
                {
                    //use existing code if we are thru API flag
                    if (rate.IsGPAPIFlagEnabledForGP == false)
                    {
                        // These two DMI classes are added only when IsGPAPIFlagEnabledForGP is
                        // false. The brokered class below is added under CanPrintGPRate either
                        // way.
                        mailList.Add(MailClass.GPSelectDmiDirect);
                        mailList.Add(MailClass.GPSelectDmiDirectSingleStuff);
                    }
                    mailList.Add(MailClass.GPBrokeredDMIDirect);


                    // For "CU" the GP branch yields at most the two DMI classes and the brokered
                    // one; the handover and container variants are skipped.
                    if (rate.ToCountry != "CU")//We don't do CU for these
                    {
                        mailList.Add(MailClass.GPSmartSaverHandover);
                        mailList.Add(MailClass.GPSmartSaverContainer);
                    }
                }
                //add GP Smart Saver service
                if (rate.CanPrintGPSmartSaverRate)
                {
                    //use existing code if we are thru API flag
                    if (rate.IsGPAPIFlagEnabledForGP == false)
                    {
                        // Same shape as the GP block above: the flag-gated DMI pair, then the
                        // brokered class, then a pair skipped for "CU".
                        mailList.Add(MailClass.GPSmartSaverDmiDirect);
                        mailList.Add(MailClass.GPSmartSaverDmiDirectSingleStuff);
                    }
                    mailList.Add(MailClass.GPBrokeredSmartSaverDMIDirect);

                    if (rate.ToCountry != "CU")//We don't do CU for these
                    {
                        // The value-select handover and container classes are gated by
                        // CanPrintGPSmartSaverRate, not by CanPrintGPRate.
                        mailList.Add(MailClass.GPValueSelectHandover);
                        mailList.Add(MailClass.GPValueSelectContainer);
                    }
                }
                // DHLExpress
                if (rate.CanPrintDhlExpress)
                {
                    mailList.Add(MailClass.DHLExpressParcel);
                }
                if (rate.CanPrintFedEx)
                {    // Add  FedEx Mailclasses
                    mailList.Add(MailClass.InternationalMailIBox);
                    mailList.Add(MailClass.FEDEXINTERNATIONALPRIORITY);
                    mailList.Add(MailClass.FEDEXINTERNATIONALECONOMY);
                }
                if (rate.CanPrintUPS)
                {    // Add UPS Mailclasses
                    mailList.Add(MailClass.UpsExpress);
                    mailList.Add(MailClass.UpsExpedited);
                    mailList.Add(MailClass.UpsStandard);
                    mailList.Add(MailClass.UpsWorldwideExpress);
                    mailList.Add(MailClass.UpsWorldwideEconomy);
                }

            }
            else if (rate.CanPrintCanadaPost)
            {
                // On this branch the list holds GLOBALEXPRESSGUARANTEED plus these twelve Canada
                // Post classes.
                mailList.Add(MailClass.CPCExpressPostToUSA);
                mailList.Add(MailClass.CPCXpressPostInternational);
                mailList.Add(MailClass.CPCExpressPostOther);
                mailList.Add(MailClass.CPCSurface);
                mailList.Add(MailClass.CPCRegisteredParcel);
                mailList.Add(MailClass.CPCParcelAirStandard);
                mailList.Add(MailClass.CPCParcelAirPriority);
                mailList.Add(MailClass.CPCDataCaptureIntl);
                mailList.Add(MailClass.CPCInternationalNonDelivery);
                mailList.Add(MailClass.CPCAlternatePaymentProgram);
                mailList.Add(MailClass.CPCAirMail);
                mailList.Add(MailClass.CPCSurfaceMail);
            }
            // Return the generated list of mail classes
            return mailList.ToArray();
        }

        /// <summary>
        /// Takes no input, so every call returns the same seven add-ons in the same order. A new
        /// array is built each time, so a caller that edits its copy does not affect later calls.
        /// </summary>
        public static AddOnType[] GetPreRateV5Addons()
        {
            List<AddOnType> addOnList = new List<AddOnType>(0);

            // Common addons for all types of classes
            addOnList.Add(AddOnType.Insurance);
            addOnList.Add(AddOnType.COD);
            addOnList.Add(AddOnType.ReturnReceiptElectronic);
            addOnList.Add(AddOnType.ReturnPostage);
            addOnList.Add(AddOnType.Regulatory);
            addOnList.Add(AddOnType.ShipperReleasedByReceiver);
            addOnList.Add(AddOnType.USPSTracking);
            return addOnList.ToArray();
        }

        /// <summary>
        /// Works as an outer switch on ServiceType and an inner switch on PackageType. Any listed
        /// pairing returns true straight away with reasonNotSupported left as "". An inner mismatch
        /// only breaks out of the inner switch and then out of the outer case, ending at the reason
        /// fallback before returning false.
        /// </summary>
        public static bool CanSupportInstaLabel(Rate rate, out string reasonNotSupported)
        {
            // The out parameter must be assigned on every path. This empty value is also what the
            // check after the switch uses to tell an unlisted service from a listed service with
            // an unlisted package.
            reasonNotSupported = "";

            switch (rate.ServiceType)
            {
                #region supported

                // Domestic - USPS
                case MailClass.Standard:
                    switch (rate.PackageType)
                    {
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Other:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.FirstClass:
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Small_flat_rate_box:
                        case PackageType.Flat_Rate_Box:
                        case PackageType.Large_flat_rate_box:
                        case PackageType.Padded_flat_rate_envelope:
                        case PackageType.Padded_flat_rate_envelope_SM:
                        case PackageType.Other:
                        case PackageType.Priority_MailR_Express_Mail_Flat_Rate_EnvelopeR:
                        case PackageType.Small_flat_rate_envelope:
                        case PackageType.Legal_flat_rate_envelope:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.ParcelPost:
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Padded_flat_rate_envelope:
                        case PackageType.Padded_flat_rate_envelope_SM:
                        case PackageType.Other:
                        case PackageType.Legal_flat_rate_envelope:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.PriorityMail:
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Other:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.EXSAver:
                    // For EXSAver the package decision is delegated to IsPackage instead of an
                    // explicit package list.
                    if (IsPackage(rate.PackageType))
                    {
                        return true;
                    }
                    break;
                // These three service types share one rule and accept only Cloth, Variable and
                // Box.
                case MailClass.LibraryMail:
                case MailClass.GPSelectDmiDirect:
                case MailClass.DHLExpressParcelIntl:
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                            return true;
                        default:
                            break;
                    }
                    break;
                case MailClass.GPSelectDmiDirectSingleStuff:
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Flat_Rate_Box:
                        case PackageType.Padded_flat_rate_envelope:
                        case PackageType.Padded_flat_rate_envelope_SM:
                        case PackageType.Legal_flat_rate_envelope:
                            return true;
                        default:
                            break;
                    }
                    break;

                // Domestic - USPS Return Service
                case MailClass.USPSReturnService:
                    // This inner switch has no default label. An unmatched package still reaches
                    // the outer break, with the same effect as in the other cases.
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Small_flat_rate_box:
                        case PackageType.Flat_Rate_Box:
                        case PackageType.Large_flat_rate_box:
                        case PackageType.Padded_flat_rate_envelope:
                        case PackageType.Padded_flat_rate_envelope_SM:
                        case PackageType.Priority_MailR_Express_Mail_Flat_Rate_EnvelopeR:
                        case PackageType.Small_flat_rate_envelope:
                        case PackageType.Legal_flat_rate_envelope:
                            return true;
                    }
                    break;

                // Domestic - UPS
                case MailClass.UpsNextDayAirEarlyAM:
                case MailClass.UpsNextDayAir:
                case MailClass.UpsNextDayAirSaver:
                case MailClass.UpsSecondDayAirAM:
                case MailClass.UpsSecondDayAir:
                    switch (rate.PackageType)
                    {
                        case PackageType.Letter:
                        case PackageType.Box:
                        case PackageType.UPSTube:
                        case PackageType.RegionalRateBoxA1:
                        case PackageType.RegionalRateBoxB1:
                        case PackageType.LargeVariable:
                        case PackageType.UPSPak:
                            return true;
                    }
                    break;
                case MailClass.UpsThreeDaySelect:
                case MailClass.UpsGround:
                    // For these two UPS services only Box qualifies; Letter, UPSTube and the other
                    // packages accepted above are rejected.
                    if (rate.PackageType == PackageType.Box)
                        return true;
                    break;

                // International
                // if the rate is not Intl Presort rate, then it is supported.
                case MailClass.GLOBALEXPRESSGUARANTEED:
                // For Cloth, Variable or Box, GLOBALEXPRESSGUARANTEED also needs
                // CanPrintIntlPresortSinglePiece, while GPBrokeredDMIDirect is accepted without
                // it. The inner break leaves only the package switch, then the outer break leaves
                // the case. For example, GLOBALEXPRESSGUARANTEED with Box and the flag false
                // returns false with a reason naming both the mail class and Box.
                case MailClass.GPBrokeredDMIDirect:
                    switch (rate.PackageType)
                    {
                        case PackageType.Cloth:
                        case PackageType.Variable:
                        case PackageType.Box:
                            if (rate.CanPrintIntlPresortSinglePiece == false
                                && rate.ServiceType != MailClass.GPBrokeredDMIDirect)
                                break;

                            return true;
                    }
                    break;

                case MailClass.InternationalPriority:
                case MailClass.GPSmartSaverHandover:
                    switch (rate.PackageType)
                    {
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Small_flat_rate_box:
                        case PackageType.Flat_Rate_Box:
                        case PackageType.Large_flat_rate_box:
                        case PackageType.Padded_flat_rate_envelope:
                        case PackageType.Padded_flat_rate_envelope_SM:
                        case PackageType.Legal_flat_rate_envelope:
                            // InternationalPriority needs CanPrintIntlPresortSinglePiece, while
                            // GPSmartSaverHandover is accepted for these packages without it.
                            if (rate.CanPrintIntlPresortSinglePiece == false
                                && rate.ServiceType != MailClass.GPSmartSaverHandover)
                                break;
                            return true;
                    }
                    break;

                // Same flag rule as the priority case, with GPSmartSaverContainer as the exempt
                // service. The accepted packages are narrower: no flat-rate boxes.
                case MailClass.InternationalExpress:
                case MailClass.GPSmartSaverContainer:
                    switch (rate.PackageType)
                    {
                        case PackageType.Variable:
                        case PackageType.Box:
                        case PackageType.Padded_flat_rate_envelope:
                        case PackageType.Padded_flat_rate_envelope_SM:
                        case PackageType.Legal_flat_rate_envelope:
                            if (rate.CanPrintIntlPresortSinglePiece == false
                                && rate.ServiceType != MailClass.GPSmartSaverContainer)
                                break;
                            return true;
                    }
                    break;
                #endregion

                default:
                    // Sets a reason naming only the mail class. Because the reason is no longer
                    // empty, the combined message below is not built for unlisted services.
                    reasonNotSupported = "mail class " + GetServiceDescription(rate.ServiceType);
                    break;

            }
            
            // Reached only after a listed service with an unaccepted package or a failed flag
            // check. For example, UpsGround with Letter yields "mail class <description> and
            // package type Letter".
            if (reasonNotSupported == "")
                reasonNotSupported = $"mail class {GetServiceDescription(rate.ServiceType)} and package type {rate.PackageType}";

            return false;
        }

        /// <summary>
        /// Checks only CanPrintInstaLabel; it does not consult CanSupportInstaLabel. When the flag
        /// is off the list is left unchanged.
        /// </summary>
        private static void AddInstaLabelAddOn(Rate rate, List<AddOnType> addOnList)
        {
            if (rate.CanPrintInstaLabel)
                addOnList.Add(AddOnType.InstaLabel);

        }
        
        /// <summary>
        /// Even with the flag set, only these five UPS services gain the add-on.
        /// UpsNextDayAirSaver, UpsSecondDayAirAM and the international UPS classes get nothing.
        /// </summary>
        private static void AddUPSPayOnUseReturnAddOn(Rate rate, List<AddOnType> addOnList)
        {
            if (rate.CanPrintUPSPayOnUseReturns)
            {
                switch (rate.ServiceType)
                {
                    case MailClass.UpsNextDayAirEarlyAM:
                    case MailClass.UpsNextDayAir:
                    case MailClass.UpsSecondDayAir:
                    case MailClass.UpsThreeDaySelect:
                    case MailClass.UpsGround:
                        addOnList.Add(AddOnType.UPSPayOnUseReturn);
                        break;
                }
            }
        }

        #endregion
    }
}
