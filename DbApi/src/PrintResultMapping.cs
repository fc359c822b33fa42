/*
 * Builds a process-wide lookup of the mail-class and mailpiece text found in print results,
 * turning mail-class text into MailClassMapping values and mailpiece text into the mailpiece name
 * kept for it. The one instance is created when the type is first initialised, and its constructor
 * fills both dictionaries. Entries guarded by SmuiApi.CanPrintUPS are added only if that call
 * returns true at that moment, so a later change in its answer does not alter the maps. Domestic
 * keys are bare class names, while international keys take the "class-piece" form that
 * PrintResultXml.GetMailClassMailpiece builds. Callers read both dictionaries through the Instance
 * property.
 */
using System.Collections.Generic;

namespace DbApi
{
    /// <summary>
    /// Sealed, with a private constructor, so Instance is the only way to get the maps and every
    /// caller shares the same two dictionaries.
    /// </summary>
    public sealed class PrintResultMapping
    {
        /// <summary>
        /// Built by a static field initializer, so the constructor runs once during type
        /// initialisation. If it throws, for example on a duplicate key, later uses of the type
        /// fail with TypeInitializationException.
        /// </summary>
        private static PrintResultMapping instance = new PrintResultMapping();

        /// <summary>
        /// Maps mail-class text to MailClassMapping. The relation is many-to-one, so it cannot be
        /// inverted to find a unique text for a value.
        /// </summary>
        private Dictionary<string, MailClassMapping> mailClassResultMap;
        /// <summary>
        /// Maps mailpiece text to the mailpiece name stored for it, which is usually the same
        /// string.
        /// </summary>
        private Dictionary<string, string> mailpieceResultMap;

        /// <summary>
        /// Returns the eagerly created instance, so no lock or lazy check is needed here.
        /// </summary>
        public static PrintResultMapping Instance { get { return instance; } }

