// The program's start: it plays the part of the missing desktop program, one typed command a job.
using System;
using System.Linq;

namespace Start
{
    public static partial class Program
    {
        /// <summary>
        /// Main only forwards to Run, so the whole dispatch can be called with an argument array
        /// and its exit code returned without going through the process entry point.
        /// </summary>
        public static int Main(string[] args)
        {
            return Run(args);
        }

        public static int Run(string[] args)
        {
            // With no command word at all, the usage line goes to standard error and the exit code
            // is 2, the same code every command-line mistake gets.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Start.exe COMMAND ARGS... (see README.md)");
                return 2;
            }
            // Each handler sees only its own arguments: for "rate F 12345 67890 8 Priority" it
            // gets ["F", "12345", "67890", "8", "Priority"], so index 0 is its first argument.
            string[] rest = args.Skip(1).ToArray();
            try
            {
                switch (args[0])
                {
                    case "barcode": return BarcodeCommand(rest);
                    case "error-text": return ErrorTextCommand(rest);
                    case "appcaps": return AppCapsCommand(rest);
                    case "category": return CategoryCommand(rest);
                    case "edt": return EdtCommand(rest);
                    case "rateset": return RateSetCommand(rest);
                    case "rate": return RateCommand(rest);
                    case "intl": return IntlCommand(rest);
                    case "unpack": return UnpackCommand(rest);
                    case "getrates": return GetRatesCommand(rest);
                    case "dbapi": return DbApiCommand(rest);
                    default:
                        Console.Error.WriteLine("unknown command: " + args[0] + " (see README.md)");
                        return 2;
                }
            }
            catch (UsageException e)
            {
                // Only UsageException is turned into exit code 2 here; any other exception leaves
                // Run.
                Console.Error.WriteLine(e.Message);
                return 2;
            }
        }

        /// <summary>A harmless mistake in the command line: its message is printed, the exit code is 2.</summary>
        public class UsageException : Exception
        {
            public UsageException(string message) : base(message) { }
        }

        /// <summary>
        /// A required positional argument: past the end of the array it throws a UsageException
        /// naming the missing argument, which Run prints.
        /// </summary>
        static string Arg(string[] args, int index, string name)
        {
            if (index >= args.Length)
                throw new UsageException("missing argument: " + name);
            return args[index];
        }
    }
}
