/*
 * Holds static lookup tables that translate MailClassMapping keys into MailClass or
 * InternationalService values. It also holds name tables for Mailpiece, MailClassMapping,
 * MailClass and InternationalService values, and carrier lookups over the mail class enums. The
 * static constructor fills the two mapping dictionaries and the LordezoDomesticMailClasses and
 * LordezoInternationalServices tables once, with most groups gated by SmuiApi capability checks or
 * by Carrier.UPS.IsEnabled; IsDomestic and IsInternational answer from those dictionaries.
 * SetMailpieceList and SetMailClassList are called with parallel arrays and clear and rebuild the
 * Mailpiece and MailClassMapping tables on each call, dropping entries whose carrier is disabled.
 * GetCarrier and IsUPS are fixed switches over enum values, and the two carrier name helpers
 * delegate to Carrier.
 */
using System;
using System.Collections.Generic;
using SmuiOrig;

namespace DbApi
{
    // Defines the shipping providers used by the postage API
    internal static class MailServices
    {
        /// <summary>
        /// Rebuilt on every SetMailpieceList call. It is cleared and given an unknown value built
        /// from that call's unknownValue, then filled with enum entries from ids followed by
        /// display names and external names, each only for mailpieces whose carrier reports enabled
        /// at that moment.
        /// </summary>
        internal static EnumeratedValues<Mailpiece> Mailpieces = new EnumeratedValues<Mailpiece>();

        // Defines all mail classes

        internal static EnumeratedValues<MailClassMapping> MailClasses = new EnumeratedValues<MailClassMapping>();
        
        // Defines a list for use with ODBC tables when the list is not large
        // enough to mandate creating a separate table.
        internal static List<Mailpiece> odbcEnums = new List<Mailpiece>();
        
        // Lordezo-specific enums. These are excluded from the Mailpiece and MailClass lists, but
        // they still need to be translated (different names) and associated with mail pieces already
        // defined in the master list shared by all SMUIs.
        internal static EnumeratedValues<MailClass> LordezoDomesticMailClasses = new EnumeratedValues<MailClass>();
        /// <summary>
        /// Filled only in the static constructor, so its contents follow the ETOE and capability
        /// answers at the moment MailServices was first used. Several names can point at one
        /// service; for example, service_intl_priority_flat_rate_box receives two names.
        /// </summary>
        internal static EnumeratedValues<InternationalService> LordezoInternationalServices = new EnumeratedValues<InternationalService>();
        /// <summary>
        /// Rebuilt by SetMailpieceList from lordezoIds and lordezoNames, filtered by carrier.
        /// </summary>
        internal static EnumeratedValues<Mailpiece> LordezoMailpieces = new EnumeratedValues<Mailpiece>();
        
        // Dictionary to facilitate the translation of mail classes from Lordezo to MailMate
        internal static Dictionary<MailClassMapping, MailClass> DomesticMailClassMappings = new Dictionary<MailClassMapping, MailClass>();
        /// <summary>
        /// Keyed by MailClassMapping and filled only in the static constructor; IsInternational
        /// reports whether a key is present. Dictionary.Add throws on a repeated key, and an
        /// exception inside a static constructor makes every later use of MailServices throw
        /// TypeInitializationException for the rest of the process. So a key may be added only once
        /// across all the gated blocks, in this dictionary and in DomesticMailClassMappings alike.
        /// </summary>
        internal static Dictionary<MailClassMapping, InternationalService> InternationalMailClassMappings = new Dictionary<MailClassMapping, InternationalService>();

