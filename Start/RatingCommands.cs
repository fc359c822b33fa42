// Rating jobs: the start plays the desktop program's part towards 013 (ALTALIXRateCalcWrapper, the rate
// sets in namespace c, GetRatesApi, PelbeRix) and calls its internal static functions with the native
// structs they take.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using daltedor.altalix.rates.protocol;
using daltedor.common.ontology;
using daltedor.rates;
using pie = postage_information_engine;

namespace Start
{
    public static partial class Program
    {
        /// <summary>rateset DATA-FOLDER [base|plus|zipexclusion] [ZIP]</summary>
        static unsafe int RateSetCommand(string[] args)
        {
            // The folder is required; the set defaults to "base" and the ZIP stays null when
            // absent, so "rateset F" reports the base set without any ZIP check.
            string folder = Arg(args, 0, "DATA-FOLDER");
            string set = args.Length > 1 ? args[1] : "base";
            string zip = args.Length > 2 ? args[2] : null;

            // The zip-exclusion set has its own Initialize and UnInitialize pair, reports only its
            // hash and returns before the per-set queries below.
            if (set == "zipexclusion")
            {
                RequireFolder(folder);
                bool reloaded = false;
                // UnInitialize before Initialize makes each run load the folder afresh instead of
                // reusing a set already loaded; the reloaded flag is only passed through.
                c.AltalixRateZipExclusion.UnInitialize();
                c.AltalixRateZipExclusion.Initialize(folder, false, ref reloaded);
                // This set loads on its first calculator.
                try
                {
                    // A NullReferenceException from this first calculator is reported as a folder
                    // without rating data (exit code 2); with no ZIP an empty string is passed.
                    c.AltalixRateZipExclusion.GetCreateCalculator(zip ?? "");
                }
                catch (NullReferenceException)
                {
                    throw new UsageException("not a rating-data folder: " + folder);
                }
                Console.WriteLine("rate set: zipexclusion");
                Console.WriteLine("files hash: " + c.AltalixRateZipExclusion.GetHash());
                return 0;
            }

            // LoadRateSet checks the folder and the set name and returns true for "base" and false
            // for "plus"; every wrapper call below takes that flag to pick the loaded set it
            // reads.
            bool use_base = LoadRateSet(folder, set);
            // Dates cross to the engine as OLE Automation doubles (days counted from 30 December
            // 1899), which ToOADate and FromOADate convert.
            double today = DateTime.Today.ToOADate();
            // Priority is the mail class for the minimum-weight and rate-change-date queries; the
            // cast carries its number over to the engine's enum.
            pie.mail_class priority = (pie.mail_class)MailClass.Priority;

            // One buffer serves twice: the hash fills it and Text reads it, then it goes through
            // as_cstring before the fold version fills it, and Free releases it at the end.
            NativeCString text = new NativeCString();
            ALTALIXRateCalcWrapper.GetRateFilesHash(use_base, &text);
            Console.WriteLine("rate set: " + set);
            Console.WriteLine("files hash: " + Text(&text));
            Console.WriteLine("minimum weight (tenths of an ounce): " + ALTALIXRateCalcWrapper.GetMinimumWeightTenths(use_base, priority, today));
            Console.WriteLine("rate change date: " + DateTime.FromOADate(ALTALIXRateCalcWrapper.GetRateChangeDateOA(use_base, priority)).ToString("yyyy-MM-dd"));
            ALTALIXRateCalcWrapper.as_cstring(&text);
            ALTALIXRateCalcWrapper.GetRateFoldVersionInto(use_base, today, &text);
            Console.WriteLine("rate fold version: " + Text(&text));
            int rule = (int)ALTALIXRateCalcWrapper.GetSpecialRatingRule(use_base, today);
            // The rule is printed as its number and as a SpecialRatingRule name; a number with no
            // named member prints as the number again.
            Console.WriteLine("special rating rule: " + rule + " (" + (SpecialRatingRule)rule + ")");
            Console.WriteLine("suppress rate change dialog: " + ALTALIXRateCalcWrapper.IsSpecialRatingRule2(use_base,
                (pie.special_rating_rule2)SpecialRatingRule2.SPECIAL_RATING2_SUPPRESS_RATE_CHANGE_DIALOG, today));
            if (zip != null)
            {
                // The ZIP prefix is handed over as a null-terminated ANSI copy in unmanaged
                // memory, which is freed once the call returns.
                IntPtr z = Marshal.StringToHGlobalAnsi(zip);
                Console.WriteLine("ZIP prefix " + zip + " valid: " + ALTALIXRateCalcWrapper.IsZipPrefixValid(use_base, (sbyte*)z, today));
                Marshal.FreeHGlobal(z);
            }
            Free(&text);
            return 0;
        }

