/*
 * Runs Start.Program.Run in this process with Console output and error both sent to string
 * writers, then puts the old writers back and returns both texts, output first. Console is shared
 * by the whole process, so the assembly disables parallel tests. The overload without an out
 * parameter also requires exit code 0.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs a command of the start as its command line would, and returns what it printed.</summary>
    static class StartRunner
    {
        public static string Run(out int exitCode, params string[] args)
        {
            var outWriter = new StringWriter();
            var errWriter = new StringWriter();
            TextWriter oldOut = Console.Out, oldErr = Console.Error;
            Console.SetOut(outWriter);
            Console.SetError(errWriter);
            try
            {
                exitCode = Start.Program.Run(args);
            }
            finally
            {
                // Restoring the writers in finally keeps a throwing command from leaving the
                // console captured for later tests.
                Console.SetOut(oldOut);
                Console.SetError(oldErr);
            }
            // Standard output comes first and standard error after it, so the order in which they
            // were written is lost.
            return outWriter.ToString() + errWriter.ToString();
        }

        public static string Run(params string[] args)
        {
            int exitCode;
            string output = Run(out exitCode, args);
            Assert.True(exitCode == 0, "exit code " + exitCode + ": " + output);
            return output;
        }
    }
}
