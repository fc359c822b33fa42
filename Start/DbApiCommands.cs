// Start command for 008 DbApi, the batch import: `dbapi [OPTIONS] METHOD ARGS...` makes the setup calls the
// desktop program made, then calls that IDbApiBatch method and prints what it returns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using DbApi;
using Newtonsoft.Json;

namespace Start
{
    public static partial class Program
    {
        /// <summary>
        /// dbapi [--managed] [--appdata DIR] [--signed-out] METHOD ARGS...: creates a DbApiBatch as the desktop
        /// program did (with the Smui stand-in in the process; --managed: through DbApiBatch(IServiceManager) with
        /// the start's service manager), makes the desktop program's setup calls (and lists the profiles), calls
        /// METHOD with ARGS converted to its parameter types and prints the return value and out values; after a
        /// failure, the batch's error code, message, details and help URL. DbApi's folders (Profiles, Favorites, Transforms, Batch) are under
        /// DIR/IPostage (the application-data folder; default: the user's). The user is signed in to the online
        /// service only when a batch server is given (and not --signed-out).
        /// </summary>
        static int DbApiCommand(string[] args)
        {
            bool managed = false, signedOut = false;
            string appData = null;
            // The batch server's URL (its stand-in on this machine): the user is signed in to the online
            // service only when there is one, so no web-store call leaves this machine.
            string batchServer = null;
            int index = 0;
            for (; index < args.Length && args[index].StartsWith("--"); index++)
            {
                switch (args[index])
                {
                    case "--managed": managed = true; break;
                    case "--signed-out": signedOut = true; break;
                    case "--appdata": appData = Arg(args, ++index, "DIR after --appdata"); break;
                    case "--server": batchServer = Arg(args, ++index, "URL after --server"); SetBatchServer(batchServer); break;
                    default: throw new UsageException("unknown dbapi option: " + args[index]);
                }
            }
            string methodName = Arg(args, index, "METHOD (an IDbApiBatch method)");
            string[] methodArgs = args.Skip(index + 1).ToArray();
            MethodInfo method = FindDbApiMethod(methodName, methodArgs.Length);
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            int next = 0;
            foreach (ParameterInfo parameter in parameters)
            {
                if (!parameter.IsOut)
                    values[parameter.Position] = ConvertDbApiArg(methodArgs[next++], parameter);
            }

            // DbApi sets the wait cursor while it reads profiles: Windows Forms need a screen.
            if (Environment.OSVersion.Platform == PlatformID.Unix && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new UsageException("dbapi needs a screen (DbApi shows the wait cursor): run it under xvfb-run -a");

            // The application-data folder: on Mono, Environment.SpecialFolder.ApplicationData is XDG_CONFIG_HOME.
            string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            if (appData != null)
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetFullPath(appData));
            SmuiStandInSetSignedIn(batchServer != null && !signedOut);
            try
            {
                InstallTransforms();
                IDbApiBatch batch = managed ? new DbApiBatch(new DbApiServiceManager()) : new DbApiBatch();
                try
                {
                    SetUpDbApi(batch);
                }
                catch (Exception e)
                {
                    Console.WriteLine("setup failed: " + e.GetType().Name + ": " + e.Message);
                    PrintDbApiError(batch);
                    return 1;
                }
                int exitCode = CallDbApi(batch, method, values);
                // The desktop program ends its session with BatchShutDown (which keeps the profiles' refresh times).
                batch.BatchShutDown();
                return exitCode;
            }
            finally
            {
                SmuiStandInSetSignedIn(true);
                if (appData != null)
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            }
        }

