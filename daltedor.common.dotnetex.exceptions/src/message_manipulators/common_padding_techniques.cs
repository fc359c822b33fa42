/*
 * Joins two or three strings into one, decorating the gap after the first and around the second
 * according to style_flags. The decoration is a newline or blank separator, optional parentheses
 * and quotes around the second string, and an optional " - " after it. The message manipulator
 * classes call exec with the exception message as the first or last string. Null strings count as
 * empty in the emptiness checks and add nothing when concatenated.
 */
using System;

namespace daltedor.common.dotnetex.exceptions.message_manipulators
{
    public class common_padding_techniques
    {
        [Flags]
        public enum style_flags : short
        {
            none=0,
            space_pad=1,
            quote_second=2,
            dash_after_second=4,
            parenthesize_second=8,
            // A blank follows every non-empty string that has another string after it, even an
            // empty one: "a", "" gives "a ".
            tailing_blank=16,
            // Wraps the line: the next string starts on a new line instead of after a blank, when
            // both neighbours are non-empty.
            wrap=32,
        }

        public common_padding_techniques() { }

        public static string exec(style_flags style, string str1, string str2)
        {
            string str = string.Empty;
            string lhs = string.Empty;
            string rhs = string.Empty;

            // space_pad and wrap pad only when both neighbours are non-empty, tailing_blank whenever
            // the first one is. Null strings behave as empty throughout.
            if (0 != (style & style_flags.wrap) && !string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2))
            {
                lhs += Environment.NewLine;
            }
            else if ((0 != (style & style_flags.space_pad) && !string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2))
                || (0 != (style & style_flags.tailing_blank) && !string.IsNullOrEmpty(str1)))
            {
                lhs += ' ';
            }

            // Parentheses and quotes wrap the second string even when it is empty, so "a", "" with
            // parenthesize_second gives a(); with both flags the quotes sit inside the
            // parentheses.
            if (0 != (style & style_flags.parenthesize_second))
            {
                lhs += '(';
                rhs = ')' + rhs;
            }

            if (0 != (style & style_flags.quote_second))
            {
                lhs += '"';
                rhs = '"' + rhs;
            }
            // rhs never holds a blank here, so the dash is appended: space_pad,
            // parenthesize_second and dash_after_second on "a", "b" give "a (b) - ".
            if (0 != (style & style_flags.dash_after_second))
            {
                rhs = replace_or_append_space_with(rhs, " - ");
            }

            return str + str1 + lhs + str2 + rhs;
        }
        public static string exec(style_flags style, string str1, string str2, string str3)
        {
            string str = string.Empty;
            string lhs = string.Empty;
            string center = string.Empty;
            string rhs = string.Empty;

            // wrap takes precedence over blanks; each gap gets its own newline only when both of
            // its neighbours are non-empty.
            if (0 != (style & style_flags.wrap))
            {
                if (!string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2))
                {
                    lhs += Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(str2) && !string.IsNullOrEmpty(str3))
                {
                    center += Environment.NewLine;
                }
            }
            else if (0 != (style & (style_flags.space_pad | style_flags.tailing_blank)))
            {
                // With tailing_blank a non-empty string gets its blank even when the string after
                // it is empty; space_pad alone needs both neighbours non-empty.
                bool trail = 0 != (style & style_flags.tailing_blank);
                if (!string.IsNullOrEmpty(str1) && (trail || !string.IsNullOrEmpty(str2)))
                {
                    lhs += ' ';
                }
                if (!string.IsNullOrEmpty(str2) && (trail || !string.IsNullOrEmpty(str3)))
                {
                    center += ' ';
                }
            }

            if (0 != (style & style_flags.parenthesize_second))
            {
                lhs += '(';
                center = ')' + center;
            }

            if (0 != (style & style_flags.quote_second))
            {
                lhs += '"';
                center = '"' + center;
            }
            if (0 != (style & style_flags.dash_after_second))
            {
                // The last blank in center becomes " - ": space_pad and dash_after_second on "a",
                // "b", "c" give "a b - c"; after a wrap newline, which holds no blank, the dash is
                // appended instead.
                center = replace_or_append_space_with(center, " - ");
            }
            return str + str1 + lhs + str2 + center + str3 + rhs;
        }

        private static string replace_or_append_space_with(string str, string replacement)
        {
            // Replaces only the last blank, or appends when there is none; ") " becomes ") - ".
            var i = str.LastIndexOf(' ');
            if (0 > i)
            {
                return str + replacement;
            }
            return str.Substring(0, i) + replacement + str.Substring(i + 1);
        }
    }
}
