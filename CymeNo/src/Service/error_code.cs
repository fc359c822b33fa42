/*
 * Declares the numeric error codes carried by the program's exceptions, each built from a
 * three-part stamps_topic value and read through as_integer.
 */
namespace CymeNo.Service
{
    /// <summary>
    /// The fields are static readonly rather than const because their values come from a
    /// constructor call at run time. They are computed once at type initialization and cannot be
    /// used as switch case labels.
    /// </summary>
    public static class error_code
    {
        /// <summary>
        /// Every code shares the first two parts, 101 and 1. The third part runs from 1 to 14 with
        /// no repeats but not in declaration order (InvalidAddress is 2), so a new code should take
        /// 15.
        /// </summary>
        public static readonly uint GenericException = new daltedor.common.ontology.stamps_topic(101u, 1u, 1u).as_integer;
        public static readonly uint unrecognize_country = new daltedor.common.ontology.stamps_topic(101u, 1u, 6u).as_integer;
        public static readonly uint unrecognized_country_code = new daltedor.common.ontology.stamps_topic(101u, 1u, 7u).as_integer;
        public static readonly uint unrecognized_country_id = new daltedor.common.ontology.stamps_topic(101u, 1u, 8u).as_integer;
        public static readonly uint InvalidAddress = new daltedor.common.ontology.stamps_topic(101u, 1u, 2u).as_integer;
        public static readonly uint invalid_hash_format = new daltedor.common.ontology.stamps_topic(101u, 1u, 3u).as_integer;
        public static readonly uint first_name_last_name_empty = new daltedor.common.ontology.stamps_topic(101u, 1u, 4u).as_integer;
        public static readonly uint full_name_empty = new daltedor.common.ontology.stamps_topic(101u, 1u, 5u).as_integer;
        public static readonly uint first_name_last_name_invalid_for_apofpo_intl = new daltedor.common.ontology.stamps_topic(101u, 1u, 9u).as_integer;
        public static readonly uint full_address_prohibited_with_address_fields = new daltedor.common.ontology.stamps_topic(101u, 1u, 10u).as_integer;
        public static readonly uint full_address_too_long = new daltedor.common.ontology.stamps_topic(101u, 1u, 11u).as_integer;
        public static readonly uint full_address_prohibited_with_domestic = new daltedor.common.ontology.stamps_topic(101u, 1u, 12u).as_integer;
        public static readonly uint melissa_data_api_error = new daltedor.common.ontology.stamps_topic(101u, 1u, 13u).as_integer;
        public static readonly uint insufficient_address_fields = new daltedor.common.ontology.stamps_topic(101u, 1u, 14u).as_integer;
    }
}