        /// <summary>
        /// Runs once, before the first use of any MailServices member and after the field
        /// initializers have created the empty tables. Each capability check is sampled only at
        /// that moment, so later changes to the SmuiApi answers or to Carrier.UPS.IsEnabled leave
        /// the dictionaries and the two name tables as they were. The body only adds entries and
        /// never reads back what an earlier block added. The mapping dictionaries are built first,
        /// then the domestic names, then the international names.
        /// </summary>
        static MailServices()
        {
            // Set up mappings between Lordezo's mail class identifiers and Mailmate's.
            // What do we do with these? Lordezo's calculateSmartSaverPrice uses its own identifiers when you print smartsaver, and
            // MailMate's just use the stock ones.
            //               LORDEZO                                           MAILMATE

            bool etoeEnabled = SmuiApi.IsETOEEligible();

            // Postal domestic mappings are added with no flag check. For example,
            // SHIPPER_PARCEL_SELECT translates to MAIL_CLASS_PARCEL_SELECT, which three Lordezo
            // names below resolve to.
            DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_FIRST_CLASS, MailClass.MAIL_CLASS_FIRST_CLASS);
            // Together with the line above, these six rows map six distinct keys to six MailClass
            // values with no flag test, so IsDomestic is true for them on every account.
            DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_PRIORITY, MailClass.MAIL_CLASS_PRIORITY);
            DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_EXPRESS, MailClass.MAIL_CLASS_EXPRESS);
            DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_PARCEL_SELECT, MailClass.MAIL_CLASS_PARCEL_SELECT);
            DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_MEDIA_MAIL, MailClass.MAIL_CLASS_MEDIA_MAIL);
            DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_BOUND_PRINTED_MATTER, MailClass.MAIL_CLASS_BOUND_PRINTED_MATTER);
            // Domestic UPS mappings follow Carrier.UPS.IsEnabled, while the international UPS
            // mappings further down follow SmuiApi.CanPrintUPS(); the two tests are made
            // separately. The Lordezo names for these domestic classes use the same
            // Carrier.UPS.IsEnabled test.
            if (Carrier.UPS.IsEnabled)
            {
                // Present only when Carrier.UPS.IsEnabled was true at construction. Otherwise
                // IsDomestic returns false for SHIPPER_UPS_GD and the other six keys, while
                // GetCarrier(MailClassMapping) still reports Carrier.UPS for them.
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_2DA, MailClass.MAIL_CLASS_UPS_2DA);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_2DAA, MailClass.MAIL_CLASS_UPS_2DAA);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_3DS, MailClass.MAIL_CLASS_UPS_3DS);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_GD, MailClass.MAIL_CLASS_UPS_GD);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_NDA, MailClass.MAIL_CLASS_UPS_NDA);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_NDAE, MailClass.MAIL_CLASS_UPS_NDAE);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_UPS_NDAS, MailClass.MAIL_CLASS_UPS_NDAS);
            }

            // The four base international rows have no condition, so IsInternational is true for
            // SHIPPER_INTL_EXPRESS, SHIPPER_INTL_PRIORITY and the two first class keys whether or
            // not the account is ETOE eligible. In SetMailClassList, the ETOE alias branch points
            // only at these four keys.
            InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_EXPRESS, InternationalService.service_intl_express_mail);
            InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY, InternationalService.service_intl_priority_mail);
            InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT, InternationalService.service_intl_first_class_flat);
            InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL, InternationalService.service_intl_first_class_parcel);
            // For an ETOE eligible account the flat rate and regional rate international services
            // are left out. IsInternational then returns false for them, and the matching Lordezo
            // names further down are skipped under the same test. etoeEnabled is read once above
            // so the mapping table and the Lordezo names see the same answer.
            if (!etoeEnabled)
            {
                // Thirteen rows, four express and nine priority. With etoeEnabled true none of
                // them is added, and SetMailClassList also leaves out every alias string for them
                // under its own read of IsETOEEligible.
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE, InternationalService.service_intl_express_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_ENVELOPE, InternationalService.service_intl_priority_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_SMALL_FLAT_RATE_BOX, InternationalService.service_intl_priority_small_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX, InternationalService.service_intl_priority_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_LARGE_FLAT_RATE_BOX, InternationalService.service_intl_priority_large_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_priority_legal_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_express_legal_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_BOX, InternationalService.service_intl_express_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_PADDED_ENVELOPE, InternationalService.service_intl_priority_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_PADDED_ENVELOPE, InternationalService.service_intl_express_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_A, InternationalService.service_intl_priority_regional_rate_box_a);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_B, InternationalService.service_intl_priority_regional_rate_box_b);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_C, InternationalService.service_intl_priority_regional_rate_box_c);
            }

            // CanPrintGPAppCapEnabled is called again at each use rather than kept in a local like
            // etoeEnabled. The main SmartSaver block and the GP name block call it once more each,
            // so all three see the same answer only if the call does not change during
            // construction.
            if (SmuiApi.CanPrintGPAppCapEnabled())
            {
                // Twenty-four base GP rows, one InternationalService per MailClassMapping key. The
                // InternationalService overload of AddLordezoName later names the same twenty-four
                // services.
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_PACKAGE, InternationalService.service_intl_globalpost_economy_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_FLAT, InternationalService.service_intl_globalpost_economy_flat);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_PACKAGE, InternationalService.service_intl_globalpost_standard_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT, InternationalService.service_intl_globalpost_standard_flat);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_standard_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_standard_legal_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_PADDED_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_standard_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMALL_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_standard_small_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_standard_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_FLAT, InternationalService.service_intl_globalpost_first_class_flat);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_PACKAGE, InternationalService.service_intl_globalpost_first_class_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_PACKAGE, InternationalService.service_intl_globalpost_priority_mail_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_PADDED_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_legal_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMALL_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_priority_mail_small_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_priority_mail_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_LARGE_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_priority_mail_large_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_REGIONAL_RATE_BOX_A, InternationalService.service_intl_globalpost_priority_mail_regional_rate_box_a);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_REGIONAL_RATE_BOX_B, InternationalService.service_intl_globalpost_priority_mail_regional_rate_box_b);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_PACKAGE, InternationalService.service_intl_globalpost_priority_mail_express_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_express_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_PADDED_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_express_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_express_legal_flat_rate_envelope);
            }

            // The Plus rows test only the Plus capability and not the base GP capability. An
            // account with Plus but without GP therefore gets these two keys and none of the base
            // GP keys above.
            if (SmuiApi.CanPrintGPPlusAppCapEnabled())
            {
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PLUS_PACKAGE, InternationalService.service_intl_globalpost_plus_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PLUS_FLAT, InternationalService.service_intl_globalpost_plus_flat);
            }
            // SmartSaver rows need both the GP capability and the SmartSaver capability;
            // SmartSaver alone adds nothing here. The Lordezo names further down use the same pair
            // of checks.
            if (SmuiApi.CanPrintGPAppCapEnabled() && SmuiApi.CanPrintGPSmartSaverAppCapEnabled())
            {                
                // Nineteen rows in this block: four economy and standard SmartSaver keys here,
                // then fifteen first class, priority and priority express SmartSaver keys below.
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_SMARTSAVER_PACKAGE, InternationalService.service_intl_globalpost_economy_package_smartsaver);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_SMARTSAVER_FLAT, InternationalService.service_intl_globalpost_economy_flat_smartsaver);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMARTSAVER_PACKAGE, InternationalService.service_intl_globalpost_standard_package_smartsaver);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMARTSAVER_FLAT, InternationalService.service_intl_globalpost_standard_flat_smartsaver);
                
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER_FLAT, InternationalService.service_intl_globalpost_first_class_smartsaver_flat);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER_PACKAGE, InternationalService.service_intl_globalpost_first_class_smartsaver_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_PACKAGE, InternationalService.service_intl_globalpost_priority_mail_smartsaver_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_smartsaver_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_PADDED_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_smartsaver_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_smartsaver_legal_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_SMALL_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_priority_mail_smartsaver_small_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_priority_mail_smartsaver_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_LARGE_FLAT_RATE_BOX, InternationalService.service_intl_globalpost_priority_mail_smartsaver_large_flat_rate_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_REGIONAL_RATE_BOX_A, InternationalService.service_intl_globalpost_priority_mail_smartsaver_regional_rate_box_a);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_REGIONAL_RATE_BOX_B, InternationalService.service_intl_globalpost_priority_mail_smartsaver_regional_rate_box_b);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_PACKAGE, InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_PADDED_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_padded_flat_rate_envelope);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_LEGAL_FLAT_RATE_ENVELOPE, InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_legal_flat_rate_envelope);
            }
            
            // The Plus SmartSaver pair needs the Plus and SmartSaver capabilities. As with the
            // Plus block, the base GP capability plays no part here, unlike the main SmartSaver
            // block, which requires GP.
            if (SmuiApi.CanPrintGPPlusAppCapEnabled() && SmuiApi.CanPrintGPSmartSaverAppCapEnabled())
            {
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_SMARTSAVER_PLUS_PACKAGE, InternationalService.service_intl_globalpost_smartsaver_plus_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_INTL_SMARTSAVER_PLUS_FLAT, InternationalService.service_intl_globalpost_smartsaver_plus_flat);
            }

            // These two GP domestic SmartSaver keys go into the domestic dictionary, so IsDomestic
            // is true for them only with the GP domestic capability. GetCarrier(MailClassMapping)
            // maps both to Carrier.GP in every case.
            if (SmuiApi.CanPrintGPDomesticAppCapEnabled())
            {
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER, MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER);
                DomesticMailClassMappings.Add(MailClassMapping.SHIPPER_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER, MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER);
            }

            // Guarded by SmuiApi.CanPrintUPS() rather than Carrier.UPS.IsEnabled. The matching
            // Lordezo names further down use the same call.
            if (SmuiApi.CanPrintUPS())
            {
                // Thirty-four rows, covering SHIPPER_INTL_UPS_SD_PACKAGE and the WED, WSR, WES and
                // WESP keys for each packaging. An account where CanPrintUPS is true but
                // Carrier.UPS.IsEnabled was false gets these international rows without the seven
                // domestic UPS rows above, and the reverse is also possible.
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_SD_PACKAGE, InternationalService.service_intl_ups_std_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WED_PACKAGE, InternationalService.service_intl_ups_wed_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_SMALL, InternationalService.service_intl_ups_wed_express_box_small);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_MEDIUM, InternationalService.service_intl_ups_wed_express_box_medium);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_LARGE, InternationalService.service_intl_ups_wed_express_box_large);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WED_TUBE, InternationalService.service_intl_ups_wed_tube);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WED_PAK, InternationalService.service_intl_ups_wed_pak);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_PACKAGE, InternationalService.service_intl_ups_wsr_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_LETTER, InternationalService.service_intl_ups_wsr_letter);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_SMALL, InternationalService.service_intl_ups_wsr_express_box_small);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_MEDIUM, InternationalService.service_intl_ups_wsr_express_box_medium);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_LARGE, InternationalService.service_intl_ups_wsr_express_box_large);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_10KG_BOX, InternationalService.service_intl_ups_wsr_10kg_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_25KG_BOX, InternationalService.service_intl_ups_wsr_25kg_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_TUBE, InternationalService.service_intl_ups_wsr_tube);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WSR_PAK, InternationalService.service_intl_ups_wsr_pak);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_PACKAGE, InternationalService.service_intl_ups_wes_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_LETTER, InternationalService.service_intl_ups_wes_letter);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_SMALL, InternationalService.service_intl_ups_wes_express_box_small);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_MEDIUM, InternationalService.service_intl_ups_wes_express_box_medium);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_LARGE, InternationalService.service_intl_ups_wes_express_box_large);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_10KG_BOX, InternationalService.service_intl_ups_wes_10kg_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_25KG_BOX, InternationalService.service_intl_ups_wes_25kg_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_TUBE, InternationalService.service_intl_ups_wes_tube);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WES_PAK, InternationalService.service_intl_ups_wes_pak);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_PACKAGE, InternationalService.service_intl_ups_wesp_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_LETTER, InternationalService.service_intl_ups_wesp_letter);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_SMALL, InternationalService.service_intl_ups_wesp_express_box_small);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_MEDIUM, InternationalService.service_intl_ups_wesp_express_box_medium);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_LARGE, InternationalService.service_intl_ups_wesp_express_box_large);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_10KG_BOX, InternationalService.service_intl_ups_wesp_10kg_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_25KG_BOX, InternationalService.service_intl_ups_wesp_25kg_box);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_TUBE, InternationalService.service_intl_ups_wesp_tube);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_UPS_WESP_PAK, InternationalService.service_intl_ups_wesp_pak);
            }
            
            // The DHL mappings and the DHL Lordezo names further down depend on the same CanPrintDHL
            // call, so mapping and name are present under the same condition.
            if (SmuiApi.CanPrintDHL())
            {
                // Two rows, both of which GetCarrier(MailClassMapping) assigns to Carrier.DHL.
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_DHL_EWW_PACKAGE, InternationalService.service_intl_dhl_eww_package);
                InternationalMailClassMappings.Add(MailClassMapping.SHIPPER_INTL_DHL_EWW_EXPRESS_ENVELOPE, InternationalService.service_intl_dhl_eww_express_envelope);
            }

            // Set up the lordezo enum
            LordezoDomesticMailClasses.UnknownValue = MailClass.MAIL_CLASS_UNKNOWN;
            // These literal names are keyed by MailClass in LordezoDomesticMailClasses and are
            // added with no capability check. One MailClass may carry more than one name, as
            // MAIL_CLASS_PARCEL_SELECT does a few lines below.
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_BOUND_PRINTED_MATTER, "bound printed matter");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_EXPRESS, "express");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_FIRST_CLASS, "first class");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_LIBRARY_MAIL, "library mail");
            // MAIL_CLASS_INTL_MATTER_FOR_BLIND is named in the domestic table.
            // GetCarrier(MailClass) places it under Carrier.USPS.
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_INTL_MATTER_FOR_BLIND, "matter for the blind");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_MEDIA_MAIL, "media mail");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_PARCEL_SELECT, "parcel select ground");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_PARCEL_SELECT, "parcel select");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_PARCEL_SELECT, "parcel post");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_PRESORT_FIRST_CLASS, "presort first class");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_PRESORT_STANDARD, "presort standard mail");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_PRIORITY, "priority");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_STANDARD, "regular standard mail");
            // international mail classes, for consistency in naming
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_INTL_FIRST_CLASS, "international first class");
            // These three are MailClass values, not InternationalService values, so they can only
            // go into this MailClass table and not into LordezoInternationalServices. A name
            // lookup in the domestic table can therefore return an international class.
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_INTL_PRIORITY, "international priority");
            LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_INTL_EXPRESS, "international express");

            // GP mail classes
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_ECONOMY);
            // The GP MailClass names come from SmuiApi.GetXmlNameFromMailClass through the
            // MailClass overload of AddLordezoName. Unlike the GP mapping rows, these fourteen
            // lines run with no capability check, so the names exist even on accounts that lack
            // every GP capability.
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_STANDARD);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_ECONOMY_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_STANDARD_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_PLUS);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_PLUS_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER);
            AddLordezoName(MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER);

            // This uses the same Carrier.UPS.IsEnabled reading as the domestic UPS mapping rows.
            // For each of the seven domestic UPS classes, a name here exists exactly when
            // IsDomestic is true for its key.
            if (Carrier.UPS.IsEnabled)
            {
                // UPS mail classes
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_2DA, "ups 2day air");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_2DAA, "ups 2day air am");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_3DS, "ups 3day select");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_GD, "ups ground");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_NDA, "ups next day air");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_NDAE, "ups next day early");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_UPS_NDAS, "ups next day air saver");
            }

            // International services - not currently used by MailMate anywhere, but set up anyway for completeness.
            LordezoInternationalServices.UnknownValue = InternationalService.service_intl_unknown;
            // The four base services, these three and priority further down, are named on every
            // account, just as their mapping rows are added with no condition.
            LordezoInternationalServices.AddExternalName(InternationalService.service_intl_first_class_flat, "first class flat");
            LordezoInternationalServices.AddExternalName(InternationalService.service_intl_first_class_parcel, "first class parcel");
            LordezoInternationalServices.AddExternalName(InternationalService.service_intl_express_mail, "express");
            // Skipped under ETOE, matching the mapping table, so an ETOE eligible account has
            // neither a mapping nor a Lordezo name for these services.
            if (!etoeEnabled)
            { 
                // service_intl_express_flat_rate_box receives two names here, so either string
                // resolves to the same service. In SetMailClassList, the Medium Flat Rate Box
                // alias strings likewise map to the plain FLAT_RATE_BOX keys.
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_express_flat_rate_box, "express flat rate box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_express_flat_rate_box, "express medium flat rate box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_express_flat_rate_envelope, "express flat rate envelope");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_express_legal_flat_rate_envelope, "express legal flat rate envelope");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_express_padded_flat_rate_envelope, "express flat rate padded envelope");
            }
            // Priority sits between the two ETOE blocks and is named on every account.
            LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_mail, "priority");
            if (!etoeEnabled)
            { 
                // Ten names for nine services, again with two names for
                // service_intl_priority_flat_rate_box. Together with the express block above, they
                // cover the thirteen services that the ETOE test keeps out of
                // InternationalMailClassMappings.
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_flat_rate_box, "priority flat rate box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_flat_rate_box, "priority medium flat rate box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_flat_rate_envelope, "priority flat rate envelope");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_large_flat_rate_box, "priority large flat rate box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_legal_flat_rate_envelope, "priority legal flat rate envelope");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_padded_flat_rate_envelope, "priority flat rate padded envelope");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_regional_rate_box_a, "priority mail regional rate box a");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_regional_rate_box_b, "priority mail regional rate box b");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_regional_rate_box_c, "priority mail regional rate box c");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_priority_small_flat_rate_box, "priority small flat rate box");
            }

            // The DHL names come from SmuiApi.GetIntlServiceNameFromId through the
            // InternationalService overload of AddLordezoName, not from literals, so the stored
            // text is whatever that call returns at construction.
            if (SmuiApi.CanPrintDHL())
            {
                // DHL mail classes
                AddLordezoName(InternationalService.service_intl_dhl_eww_package);
                AddLordezoName(InternationalService.service_intl_dhl_eww_express_envelope);
            }

            // Same guard as the base GP mappings, so each of these services has a Lordezo name
            // exactly when it has a mapping.
            if (SmuiApi.CanPrintGPAppCapEnabled())
            {
                // GP mail classes
                AddLordezoName(InternationalService.service_intl_globalpost_economy_package);
                AddLordezoName(InternationalService.service_intl_globalpost_economy_flat);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_package);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_flat);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_legal_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_padded_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_small_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_first_class_flat);
                AddLordezoName(InternationalService.service_intl_globalpost_first_class_package);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_package);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_padded_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_legal_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_small_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_large_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_regional_rate_box_a);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_regional_rate_box_b);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_package);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_padded_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_legal_flat_rate_envelope);
            }

            if (SmuiApi.CanPrintGPPlusAppCapEnabled())
            {
                // These names test the Plus capability alone, as the Plus mapping rows do.
                AddLordezoName(InternationalService.service_intl_globalpost_plus_package);
                AddLordezoName(InternationalService.service_intl_globalpost_plus_flat);
            }
            
            if (SmuiApi.CanPrintGPAppCapEnabled() && SmuiApi.CanPrintGPSmartSaverAppCapEnabled())
            {
                // The SmartSaver service names all come from GetIntlServiceNameFromId, so none of
                // the nineteen strings appears in this code.
                AddLordezoName(InternationalService.service_intl_globalpost_economy_package_smartsaver);
                AddLordezoName(InternationalService.service_intl_globalpost_economy_flat_smartsaver);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_package_smartsaver);
                AddLordezoName(InternationalService.service_intl_globalpost_standard_flat_smartsaver);

                AddLordezoName(InternationalService.service_intl_globalpost_first_class_smartsaver_flat);
                AddLordezoName(InternationalService.service_intl_globalpost_first_class_smartsaver_package);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_package);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_padded_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_legal_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_small_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_large_flat_rate_box);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_regional_rate_box_a);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_smartsaver_regional_rate_box_b);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_package);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_padded_flat_rate_envelope);
                AddLordezoName(InternationalService.service_intl_globalpost_priority_mail_express_smartsaver_legal_flat_rate_envelope);
            }
            if (SmuiApi.CanPrintGPPlusAppCapEnabled() && SmuiApi.CanPrintGPSmartSaverAppCapEnabled())
            {
                // The same pair of checks as the Plus SmartSaver mapping rows, so these two names
                // exist exactly when those two keys are in InternationalMailClassMappings.
                AddLordezoName(InternationalService.service_intl_globalpost_smartsaver_plus_package);
                AddLordezoName(InternationalService.service_intl_globalpost_smartsaver_plus_flat);
            }
            // Both classes already received a name from AddLordezoName earlier in the constructor,
            // with no capability check. This block adds one more external name to each, only when
            // the GP domestic capability is present.
            if (SmuiApi.CanPrintGPDomesticAppCapEnabled())
            {
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER, "");
                LordezoDomesticMailClasses.AddExternalName(MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER, "");
            }

            if (SmuiApi.CanPrintUPS())
            {
                // UPS mail classes
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_std_package, "ups worldwide standard package");
                // Each of the thirty-four UPS international services receives exactly one literal
                // name in this block, one for each row in the CanPrintUPS mapping block.
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wed_package, "ups worldwide expedited package");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wed_express_box_small, "ups worldwide expedited express box small");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wed_express_box_medium, "ups worldwide expedited express box medium");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wed_express_box_large, "ups worldwide expedited express box large");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wed_tube, "ups worldwide expedited express tube");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wed_pak, "ups worldwide expedited express pak");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_package, "ups worldwide saver package");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_letter, "ups worldwide saver letter");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_express_box_small, "ups worldwide saver express box small");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_express_box_medium, "ups worldwide saver express box medium");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_express_box_large, "ups worldwide saver express box large");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_10kg_box, "ups worldwide saver 10kg box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_25kg_box, "ups worldwide saver 25kg box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_tube, "ups worldwide saver express Tube");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wsr_pak, "ups worldwide saver express pak");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_package, "ups worldwide express package");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_letter, "ups worldwide express letter");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_express_box_small, "ups worldwide express express box small");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_express_box_medium, "ups worldwide express express box medium");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_express_box_large, "ups worldwide express express box large");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_10kg_box, "ups worldwide express 10kg box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_25kg_box, "ups worldwide express 25kg box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_tube, "ups worldwide express express tube");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wes_pak, "ups worldwide express express pak");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_package, "ups worldwide express plus package");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_letter, "ups worldwide express plus letter");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_express_box_small, "ups worldwide express plus express box small");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_express_box_medium, "ups worldwide express plus express box medium");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_express_box_large, "ups worldwide express plus express box large");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_10kg_box, "ups worldwide express plus 10kg box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_25kg_box, "ups worldwide express plus 25kg box");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_tube, "ups worldwide express plus express tube");
                LordezoInternationalServices.AddExternalName(InternationalService.service_intl_ups_wesp_pak, "ups worldwide express plus express pak");
            }
            
        }

        /// <summary>
        /// Takes the name from SmuiApi.GetIntlServiceNameFromId instead of a literal and stores it
        /// in LordezoInternationalServices. Overload resolution picks this version for
        /// InternationalService arguments and the version below for MailClass arguments, so the
        /// argument type decides which table is written.
        /// </summary>
        private static void AddLordezoName(InternationalService id)
        {
            LordezoInternationalServices.AddExternalName(id, SmuiApi.GetIntlServiceNameFromId(id));
        }

        /// <summary>
        /// The domestic counterpart: names a MailClass with SmuiApi.GetXmlNameFromMailClass and
        /// stores it in LordezoDomesticMailClasses, the same table that holds the literal domestic
        /// names.
        /// </summary>
        private static void AddLordezoName(MailClass mc)
        {
            LordezoDomesticMailClasses.AddExternalName(mc, SmuiApi.GetXmlNameFromMailClass(mc));
        }

        /// <summary>
        /// Reports only whether the static constructor put the key into DomesticMailClassMappings;
        /// the MailClass it looks up is discarded. The dictionary never changes after construction,
        /// so the answer depends on the capability state at that time; SHIPPER_UPS_GD, for example,
        /// is domestic only if Carrier.UPS.IsEnabled was true then. Keys that neither dictionary
        /// ever receives, such as any SHIPPER_FEDEX value, give false here and in IsInternational.
        /// </summary>
        internal static bool IsDomestic(MailClassMapping mcm)
        {
            MailClass mc;
            return DomesticMailClassMappings.TryGetValue(mcm, out mc);
        }

        /// <summary>
        /// The constructor puts no key into both dictionaries, so IsDomestic and IsInternational
        /// are never both true for a key. Both are false for a key that neither dictionary
        /// received, such as SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX on an ETOE eligible account.
        /// </summary>
        internal static bool IsInternational(MailClassMapping mcm)
        {
            InternationalService svc;
            return InternationalMailClassMappings.TryGetValue(mcm, out svc);
        }

        /// <summary>
        /// Every loop in SetMailpieceList calls this once for each freshly built Mailpiece. The
        /// answer is read at that moment, so a carrier that becomes disabled between two
        /// SetMailpieceList calls loses its mailpieces on the next rebuild.
        /// </summary>
        private static bool IsCarrierEnabled(Mailpiece mp)
        {
            return mp.IsCarrierEnabled;
        }

        /// <summary>
        /// Rebuilds Mailpieces, odbcEnums, LordezoMailpieces and the favorite external values from
        /// parallel arrays read by index. The pairs are displayNames with displayIds, externalIds
        /// with externalNames, lordezoNames with lordezoIds, and favoriteInts with favoriteIds. In each
        /// pair, the second array must be at least as long as the one that bounds its loop.
        /// Otherwise an IndexOutOfRangeException stops the call partway, with earlier tables
        /// already rebuilt and later ones untouched. Every entry passes through IsCarrierEnabled,
        /// so a mailpiece of a disabled carrier gets no enum entry, name or favorite value.
        /// </summary>
        internal static void SetMailpieceList(int unknownValue, int[] ids, int[] odbcIds, string[] displayNames, int[] displayIds, string[] externalNames, int[] externalIds, 
            string[] lordezoNames, int[] lordezoIds, int[] favoriteIds, int[] favoriteInts)
        {
            // Mailpieces is cleared once here and then written by three loops: enum entries from
            // ids, then display names, then external names. The odbcEnums loop in between writes a
            // different list and does not touch Mailpieces.
            Mailpieces.Clear();
            // The unknown Mailpiece is built from unknownValue and never passes through
            // IsCarrierEnabled, so it is set even when its carrier is disabled. LordezoMailpieces
            // receives an equal unknown value further down.
            Mailpieces.UnknownValue = new Mailpiece(unknownValue);
            // ids and odbcIds have no partner array, so unlike the later loops they need no length
            // check.
            foreach (int id in ids)
            {
                // A Mailpiece is built from each id before the carrier test, because
                // IsCarrierEnabled takes a Mailpiece rather than a raw id.
                var mp = new Mailpiece(id);
                
                if (IsCarrierEnabled(mp))
                    Mailpieces.AddEnum(mp);
            }

            // Setup the ODBC (Database) specific table
            odbcEnums.Clear();
            // odbcIds fill a plain List, which keeps both order and duplicates; only the carrier
            // filter removes entries. For example, odbcIds {4, 4, 9} with every carrier enabled
            // yields a list of three Mailpieces, the first two built from the same id.
            foreach (int id in odbcIds)
            {
                var mp = new Mailpiece(id);
                if (IsCarrierEnabled(mp))
                    odbcEnums.Add(mp);
            }

            // Pairs each display id with the name at the same index. For example, displayIds {5,
            // 7} with displayNames {"Box", "Tube"} adds (5, "Box") and then (7, "Tube"). If
            // displayNames held only "Box", the pair for 5 is added and then index 1 throws.
            for (int count = 0; count < displayIds.Length; count++)
            {
                int Id = displayIds[count];
                string name = displayNames[count];
                var mp = new Mailpiece(Id);

                if (IsCarrierEnabled(mp))
                    Mailpieces.AddDisplayName(mp, name);
            }

            // This loop is bounded by the names array and indexes the ids array, the reverse of
            // the display loop. With three externalNames and two externalIds, two names are added
            // and then count 2 throws.
            for (int count = 0; count < externalNames.Length; count++)
            {
                int Id = externalIds[count];
                string name = externalNames[count];
                var mp = new Mailpiece(Id);

                if (IsCarrierEnabled(mp))
                    Mailpieces.AddExternalName(mp, name);
            }

            //Lordezo names
            LordezoMailpieces.Clear();
            // The table is cleared just above and refilled from lordezoIds paired with
            // lordezoNames. Entries go in only as external names, with no AddEnum step as in
            // Mailpieces, and the same carrier filter can drop an id that lordezoIds still lists.
            LordezoMailpieces.UnknownValue = new Mailpiece(unknownValue);
            for (int count = 0; count < lordezoIds.Length; count++)
            {
                int Id = lordezoIds[count];
                string name = lordezoNames[count];

                var mp = new Mailpiece(Id);

                if (IsCarrierEnabled(mp))
                    LordezoMailpieces.AddExternalName(mp, name);
            }

            //Favorites external values
            Favorites.Favorite.MailpieceExternalValues.Clear();
            // Pairs each favorite id with the integer at the same index of favoriteInts and stores
            // that integer as given, with no range check here.
            // Favorites.Favorite.MailpieceExternalValues is cleared just above, so only the
            // favorites from this call remain.
            for (int count = 0; count < favoriteIds.Length; count++)
            {
                int Id = favoriteIds[count];
                var mp = new Mailpiece(Id);

                if (IsCarrierEnabled(mp))
                    Favorites.Favorite.MailpieceExternalValues.Add(mp, favoriteInts[count]);
            }
        }

        /// <summary>
        /// Rebuilds MailClasses from parallel arrays: ids[count] is cast to MailClassMapping and
        /// names[count] becomes its name. names must be at least as long as ids, or the loop throws
        /// at the first index past the end of names that survives the carrier check. After this
        /// pass over the database rows, built-in alias strings are added for any text the rows did
        /// not supply. ETOE eligibility is read anew on each call here, apart from the reading the
        /// static constructor made.
        /// </summary>
        internal static void SetMailClassList(string[] names, int[] ids)
        {
            bool etoeEnabled = SmuiApi.IsETOEEligible();

            MailClasses.Clear();
            // Set right after the Clear, so the table has its unknown value even when ids is empty
            // or the loop skips every entry.
            MailClasses.UnknownValue = MailClassMapping.SHIPPER_UNKNOWN_MAIL_CLASS;
            for (int count = 0; count < ids.Length; count++)
            {
                // Casting an int to an enum never fails in C#, so an id with no named
                // MailClassMapping value gets through this line and reaches the default arm of
                // GetCarrier, which returns Carrier.NONE.
                var mapping = (MailClassMapping) ids[count];

                var carrier = GetCarrier(mapping);
                // The carrier test runs before names[count] is read, so a skipped id never touches
                // the names array. For example, a SHIPPER_UPS_GD id is skipped here when
                // Carrier.UPS.IsEnabled is false, even if its name is present.
                if (Carrier.IsNullOrEmpty(carrier) || carrier.IsEnabled == false)
                    continue;

                // Unlike other tables in the system, if 'name' is empty, it doesn't delete the table.
                string name = names[count];
                // A null or empty name skips the entry entirely, with no enum entry, display name
                // or external name for that id, although an alias string below may still give the
                // same mapping an external name.
                if (string.IsNullOrEmpty(name))
                    continue;

                // The one database name becomes both the display name and an external name. That
                // puts it among the external names, so the IsExternalName test below keeps an
                // alias with the same text from being added a second time.
                MailClasses.AddEnum(mapping);
                MailClasses.AddDisplayName(mapping, name);
                MailClasses.AddExternalName(mapping, name);
            }

            // Ugh, this is horrifically bad, but in MailClasses, it does NOT delete
            // any entries that are in the code and not actually in the database, even
            // if the db is authoritative.
            Dictionary<String, MailClassMapping> mapPairs = new Dictionary<string, MailClassMapping>();
            // Built-in alias strings keyed by their text. Dictionary.Add throws on a repeated key,
            // so each string may appear only once among the lines that run: the unconditional ones
            // plus one of the two branches. The default string comparer of Dictionary is ordinal
            // and case-sensitive.
            mapPairs.Add("First-Class Mail",					            MailClassMapping.SHIPPER_FIRST_CLASS);
            mapPairs.Add("Media Mail",						                MailClassMapping.SHIPPER_MEDIA_MAIL);
            // Parcel Post, Parcel Select and Parcel Select Ground all resolve to
            // SHIPPER_PARCEL_SELECT, just as three domestic name strings in the constructor
            // resolve to MAIL_CLASS_PARCEL_SELECT.
            mapPairs.Add("Parcel Post",						                MailClassMapping.SHIPPER_PARCEL_SELECT);
            mapPairs.Add("Parcel Select",					                MailClassMapping.SHIPPER_PARCEL_SELECT);
            mapPairs.Add("Parcel Select Ground",			                MailClassMapping.SHIPPER_PARCEL_SELECT);
            mapPairs.Add("Priority Mail Express",			                MailClassMapping.SHIPPER_EXPRESS);
            mapPairs.Add("Priority Mail",					                MailClassMapping.SHIPPER_PRIORITY);
                                                                            
            // Priority Mail Express and Express Mail both resolve to SHIPPER_EXPRESS, so either
            // wording maps to the same class.
            mapPairs.Add("Express Mail",                                    MailClassMapping.SHIPPER_EXPRESS);
            // Uses the etoeEnabled read at the top of this method, so exactly one of the two
            // branches runs on each call.
            if (!etoeEnabled)
            {
                // The International and Intl spellings are both listed for a service, so either
                // form reaches the same key. For example, First Class Mail Intl Parcel and
                // First-Class Package International Service both give
                // SHIPPER_INTL_FIRST_CLASS_PARCEL.
                mapPairs.Add("First Class Mail International Flat",		        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
                mapPairs.Add("First Class Mail International Large Envelope",   MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
                mapPairs.Add("First Class Mail International Package",	        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mapPairs.Add("First Class Mail International Parcel",	        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mapPairs.Add("First Class Mail Intl Flat",				        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
                mapPairs.Add("First Class Mail Intl Large Envelope",		    MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
                mapPairs.Add("First Class Mail Intl Package",			        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mapPairs.Add("First Class Mail Intl Parcel",			        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mapPairs.Add("First-Class Package International Service",	    MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mapPairs.Add("First-Class Package Intl Service",		        MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                                                                                
                mapPairs.Add("Express Mail International Flat Rate Envelope",   MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Express Mail International Flat Flat Rate Envelope",	
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Express Mail International Legal Flat Rate Envelope",
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE);
                // Medium Flat Rate Box strings map to the plain FLAT_RATE_BOX keys, matching the
                // two names that service_intl_express_flat_rate_box and
                // service_intl_priority_flat_rate_box receive in the constructor.
                mapPairs.Add("Express Mail International Medium Flat Rate Box", MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_BOX);
                mapPairs.Add("Express Mail International Padded Flat Rate Envelope", 
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_PADDED_ENVELOPE);
                mapPairs.Add("Express Mail International",						MailClassMapping.SHIPPER_INTL_EXPRESS);
                mapPairs.Add("Priority Mail Express International Flat Rate Envelope", 
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail Express International Legal Flat Rate Envelope",
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail Express International Flat Rate Box", MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail Express International Padded Flat Rate Envelope",
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_PADDED_ENVELOPE);
                mapPairs.Add("Priority Mail Express International",				MailClassMapping.SHIPPER_INTL_EXPRESS);
                mapPairs.Add("Priority Mail Express Intl Flat Rate Envelope",	MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail Express Intl Legal Flat Rate Envelope",		
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail Express Intl Flat Rate Box",		MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail Express Intl Padded Flat Rate Envelope",		
                                                                                MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_PADDED_ENVELOPE);
                mapPairs.Add("Priority Mail Express Intl",						MailClassMapping.SHIPPER_INTL_EXPRESS);
                              
                                                                                
                mapPairs.Add("Priority Mail International Flat Rate Envelope", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail International Large Flat Rate Box", MailClassMapping.SHIPPER_INTL_PRIORITY_LARGE_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail International Legal Flat Rate Envelope", MailClassMapping.SHIPPER_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail International Medium Flat Rate Box", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail International Padded Flat Rate Envelope",
                                                                                MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_PADDED_ENVELOPE);
                mapPairs.Add("Priority Mail International Regional Rate Box A", MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_A);
                mapPairs.Add("Priority Mail International Regional Rate Box B", MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_B);
                mapPairs.Add("Priority Mail International Regional Rate Box C", MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_C);
                mapPairs.Add("Priority Mail International Small Flat Rate Box", MailClassMapping.SHIPPER_INTL_PRIORITY_SMALL_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail International",						MailClassMapping.SHIPPER_INTL_PRIORITY);
                
                mapPairs.Add("Priority Mail Intl Flat Rate Envelope",			MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail Intl Large Flat Rate Box",			MailClassMapping.SHIPPER_INTL_PRIORITY_LARGE_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail Intl Legal Flat Rate Envelope",		MailClassMapping.SHIPPER_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE);
                mapPairs.Add("Priority Mail Intl Medium Flat Rate Box",		MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail Intl Padded Flat Rate Envelope", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_PADDED_ENVELOPE);
                mapPairs.Add("Priority Mail Intl Regional Rate Box A",		MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_A);
                mapPairs.Add("Priority Mail Intl Regional Rate Box B",		MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_B);
                mapPairs.Add("Priority Mail Intl Regional Rate Box C",		MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_C);
                mapPairs.Add("Priority Mail Intl Small Flat Rate Box",			MailClassMapping.SHIPPER_INTL_PRIORITY_SMALL_FLAT_RATE_BOX);
                mapPairs.Add("Priority Mail Intl",								MailClassMapping.SHIPPER_INTL_PRIORITY);
            }
            else
            {
                // Lordezo doesn't support ETOE and treats these mail classes as priority and express, but MailMate does support ETOE, so we need to retain
                // the names.
                mapPairs.Add("Postal Priority Intl Package/Package/Flat/Thick Envelope", MailClassMapping.SHIPPER_INTL_PRIORITY);
                // The ETOE branch adds four strings, each pointing an ETOE wording at a base key:
                // priority, express and the two first class keys. All four keys stay in
                // InternationalMailClassMappings under ETOE.
                mapPairs.Add("Postal Express Intl Package/Package/Flat/Thick Envelope", MailClassMapping.SHIPPER_INTL_EXPRESS);
                mapPairs.Add("Postal Economy Intl Package/Thick Envelope", MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mapPairs.Add("Postal Economy Intl Large Envelope/Flat", MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
            }

            // Each alias goes in only when MailClasses does not already know the text as an
            // external name, so a name loaded from the database loop keeps its own mapping over a
            // built-in alias with the same text.
            foreach (String name in mapPairs.Keys)
            {
                // Aliases are added with no carrier test and whether or not the loop above added
                // their mapping as an enum. With ETOE off and no database row for
                // SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_C, for example, its two alias strings
                // still become external names.
                if (! MailClasses.IsExternalName(name))
                    MailClasses.AddExternalName(mapPairs[name], name);
            }
        }

        /// <summary>
        /// Maps each MailClassMapping to its Carrier through a fixed switch, independent of
        /// capability checks and of what the mapping dictionaries hold. SetMailClassList uses it to
        /// drop the ids of disabled carriers. A value with no case, including
        /// SHIPPER_UNKNOWN_MAIL_CLASS and any undefined cast, returns Carrier.NONE.
        /// </summary>
        internal static Carrier GetCarrier(MailClassMapping mc)
        {
            switch (mc)
            {
                case MailClassMapping.SHIPPER_FIRST_CLASS:
                case MailClassMapping.SHIPPER_PRIORITY:
                case MailClassMapping.SHIPPER_EXPRESS:
                case MailClassMapping.SHIPPER_PARCEL_SELECT:
                case MailClassMapping.SHIPPER_MEDIA_MAIL:
                case MailClassMapping.SHIPPER_BOUND_PRINTED_MATTER:
                case MailClassMapping.SHIPPER_INTL_EXPRESS:
                case MailClassMapping.SHIPPER_INTL_PRIORITY:
                case MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT:
                case MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL:
                case MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_SMALL_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_LARGE_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_INTL_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_PADDED_ENVELOPE:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_PADDED_ENVELOPE:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_A:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_B:
                case MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_C:
                    // Every postal key returns Carrier.USPS, including the thirteen flat rate and
                    // regional rate keys, even when ETOE kept them out of
                    // InternationalMailClassMappings.
                    return Carrier.USPS;
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_PADDED_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMALL_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PLUS_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PLUS_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_SMARTSAVER_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_SMARTSAVER_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMARTSAVER_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMARTSAVER_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_SMARTSAVER_PLUS_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_SMARTSAVER_PLUS_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_PADDED_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMALL_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_LARGE_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_REGIONAL_RATE_BOX_A:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_REGIONAL_RATE_BOX_B:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_PADDED_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER_FLAT:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_PADDED_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_SMALL_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_LARGE_FLAT_RATE_BOX:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_REGIONAL_RATE_BOX_A:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_SMARTSAVER_REGIONAL_RATE_BOX_B:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_PACKAGE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_PADDED_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER_LEGAL_FLAT_RATE_ENVELOPE:
                case MailClassMapping.SHIPPER_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER:
                case MailClassMapping.SHIPPER_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER:
                    // Each GP key the constructor uses appears in this arm, including the Plus,
                    // SmartSaver and two domestic SmartSaver keys, and returns Carrier.GP whatever
                    // the GP capability checks returned.
                    return Carrier.GP;
                case MailClassMapping.SHIPPER_UPS_NDAE:
                case MailClassMapping.SHIPPER_UPS_NDA:
                case MailClassMapping.SHIPPER_UPS_NDAS:
                case MailClassMapping.SHIPPER_UPS_2DAA:
                case MailClassMapping.SHIPPER_UPS_2DA:
                case MailClassMapping.SHIPPER_UPS_3DS:
                case MailClassMapping.SHIPPER_UPS_GD:
                case MailClassMapping.SHIPPER_INTL_UPS_SD_PACKAGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WED_PACKAGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_SMALL:
                case MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_MEDIUM:
                case MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_LARGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WED_TUBE:
                case MailClassMapping.SHIPPER_INTL_UPS_WED_PAK:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_PACKAGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_LETTER:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_SMALL:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_MEDIUM:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_LARGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_10KG_BOX:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_25KG_BOX:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_TUBE:
                case MailClassMapping.SHIPPER_INTL_UPS_WSR_PAK:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_PACKAGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_LETTER:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_SMALL:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_MEDIUM:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_LARGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_10KG_BOX:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_25KG_BOX:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_TUBE:
                case MailClassMapping.SHIPPER_INTL_UPS_WES_PAK:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_PACKAGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_LETTER:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_SMALL:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_MEDIUM:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_LARGE:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_10KG_BOX:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_25KG_BOX:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_TUBE:
                case MailClassMapping.SHIPPER_INTL_UPS_WESP_PAK:
                    // The seven domestic UPS keys and the thirty-four international ones share
                    // Carrier.UPS. SetMailClassList therefore drops both kinds when
                    // Carrier.UPS.IsEnabled is false, even though the international mapping rows
                    // are gated by CanPrintUPS instead.
                    return Carrier.UPS;
                // The SHIPPER_FEDEX keys resolve to Carrier.FEDEX here, although neither mapping
                // dictionary nor either name table in the constructor has an entry for them.
                case MailClassMapping.SHIPPER_FEDEX_GROUND:
                case MailClassMapping.SHIPPER_FEDEX_HOME:
                case MailClassMapping.SHIPPER_FEDEX_EXPRESS_SAVER:
                case MailClassMapping.SHIPPER_FEDEX_2DAY:
                case MailClassMapping.SHIPPER_FEDEX_2DAY_AM:
                case MailClassMapping.SHIPPER_FEDEX_STANDARD_OVERNIGHT:
                case MailClassMapping.SHIPPER_FEDEX_PRIORITY_OVERNIGHT:
                case MailClassMapping.SHIPPER_FEDEX_FIRST_OVERNIGHT:
                case MailClassMapping.SHIPPER_INTL_FEDEX_GROUND:
                case MailClassMapping.SHIPPER_INTL_FEDEX_ECONOMY:
                case MailClassMapping.SHIPPER_INTL_FEDEX_PRIORITY:
                case MailClassMapping.SHIPPER_INTL_FEDEX_FIRST:
                    return Carrier.FEDEX;
                case MailClassMapping.SHIPPER_INTL_DHL_EWW_PACKAGE:
                case MailClassMapping.SHIPPER_INTL_DHL_EWW_EXPRESS_ENVELOPE:
                    return Carrier.DHL;
                default:
                    return Carrier.NONE;
            }
        }

        /// <summary>
        /// Works the same way over MailClass, but its case list is not a copy of the
        /// MailClassMapping list. It has one value for each international UPS family
        /// (MAIL_CLASS_INTL_UPS_SD, WES, WESP, WED, WSR) and a single MAIL_CLASS_INTL_DHL_EWW
        /// instead of one key for each packaging. It also covers postal classes such as
        /// MAIL_CLASS_PARCEL_POST and MAIL_CLASS_RETAIL_GROUND, which have no mapping key here.
        /// </summary>
        internal static Carrier GetCarrier(MailClass mc)
        {
            switch (mc)
            {
                case MailClass.MAIL_CLASS_FIRST_CLASS:
                case MailClass.MAIL_CLASS_PRIORITY:
                case MailClass.MAIL_CLASS_EXPRESS:
                case MailClass.MAIL_CLASS_PARCEL_POST:
                case MailClass.MAIL_CLASS_MEDIA_MAIL:
                case MailClass.MAIL_CLASS_BOUND_PRINTED_MATTER:
                case MailClass.MAIL_CLASS_INTL_AIRMAIL_LETTER_POST:
                case MailClass.MAIL_CLASS_INTL_AIRMAIL_PARCEL_POST:
                case MailClass.MAIL_CLASS_INTL_ECONOMY_LETTER_POST:
                case MailClass.MAIL_CLASS_INTL_ECONOMY_PARCEL_POST:
                case MailClass.MAIL_CLASS_INTL_GXG:
                case MailClass.MAIL_CLASS_INTL_EMS:
                case MailClass.MAIL_CLASS_INTL_GPM:
                case MailClass.MAIL_CLASS_INTL_AEROGRAMME:
                case MailClass.MAIL_CLASS_INTL_AIRMAIL_M_BAG:
                case MailClass.MAIL_CLASS_INTL_ECONOMY_M_BAG:
                case MailClass.MAIL_CLASS_INTL_MATTER_FOR_BLIND:
                case MailClass.MAIL_CLASS_STANDARD:
                case MailClass.MAIL_CLASS_PRESORT_STANDARD:
                case MailClass.MAIL_CLASS_PRESORT_FIRST_CLASS:
                case MailClass.MAIL_CLASS_LIBRARY_MAIL:
                case MailClass.MAIL_CLASS_INTL_EXPRESS:
                case MailClass.MAIL_CLASS_INTL_PRIORITY:
                case MailClass.MAIL_CLASS_INTL_FIRST_CLASS:
                case MailClass.MAIL_CLASS_INTL_M_BAG:
                case MailClass.MAIL_CLASS_INTL_FIRST_CLASS_PARCEL:
                case MailClass.MAIL_CLASS_INTL_FIRST_CLASS_FLAT:
                case MailClass.MAIL_CLASS_CRITICAL:
                case MailClass.MAIL_CLASS_PARCEL_SELECT:
                case MailClass.MAIL_CLASS_RETAIL_GROUND:
                    // MAIL_CLASS_PARCEL_POST and MAIL_CLASS_PARCEL_SELECT both return
                    // Carrier.USPS, while the domestic name table sends all three parcel strings
                    // only to MAIL_CLASS_PARCEL_SELECT.
                    return Carrier.USPS;
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_ECONOMY:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_STANDARD:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_ECONOMY_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_STANDARD_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_PLUS_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_PLUS:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS:
                case MailClass.MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER:
                case MailClass.MAIL_CLASS_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER:
                    // Each of the fourteen GP MailClass values that AddLordezoName names in the
                    // constructor returns Carrier.GP here.
                    return Carrier.GP;
                case MailClass.MAIL_CLASS_UPS_NDAE:
                case MailClass.MAIL_CLASS_UPS_NDA:
                case MailClass.MAIL_CLASS_UPS_NDAS:
                case MailClass.MAIL_CLASS_UPS_2DAA:
                case MailClass.MAIL_CLASS_UPS_2DA:
                case MailClass.MAIL_CLASS_UPS_3DS:
                case MailClass.MAIL_CLASS_UPS_GD:
                case MailClass.MAIL_CLASS_INTL_UPS_SD:
                case MailClass.MAIL_CLASS_INTL_UPS_WES:
                case MailClass.MAIL_CLASS_INTL_UPS_WESP:
                case MailClass.MAIL_CLASS_INTL_UPS_WED:
                case MailClass.MAIL_CLASS_INTL_UPS_WSR:
                    // This arm lists the same twelve values as IsUPS, so IsUPS(mc) is true exactly
                    // when this arm is taken. Adding a UPS MailClass to only one of the two
                    // switches makes them disagree.
                    return Carrier.UPS;
                case MailClass.MAIL_CLASS_FEDEX_GROUND:
                case MailClass.MAIL_CLASS_FEDEX_HOME:
                case MailClass.MAIL_CLASS_FEDEX_2DAY:
                case MailClass.MAIL_CLASS_FEDEX_EXPRESS_SAVER:
                case MailClass.MAIL_CLASS_FEDEX_STANDARD_OVERNIGHT:
                case MailClass.MAIL_CLASS_FEDEX_PRIORITY_OVERNIGHT:
                case MailClass.MAIL_CLASS_INTL_FEDEX_GROUND:
                case MailClass.MAIL_CLASS_INTL_FEDEX_ECONOMY:
                case MailClass.MAIL_CLASS_INTL_FEDEX_PRIORITY:
                case MailClass.MAIL_CLASS_FEDEX_2DAY_AM:
                case MailClass.MAIL_CLASS_FEDEX_FIRST_OVERNIGHT:
                case MailClass.MAIL_CLASS_INTL_FEDEX_FIRST:
                    return Carrier.FEDEX;
                case MailClass.MAIL_CLASS_INTL_DHL_EWW:
                    return Carrier.DHL;
                default:
                    return Carrier.NONE;
            }
        }

        /// <summary>
        /// Delegates to Carrier.FromType and returns the Name of the Carrier it yields;
        /// GetCarrierTypeFromName does the reverse through Carrier.FromName. How an unknown type or
        /// name is handled is decided inside Carrier.
        /// </summary>
        internal static string GetCarrierName(CarrierType type)
        {
            return Carrier.FromType(type).Name;
        }


        /// <summary>
        /// A round trip through GetCarrierName and this method gives back the starting CarrierType
        /// only when Carrier.FromType and Carrier.FromName agree on that carrier.
        /// </summary>
        internal static CarrierType GetCarrierTypeFromName(string name)
        {
            return Carrier.FromName(name).Type;
        }

        /// <summary>
        /// Answers from the switch alone, without checking Carrier.UPS.IsEnabled or CanPrintUPS, so
        /// it is true for a UPS class even on an account where UPS printing is off.
        /// </summary>
        internal static bool IsUPS(MailClass mc)
        {
            switch (mc)
            {
                case MailClass.MAIL_CLASS_UPS_NDAE:
                case MailClass.MAIL_CLASS_UPS_NDA:
                case MailClass.MAIL_CLASS_UPS_NDAS:
                case MailClass.MAIL_CLASS_UPS_2DAA:
                case MailClass.MAIL_CLASS_UPS_2DA:
                case MailClass.MAIL_CLASS_UPS_3DS:
                case MailClass.MAIL_CLASS_UPS_GD:
                case MailClass.MAIL_CLASS_INTL_UPS_SD:
                case MailClass.MAIL_CLASS_INTL_UPS_WES:
                case MailClass.MAIL_CLASS_INTL_UPS_WESP:
                case MailClass.MAIL_CLASS_INTL_UPS_WED:
                case MailClass.MAIL_CLASS_INTL_UPS_WSR:
                    return true;
            }
            // Every MailClass outside the twelve UPS cases, including MAIL_CLASS_UNKNOWN, falls
            // through to false.
            return false;
        }
    }
}
