// Batch server stand-in, command line: `mono BatchServer.exe DATA-FILE [PORT]` serves the data file on
// 127.0.0.1 (at a free port when none is given), prints its address, logs each call, and runs until
// it is stopped.
using System;
using System.Threading;

namespace BatchServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: BatchServer.exe DATA-FILE [PORT]");
                return 2;
            }
            var server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
            server.Log = Console.Out;
            Console.WriteLine("batch server at " + server.Url);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
