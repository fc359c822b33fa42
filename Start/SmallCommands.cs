// Start commands for the small parts: error texts (004), capability checks (002), rate categories (011)
// and expected delivery days (007).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using daltedor.common.ontology;
using Daltedor.Common.PostalProtocol;
using RC = Daltedor.Common.RateCategory;

namespace Start
{
    public static partial class Program
    {
        /// <summary>error-text CODE: the text of an error code (hex 0x... or decimal) and whether the caller can correct it.</summary>
        static int ErrorTextCommand(string[] args)
        {
            uint code = ParseNumber(Arg(args, 0, "CODE"), "CODE");
            string text = ErrorDetail.GetDescription(code);
            // Codes found in neither table come back as the generic "COM error"/"Topic error" text.
            if (text == string.Format("COM error 0x{0:X8}.", code) || text == string.Format("Topic error 0x{0:X8}.", code))
                throw new UsageException("unknown error code 0x" + code.ToString("X8") + " (" + text + ")");
            Console.WriteLine("0x{0:X8}: {1}", code, text);
            Console.WriteLine("caller-correctable: " + ErrorDetail.IsCallerCorrectable(code));
            return 0;
        }

        /// <summary>
        /// appcaps WORD VALUE [CAP...]: WORD is AppCaps, AppCapsEx, AppCaps3, AppCaps4 or AppCaps5. Prints the
        /// capabilities AppCapUtil finds set in VALUE and every AppCapExtensions check of that word; with CAP names,
        /// also whether all of them (AreAppCapsSet) and any of them (AreAnyAppCapsSet) are set.
        /// </summary>
        static int AppCapsCommand(string[] args)
        {
            string word = Arg(args, 0, "WORD (AppCaps, AppCapsEx, AppCaps3, AppCaps4, AppCaps5)");
            Type type = new[] { typeof(AppCaps), typeof(AppCapsEx), typeof(AppCaps3), typeof(AppCaps4), typeof(AppCaps5) }
                .FirstOrDefault(t => string.Equals(t.Name, word, StringComparison.OrdinalIgnoreCase));
            if (type == null)
                throw new UsageException("unknown capability word: " + word + " (AppCaps, AppCapsEx, AppCaps3, AppCaps4, AppCaps5)");
            object value = Enum.ToObject(type, unchecked((int)ParseNumber(Arg(args, 1, "VALUE"), "VALUE")));

            MethodInfo isSet = typeof(AppCapUtil).GetMethod("IsAppCapSet", new[] { type, type });
            var set = Enum.GetValues(type).Cast<object>().Where(cap => (bool)isSet.Invoke(null, new[] { value, cap }))
                .Select(cap => Enum.GetName(type, cap)).Distinct();
            Console.WriteLine("set: " + string.Join(" ", set));
            foreach (MethodInfo check in typeof(AppCapExtensions).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == type))
                Console.WriteLine(check.Name + ": " + check.Invoke(null, new[] { value }));

            if (args.Length > 2)
            {
                Array caps = Array.CreateInstance(type, args.Length - 2);
                for (int i = 2; i < args.Length; i++)
                    caps.SetValue(ParseEnum(type, args[i], "capability"), i - 2);
                foreach (string name in new[] { "AreAppCapsSet", "AreAnyAppCapsSet" })
                    Console.WriteLine(name + ": " + typeof(AppCapUtil).GetMethod(name).MakeGenericMethod(type).Invoke(null, new[] { value, caps }));
            }
            return 0;
        }

