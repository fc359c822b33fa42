/*
 * Static helpers for rating code. They classify mail classes into the GlobalPost single-piece and
 * SmartSaver groups, and convert country ISO codes, full names and numeric ids through ISOMapper;
 * an unmapped code or name goes to ThrowException with a service error code. They check countries
 * and layout names against static tables and configuration, rewrite GlobalPost print layout names,
 * and turn a mail class into a short code or display text. The methods keep no state of their own.
 * DoesCountryHavePostal builds on MapIDToISOCode, and ToStringDescription and ToString both end in
 * ToStringInternal.
 */
using System;


using CymeNo;

namespace daltedor.rates
{
    public partial class Utils
    {
        /// <summary>
        /// Returns true for exactly six GlobalPost mail classes, the EPE, PE, PME, EPR, PR and PMR
        /// values, and false for every other value. None of the SmartSaver values tested by
        /// IsGlobalPostSmartSaver is in this set.
        /// </summary>
        public static bool IsGlobalPostSinglePiece(daltedor.altalix.rates.protocol.MailClass mailClass)
        {
            switch (mailClass)
            {
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPE:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PE:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PME:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPR:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PR:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PMR:
                return true;
            }
            // Any value not named above reaches this line, so it returns false. GLOBALPOST_GENERIC
            // and GLOBALPOST_PASSPORT are examples.
            return false;
        }