        /// <summary>
        /// rate DATA-FOLDER FROM-ZIP TO-ZIP|COUNTRY[:POSTAL-CODE] WEIGHT-OZ MAIL-CLASS [PACKAGE] [ADDON...] [settings]
        /// </summary>
        static unsafe int RateCommand(string[] args)
        {
            // Arguments starting with "--" are options and may appear anywhere; the rest keep
            // their order as positional arguments, and an option given twice keeps its last value.
            List<string> plain = new List<string>();
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                // Flags store "1"; value options take the next argument, so "--rate-type 3" stores
                // "3" and the ++i keeps "3" from also being read as positional.
                if (!args[i].StartsWith("--"))
                    plain.Add(args[i]);
                else if (FlagOptions.Contains(args[i]))
                    options[args[i]] = "1";
                else if (ValueOptions.Contains(args[i]))
                    options[args[i]] = Arg(args, ++i, args[i - 1]);
                else
                    throw new UsageException("unknown option: " + args[i]);
            }
            string[] a = plain.ToArray();
            string folder = Arg(a, 0, "DATA-FOLDER");
            string from = Arg(a, 1, "FROM-ZIP");
            string to = Arg(a, 2, "TO-ZIP");
            double weight;
            // The weight is parsed with the invariant culture, so a dot is the decimal separator,
            // and it must be above zero: "0" and "-1" are usage mistakes.
            if (!double.TryParse(Arg(a, 3, "WEIGHT-OZ"), NumberStyles.Float, CultureInfo.InvariantCulture, out weight) || weight <= 0)
                throw new UsageException("not a weight in ounces: " + a[3]);
            // Mail class, package type and add-ons are matched by enum name without regard to
            // case; the package defaults to Package, and every positional argument from the
            // seventh on is an add-on.
            MailClass mail_class = ParseEnum<MailClass>(Arg(a, 4, "MAIL-CLASS"), "mail class");
            PackageType package = a.Length > 5 ? ParseEnum<PackageType>(a[5], "package type") : PackageType.Package;
            string[] addon_names = a.Skip(6).ToArray();
            List<AddOnType> addons = addon_names.Select(s => ParseEnum<AddOnType>(s, "add-on")).ToList();

