/*
 * Defines the exception base type, which attaches a numeric code from error_code to an exception
 * type from an external library, and three subclasses for unrecognized country text, codes and
 * IDs. Each subclass constructor first passes its own code to the base constructor, then calls
 * set_description with a formatted message, so the message parameters are set after the base has
 * been built.
 */
using daltedor.common.dotnetex.exceptions;
using CymeNo.Service;

namespace CymeNo.Exceptions
{
    public class ALTALIXException
        : daltedor.common.dotnetex.exceptions.topic_exception
    {
        /// <summary>
        /// Uses error_code.GenericException when no specific code is given.
        /// </summary>
        public ALTALIXException()
            : base(error_code.GenericException)
        {
        }

        /// <summary>
        /// Accepts any code; each subclass passes its own entry from error_code.
        /// </summary>
        public ALTALIXException(uint errorcode)
            : base(errorcode)
        {
        }

        /// <summary>
        /// Subclasses call this from their constructors to attach a description. It sets both
        /// message parameters: the diagnostic one also receives the "ALTALIXException" label, the
        /// plain one only the description.
        /// </summary>
        protected void set_description(string description)
        {
            // Both message parameters are replaced on every call, so a second call overwrites the
            // first description.
            base.static_diagnostic_message_param =
                new daltedor.common.dotnetex.exceptions.exception_t.exception_message_manipulator(
                    new daltedor.common.dotnetex.exceptions.message_manipulators.prepend_string(
                         description
                        , "ALTALIXException"
                        , daltedor.common.dotnetex.exceptions.message_manipulators.common_padding_techniques.style_flags.tailing_blank
                        , true).exec);
            base.static_message_param =
                new daltedor.common.dotnetex.exceptions.exception_t.exception_message_manipulator(
                    new daltedor.common.dotnetex.exceptions.message_manipulators.prepend_string(
                         description
                        , daltedor.common.dotnetex.exceptions.message_manipulators.common_padding_techniques.style_flags.tailing_blank).exec);
        }
    }

    /// <summary>
    ///  Thrown if the given country (normalized) cannot be mapped to a valid country.
    /// </summary>
    public class UnrecognizedCountry
        : ALTALIXException
    {
        public UnrecognizedCountry(string country)
            : base(error_code.unrecognize_country)
        {
            this.set_description(
                string.Format(
                      "Unrecognized country: {0}"
                    , country));
        }
    }

    public class UnrecognizedCountryCode
        : ALTALIXException
    {
        /// <summary>
        /// Example: new UnrecognizedCountryCode("ZZ") carries the description: The country code
        /// "ZZ" is not recognized.
        /// </summary>
        public UnrecognizedCountryCode(string code)
            : base(error_code.unrecognized_country_code)
        {
            this.set_description(
                string.Format(
                      "The country code \"{0}\" is not recognized."
                    , code));
        }
    }

    public class UnrecognizedCountryId
        : ALTALIXException
    {
        public UnrecognizedCountryId(int id)
            : base(error_code.unrecognized_country_id)
        {
            this.set_description(
                string.Format(
                      "The country id \"{0}\" is not recognized."
                    , id));
        }
    }

}