        static MethodInfo FindDbApiMethod(string name, int argCount)
        {
            MethodInfo[] methods = typeof(IDbApiBatch).GetMethods().Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)).ToArray();
            if (methods.Length == 0)
                throw new UsageException("unknown DbApi method: " + name + " (one of IDbApiBatch's: " +
                    string.Join(" ", typeof(IDbApiBatch).GetMethods().Select(m => m.Name).OrderBy(n => n)) + ")");
            MethodInfo method = methods[0];
            int inCount = method.GetParameters().Count(p => !p.IsOut);
            if (inCount != argCount)
                throw new UsageException(string.Format("{0} takes {1} argument(s): {2}", method.Name, inCount,
                    string.Join(" ", method.GetParameters().Where(p => !p.IsOut).Select(p => p.Name.ToUpperInvariant()))));
            return method;
        }

        /// <summary>
        /// Converts a command-line argument to the parameter's type: numbers for handles (0 = no window), dates as
        /// yyyy-MM-dd[THH:mm:ss] or 0 (an open bound, the OLE zero date), enums by name, shipments and fulfillments
        /// as JSON; @FILE reads a string (or JSON) argument from FILE.
        /// </summary>
        static object ConvertDbApiArg(string text, ParameterInfo parameter)
        {
            Type type = parameter.ParameterType;
            string name = parameter.Name.ToUpperInvariant();
            if (text.StartsWith("@") && (type == typeof(string) || !type.IsValueType))
            {
                string path = text.Substring(1);
                if (!File.Exists(path))
                    throw new UsageException("no such file for " + name + ": " + path);
                text = File.ReadAllText(path);
            }
            try
            {
                if (type == typeof(string))
                    return text;
                if (type == typeof(IntPtr))
                    return new IntPtr(long.Parse(text, CultureInfo.InvariantCulture));
                if (type == typeof(DateTime))
                    return text == "0" ? DateTime.FromOADate(0) : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                if (type.IsEnum)
                    return ParseEnum(type, text, name);
                if (type == typeof(string[]))
                    return text.Split(',');
                if (type.IsPrimitive)
                    return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                return JsonConvert.DeserializeObject(text, type);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is JsonException)
            {
                throw new UsageException("bad " + name + " (" + type.Name + "): " + text);
            }
        }

        // ---- what the desktop program held and handed to DbApi ----

        /// <summary>The desktop program's batch controller (DbApi hands it back to Smui).</summary>
        static readonly IntPtr BatchController = new IntPtr(1);

        /// <summary>
        /// The mailpieces (mail_piece_form_factor values) with their display names, the names profiles and
        /// ODBC code maps use, and the names in order files.
        /// </summary>
        static readonly (int Id, string Display, string External, string Lordezo)[] Mailpieces =
        {
            (1, "Letter", "letter", "letter"),
            (10, "Large Envelope or Flat", "large envelope", "large envelope or flat"),
            (5, "Postcard", "postcard", "postcard"),
            (6, "Package", "package", "package"),
            (7, "Large Package", "large package", "large package"),
            (8, "Oversized Package", "oversized package", "oversized package"),
            (4, "Flat Rate Envelope", "flat rate envelope", "flat rate envelope"),
            (15, "Flat Rate Padded Envelope", "flat rate padded envelope", "flat rate padded envelope"),
            (19, "Legal Flat Rate Envelope", "legal flat rate envelope", "legal flat rate envelope"),
            (12, "Flat Rate Box", "flat rate box", "flat rate box"),
            (13, "Large Flat Rate Box", "large flat rate box", "large flat rate box"),
            (14, "Small Flat Rate Box", "small flat rate box", "small flat rate box"),
            (16, "Regional Rate Box A", "regional rate box a", "regional rate box a"),
            (17, "Regional Rate Box B", "regional rate box b", "regional rate box b"),
            (20, "Regional Rate Box C", "regional rate box c", "regional rate box c"),
        };

        /// <summary>The mail classes (MailClassMapping values) and their names.</summary>
        static readonly (int Id, string Name)[] MailClasses =
        {
            (0, "First-Class Mail"), (1, "Priority Mail"), (2, "Priority Mail Express"), (3, "Parcel Select Ground"),
            (4, "Media Mail"), (5, "Bound Printed Matter"), (6, "Priority Mail Express International"),
            (7, "Priority Mail International"), (8, "First-Class Mail International Large Envelope"),
            (9, "First-Class Package International Service"),
        };

        /// <summary>The meter's address: name, company and street lines, then city, state and ZIP.</summary>
        static readonly string[] MeterAddress = { "Pat Sender", "Batch Shipper Co.", "100 Main St", "Springfield", "IL", "62701" };

        /// <summary>No return-address graphic is chosen in the desktop program.</summary>
        static readonly string ReturnAddressGraphicPath = string.Empty;

        static void SetUpDbApi(IDbApiBatch batch)
        {
            batch.SetBatchController(BatchController);
            int[] ids = Mailpieces.Select(m => m.Id).ToArray();
            batch.SetMailpieceList(0, ids, ids, Mailpieces.Select(m => m.Display).ToArray(), ids,
                Mailpieces.Select(m => m.External).ToArray(), ids, Mailpieces.Select(m => m.Lordezo).ToArray(), ids, ids, ids);
            batch.SetMailClassList(MailClasses.Select(m => m.Name).ToArray(), MailClasses.Select(m => m.Id).ToArray());
            batch.SetTrackingServiceList();
            batch.SetMeterAddress(MeterAddress);
            batch.SetReturnAddressGraphicPath(ReturnAddressGraphicPath);
            // The desktop program lists the profiles before it works with one: this loads them from disk.
            batch.GetBatchProfileIds();
        }

        /// <summary>
        /// The desktop program's install put the DAZzle transforms in the application-data folder: copies them
        /// there from beside DbApi.dll when they are missing.
        /// </summary>
        static void InstallTransforms()
        {
            string source = Path.Combine(Path.GetDirectoryName(typeof(DbApiBatch).Assembly.Location), "Transforms");
            string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IPostage", "Transforms");
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source, "*.xslt"))
            {
                string copy = Path.Combine(target, Path.GetFileName(file));
                if (!File.Exists(copy))
                    File.Copy(file, copy);
            }
        }

        // ---- the call ----

        static int CallDbApi(IDbApiBatch batch, MethodInfo method, object[] values)
        {
            EventWaitHandle completion = null, cancellation = null;
            if (method.Name == "GetBatchOrdersAsync")
            {
                // The host creates the two named events before the call.
                completion = new EventWaitHandle(false, EventResetMode.ManualReset, (string)values[6]);
                cancellation = new EventWaitHandle(false, EventResetMode.ManualReset, (string)values[7]);
            }
            object result;
            try
            {
                result = method.Invoke(batch, values);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("failed: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                PrintDbApiError(batch);
                return 1;
            }

            if (method.ReturnType != typeof(void))
                PrintDbApiValue(null, result);
            foreach (ParameterInfo parameter in method.GetParameters().Where(p => p.IsOut))
                PrintDbApiValue(parameter.Name, values[parameter.Position]);
            if (completion != null)
            {
                // The import runs on DbApi's thread and hands its results to Smui before it sets the event.
                completion.WaitOne();
                Console.WriteLine("async orderCount = " + SmuiStandInAsyncResultCount());
                Console.WriteLine("async canceled = " + (SmuiStandInAsyncResultCancelled() != 0));
                Console.WriteLine("async owner = " + SmuiStandInAsyncResultOwner());
                Console.WriteLine(Marshal.PtrToStringAnsi(SmuiStandInAsyncResultXml()));
                completion.Dispose();
                cancellation.Dispose();
            }
            if (!string.IsNullOrEmpty(batch.GetErrorMessage()))
            {
                // Some calls (IsValidProfileID, IsForceSyncAllowedForProfileID, the async import) record a
                // failure and return.
                PrintDbApiError(batch);
                return 1;
            }
            return 0;
        }

        static void PrintDbApiError(IDbApiBatch batch)
        {
            Console.WriteLine("GetErrorCode: " + batch.GetErrorCode());
            Console.WriteLine("GetErrorMessage: " + batch.GetErrorMessage());
            Console.WriteLine("GetErrorDetails: " + batch.GetErrorDetails());
            Console.WriteLine("GetErrorHelpURL: " + batch.GetErrorHelpURL());
        }

        /// <summary>The return value bare, out values as NAME = VALUE.</summary>
        static void PrintDbApiValue(string name, object value)
        {
            string prefix = string.IsNullOrEmpty(name) ? "" : name + " = ";
            switch (value)
            {
                case null:
                    Console.WriteLine(prefix + "null");
                    break;
                case string[] strings:
                    Console.WriteLine(prefix + strings.Length + " item(s)");
                    foreach (string s in strings)
                        Console.WriteLine(s);
                    break;
                case DateTime date:
                    Console.WriteLine(prefix + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    break;
                case IShipMethodData data:
                    Console.WriteLine(prefix + "ship methods: " + data.GetCount() + ", delivery date by " + data.GetDeliveryDateMethod() +
                        ", apply on import " + data.GetApplyOnImport() + ", hide unmatched mail classes " + data.GetHideUnmatchedMailClasses() +
                        ", hide non-fitting boxes " + data.GetHideNonfittingBoxTypes());
                    foreach (IShipMethod shipMethod in data.GetItems())
                        PrintDbApiValue(null, shipMethod);
                    break;
                case IShipMethod shipMethod:
                    Console.WriteLine(prefix + "ship method " + shipMethod.GetShipMethodName() + ": domestic " + DescribeDestination(shipMethod.Domestic) +
                        "; international " + DescribeDestination(shipMethod.International) + "; military " + DescribeDestination(shipMethod.Military));
                    break;
                case string _:
                case ValueType _:
                    Console.WriteLine(prefix + value);
                    break;
                default:
                    Console.WriteLine(prefix + JsonConvert.SerializeObject(value, Formatting.Indented));
                    break;
            }
        }

        static string DescribeDestination(IDestination destination)
        {
            return destination == null ? "none" : string.Format("{0} {1} ({2} days, mailpiece {3})",
                destination.GetShipMethodType(), destination.GetShortDescription(), destination.GetDestinationDays(), destination.GetMailpiece());
        }

        // ---- the host's side of the Smui stand-in (libSmui.so beside the start) ----

        [DllImport("Smui.dll")]
        static extern int SmuiStandInSetSignedIn(bool value);

        [DllImport("Smui.dll")]
        static extern int SmuiStandInAsyncResultCount();

        [DllImport("Smui.dll")]
        static extern int SmuiStandInAsyncResultCancelled();

        [DllImport("Smui.dll")]
        static extern long SmuiStandInAsyncResultOwner();

        [DllImport("Smui.dll")]
        static extern IntPtr SmuiStandInAsyncResultXml();
    }
}
