/*
 * Declares numeric error codes, each computed by building a stamps_topic from 79 and a (group,
 * index) pair and taking its as_integer. Group 1 holds thirty codes with indices 1 through 30, and
 * group 2 holds six with indices 1 through 6.
 */
using daltedor.common.ontology;

namespace daltedor.rates
{
    /// <summary>
    /// The fields are static readonly rather than const, so they are computed when the class is
    /// first used. They cannot appear as case labels in a switch and must be compared with ==
    /// instead.
    /// </summary>
    static public class error_code
    {
        /// <summary>
        /// No two fields share a (group, index) pair. A new code in this group should take the next
        /// free index, 31, so that it does not repeat an existing pair.
        /// </summary>
        static public readonly uint invalid_rate = new stamps_topic(79, 1u, 1u).as_integer;
        static public readonly uint invalid_insurance = new stamps_topic(79, 1u, 2u).as_integer;
        static public readonly uint invalid_registered_value = new stamps_topic(79, 1u, 3u).as_integer;
        static public readonly uint invalid_cod_value = new stamps_topic(79, 1u, 4u).as_integer;
        static public readonly uint AddOnRequiredForAddOn = new stamps_topic(79, 1u, 5u).as_integer;
        static public readonly uint PackageTypeProhibitedWithAddOn = new stamps_topic(79, 1u, 6u).as_integer;
        static public readonly uint PrintLayoutProhibitedWithAddOn = new stamps_topic(79, 1u, 7u).as_integer;
        static public readonly uint AddOnRequiredForPrintLayout = new stamps_topic(79, 1u, 8u).as_integer;
        static public readonly uint ServiceTypeNotCompatibleWithPackageType = new stamps_topic(79, 1u, 9u).as_integer;
        static public readonly uint ServiceTypeNotAllowed = new stamps_topic(79, 1u, 10u).as_integer;
        static public readonly uint NeedAgreeToIpaTermsConditions = new stamps_topic(79, 1u, 11u).as_integer;
        static public readonly uint DimensionsTooSmall = new stamps_topic(79, 1u, 12u).as_integer;
        static public readonly uint DimensionsTooLarge = new stamps_topic(79, 1u, 13u).as_integer;
        static public readonly uint CombinedDimensionsTooLarge = new stamps_topic(79, 1u, 14u).as_integer;
        static public readonly uint InvalidWeightTooLarge = new stamps_topic(79, 1u, 15u).as_integer;
        static public readonly uint MailClassNotAllowedForDestCountry = new stamps_topic(79, 1u, 16u).as_integer;
        static public readonly uint GlobalPostNotAllowedForFromAddress = new stamps_topic(79, 1u, 17u).as_integer;
        static public readonly uint FeatureNotEnabled = new stamps_topic(79, 1u, 18u).as_integer;
        static public readonly uint DimensionsRequired = new stamps_topic(79, 1u, 19u).as_integer;
        static public readonly uint DHLExpressNotAllowedForFromZip = new stamps_topic(79, 1u, 20u).as_integer;
        static public readonly uint FedExNotAllowedForFromZip = new stamps_topic(79, 1u, 21u).as_integer;
        /// <summary>
        /// InternalError, MissingInputData and InvalidInputData sit in group 1 alongside the
        /// validation codes, not in group 2.
        /// </summary>
        static public readonly uint InternalError = new stamps_topic(79, 1u, 22u).as_integer;
        static public readonly uint MissingInputData = new stamps_topic(79, 1u, 23u).as_integer;
        static public readonly uint InvalidInputData = new stamps_topic(79, 1u, 24u).as_integer;
        static public readonly uint CustomsLineValueExceedsLimit = new stamps_topic(79, 1u, 25u).as_integer;
        static public readonly uint InvalidCustomsData = new stamps_topic(79, 1u, 26u).as_integer;
        static public readonly uint PackageTypeNotAvailableForAccount = new stamps_topic(79, 1u, 27u).as_integer;
        static public readonly uint UPSNotAllowedForFromZip = new stamps_topic(79, 1u, 28u).as_integer;
        static public readonly uint CanadaPostOnlyAllowedFromCanada = new stamps_topic(79, 1u, 29u).as_integer;
        static public readonly uint RateSetZipExclusion = new stamps_topic(79, 1u, 30u).as_integer;

        /// <summary>
        /// Group 2 restarts its indices at 1. These names cover rating files, rate set setup,
        /// configuration settings, rate hashes and arguments, and the next free index is 7.
        /// </summary>
        static public readonly uint wrong_rating_files = new stamps_topic(79, 2u, 1u).as_integer;
        static public readonly uint failed_to_initialize_rate_set = new stamps_topic(79, 2u, 2u).as_integer;
        static public readonly uint invalid_rate_set_id = new stamps_topic(79, 2u, 3u).as_integer;
        static public readonly uint missing_config_setting = new stamps_topic(79, 2u, 4u).as_integer;
        static public readonly uint failed_to_get_rate_hash = new stamps_topic(79, 2u, 5u).as_integer;
        static public readonly uint invalid_argument = new stamps_topic(79, 2u, 6u).as_integer;
    }
}