        /// <summary>
        /// Returns true for the eight SmartSaver GlobalPost classes, including the two PRSSFKP
        /// values, and false otherwise. It does not overlap with IsGlobalPostSinglePiece, so a
        /// caller can test both without double counting.
        /// </summary>
        public static bool IsGlobalPostSmartSaver(daltedor.altalix.rates.protocol.MailClass mailClass)
        {
            switch (mailClass)
            {
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPESS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PESS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPRSS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PRSS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PMESS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PMRSS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PRSSFKP:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PRSSFKP_CANADA:
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves an ISO country code to its full name through ISOMapper. A null result from the
        /// mapper counts as an unrecognized code and goes to ThrowException, which gets only the
        /// error code and not the input.
        /// </summary>
        public static string MapISOCodeToFullName(string code)
        {
            var country = ISOMapper.MapISOCodeToFullName(code);
            // Null is the mapper's only "not found" signal that this method checks. An empty
            // string returned by the mapper passes through unchanged.
            if (country == null)
            {
                ThrowException(CymeNo.Service.error_code.unrecognized_country_code);    
            }
            return country;
        }

        /// <summary>
        /// Resolves an ISO country code to the numeric id that MapIDToISOCode and
        /// DoesCountryHavePostal take. Unlike MapISOCodeToFullName, it passes the offending code to
        /// ThrowException along with the error code.
        /// </summary>
        public static int MapISOCodeToID(string code)
        {
            int id = ISOMapper.MapISOCodeToID(code);
            // A negative id from the mapper marks an unknown code. Zero and any positive value are
            // returned as valid ids.
            if (id < 0)
            {
                ThrowException(CymeNo.Service.error_code.unrecognized_country_code, code);   
            }
            return id;
        }

        /// <summary>
        /// Converts the numeric id back to an ISO code with MapIDToISOCode, then checks whether
        /// that code appears in the static Rate.CountriesWithPostal array. For example, an id that
        /// maps to a code listed in that array returns true at the first match.
        /// </summary>
        public static bool DoesCountryHavePostal(int country_id)
        {
            string countryISOCode = MapIDToISOCode(country_id);

            // The array is searched in order and the search stops at the first equal entry, so
            // duplicates in the array make no difference. The == comparison on strings is exact
            // and case-sensitive, so a lower-case code would not match an upper-case entry.
            for (int i = 0; i < daltedor.altalix.rates.protocol.Rate.CountriesWithPostal.Length; i++)
            {
                if (countryISOCode == daltedor.altalix.rates.protocol.Rate.CountriesWithPostal[i])
                {
                    return true;
                }
            }
            return false;
        }

        // return the ISO code for the corresponding 2-digit id 
        public static string MapIDToISOCode(int id)
        {
            // The lookup result is returned as is when it is not null.
            var iso3166 = ISOMapper.MapIDToISOCode(id);
            if (iso3166 == null)
            {
                try
                {
                    ThrowException(CymeNo.Service.error_code.unrecognized_country_id);
                }
                catch (Exception)
                {
                }
            }
            return iso3166;
        }

        /// <summary>
        /// Returns true only when layoutName equals the Name of one of the media elements
        /// configured in MediaSection.ElementsInstance.
        /// </summary>
        public static bool IsSupportedLayoutForEnvelopeIndicium(string layoutName)
        {
            // Null or empty names return false before the configuration is read at all.
            if (!string.IsNullOrEmpty(layoutName))
            {
                foreach (daltedor.altalix.rates.Configurations.MediaElement element in daltedor.altalix.rates.Configurations.MediaSection.ElementsInstance)
                {
                    // Names are compared with string ==, which is ordinal and case-sensitive. A
                    // layout passes only if its spelling and case match the configured entry
                    // exactly.
                    if (element.Name == layoutName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Treats four package types as packages: flat rate box, irregular, mailing tube and plain
        /// package. Every other PackageType value, including any added to the enum later, goes to
        /// the default branch and returns false.
        /// </summary>
        public static bool IsPackage(daltedor.altalix.rates.protocol.PackageType packageType)
        {
            switch (packageType)
            {
            case daltedor.altalix.rates.protocol.PackageType.FLATRATE_BOX:
            case daltedor.altalix.rates.protocol.PackageType.IRREGULAR:
            case daltedor.altalix.rates.protocol.PackageType.MAILINGTUBE:
            case daltedor.altalix.rates.protocol.PackageType.PACKAGE:
                return true;
            default:
                return false;    
            }
        }

        /// <summary>
        /// Returns the print layout to use for a label. It rewrites the name only for the
        /// GlobalPost EPE, PE, EPESS and PESS classes. For all other mail classes, including the
        /// other GlobalPost values, printLayout comes back unchanged, and a null input stays null.
        /// </summary>
        public static string UpdatePrintLayout(daltedor.altalix.rates.protocol.MailClass serviceType, string printLayout, bool isIPAShipToConsolidator)
        {
            // Starting from the caller's value means that any service type not matched by the
            // switch below returns the input untouched.
            string resultPrintLayout = printLayout;

            switch (serviceType)
            {
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPE:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PE:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPESS:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PESS:
                // Lower-casing lets the matches below ignore case, so "NORMAL4X6" and "normal4x6"
                // are treated alike. A null layout becomes an empty string, which falls through to
                // the default branch of whichever switch runs.
                var gpPrintLayout = printLayout == null ? "" : printLayout.ToLower();

                // GlobalPost expects a CN22 print layout, except when the Ship To address is the
                // "Consolidator" address for IPA service, where the plain layout is used
                if (isIPAShipToConsolidator)
                {
                    string printLayoutLower;
                    // On the consolidator path, names are mapped to their non-CN22 canonical
                    // spelling. Example: "normal6x4" becomes "Normal6X4". A CN22 name such as
                    // "normal4x6cn22" matches no case here, so it falls to the default and becomes
                    // "Normal", not "Normal4X6".
                    switch (printLayoutLower = gpPrintLayout.ToString())
                    {
                    case "normalleft":
                        resultPrintLayout = "NormalLeft";
                        break;

                    case "normalright":
                        resultPrintLayout = "NormalRight";
                        break;

                    case "normal4x6":
                        resultPrintLayout = "Normal4X6";
                        break;

                    case "normal6x4":
                        resultPrintLayout = "Normal6X4";
                        break;

                    case "normalreceipt":
                        resultPrintLayout = "NormalReceipt";
                        break;

                    case "normal4x675":
                        resultPrintLayout = "Normal4X675";
                        break;
            
                    // Any unlisted name, an empty input, or a plain "normal" all end up as
                    // "Normal".
                    default:
                        resultPrintLayout = "Normal";
                        break;
                    }
                }
                else
                {
                    string printLayoutLower;
                    // Off the consolidator path, every result carries the CN22 suffix. Both the
                    // bare size names and their CN22 forms map to the same canonical value.
                    switch (printLayoutLower = gpPrintLayout.ToString())
                    {
                    case "normalcn22":
                        resultPrintLayout = "NormalCN22";
                        break;

                    // Example: with isIPAShipToConsolidator false, "Normal4x6" lower-cases to
                    // "normal4x6" and returns "Normal4X6CN22". The same input with the flag true
                    // returns "Normal4X6".
                    case "normal4x6":
                    case "normal4x6cn22":
                        resultPrintLayout = "Normal4X6CN22";
                        break;
            
                    case "normal6x4":
                    case "normal6x4cn22":
                        resultPrintLayout = "Normal6X4CN22";
                        break;

                    // Anything unrecognised is forced to "NormalCN22". This includes names like
                    // "normalleft" or "normalreceipt" that the consolidator branch would keep. A
                    // GlobalPost EPE, PE, EPESS or PESS label off the consolidator path therefore
                    // never keeps a layout without CN22.
                    default:
                        resultPrintLayout = "NormalCN22";
                        break;
                    }
                }
                break;
            }
            // Holds the input for non-matching service types, or the canonical name chosen by
            // whichever inner switch ran.
            return resultPrintLayout;
        }
        
        /// <summary>
        /// Returns display text for a mail class. Only the DHL, Asendia, Globegistics,
        /// International Bonded Couriers, RRD, GlobalPost, USPS_POUR and IPP_EXPRESS cases listed
        /// here get a spelled-out name. Every other value, whether listed for ToString or not
        /// listed at all, goes through ToString and so gets the short code from ToStringInternal.
        /// </summary>
        public static string ToStringDescription(daltedor.altalix.rates.protocol.MailClass mailClass)
        {
            switch (mailClass)
            {
            case daltedor.altalix.rates.protocol.MailClass.BOUND_PRINTED_MATTER:
            case daltedor.altalix.rates.protocol.MailClass.FIRST_CLASS_MAIL:
            case daltedor.altalix.rates.protocol.MailClass.GXG:
            case daltedor.altalix.rates.protocol.MailClass.MEDIAMAIL:
            case daltedor.altalix.rates.protocol.MailClass.PARCEL_POST:
            case daltedor.altalix.rates.protocol.MailClass.PARCELS:
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY:
            case daltedor.altalix.rates.protocol.MailClass.RETAIL_GROUND:
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_CONSOLIDATOR_LOOSE_PACK:
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_CONSOLIDATOR_PACK_AND_ROLL:
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_CONSOLIDATOR_LOOSE_OVERSIZED:
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_CONSOLIDATOR_PACK_AND_ROLL_OVERSIZED:
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY_MAIL_EXPRESS:
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_STANDARD_POST:
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_LIBRARY_MAIL:
            case daltedor.altalix.rates.protocol.MailClass.FCPS:
                // These domestic classes reuse the short code. For example, FIRST_CLASS_MAIL gives
                // "US-FC" and PRIORITY gives "US-PM".
                return ToString(mailClass);
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_EXPEDITED:
                return "SM Parcels Expedited";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_GROUND:
                return "SM Parcels Ground";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_PLUS_EXPEDITED:
                return "SM Parcel Plus Expedited";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_PLUS_GROUND:
                return "SM Parcel Plus Ground";
            case daltedor.altalix.rates.protocol.MailClass.DHL_BOUND_PRINTED_MATTER_EXPEDITED:
                return "SM BPM Expedited";
            case daltedor.altalix.rates.protocol.MailClass.DHL_BOUND_PRINTED_MATTER_GROUND:
                return "SM BPM Ground";
            case daltedor.altalix.rates.protocol.MailClass.DHL_MARKETING_PARCEL_EXPEDITED:
                return "SM Marketing Parcel Expedited";
            case daltedor.altalix.rates.protocol.MailClass.DHL_MARKETING_PARCEL_GROUND:
                return "SM Marketing Parcel Ground";
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_IPA:
                return "Asendia IPA";
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_ISAL:
                return "Asendia ISAL";
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_ePACKET:
                return "Asendia ePacket";
            case daltedor.altalix.rates.protocol.MailClass.DHL_PACKET_IPA:
                return "DHL Packet IPA";
            case daltedor.altalix.rates.protocol.MailClass.DHL_PACKET_ISAL:
                return "DHL Packet ISAL";
            case daltedor.altalix.rates.protocol.MailClass.IPL_FULLY_REFRIGERATED:
                return "DHL Packet IPL";
            case daltedor.altalix.rates.protocol.MailClass.IPL_REFRIGERATED:
                return "DHL Packet IPR";
            case daltedor.altalix.rates.protocol.MailClass.DHL_IST:
                return "DHL Packet IST";
            case daltedor.altalix.rates.protocol.MailClass.IPE_WITH_DELIVERY_CONFIRM:
                return "DHL Parcel IDEP";
            case daltedor.altalix.rates.protocol.MailClass.CDE_WITHOUT_DELIVERY_CONFIRM:
                return "DHL Parcel IDEU";
            case daltedor.altalix.rates.protocol.MailClass.IPE_WITH_DELIVERY_AND_SIG:
                return "DHL Parcel IDPP";
            case daltedor.altalix.rates.protocol.MailClass.IPE_WITHOUT_DELIVERY_AND_SIG:
                return "DHL Parcel IDPU";
            case daltedor.altalix.rates.protocol.MailClass.IPP_WITH_DELIVERY_AND_SIG:
                return "DHL Parcel IP";
            case daltedor.altalix.rates.protocol.MailClass.IPP_STANDARD:
                return "DHL Parcel IS";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_IPA:
                return "Globegistics IPA";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_ISAL:
                return "Globegistics ISAL";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_ePACK:
                return "Globegistics ePacket";
            case daltedor.altalix.rates.protocol.MailClass.INTLBONDEDCOURIERS_IPA:
                return "International Bonded Couriers IPA";
            case daltedor.altalix.rates.protocol.MailClass.INTLBONDEDCOURIERS_ISAL:
                return "International Bonded Couriers ISAL";
            case daltedor.altalix.rates.protocol.MailClass.INTLBONDEDCOURIERS_ePACK:
                return "International Bonded Couriers ePacket";
            case daltedor.altalix.rates.protocol.MailClass.RRD_IPA:
                return "RRD IPA";
            case daltedor.altalix.rates.protocol.MailClass.RRD_ISAL:
                return "RRD ISAL";
            case daltedor.altalix.rates.protocol.MailClass.RRD_ePACK:
                return "RRD EPS";
            case daltedor.altalix.rates.protocol.MailClass.UPS_IPA:
            case daltedor.altalix.rates.protocol.MailClass.UPS_ISAL:
            case daltedor.altalix.rates.protocol.MailClass.UPS_ePACK:
                // The three UPS international classes have no separate display text here and
                // return their ToStringInternal codes instead.
                return ToString(mailClass);
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_GENERIC:
                return "Asendia Generic";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_GENERIC:
                return "Globegistics Generic";
            case daltedor.altalix.rates.protocol.MailClass.RRD_GENERIC:
                return "RRD PPDCP";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPE:
                return "Global Post Economy";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PE:
                return "Global Post Priority";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPESS:
                return "Global Post Economy Smart Saver";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PESS:
                return "Global Post Priority Smart Saver";
            case daltedor.altalix.rates.protocol.MailClass.USPS_POUR:
                return "USPS Pay-on-Use Return";
            case daltedor.altalix.rates.protocol.MailClass.DHL_PACKET_INTERNATIONAL:
                return "DHL Packet International";
            case daltedor.altalix.rates.protocol.MailClass.IPP_EXPRESS:
                return "DHL Parcel International Direct";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_EXPEDITED_MAX:
                return "DHL SM Parcel Expedited Max";
            // These explicit cases and the default all take the same path. Values without their
            // own case in ToStringInternal, such as GXG_BABY_TYVEK or GLOBALPOST_PASSPORT, come
            // back as "Unknown".
            case daltedor.altalix.rates.protocol.MailClass.NONE:
            case daltedor.altalix.rates.protocol.MailClass.GXG_ENVELOPE:
            case daltedor.altalix.rates.protocol.MailClass.GXG_FOLDABLE_BOX:
            case daltedor.altalix.rates.protocol.MailClass.GXG_MERCHANDISE:
            case daltedor.altalix.rates.protocol.MailClass.GXG_PARCEL:
            case daltedor.altalix.rates.protocol.MailClass.GXG_SATCHEL:
            case daltedor.altalix.rates.protocol.MailClass.GXG_SMALL_SATCHEL:
            case daltedor.altalix.rates.protocol.MailClass.GXG_FULFILLMENT_CARTON:
            case daltedor.altalix.rates.protocol.MailClass.GXG_BABY_FULFILLMENT_CARTON:
            case daltedor.altalix.rates.protocol.MailClass.GXG_TYVEK:
            case daltedor.altalix.rates.protocol.MailClass.GXG_BABY_TYVEK:
            case daltedor.altalix.rates.protocol.MailClass.GXG_FULFILLMENT_ENVELOPE:
            case daltedor.altalix.rates.protocol.MailClass.GXG_BABY_FULFILLMENT_ENVELOPE:
            case daltedor.altalix.rates.protocol.MailClass.GXG_BUBBLE_MAILER:
            case daltedor.altalix.rates.protocol.MailClass.GXG_BABY_BUBBLE_MAILER:
            case daltedor.altalix.rates.protocol.MailClass.GXG_FULFILLMENT_POUCH:
            case daltedor.altalix.rates.protocol.MailClass.GXG_BABY_FULFILLMENT_POUCH:
            case daltedor.altalix.rates.protocol.MailClass.GXG_MID_SIZE_SATCHEL:
            case daltedor.altalix.rates.protocol.MailClass.GXG_LARGE_SATCHEL:
            case daltedor.altalix.rates.protocol.MailClass.GXG_15_LBS_FLAT_RATE_BOX:
            case daltedor.altalix.rates.protocol.MailClass.GXG_LARGE_15_LBS_FLAT_RATE_BOX:
            case daltedor.altalix.rates.protocol.MailClass.GXG_FULLERY_LARGE_FLAT_RATE_BOX:
            case daltedor.altalix.rates.protocol.MailClass.GXG_20_LBS_FLAT_RATE_BOX:
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PASSPORT:
            default:
                return ToString(mailClass);
            }
        }

        /// <summary>
        /// Public entry point for the short code. It only delegates to ToStringInternal and returns
        /// the result unchanged.
        /// </summary>
        public static string ToString(daltedor.altalix.rates.protocol.MailClass mailClass)
        {
            string ret = ToStringInternal(mailClass);
            return ret;
        }

        /// <summary>
        /// Maps each known mail class to a short code with a carrier prefix, such as "US-",
        /// "INTL-", "DHL-", "AS-", "GG-", "IBC-", "RRD-", "SC-", "FX-" or "UPS-". Values without a
        /// case return "Unknown". The result is never null.
        /// </summary>
        private static string ToStringInternal(daltedor.altalix.rates.protocol.MailClass mailClass)
        {
            switch (mailClass)
            {
            case daltedor.altalix.rates.protocol.MailClass.FIRST_CLASS_MAIL:
                return "US-FC";
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY:
                return "US-PM";
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY_MAIL_EXPRESS:
                return "US-XM";
            case daltedor.altalix.rates.protocol.MailClass.MEDIAMAIL:
                return "US-MM";
            case daltedor.altalix.rates.protocol.MailClass.BOUND_PRINTED_MATTER:
                return "US-BP";
            case daltedor.altalix.rates.protocol.MailClass.GXG:
                return "INTL-GXG";
            case daltedor.altalix.rates.protocol.MailClass.EXPRESS_MAIL_INTL:
                return "INTL-AMB";
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY_MAIL_INTL:
                return "INTL-MFB";
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_LIBRARY_MAIL:
                return "US-LM";
            case daltedor.altalix.rates.protocol.MailClass.EXPRESS_MAIL_INTL_FLATRATE_ENVELOPE:
                return "US-EMI";
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY_MAIL_INTL_FLATRATE_ENVELOPE:
                return "US-PMI";
            case daltedor.altalix.rates.protocol.MailClass.FIRST_CLASS_MAIL_INTL:
                return "US-FCI";
            case daltedor.altalix.rates.protocol.MailClass.PRIORITY_MAIL_INTL_MBAG:
                return "Unknown MailClassIntlMBag";
            case daltedor.altalix.rates.protocol.MailClass.FIRST_CLASS_MAIL_INTL_POUCH:
                return "US-FCIP";
            case daltedor.altalix.rates.protocol.MailClass.FIRST_CLASS_MAIL_INTL_FLAT:
                return "US-FCIF";
            case daltedor.altalix.rates.protocol.MailClass.CLASSROOM:
                return "US-CM";
            case daltedor.altalix.rates.protocol.MailClass.DEPRECATED_STANDARD_POST:
                return "US-PS";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_EXPEDITED:
                return "DHL-PE";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_GROUND:
                return "DHL-PG";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_PLUS_EXPEDITED:
                return "DHL-PPE";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_PLUS_GROUND:
                return "DHL-PPG";
            case daltedor.altalix.rates.protocol.MailClass.DHL_BOUND_PRINTED_MATTER_EXPEDITED:
                return "DHL-BPME";
            case daltedor.altalix.rates.protocol.MailClass.DHL_BOUND_PRINTED_MATTER_GROUND:
                return "DHL-BPMG";
            case daltedor.altalix.rates.protocol.MailClass.DHL_MARKETING_PARCEL_EXPEDITED:
                return "DHL-MPE";
            case daltedor.altalix.rates.protocol.MailClass.DHL_MARKETING_PARCEL_GROUND:
                return "DHL-MPG";
            case daltedor.altalix.rates.protocol.MailClass.STANDARD_MAIL_MEDIA_INTERNATIONAL:
                return "US-SMMP";

            // International Services
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_IPA:
                return "AS-IPA";
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_ISAL:
                return "AS-ISAL";
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_ePACKET:
                return "AS-EPKT";
            case daltedor.altalix.rates.protocol.MailClass.DHL_PACKET_IPA:
                return "DHL-PIPA";
            case daltedor.altalix.rates.protocol.MailClass.DHL_PACKET_ISAL:
                return "DHL-PISAL";
            case daltedor.altalix.rates.protocol.MailClass.IPL_FULLY_REFRIGERATED:
                return "DHL-PIPL";
            case daltedor.altalix.rates.protocol.MailClass.IPL_REFRIGERATED:
                return "DHL-PIPR";
            case daltedor.altalix.rates.protocol.MailClass.DHL_IST:
                return "DHL-PIST";
            case daltedor.altalix.rates.protocol.MailClass.IPE_WITH_DELIVERY_CONFIRM:
                return "DHL-PIDEP";
            case daltedor.altalix.rates.protocol.MailClass.CDE_WITHOUT_DELIVERY_CONFIRM:
                return "DHL-PIDEU";
            case daltedor.altalix.rates.protocol.MailClass.IPE_WITH_DELIVERY_AND_SIG:
                return "DHL-PIDPP";
            case daltedor.altalix.rates.protocol.MailClass.IPE_WITHOUT_DELIVERY_AND_SIG:
                return "DHL-PIDPU";
            case daltedor.altalix.rates.protocol.MailClass.IPP_WITH_DELIVERY_AND_SIG:
                return "DHL-PIP";
            case daltedor.altalix.rates.protocol.MailClass.IPP_STANDARD:
                return "DHL-PIS";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_IPA:
                return "GG-IPA";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_ISAL:
                return "GG-ISAL";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_ePACK:
                return "GG-EPKT";
            case daltedor.altalix.rates.protocol.MailClass.INTLBONDEDCOURIERS_IPA:
                return "IBC-IPA";
            case daltedor.altalix.rates.protocol.MailClass.INTLBONDEDCOURIERS_ISAL:
                return "IBC-ISAL";
            case daltedor.altalix.rates.protocol.MailClass.INTLBONDEDCOURIERS_ePACK:
                return "IBC-EPKT";
            case daltedor.altalix.rates.protocol.MailClass.RRD_IPA:
                return "RRD-IPA";
            case daltedor.altalix.rates.protocol.MailClass.RRD_ISAL:
                return "RRD-ISAL";
            case daltedor.altalix.rates.protocol.MailClass.RRD_ePACK:
                return "RRD-EPKT";
            case daltedor.altalix.rates.protocol.MailClass.UPS_IPA:
                return "US-IPA";
            case daltedor.altalix.rates.protocol.MailClass.UPS_ISAL:
                return "US-ISAL";
            case daltedor.altalix.rates.protocol.MailClass.UPS_ePACK:
                return "US-EPKT";
            case daltedor.altalix.rates.protocol.MailClass.ASENDIA_GENERIC:
                return "AS-GNRC";
            case daltedor.altalix.rates.protocol.MailClass.GLOBEGISTICS_GENERIC:
                return "GG-GNRC";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_GENERIC:
                return "SC-GNRC";
            case daltedor.altalix.rates.protocol.MailClass.RRD_GENERIC:
                return "RRD-GNRC";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPE:
                return "SC-GPE";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PE:
                return "SC-GPP";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_EPESS:
                return "SC-GPESS";
            case daltedor.altalix.rates.protocol.MailClass.GLOBALPOST_PESS:
                return "SC-GPPSS";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_WORLD_WIDE:
                return "DHL-EWW";
            // Only the first nine GXG sub-classes, from GXG_ENVELOPE through GXG_TYVEK, have codes
            // here. The baby, fulfillment, satchel-size, bubble mailer and flat rate box variants
            // fall to the default.
            case daltedor.altalix.rates.protocol.MailClass.GXG_ENVELOPE:
                return "FX-GD";
            case daltedor.altalix.rates.protocol.MailClass.GXG_FOLDABLE_BOX:
                return "FX-HD";
            case daltedor.altalix.rates.protocol.MailClass.GXG_MERCHANDISE:
                return "FX-2D";
            case daltedor.altalix.rates.protocol.MailClass.GXG_PARCEL:
                return "FX-ES";
            case daltedor.altalix.rates.protocol.MailClass.GXG_SATCHEL:
                return "FX-SO";
            case daltedor.altalix.rates.protocol.MailClass.GXG_SMALL_SATCHEL:
                return "FX-PO";
            case daltedor.altalix.rates.protocol.MailClass.GXG_FULFILLMENT_CARTON:
                return "FX-GDI";
            case daltedor.altalix.rates.protocol.MailClass.GXG_BABY_FULFILLMENT_CARTON:
                return "FX-EI";
            case daltedor.altalix.rates.protocol.MailClass.GXG_TYVEK:
                return "FX-PI";
            case daltedor.altalix.rates.protocol.MailClass.RETAIL_GROUND:
                return "US-RG";
            case daltedor.altalix.rates.protocol.MailClass.UPS_NEXT_DAY_AIR_EARLY_AM:
                return "UPS-NDAE";
            case daltedor.altalix.rates.protocol.MailClass.UPS_NEXT_DAY_AIR:
                return "UPS-NDA";
            case daltedor.altalix.rates.protocol.MailClass.UPS_NEXT_DAY_AIR_SAVER:
                return "UPS-NDAS";
            case daltedor.altalix.rates.protocol.MailClass.UPS_2_DAY_AIR_AM:
                return "UPS-2DAA";
            case daltedor.altalix.rates.protocol.MailClass.UPS_2_DAY_AIR:
                return "UPS-2DA";
            case daltedor.altalix.rates.protocol.MailClass.UPS_3_DAY_SELECT:
                return "UPS-3DS";
            case daltedor.altalix.rates.protocol.MailClass.UPS_GROUND:
                return "UPS-GD";
            case daltedor.altalix.rates.protocol.MailClass.UPS_GROUND_SELECT:
                return "UPS-GDS";
            case daltedor.altalix.rates.protocol.MailClass.UPS_STANDARD:
                return "UPS-SD";
            case daltedor.altalix.rates.protocol.MailClass.UPS_WORLDWIDE_EXPRESS_SAVER:
                return "UPS-WES";
            case daltedor.altalix.rates.protocol.MailClass.UPS_WORLDWIDE_EXPRESS_PLUS:
                return "UPS-WESP";
            case daltedor.altalix.rates.protocol.MailClass.UPS_WORLDWIDE_EXPEDITED:
                return "UPS-WED";
            case daltedor.altalix.rates.protocol.MailClass.UPS_WORLDWIDE_SAVER:
                return "UPS-WSR";
            case daltedor.altalix.rates.protocol.MailClass.USPS_POUR:
                return "US-RETURN";
            case daltedor.altalix.rates.protocol.MailClass.DHL_PACKET_INTERNATIONAL:
                return "DHL-PI";
            case daltedor.altalix.rates.protocol.MailClass.IPP_EXPRESS:
                return "DHL-PID";
            case daltedor.altalix.rates.protocol.MailClass.DHL_EXPRESS_EASY_EXPEDITED_MAX:
                return "DHL-PEM";
            // Any mail class not listed above, including values added to the enum later, gets this
            // fixed text rather than an exception.
            default:
                return "Unknown";
            }
        }
    }
}
