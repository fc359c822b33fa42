/*
 * Defines an exception that carries a raw 32-bit code and renders it as text in one of two
 * layouts: an HRESULT breakdown when bit 31 is set, otherwise a stamps_topic module/category/item
 * breakdown. The constructor copies the code into Exception.HResult only in the HRESULT case.
 * Message and DiagnosticMessage both start from the overridable implement_* methods. They then
 * pass through optional manipulator delegates, which callers install through the two write-only
 * properties, so the text can change without subclassing.
 */
using System;

namespace daltedor.common.dotnetex.exceptions
{
    public class exception_t : Exception
    {
        /// <summary>
        /// Raw code as given, kept even when it is not an HRESULT; every dump_code call formats
        /// this value.
        /// </summary>
        private uint code_;
        private exception_message_manipulator diag_msg_manip_;
        private exception_message_manipulator msg_manip_;

        public exception_t(uint c)
        {
            code_ = c;
            // Codes without bit 31 leave HResult at the value Exception gives it; 0x80070005
            // becomes HResult -2147024891.
            if (is_error_hresult(c))
            {
                HResult = unchecked((int)c);
            }
        }

        // See if this is a proper HRESULT to set the regular Exception: code as a HRESULT.
        public static bool is_error_hresult(uint c)
        {
            // The unchecked cast reinterprets the bits, so the result is true exactly when bit 31
            // is set: 0x80004005 counts as an error HRESULT, 0x00010002 does not.
            return unchecked((int)c < 0);
        }

        // Use all defaults.
        public static string dump_the_code(uint c)
        {
            return dump_the_code(c, false, false);
        }

        // Use the provided terseness, the default for what to do with proprietary HRESULTs.
        public static string dump_the_code(uint c, bool terse)
        {
            return dump_the_code(c, terse, false);
        }

        // Do the deed.
        public static string dump_the_code(uint c, bool terse, bool ignore_proprietary_hresults)
        {
            // The layout is chosen from bit 31 alone; ignore_proprietary_hresults has no effect on
            // the topic path.
            if (is_error_hresult(c))
            {
                return dump_hresult_code(c, terse, ignore_proprietary_hresults);
            }
            return dump_topic_code(c, terse);
        }

        // Prints a (maybe) Topic code, but not Exception 'code'/hresult
        public static string dump_topic_code(uint code)
        {
            return dump_topic_code(code, false);
        }

        public static string dump_topic_code(uint code, bool terse)
        {
            var topic = new daltedor.common.ontology.stamps_topic(code);
            return string.Format(terse ? "id 0x{0:x8}; mod={1} cat={2} itm={3}" : "code 0x{0:x8}; module {1}, category {2}, item {3}",
                code, topic.parts.module, topic.parts.category, topic.parts.item);
        }

        // Print the HRESULT code using defaults.
        public static string dump_hresult_code(uint code)
        {
            return dump_hresult_code(code, false, false);
        }

        // Print the HRESULT code with 'TERSE' string control.
        public static string dump_hresult_code(uint code, bool terse)
        {
            return dump_hresult_code(code, terse, false);
        }

        // Print the HRESULT -- the raw number -- assuming it's an error HRESULT, of course.
        public static string dump_hresult_code(uint code, bool terse, bool ignore_proprietary)
        {
            // Bits 10 to 15 form a source field; when it is non-zero the low 16 bits are split
            // into source and a 10-bit code. For 0x80040C05 that gives facility 4, source 3, code
            // 5, while with ignore_proprietary the same value prints as facility 4, code 3077.
            uint daltedor_hresult_source = SC_HRESULT_SRC(code);
            if (0U != daltedor_hresult_source && (!ignore_proprietary))
            {
                return string.Format(terse ? "id 0x{0:x8}; fac={1} src={2} cod={3}" : "HRESULT 0x{0:x8}; facility {1}, source {2}, code {3}",
                    code, HRESULT_FACILITY(code), daltedor_hresult_source, SC_HRESULT_CODE(code));
            }
            return string.Format(terse ? "id 0x{0:x8}; fac={1} cod={2}" : "HRESULT 0x{0:x8}; facility {1}, code {2}",
                code, HRESULT_FACILITY(code), HRESULT_CODE(code));
        }

        // Print this exception's 'code' (which needn't correspond to an HRESULT.)
        public string dump_code()
        {
            return dump_code(false, false);
        }

        public string dump_code(bool terse)
        {
            return dump_code(terse, false);
        }

        public string dump_code(bool terse, bool ignore_proprietary_hresults)
        {
            return dump_the_code(code, terse, ignore_proprietary_hresults);
        }

        /// <summary>
        /// Receives the text produced by implement_diagnostic_message or implement_message and
        /// returns the text to show instead.
        /// </summary>
        public delegate string exception_message_manipulator(string message);

        public string diagnostic_message()
        {
            if (diag_msg_manip_ != null)
            {
                return diag_msg_manip_(implement_diagnostic_message());
            }
            return implement_diagnostic_message();
        }

        public string message()
        {
            // A message manipulator wins; without one, the diagnostic manipulator is applied to
            // the plain message, so a single diagnostic hook also changes Message.
            if (msg_manip_ != null)
            {
                return msg_manip_(implement_message());
            }
            if (diag_msg_manip_ != null)
            {
                return diag_msg_manip_(implement_message());
            }
            return implement_message();
        }

        public uint code { get { return code_; } }

        /// <summary>
        /// Routing Message through message() makes manipulators and implement_message overrides
        /// visible to anything reading Exception.Message.
        /// </summary>
        public override string Message { get { return message(); } }

        public virtual string DiagnosticMessage { get { return diagnostic_message(); } }

        public exception_message_manipulator static_diagnostic_message_param
        {
            // Write-only; each assignment replaces the previous delegate and null removes it.
            set
            {
                diag_msg_manip_ = value;
            }
        }

        public exception_message_manipulator static_message_param
        {
            set
            {
                msg_manip_ = value;
            }
        }

        public static common.ontology.stamps_topic uncategorized_topic_value(uint module, uint item)
        {
            // The category part is always none, which is 0.
            return new common.ontology.stamps_topic(module, (uint)exception_t.category.none, item);
        }

        protected virtual string implement_diagnostic_message()
        {
            return "Exception with " + dump_code();
        }

        protected virtual string implement_message()
        {
            // Defaults to the diagnostic text, so a subclass overriding only
            // implement_diagnostic_message changes both properties.
            return implement_diagnostic_message();
        }

        // HRESULT information hiding bits follow.
        static uint HRESULT_FACILITY(uint hr)
        {
            // Shifting the signed value fills high bits with ones for error codes, but the 0x1fff
            // mask keeps only bits 16 to 28.
            return (uint)(((int)(hr) >> 16) & 0x1fff);
        }
        static uint HRESULT_CODE(uint hr)
        {
            return ((uint)(hr) & 0xFFFF);
        }
        static uint SC_HRESULT_SRC(uint hr)
        {
            return ((uint)(hr >> 10) & 0x3f);
        }
        static uint SC_HRESULT_CODE(uint hr)
        {
            // Low 10 bits; only printed when the source field is non-zero.
            return ((uint)(hr) & 0x3ff);
        }

        private enum category:int
        {
            none = 0
        };
    }
}
