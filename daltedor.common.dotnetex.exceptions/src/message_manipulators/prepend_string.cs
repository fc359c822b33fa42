/*
 * Puts one or two stored strings in front of an exception message via common_padding_techniques;
 * exec matches exception_message_manipulator.
 */
namespace daltedor.common.dotnetex.exceptions.message_manipulators
{
    public class prepend_string
    {
        private string string_1_;
        private string string_2_;
        private common_padding_techniques.style_flags padding_;
        private bool pad_initializers_;

        public prepend_string(string s, common_padding_techniques.style_flags p)
        {
            string_1_ = s;
            string_2_ = null;
            padding_ = p;
            pad_initializers_ = false;
        }

        /// <summary>
        /// Two initializers decorated as separate parts, e.g. a description followed by a label.
        /// </summary>
        public prepend_string(string s1, string s2, common_padding_techniques.style_flags p)
            : this(s1, s2, p, true)
        {
        }

        public prepend_string(string s1, string s2, common_padding_techniques.style_flags p, bool pad_initializers)
        {
            string_1_ = s1;
            string_2_ = s2;
            padding_ = p;
            pad_initializers_ = pad_initializers;
        }

        public string exec(string s)
        {
            if (null != string_2_)
            {
                if (pad_initializers_)
                {
                    // Three-way call: the second stored string is decorated and the message comes
                    // last, so "Bad", "name" with space_pad|quote_second on x gives Bad "name" x.
                    return common_padding_techniques.exec(padding_, string_1_, string_2_, s);
                }
                return common_padding_techniques.exec(padding_, string_1_ + string_2_, s);
            }
            // With one stored string the message itself is the second string, so quote_second
            // quotes the message: "Error:" with space_pad|quote_second on x gives Error: "x".
            return common_padding_techniques.exec(padding_, string_1_, s);
        }
    }
}