        /// <summary>
        /// Runs once, during type initialisation, and fills the mail-class map first and the
        /// mailpiece map second.
        /// </summary>
        private PrintResultMapping()
        {
            // The result of this call is discarded. It runs before either map is filled, so only
            // what it does when called matters here.
            SmuiOrig.SmuiApi.IsSpecialRatingRuleAfterJuly2013();

            if (mailClassResultMap == null) 
            {
                // Keys are lowercase and the dictionary uses the default case-sensitive comparer,
                // so a lookup must supply exactly this lowercase text. For example, "First Class"
                // finds nothing while "first class" finds SHIPPER_FIRST_CLASS.
                mailClassResultMap = new Dictionary<string, MailClassMapping>();

                // Domestic keys carry no piece suffix. For these classes the mailpiece is looked
                // up separately in mailpieceResultMap.
                mailClassResultMap.Add("first class", MailClassMapping.SHIPPER_FIRST_CLASS);
                mailClassResultMap.Add("priority", MailClassMapping.SHIPPER_PRIORITY);
                mailClassResultMap.Add("express", MailClassMapping.SHIPPER_EXPRESS);
                // Three different texts, "parcel post", "parcel select" and "parcel select
                // ground", all map to SHIPPER_PARCEL_SELECT.
                mailClassResultMap.Add("parcel post", MailClassMapping.SHIPPER_PARCEL_SELECT);
                mailClassResultMap.Add("parcel select", MailClassMapping.SHIPPER_PARCEL_SELECT);
                mailClassResultMap.Add("parcel select ground", MailClassMapping.SHIPPER_PARCEL_SELECT);
                mailClassResultMap.Add("media mail", MailClassMapping.SHIPPER_MEDIA_MAIL);
                mailClassResultMap.Add("bound printed matter", MailClassMapping.SHIPPER_BOUND_PRINTED_MATTER);
                // International keys are "class-piece", the form PrintResultXml produces by
                // joining the class and the piece with a hyphen. For example, class "international
                // priority" with piece "package" becomes "international priority-package", which
                // maps to SHIPPER_INTL_PRIORITY.
                mailClassResultMap.Add("first class international flat-unknown", MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
                mailClassResultMap.Add("first class international parcel-unknown", MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                // This key and "first class international flat-unknown" above are different texts
                // that map to the same SHIPPER_INTL_FIRST_CLASS_FLAT value. The same holds for the
                // parcel pair.
                mailClassResultMap.Add("international first class-non-standard envelope", MailClassMapping.SHIPPER_INTL_FIRST_CLASS_FLAT);
                mailClassResultMap.Add("international first class-package", MailClassMapping.SHIPPER_INTL_FIRST_CLASS_PARCEL);
                mailClassResultMap.Add("international priority-unknown", MailClassMapping.SHIPPER_INTL_PRIORITY);
                mailClassResultMap.Add("international priority-package", MailClassMapping.SHIPPER_INTL_PRIORITY);
                mailClassResultMap.Add("international priority-flat rate envelope", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_ENVELOPE);
                mailClassResultMap.Add("international priority-flat rate padded envelope", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_PADDED_ENVELOPE);
                mailClassResultMap.Add("international priority-large flat rate priority box", MailClassMapping.SHIPPER_INTL_PRIORITY_LARGE_FLAT_RATE_BOX);
                // The medium box key and "international priority-flat rate box" on the next line
                // both map to SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX.
                mailClassResultMap.Add("international priority-medium flat rate priority box", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX);
                mailClassResultMap.Add("international priority-flat rate box", MailClassMapping.SHIPPER_INTL_PRIORITY_FLAT_RATE_BOX);
                mailClassResultMap.Add("international priority-small flat rate priority box", MailClassMapping.SHIPPER_INTL_PRIORITY_SMALL_FLAT_RATE_BOX);
                mailClassResultMap.Add("international priority-regional rate priority box a", MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_A);
                mailClassResultMap.Add("international priority-regional rate priority box b", MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_B);
                mailClassResultMap.Add("international priority-regional rate priority box c", MailClassMapping.SHIPPER_INTL_PRIORITY_REGIONAL_RATE_BOX_C);
                mailClassResultMap.Add("international priority-legal flat rate envelope", MailClassMapping.SHIPPER_INTL_PRIORITY_LEGAL_FLAT_RATE_ENVELOPE);
                // The "-unknown" piece and the "-package" piece further down both map to the plain
                // SHIPPER_INTL_EXPRESS value.
                mailClassResultMap.Add("international express-unknown", MailClassMapping.SHIPPER_INTL_EXPRESS);
                mailClassResultMap.Add("international express-flat rate envelope", MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_ENVELOPE);
                mailClassResultMap.Add("international express-flat rate padded envelope", MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_PADDED_ENVELOPE);
                mailClassResultMap.Add("international express-legal flat rate envelope", MailClassMapping.SHIPPER_INTL_EXPRESS_LEGAL_FLAT_RATE_ENVELOPE);
                mailClassResultMap.Add("international express-package", MailClassMapping.SHIPPER_INTL_EXPRESS);
                mailClassResultMap.Add("international express-flat rate box", MailClassMapping.SHIPPER_INTL_EXPRESS_FLAT_RATE_BOX);
                // In the "international global post" keys the text spells the words with a space.
                // Each key also contains "international", which is what PrintResultXml tests for
                // when it decides to join the class with the piece.
                mailClassResultMap.Add("international global post economy-package", MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_PACKAGE);
                mailClassResultMap.Add("international global post economy-non-standard envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_FLAT);
                mailClassResultMap.Add("international global post priority-package", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_PACKAGE);
                mailClassResultMap.Add("international global post priority-non-standard envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT);
                mailClassResultMap.Add("international global post priority-flat rate envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_ENVELOPE);
                mailClassResultMap.Add("international global post priority-legal flat rate envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_LEGAL_FLAT_RATE_ENVELOPE);
                mailClassResultMap.Add("international global post priority-flat rate padded envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_PADDED_FLAT_RATE_ENVELOPE);
                mailClassResultMap.Add("international global post priority-small flat rate priority box", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMALL_FLAT_RATE_BOX);
                mailClassResultMap.Add("international global post priority-medium flat rate priority box", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_BOX);
                mailClassResultMap.Add("international global post priority-flat rate priority box", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_FLAT_RATE_BOX);
                mailClassResultMap.Add("international global post smartsaver economy-package", MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_SMARTSAVER_PACKAGE);
                mailClassResultMap.Add("international global post smartsaver economy-non-standard envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_ECONOMY_SMARTSAVER_FLAT);
                mailClassResultMap.Add("international global post smartsaver priority-package", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMARTSAVER_PACKAGE);
                mailClassResultMap.Add("international global post smartsaver priority-non-standard envelope", MailClassMapping.SHIPPER_GLOBALPOST_INTL_STANDARD_SMARTSAVER_FLAT);
                // Evaluated once, here, while the instance is built, so the carrier entries inside
                // are present for the whole life of the process or never.
                if (SmuiOrig.SmuiApi.CanPrintUPS())
                {
                    // Domestic entries in this block have no piece suffix, like "first class"
                    // above. The "worldwide" entries that follow use the "class-piece" form.
                    mailClassResultMap.Add("ups 2day air", MailClassMapping.SHIPPER_UPS_2DA);
                    mailClassResultMap.Add("ups 2day air am", MailClassMapping.SHIPPER_UPS_2DAA);
                    mailClassResultMap.Add("ups 3day select", MailClassMapping.SHIPPER_UPS_3DS);
                    mailClassResultMap.Add("ups ground", MailClassMapping.SHIPPER_UPS_GD);
                    mailClassResultMap.Add("ups next day air", MailClassMapping.SHIPPER_UPS_NDA);
                    mailClassResultMap.Add("ups next day early", MailClassMapping.SHIPPER_UPS_NDAE);
                    mailClassResultMap.Add("ups next day air saver", MailClassMapping.SHIPPER_UPS_NDAS);
                    mailClassResultMap.Add("ups worldwide standard-ups package", MailClassMapping.SHIPPER_INTL_UPS_SD_PACKAGE);
                    mailClassResultMap.Add("ups worldwide express-ups package", MailClassMapping.SHIPPER_INTL_UPS_WES_PACKAGE);
                    mailClassResultMap.Add("ups worldwide express-ups letter", MailClassMapping.SHIPPER_INTL_UPS_WES_LETTER);
                    mailClassResultMap.Add("ups worldwide express-ups box small", MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_SMALL);
                    mailClassResultMap.Add("ups worldwide express-ups box medium", MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_MEDIUM);
                    mailClassResultMap.Add("ups worldwide express-ups box large", MailClassMapping.SHIPPER_INTL_UPS_WES_EXPRESS_BOX_LARGE);
                    mailClassResultMap.Add("ups worldwide express-ups 10kg box", MailClassMapping.SHIPPER_INTL_UPS_WES_10KG_BOX);
                    mailClassResultMap.Add("ups worldwide express-ups 25kg box", MailClassMapping.SHIPPER_INTL_UPS_WES_25KG_BOX);
                    mailClassResultMap.Add("ups worldwide express-ups tube", MailClassMapping.SHIPPER_INTL_UPS_WES_TUBE);
                    mailClassResultMap.Add("ups worldwide express-ups pak", MailClassMapping.SHIPPER_INTL_UPS_WES_PAK);
                    mailClassResultMap.Add("ups worldwide express plus-ups package", MailClassMapping.SHIPPER_INTL_UPS_WESP_PACKAGE);
                    mailClassResultMap.Add("ups worldwide express plus-ups letter", MailClassMapping.SHIPPER_INTL_UPS_WESP_LETTER);
                    mailClassResultMap.Add("ups worldwide express plus-ups box small", MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_SMALL);
                    mailClassResultMap.Add("ups worldwide express plus-ups box medium", MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_MEDIUM);
                    mailClassResultMap.Add("ups worldwide express plus-ups box large", MailClassMapping.SHIPPER_INTL_UPS_WESP_EXPRESS_BOX_LARGE);
                    mailClassResultMap.Add("ups worldwide express plus-ups 10kg box", MailClassMapping.SHIPPER_INTL_UPS_WESP_10KG_BOX);
                    mailClassResultMap.Add("ups worldwide express plus-ups 25kg box", MailClassMapping.SHIPPER_INTL_UPS_WESP_25KG_BOX);
                    mailClassResultMap.Add("ups worldwide express plus-ups tube", MailClassMapping.SHIPPER_INTL_UPS_WESP_TUBE);
                    mailClassResultMap.Add("ups worldwide express plus-ups pak", MailClassMapping.SHIPPER_INTL_UPS_WESP_PAK);
                    mailClassResultMap.Add("ups worldwide expedited-ups package", MailClassMapping.SHIPPER_INTL_UPS_WED_PACKAGE);
                    mailClassResultMap.Add("ups worldwide expedited-ups box small", MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_SMALL);
                    mailClassResultMap.Add("ups worldwide expedited-ups box medium", MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_MEDIUM);
                    mailClassResultMap.Add("ups worldwide expedited-ups box large", MailClassMapping.SHIPPER_INTL_UPS_WED_EXPRESS_BOX_LARGE);
                    mailClassResultMap.Add("ups worldwide expedited-ups tube", MailClassMapping.SHIPPER_INTL_UPS_WED_TUBE);
                    mailClassResultMap.Add("ups worldwide expedited-ups pak", MailClassMapping.SHIPPER_INTL_UPS_WED_PAK);
                    mailClassResultMap.Add("ups worldwide saver-ups package", MailClassMapping.SHIPPER_INTL_UPS_WSR_PACKAGE);
                    mailClassResultMap.Add("ups worldwide saver-ups letter", MailClassMapping.SHIPPER_INTL_UPS_WSR_LETTER);
                    mailClassResultMap.Add("ups worldwide saver-ups box small", MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_SMALL);
                    mailClassResultMap.Add("ups worldwide saver-ups box medium", MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_MEDIUM);
                    mailClassResultMap.Add("ups worldwide saver-ups box large", MailClassMapping.SHIPPER_INTL_UPS_WSR_EXPRESS_BOX_LARGE);
                    mailClassResultMap.Add("ups worldwide saver-ups 10kg box", MailClassMapping.SHIPPER_INTL_UPS_WSR_10KG_BOX);
                    mailClassResultMap.Add("ups worldwide saver-ups 25kg box", MailClassMapping.SHIPPER_INTL_UPS_WSR_25KG_BOX);
                    mailClassResultMap.Add("ups worldwide saver-ups tube", MailClassMapping.SHIPPER_INTL_UPS_WSR_TUBE);
                    mailClassResultMap.Add("ups worldwide saver-ups pak", MailClassMapping.SHIPPER_INTL_UPS_WSR_PAK);
                    // These two keys separate the class and the piece with a space rather than a
                    // hyphen.
                    mailClassResultMap.Add("dhl express worldwide package", MailClassMapping.SHIPPER_INTL_DHL_EWW_PACKAGE);
                    mailClassResultMap.Add("dhl express worldwide express envelope", MailClassMapping.SHIPPER_INTL_DHL_EWW_EXPRESS_ENVELOPE);
                }
            }

            if (mailpieceResultMap == null)
            {
                // Filled with Dictionary.Add, which throws ArgumentException on a repeated key, so
                // each key here must be unique. The same rule applies to the mail-class map.
                mailpieceResultMap = new Dictionary<string, string>();

                // Most entries map a text to itself, so a lookup mainly checks that the piece is
                // known. A piece that is not listed has no entry at all.
                mailpieceResultMap.Add("unknown", "unknown");
                mailpieceResultMap.Add("envelope", "envelope");
                mailpieceResultMap.Add("non-standard envelope", "non-standard envelope");
                mailpieceResultMap.Add("thick envelope", "thick envelope");
                mailpieceResultMap.Add("flat rate envelope", "flat rate envelope");
                mailpieceResultMap.Add("package", "package");
                mailpieceResultMap.Add("large package", "large package");
                mailpieceResultMap.Add("oversized package", "oversized package");
                mailpieceResultMap.Add("medium flat rate priority box", "medium flat rate priority box");
                mailpieceResultMap.Add("large flat rate priority box", "large flat rate priority box");
                mailpieceResultMap.Add("small flat rate priority box", "small flat rate priority box");
                // This is the one entry whose value differs from its key: "flat rate padded
                // envelope" yields "flat rate priority padded envelope".
                mailpieceResultMap.Add("flat rate padded envelope", "flat rate priority padded envelope");
                mailpieceResultMap.Add("regional rate priority box a", "regional rate priority box a");
                mailpieceResultMap.Add("regional rate priority box b", "regional rate priority box b");
                mailpieceResultMap.Add("regional rate priority box c", "regional rate priority box c");
                mailpieceResultMap.Add("legal flat rate envelope", "legal flat rate envelope");
                mailpieceResultMap.Add("flat rate box", "flat rate box");
                // Makes the second, independent call to CanPrintUPS. Each map reflects the answer
                // given at its own call.
                if (SmuiOrig.SmuiApi.CanPrintUPS())
                {
                    mailpieceResultMap.Add("ups package", "ups package");
                    mailpieceResultMap.Add("ups letter", "ups letter");
                    mailpieceResultMap.Add("ups express box small", "ups express box small");
                    mailpieceResultMap.Add("ups express box medium", "ups express box medium");
                    mailpieceResultMap.Add("ups express box large", "ups express box large");
                    mailpieceResultMap.Add("ups tube", "ups tube");
                    mailpieceResultMap.Add("ups pak", "ups pak");
                    mailpieceResultMap.Add("ups 10kg box", "ups 10kg box");
                    mailpieceResultMap.Add("ups 25kg box", "ups 25kg box");
                }
            }
        }

        /// <summary>
        /// Returns the shared dictionary itself, not a copy. Any Add or Remove made by a caller
        /// changes the map for every other user of Instance.
        /// </summary>
        public Dictionary<string,MailClassMapping> MailClassResultMap { get { return mailClassResultMap; } }
        /// <summary>
        /// Returns the shared dictionary itself, so changes made through it are seen by every
        /// caller.
        /// </summary>
        public Dictionary<string,string> MailpieceResultMap { get { return mailpieceResultMap; } }
    }
}