            bool use_base = LoadRateSet(folder, options.ContainsKey("--plus") ? "plus" : "base");
            DateTime ship_date = DateTime.Today;
            // Without --date the ship date is today; with it the text must match yyyy-MM-dd
            // exactly, so "2024-1-5" is refused.
            if (options.ContainsKey("--date") && !DateTime.TryParseExact(options["--date"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ship_date))
                throw new UsageException("not a date (YYYY-MM-DD): " + options["--date"]);
            // The rate type defaults to 0; Number refuses negative or non-numeric text, and the
            // cast to uint drops any fraction, so "3.7" becomes 3.
            uint rate_type = options.ContainsKey("--rate-type") ? (uint)Number(options, "--rate-type") : 0;
            // The settings go into the engine before the query is built, so they apply to this
            // rate.
            ApplySettings(options);

            Rate rate = new Rate();
            rate.FromZIPCode = from;
            string[] dest = to.Split(':');
            // A destination whose first part is two characters starting with a letter is a country
            // code: "ca:123" gives ToCountry "CA" and ToZIPCode "123", while "12345" is a plain
            // ZIP.
            if (dest[0].Length == 2 && char.IsLetter(dest[0][0]))
            {
                rate.ToCountry = dest[0].ToUpperInvariant();
                if (!CymeNo.ISOMapper.CountryIsValid(rate.ToCountry))
                    throw new UsageException("unknown country: " + to);
                if (dest.Length > 1)
                    rate.ToZIPCode = dest[1];
            }
            else
                rate.ToZIPCode = to;
            // The total ounces are split into pounds and ounces: 37.5 gives Floor(37.5 / 16) = 2
            // lb and 37.5 - 32 = 5.5 oz.
            rate.WeightLb = Math.Floor(weight / 16);
            rate.WeightOz = weight - rate.WeightLb * 16;
            rate.ServiceType = mail_class;
            rate.PackageType = package;
            rate.ShipDate = ship_date;
            // Each add-on goes into the query with 0 as its second constructor argument.
            rate.AddOns = addons.Select(t => new AddOn(t, 0)).ToArray();
            rate.CalculateDeliveryTime = true;

            // The response is reset before use and filled only on the failure paths, where it is
            // printed; its reference id is released in the finally block on every path, the early
            // return included.
            rate_query_response_type response = new rate_query_response_type();
            ALTALIXRateCalcWrapper.ResetRateQueryResponse(&response);
            try
            {
                bool nsa = false;
                decimal amount = ALTALIXRateCalcWrapper.GetRateAmount(use_base, rate, &nsa, rate_type);
                // An amount of exactly 0 counts as no rate: the response gets the engine's
                // not-available value and the exit code is 1.
                if (amount == 0)
                {
                    ALTALIXRateCalcWrapper.FillRateResponse(&response, ALTALIXRateCalcWrapper.GetRateNotAvailable());
                    Console.WriteLine("no rate");
                    PrintResponse(&response);
                    return 1;
                }
                Console.WriteLine("postage: " + amount.ToString("0.00", CultureInfo.InvariantCulture));
                Console.WriteLine("nsa: " + nsa);
                Console.WriteLine("delivery days: " + ALTALIXRateCalcWrapper.FormatEtaString(ALTALIXRateCalcWrapper.GetDeliveryDaysText(use_base, rate)));
                // Add-on fees are listed in the order typed, and addon_names[i] keeps each name as
                // the user spelled it.
                for (int i = 0; i < addons.Count; i++)
                {
                    tagCY fee;
                    if (!AddOnFee(use_base, addons[i], (pie.mail_class)mail_class, ship_date.ToOADate(), addons, out fee))
                        Console.WriteLine("add-on " + addon_names[i] + ": no per-piece fee call");
                    else
                        Console.WriteLine("add-on " + addon_names[i] + ": " + decimal.FromOACurrency(fee.int64).ToString("0.00", CultureInfo.InvariantCulture));
                }
                return 0;
            }
            catch (Exception e)
            {
                // The engine's coded errors carry a topic code with a 004 text; anything else (such as
                // a table the rating data lacks) is shown by its message.
                uint code = ExceptionUtil.GetTopicExceptionCode(e);
                // Any exception marks the response with the invalid value; a topic code of 0 means
                // the exception had none, so only the engine message is printed.
                ALTALIXRateCalcWrapper.FillRateResponse(&response, ALTALIXRateCalcWrapper.GetRateInvalid());
                if (code != 0)
                    Console.WriteLine("error 0x" + code.ToString("X8") + ": " + ErrorDetail.GetDescription(code));
                Console.WriteLine("engine: " + e.Message);
                PrintResponse(&response);
                return 1;
            }
            finally
            {
                Free(&response.header.reference_id);
            }
        }

