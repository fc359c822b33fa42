/*
 * Appends one or two stored strings after an exception message using common_padding_techniques;
 * exec has the exception_message_manipulator shape, so it can be installed as a message hook.
 */
namespace daltedor.common.dotnetex.exceptions.message_manipulators
{
    public class append_string
    {
        private string string_1_;
        private string string_2_;
        private common_padding_techniques.style_flags padding_;
        private bool pad_initializers_;

        public append_string(string s, common_padding_techniques.style_flags p)
        {
            string_1_ = s;
            string_2_ = null;
            padding_ = p;
            pad_initializers_ = false;
        }

        public append_string(string s1, string s2, common_padding_techniques.style_flags p, bool pad_initializers)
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
                // With pad_initializers the first stored string is the decorated middle part and
                // the second follows it; otherwise both are joined and decorated as one unit, so
                // "Failed" with "x" and " y" under space_pad|quote_second gives Failed "x y".
                if (pad_initializers_)
                {
                    return common_padding_techniques.exec(padding_, s, string_1_, string_2_);
                }
                return common_padding_techniques.exec(padding_, s, string_1_ + string_2_);
            }
            return common_padding_techniques.exec(padding_, s, string_1_);
        }
    }
}