        /// <summary>
        /// category SERVICE FORMFACTOR PRICECATEGORY [PARAM=VALUE...]: the four-digit code GetFourDigitMailCategory
        /// gives, its description and price category. PARAMs are the method's other parameters by name
        /// (specialRatingRule defaults to the latest rule). category bytes HEX: the long description of a 4-byte
        /// code given as a 32-bit hex number (its top byte, byte 3, holds the mail class).
        /// </summary>
        static int CategoryCommand(string[] args)
        {
            if (Arg(args, 0, "SERVICE or bytes") == "bytes")
            {
                byte[] code = BitConverter.GetBytes(ParseNumber("0x" + Arg(args, 1, "HEX").Replace("0x", ""), "HEX"));
                if (!Enum.IsDefined(typeof(RC.MailClass), code[3] >> 4))
                    throw new UsageException("unknown mail class " + (code[3] >> 4) + " in the high nibble of byte 3");
                Console.Write(new RC.RateCategory(code).GetLongDescription());
                return 0;
            }

            MethodInfo method = typeof(RC.RateCategory).GetMethod("GetFourDigitMailCategory");
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = parameters.Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            int rule = Array.FindIndex(parameters, p => p.Name == "specialRatingRule");
            values[rule] = Enum.GetValues(typeof(RC.SpecialRatingRule)).Cast<int>().Max();
            for (int i = 0; i < 3; i++)
                values[i] = ParseEnum(parameters[i].ParameterType, Arg(args, i, parameters[i].Name), parameters[i].Name);
            foreach (string option in args.Skip(3))
            {
                string[] pair = option.Split(new[] { '=' }, 2);
                int index = Array.FindIndex(parameters, p => string.Equals(p.Name, pair[0], StringComparison.OrdinalIgnoreCase));
                if (pair.Length != 2 || index < 3)
                    throw new UsageException("unknown option: " + option + " (PARAM=VALUE, PARAM one of: " +
                        string.Join(" ", parameters.Skip(3).Select(p => p.Name)) + ")");
                Type type = parameters[index].ParameterType;
                bool flag;
                if (type.IsEnum)
                    values[index] = ParseEnum(type, pair[1], pair[0]);
                else if (type == typeof(bool) && bool.TryParse(pair[1], out flag))
                    values[index] = flag;
                else if (type == typeof(int))
                    values[index] = unchecked((int)ParseNumber(pair[1], pair[0]));
                else
                    throw new UsageException("bad value for " + pair[0] + ": " + pair[1]);
            }

            int category = (int)method.Invoke(null, values);
            Console.WriteLine("code: " + category);
            Console.WriteLine("description: " + RC.RateCategory.GetFourDigitMailCategoryDiscription(category).Replace("\n", "; "));
            Console.WriteLine("price category: " + RC.RateCategory.GetPriceCategory(category, (int)values[rule]));
            return 0;
        }

        /// <summary>edt DATA-FOLDER FROM-ZIP TO-ZIP: expected delivery days from the OSM_EDT.json in DATA-FOLDER.</summary>
        static int EdtCommand(string[] args)
        {
            string folder = Arg(args, 0, "DATA-FOLDER");
            string from = Arg(args, 1, "FROM-ZIP"), to = Arg(args, 2, "TO-ZIP");
            if (!System.IO.File.Exists(System.IO.Path.Combine(folder, "OSM_EDT.json")))
                throw new UsageException("no OSM_EDT.json in " + folder);
            OSM.ServiceStandard.Init(folder);
            string days = OSM.ServiceStandard.GetEDT(from, to);
            if (days == null)
                throw new UsageException("no delivery days from " + from + " to " + to + " (5-digit ZIPs whose 3-digit prefixes are in the data)");
            Console.WriteLine("EDT " + from + " -> " + to + ": " + days + " days");
            return 0;
        }

        /// <summary>A number written in hex (0x...) or decimal.</summary>
        static uint ParseNumber(string text, string name)
        {
            uint number;
            bool hex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
            bool negative = !hex && text.StartsWith("-");
            if (hex ? uint.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number)
                    : uint.TryParse(negative ? text.Substring(1) : text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                return negative ? unchecked((uint)-(int)number) : number;
            throw new UsageException("not a number for " + name + ": " + text + " (hex 0x... or decimal)");
        }

        /// <summary>A member of an enum by name (any case) or by number.</summary>
        static object ParseEnum(Type type, string text, string name)
        {
            try
            {
                object value = Enum.Parse(type, text, true);
                if (Enum.IsDefined(type, value))
                    return value;
            }
            catch (ArgumentException) { }
            throw new UsageException("unknown " + name + ": " + text + " (one of: " + string.Join(" ", Enum.GetNames(type)) + ")");
        }
    }
}