        /// <summary>
        /// Any other argument that starts with "--" is refused as an unknown option.
        /// </summary>
        static readonly string[] FlagOptions = { "--plus", "--pmod", "--presort", "--pslw", "--intl-presort" };
        static readonly string[] ValueOptions = { "--date", "--rate-type", "--upper-limit", "--gp-level", "--gp", "--gp-plus",
            "--gp-plus-countries", "--insurance-min", "--install-path" };

        /// <summary>The desktop program's settings calls; the print flags are set on every rate (off unless given).</summary>
        static unsafe void ApplySettings(Dictionary<string, string> options)
        {
            string v;
            // The upper limit is set on each call, with 0 when --upper-limit is absent.
            ALTALIXRateCalcWrapper.SetUpperLimitDefault(options.ContainsKey("--upper-limit") ? (int)Number(options, "--upper-limit") : 0);
            if (options.TryGetValue("--gp-level", out v))
            {
                // The support level is set only when --gp-level is given, and the fully-supported
                // check is printed only after it is set.
                ALTALIXRateCalcWrapper.SetGlobalPostSupportLevel((pie.GlobalPostSupportLevel)(int)Number(options, "--gp-level"));
                Console.WriteLine("GlobalPost fully supported: " + ALTALIXRateCalcWrapper.IsGlobalPostFullySupported());
            }
            // Flags turns a comma list into a fixed number of booleans: "--gp 1,0,1" gives true,
            // false, true, "--gp 1" gives true, false, false, and an absent option gives all
            // false.
            bool[] gp = Flags(options, "--gp", 3);
            ALTALIXRateCalcWrapper.SetGlobalPostPrintFlags(gp[0], gp[1], gp[2]);
            bool[] gp_plus = Flags(options, "--gp-plus", 2);
            ALTALIXRateCalcWrapper.SetGpPlusPrintFlags(gp_plus[0], gp_plus[1]);
            ALTALIXRateCalcWrapper.SetPmodPrintFlag(options.ContainsKey("--pmod"));
            ALTALIXRateCalcWrapper.SetPresortPrintFlag(options.ContainsKey("--presort"));
            ALTALIXRateCalcWrapper.SetLightweightPsFlag(options.ContainsKey("--pslw"));
            ALTALIXRateCalcWrapper.SetIntlPresortPrintFlag(options.ContainsKey("--intl-presort"));
            if (options.TryGetValue("--gp-plus-countries", out v))
            {
                // The country codes are mapped to engine ids (an unknown one is a usage mistake),
                // and fixed pins the array so the pointer stays valid during the call.
                int[] countries = v.Split(',').Select(s => CountryId(s)).ToArray();
                fixed (int* p = countries)
                    ALTALIXRateCalcWrapper.SetEligibleCountries(p, countries.Length);
            }
            if (options.TryGetValue("--insurance-min", out v))
            {
                tagCY min = new tagCY();
                // The minimum is converted to OLE currency for the USPS insurance provider: 2.5
                // becomes 25000.
                min.int64 = decimal.ToOACurrency(Number(options, "--insurance-min"));
                ALTALIXRateCalcWrapper.SetInsuranceMinimumValue(pie.InsuranceProviderEnum.USPS_INSURANCE, min);
            }
            if (options.TryGetValue("--install-path", out v))
            {
                // The install path must be an existing folder; a temporary ANSI copy is passed and
                // freed after registration.
                RequireFolder(v);
                IntPtr p = Marshal.StringToHGlobalAnsi(v);
                ALTALIXRateCalcWrapper.RegisterInstallPathResolver((sbyte*)p);
                Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>The per-piece fee call for an add-on, chosen by its AddOnType number as the desktop program did.</summary>
        static bool AddOnFee(bool use_base, AddOnType addon, pie.mail_class mc, double date, List<AddOnType> asked, out tagCY fee)
        {
            // The switch matches on the add-on's number. Each listed number has a fee call, and
            // any other number returns false with a zero fee, which RateCommand prints as having
            // no per-piece fee call.
            switch ((int)addon)
            {
                case 3: fee = ALTALIXRateCalcWrapper.GetRateForAddOn3Electronic(use_base, mc, date, true); return true;
                case 4: fee = ALTALIXRateCalcWrapper.GetRateForAddOn4Electronic(use_base, mc, date, true); return true;
                case 6: fee = ALTALIXRateCalcWrapper.GetRateForAddOn6(use_base, mc, date); return true;
                case 7: fee = ALTALIXRateCalcWrapper.GetRateForAddOn7(use_base, mc, date); return true;
                case 8: fee = ALTALIXRateCalcWrapper.GetRateForAddOn8(use_base, mc, date); return true;
                // The certified-mail fee call is told whether add-on number 6 is also among the
                // requested add-ons.
                case 10: fee = ALTALIXRateCalcWrapper.GetRateForCertifiedMail(use_base, mc, date, asked.Any(t => (int)t == 6)); return true;
                case 17: fee = ALTALIXRateCalcWrapper.GetRateForAddOn17(use_base, mc, date); return true;
                case 19: fee = ALTALIXRateCalcWrapper.GetRateForAddOn19(use_base, mc, date); return true;
                case 24: fee = ALTALIXRateCalcWrapper.GetRateForAddOn24(use_base, mc, date); return true;
                case 25: fee = ALTALIXRateCalcWrapper.GetRateForAddOn25(use_base, mc, date); return true;
                case 26: fee = ALTALIXRateCalcWrapper.GetRateForAddOn26(use_base, mc, date); return true;
                case 28: fee = ALTALIXRateCalcWrapper.GetRateForAddOn28(use_base, mc, date); return true;
                default: fee = new tagCY(); return false;
            }
        }

        /// <summary>intl DATA-FOLDER COUNTRY [POSTAL-CODE]</summary>
        static unsafe int IntlCommand(string[] args)
        {
            // Only the base set is loaded for international queries.
            bool use_base = LoadRateSet(Arg(args, 0, "DATA-FOLDER"), "base");
            int country_id = CountryId(Arg(args, 1, "COUNTRY"));
            double today = DateTime.Today.ToOADate();

            // These three buffers are reused on each pass of the loop and freed once at the end.
            NativeCString description = new NativeCString(), dimensions = new NativeCString(), days = new NativeCString();
            // The two-slot buffer lives on the stack and is reused for each service id; count is
            // reset to 0 before each fill.
            pie.intl_service_id* alternates = stackalloc pie.intl_service_id[2];
            // Each value of the engine's intl_service_id enum is tried, and services whose info
            // call fails or whose description is empty are skipped.
            foreach (pie.intl_service_id id in Enum.GetValues(typeof(pie.intl_service_id)))
            {
                int count = 0;
                ALTALIXRateCalcWrapper.AppendAdditionalServiceIds((int)id, alternates, &count);
                // The info is looked up by the first alternate id, and the second alternate is
                // mapped through MapInternationalServiceId for the printed line.
                if (!ALTALIXRateCalcWrapper.GetInternationalServiceInfo(use_base, today, (uint)alternates[0], &description, &dimensions, &days)
                    || string.IsNullOrEmpty(Text(&description)))
                    continue;
                Console.WriteLine("service " + id + " (" + (int)id + ", also " + (int)alternates[0] + "/" + (int)alternates[1]
                    + " -> " + ALTALIXRateCalcWrapper.MapInternationalServiceId((uint)alternates[1]) + "): "
                    + Text(&description) + "; max " + Text(&dimensions) + "; " + Text(&days));
            }

            NativeCString restrictions = new NativeCString(), prohibitions = new NativeCString();
            bool fc_delcon = false, priority_delcon = false;
            if (ALTALIXRateCalcWrapper.GetInternationalInfo(use_base, today, (uint)country_id, &restrictions, &prohibitions, &fc_delcon, &priority_delcon))
            {
                Console.WriteLine("restrictions: " + Text(&restrictions));
                Console.WriteLine("prohibitions: " + Text(&prohibitions));
                Console.WriteLine("first-class delivery confirmation: " + fc_delcon);
                Console.WriteLine("priority delivery confirmation: " + priority_delcon);
            }
            else
                Console.WriteLine("no international information for " + args[1]);

            // The optional postal code is copied into a native string for validation and freed
            // right after.
            if (args.Length > 2)
            {
                NativeCString postal_code = new NativeCString();
                SetText(&postal_code, args[2]);
                Console.WriteLine("postal code " + args[2] + " valid: " + ALTALIXRateCalcWrapper.ValidateIntlPostalCode(use_base, (uint)country_id, &postal_code));
                Free(&postal_code);
            }
            Free(&description); Free(&dimensions); Free(&days); Free(&restrictions); Free(&prohibitions);
            return 0;
        }

        /// <summary>unpack GZ OUT</summary>
        static unsafe int UnpackCommand(string[] args)
        {
            string gz = Arg(args, 0, "GZ"), output = Arg(args, 1, "OUT");
            // A missing input file is a usage mistake (exit code 2), while a failed unpack exits
            // with 1.
            if (!File.Exists(gz))
                throw new UsageException("file not found: " + gz);
            NativeCString source = new NativeCString(), target = new NativeCString();
            SetText(&source, gz);
            SetText(&target, output);
            // Both native paths are freed before the result is checked, so each path releases
            // them.
            bool done = PelbeRix.DecompressRateFile(&source, &target);
            Free(&source); Free(&target);
            if (!done)
            {
                Console.WriteLine("not unpacked: " + gz + " is not a gzip file, or " + output + " cannot be written");
                return 1;
            }
            // The size printed is read back from the written output file.
            Console.WriteLine("unpacked " + new FileInfo(output).Length + " bytes to " + output);
            return 0;
        }

        /// <summary>getrates APPDATA-FOLDER [URL]</summary>
        static int GetRatesCommand(string[] args)
        {
            string folder = Arg(args, 0, "APPDATA-FOLDER");
            RequireFolder(folder);
            // With no URL the loopback address is used.
            string url = args.Length > 1 ? args[1] : "http://127.0.0.1/";

            // The first callback always succeeds, supplying the given URL and "start"; the others
            // print log lines and a notice when rates become available.
            bool initialized = c.GetRatesApi.Initialize(folder,
                delegate (out string swsim_url, out string transfer_auth) { swsim_url = url; transfer_auth = "start"; return true; },
                message => Console.WriteLine("log: " + message),
                () => Console.WriteLine("rates available"),
                false);
            Console.WriteLine("initialized: " + initialized);
            Console.WriteLine("rate not available value: " + ALTALIXRateCalcWrapper.GetRateNotAvailable());
            Console.WriteLine("rate included value: " + ALTALIXRateCalcWrapper.GetRateIncluded());
            Console.WriteLine("rate invalid value: " + ALTALIXRateCalcWrapper.GetRateInvalid());
            ALTALIXRateCalcWrapper.ShutdownRatesApi();
            // True here means the instance is gone after ShutdownRatesApi.
            Console.WriteLine("shut down: " + (c.GetRatesApi.Instance() == null));
            return 0;
        }

        /// <summary>
        /// Loads the rate sets from the folder afresh, as the desktop program does when it starts: the
        /// plus set when asked, and always the base set, which the engine's international category
        /// lookup reads. True for base.
        /// </summary>
        static bool LoadRateSet(string folder, string set)
        {
            RequireFolder(folder);
            if (set != "base" && set != "plus")
                throw new UsageException("unknown rate set: " + set + " (base, plus or zipexclusion)");
            bool reloaded = false;
            // Both sets are uninitialized first. Plus is loaded only when asked for and base
            // always; for plus the || short-circuits, so a failed plus load throws without trying
            // base.
            c.AltalixRatePlus.UnInitialize();
            c.AltalixRateBase.UnInitialize();
            if ((set == "plus" && !c.AltalixRatePlus.Initialize(folder, false, ref reloaded))
                || !c.AltalixRateBase.Initialize(folder, false, ref reloaded))
                throw new UsageException("not a rating-data folder: " + folder);
            return set == "base";
        }

        static void RequireFolder(string folder)
        {
            if (!Directory.Exists(folder))
                throw new UsageException("folder not found: " + folder);
        }

        static int CountryId(string code)
        {
            // The code is upper-cased, so "ca" and "CA" give the same id, and a negative id means
            // the code is unknown.
            int id = CymeNo.ISOMapper.MapISOCodeToID(code.ToUpperInvariant());
            if (id < 0)
                throw new UsageException("unknown country: " + code);
            return id;
        }

        static T ParseEnum<T>(string text, string what) where T : struct
        {
            T value;
            // Enum.TryParse also accepts numeric text such as "99", so IsDefined is what refuses a
            // number or combination with no named member.
            if (!Enum.TryParse(text, true, out value) || !Enum.IsDefined(typeof(T), value))
                throw new UsageException("unknown " + what + ": " + text);
            return value;
        }

        static decimal Number(Dictionary<string, string> options, string name)
        {
            decimal value;
            // Callers check that the option exists before calling. NumberStyles.Number allows a
            // sign, a decimal point and thousands separators, but a negative value is still
            // refused.
            if (!decimal.TryParse(options[name], NumberStyles.Number, CultureInfo.InvariantCulture, out value) || value < 0)
                throw new UsageException("not a number for " + name + ": " + options[name]);
            return value;
        }

        static bool[] Flags(Dictionary<string, string> options, string name, int count)
        {
            string v;
            string[] parts = options.TryGetValue(name, out v) ? v.Split(',') : new string[0];
            return Enumerable.Range(0, count).Select(i => i < parts.Length && parts[i] == "1").ToArray();
        }

        static unsafe void PrintResponse(rate_query_response_type* response)
        {
            // Each of the three currency fields is converted from OLE currency and shown with two
            // decimals.
            Console.WriteLine("response postage nsa: " + decimal.FromOACurrency(response->rate_query_by_weight.postage.nsa).ToString("0.00", CultureInfo.InvariantCulture)
                + ", flat rate box nsa: " + decimal.FromOACurrency(response->rate_query_by_weight.postage_with_flat_rate_box.nsa).ToString("0.00", CultureInfo.InvariantCulture)
                + ", nsa: " + decimal.FromOACurrency(response->nsa).ToString("0.00", CultureInfo.InvariantCulture));
        }

        static unsafe string Text(NativeCString* s)
        {
            // The chars are read as null-terminated ANSI text; a null pointer gives a null string,
            // which IntlCommand's IsNullOrEmpty check catches.
            return Marshal.PtrToStringAnsi((IntPtr)s->chars);
        }

        static unsafe void SetText(NativeCString* s, string text)
        {
            IntPtr ansi = Marshal.StringToHGlobalAnsi(text);
            // The length passed is the text's byte count in Encoding.Default, without the
            // terminator, and the temporary ANSI copy is freed once as_cstring returns.
            ALTALIXRateCalcWrapper.as_cstring(s, (sbyte*)ansi, Encoding.Default.GetByteCount(text));
            Marshal.FreeHGlobal(ansi);
        }

        static unsafe void Free(NativeCString* s)
        {
            // A null pointer is skipped, and chars is set to null afterwards, so a second Free on
            // the same struct does nothing.
            if (s->chars != null)
                Marshal.FreeHGlobal((IntPtr)s->chars);
            s->chars = null;
        }
    }
}
